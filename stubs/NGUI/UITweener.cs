// Stand-in for the NGUI UI toolkit: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
}
