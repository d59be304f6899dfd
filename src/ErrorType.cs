using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ErrorType
{
	MUST_UPGRADE,
	NO_ERROR,
	UPGRADE_RECOMMENDED,
}
