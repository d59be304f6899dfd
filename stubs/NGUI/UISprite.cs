// Stand-in for the NGUI UI toolkit: a widget showing one sprite of an atlas.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName = "";

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}
