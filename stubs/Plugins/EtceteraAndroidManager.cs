// Stand-in for an Android plug-in: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroidManager
{
	public static event Action photoChooserCancelledEvent;
	public static event Action<string> photoChooserSucceededEvent;
}
