// Stand-in for the maker's servers: the data the server stand-ins serve, read from the XML file of
// that name beside them (stubs/Services, copied next to the program) or from the file a setting names.
using System;
using System.IO;
using UnityEngine;

internal static class ServiceDataFile
{
	public static T Read<T>(string inName, string inSetting) where T : class
	{
		string path = inSetting != null ? Environment.GetEnvironmentVariable(inSetting) : null;
		if (string.IsNullOrEmpty(path))
			path = Path.Combine(AppContext.BaseDirectory, "stubs", "Services", inName);
		if (!File.Exists(path))
		{
			Debug.LogWarning("Service data: no " + path);
			return null;
		}
		return UtSerialization.DeserializeXML<T>(File.ReadAllText(path));
	}
}
