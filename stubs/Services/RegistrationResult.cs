// Stand-in for the maker's game server: the answer to a parent registration.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RegistrationResult
{
	public MembershipUserStatus Status { get; set; }
}
