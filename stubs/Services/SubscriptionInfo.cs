// Stand-in for the maker's game server: the player's membership; not a member unless set.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class SubscriptionInfo
{
	public static bool pIsMember { get; set; }
}
