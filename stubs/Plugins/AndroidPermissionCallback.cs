// Stand-in for the Android permissions plug-in's callback: holds what to do when the player grants or refuses a permission.
using System;

public class AndroidPermissionCallback
{
	private Action<string> mOnGranted;
	private Action<string> mOnDenied;

	public AndroidPermissionCallback(Action<string> onGranted, Action<string> onDenied)
	{
		mOnGranted = onGranted;
		mOnDenied = onDenied;
	}

	public void OnPermissionGranted(string inPermission)
	{
		if (mOnGranted != null)
			mOnGranted(inPermission);
	}

	public void OnPermissionDenied(string inPermission)
	{
		if (mOnDenied != null)
			mOnDenied(inPermission);
	}
}
