// Stand-in for the NGUI UI toolkit: base of what it draws (sprites, labels); a disabled widget is not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	Color mColor = Color.white;
	int mDepth = 0;

	public Color color { get { return mColor; } set { mColor = value; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
}
