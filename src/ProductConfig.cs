/*
 * Init reads the ProductConfig text resource into the static properties and sets pIsReady once the
 * whole text has been read.
 */
using System;
using UnityEngine;

// The product settings ship as the text resource ProductConfig (Assets/Resources/ProductConfig.txt):
// "key = value" lines, '#' comments.
public class ProductConfig
{
	public static string pApiKey { get; set; }
	public static string pAppName { get; set; }
	public static bool pIsReady { get; set; }
	public static string pProductVersion { get; set; }
	public static string pSecret { get; set; }
	public static string pToken { get; set; }

	public static void Init()
	{
		// Cleared first, so it stays false when the resource is missing.
		pIsReady = false;
		TextAsset config = Resources.Load("ProductConfig", typeof(TextAsset)) as TextAsset;
		if (config == null)
		{
			Debug.LogError("ProductConfig: no product config");
			return;
		}
		foreach (string line in config.text.Split('\n'))
		{
			string text = line.Trim();
			int eq = text.IndexOf('=');
			// Skips '#' lines and lines without '='; the key ends at the first '=', so "Token =
			// a=b" gives the value "a=b".
			if (text.StartsWith("#") || eq < 0)
				continue;
			string value = text.Substring(eq + 1).Trim();
			// Unknown keys are ignored and a repeated key keeps its last value; a key that never
			// appears leaves its property as it was.
			switch (text.Substring(0, eq).Trim())
			{
				case "AppName": pAppName = value; break;
				case "ProductVersion": pProductVersion = value; break;
				case "ApiKey": pApiKey = value; break;
				case "Secret": pSecret = value; break;
				case "Token": pToken = value; break;
			}
		}
		pIsReady = true;
	}
}
