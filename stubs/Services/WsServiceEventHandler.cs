// Stand-in for the maker's game server: the callback that receives a web service answer.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public delegate void WsServiceEventHandler(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData);
