// Stand-in for the Android permissions plug-in: the device's answer comes from the environment variable GAME_PERMISSIONS ("denied" or "0" refuses, a permission's name refuses that one, anything else grants) or from _PermissionsGranted set by a test.
using System;
using UnityEngine;

public static class AndroidPermissionsManager
{
	public static bool _PermissionsGranted = ReadSetting();
	static string mDeniedPermission = Environment.GetEnvironmentVariable("GAME_PERMISSIONS");

	public static bool IsPermissionGranted(string inPermission)
	{
		return _PermissionsGranted && inPermission != mDeniedPermission;
	}

	public static void RequestPermission(string[] inPermissions, AndroidPermissionCallback inCallback)
	{
		foreach (string permission in inPermissions)
		{
			Debug.Log("Permission " + permission + (IsPermissionGranted(permission) ? " granted" : " denied"));
			if (IsPermissionGranted(permission))
				inCallback.OnPermissionGranted(permission);
			else
				inCallback.OnPermissionDenied(permission);
		}
	}

	private static bool ReadSetting()
	{
		string setting = Environment.GetEnvironmentVariable("GAME_PERMISSIONS");
		if (setting == null)
			return true;
		setting = setting.Trim().ToLowerInvariant();
		return setting != "denied" && setting != "0";
	}
}
