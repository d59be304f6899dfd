// Stand-in for the maker's game server: the state of the API token.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ApiTokenStatus
{
	AUTHORIZED,
}
