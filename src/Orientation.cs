using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Orientation : MonoBehaviour
{
	public bool _LandscapeOnly;
	public static Orientation pInstance { get; set; }
}
