using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class UtWWWAsync
{
	public static void KillAsyncLoads() { throw new System.NotImplementedException(); }
	public static int pPendingLoadCount { get; set; }
	public static int pPendingProcessCount { get; set; }
}
