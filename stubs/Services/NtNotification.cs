// Stand-in for the push notification service: a received notification.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NtNotification
{
	public string mAlertText;
}
