using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProductConfig
{
	public static void Init() { throw new System.NotImplementedException(); }
	public static string pApiKey { get; set; }
	public static string pAppName { get; set; }
	public static bool pIsReady { get; set; }
	public static string pProductVersion { get; set; }
	public static string pSecret { get; set; }
	public static string pToken { get; set; }
}
