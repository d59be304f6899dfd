// Stand-in for the push notification service: the callback for a notification error.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void NtNotificationErrorHandler(object error);
