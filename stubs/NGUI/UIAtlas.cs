// Stand-in for the NGUI UI toolkit: a sprite atlas, referred to by sprites; holds nothing here.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
