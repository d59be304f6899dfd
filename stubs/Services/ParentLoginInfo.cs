// Stand-in for the maker's game server: the answer to a parent or guest login.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParentLoginInfo
{
}
