// Stand-in for the maker's game server: which web service call an answer is for.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum WsServiceType
{
	AUTHENTICATE,
	AUTHENTICATE_USER,
	CHECK_PLAYER_VERSION_V2,
	CHECK_PRODUCT_VERSION,
	GET_AVATAR,
	GET_GAME_CURRENCY,
	GET_USER_INFO,
	LOGIN_CHILD,
	LOGIN_GUEST,
	LOGIN_PARENT,
	LOGOFF_PARENT,
	RECOVER_PASSWORD,
	REGISTER_CHILD,
	REGISTER_PARENT,
	SET_AVATAR,
	SET_GAME_CURRENCY,
	SET_PARENT_IMMEDIATE_PLAY_CHILD,
}
