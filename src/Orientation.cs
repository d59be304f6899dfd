using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The screen orientation lock of the level: landscape only unless a screen lifts it.
public class Orientation : MonoBehaviour
{
	public bool _LandscapeOnly = true;
	public static Orientation pInstance { get; set; }

	void Awake()
	{
		pInstance = this;
	}
}
