// Stand-in for the maker's game server: the outcome of a parent registration.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum MembershipUserStatus
{
	DuplicateEmail,
	DuplicateUserName,
	InvalidDateOfBirth,
	InvalidEmail,
	InvalidPassword,
	InvalidUserName,
	Success,
}
