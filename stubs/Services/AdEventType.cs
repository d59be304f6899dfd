// Stand-in for the ads service: the kinds of ad the game asks for.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum AdEventType
{
	READ_AD,
	TYPE_ON_REWARD_REG_PARENT,
}
