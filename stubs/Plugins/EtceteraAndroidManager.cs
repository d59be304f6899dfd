// Stand-in for the Etcetera Android plug-in's event manager: tells the game how the photo chooser ended.
using System;

public static class EtceteraAndroidManager
{
	public static event Action photoChooserCancelledEvent;
	public static event Action<string> photoChooserSucceededEvent;

	internal static void OnPhotoChooserSucceeded(string inImagePath)
	{
		if (photoChooserSucceededEvent != null)
			photoChooserSucceededEvent(inImagePath);
	}

	internal static void OnPhotoChooserCancelled()
	{
		if (photoChooserCancelledEvent != null)
			photoChooserCancelledEvent();
	}
}
