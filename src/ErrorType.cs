/*
 * Error results: none, an upgrade that is required, or one recommended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ErrorType
{
	NO_ERROR,
	MUST_UPGRADE,
	UPGRADE_RECOMMENDED,
}
