// Stand-in for the NGUI UI toolkit: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color { get; set; }
	public int depth { get; set; }
}
