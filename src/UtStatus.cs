/*
 * A two-value result flag, success or error, which UtData sets as pLastStatus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum UtStatus
{
	SUCCESS,
	ERROR,
}
