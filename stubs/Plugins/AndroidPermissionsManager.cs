// Stand-in for an Android plug-in: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AndroidPermissionsManager
{
	public static bool IsPermissionGranted(string a0) { throw new System.NotImplementedException(); }
	public static void RequestPermission(string[] a0, AndroidPermissionCallback a1) { throw new System.NotImplementedException(); }
}
