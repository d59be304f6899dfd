// Stand-in for the NGUI UI toolkit: anchors its object to a screen side; a plain parent object here.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
}
