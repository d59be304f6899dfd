// Stand-in for the NGUI UI toolkit: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; }
}
