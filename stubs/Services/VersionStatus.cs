// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum VersionStatus
{
	CanUpgrade,
	MUST_UPGRADE,
	ShouldUpgrade,
	UnknownVersion,
	UPGRADE_RECOMMENDED,
}
