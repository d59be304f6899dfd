using System;

// Loads here finish at once (RsResourceManager), so nothing is ever pending.
public static class UtWWWAsync
{
	public static void KillAsyncLoads() { }
	public static int pPendingLoadCount { get; set; }
	public static int pPendingProcessCount { get; set; }
}
