// Stand-in for the maker's game server: how a web service call ended.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum WsServiceEvent
{
	COMPLETE,
	ERROR,
}
