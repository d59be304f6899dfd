// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AnalyticAgent
{
	public static void EndSession() { throw new System.NotImplementedException(); }
	public static void LogEvent(string a0) { throw new System.NotImplementedException(); }
	public static void LogEvent(string a0, string a1) { throw new System.NotImplementedException(); }
	public static void StartSession(string a0) { throw new System.NotImplementedException(); }
}
