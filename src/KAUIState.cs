/*
 * UI and widget states; DISABLED comes first, so it is the default value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum KAUIState
{
	DISABLED,
	INTERACTIVE,
	NOT_INTERACTIVE,
}
