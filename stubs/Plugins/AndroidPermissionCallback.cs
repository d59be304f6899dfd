// Stand-in for an Android plug-in: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidPermissionCallback
{
	public AndroidPermissionCallback(Action<string> onGranted, Action<string> onDenied) { throw new System.NotImplementedException(); }
}
