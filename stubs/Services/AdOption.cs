// Stand-in for the ads service: how an ad request is to be shown.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum AdOption
{
	ALWAYS,
	TYPE_FORCE_LOAD,
}
