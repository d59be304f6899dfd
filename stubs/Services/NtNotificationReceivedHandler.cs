// Stand-in for the push notification service: the callback for a received notification.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void NtNotificationReceivedHandler(NtNotification notification);
