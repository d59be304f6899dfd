// Stand-in for the Google Play expansion-file (OBB) downloader plug-in: the expansion folder is "obb" under the persistent data folder, and the store's download writes the main file there.
using System.IO;
using System.Text;
using UnityEngine;

public static class GooglePlayDownloader
{
	public const string PACKAGE_NAME = "com.example.abcbook";
	public const int VERSION_CODE = 1;

	public static bool RunningOnAndroid()
	{
		// Always true in this stub; the real plug-in reports whether it runs on Android.
		return true;
	}

	public static string GetExpansionFilePath()
	{
		string path = Path.Combine(Application.persistentDataPath, "obb");
		Directory.CreateDirectory(path);
		return path;
	}

	public static string GetMainOBBPath(string inExpansionFilePath)
	{
		return GetOBBPath(inExpansionFilePath, "main");
	}

	public static string GetPatchOBBPath(string inExpansionFilePath)
	{
		return GetOBBPath(inExpansionFilePath, "patch");
	}

	public static void FetchOBB()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Expansion file download failed: no internet connection");
			return;
		}
		string path = Path.Combine(GetExpansionFilePath(), OBBName("main"));
		// The real plug-in starts a store download instead.
		File.WriteAllBytes(path, Encoding.ASCII.GetBytes("Expansion file " + OBBName("main")));
		Debug.Log("Expansion file downloaded: " + path);
	}

	private static string OBBName(string inKind)
	{
		return inKind + "." + VERSION_CODE + "." + PACKAGE_NAME + ".obb";
	}

	private static string GetOBBPath(string inExpansionFilePath, string inKind)
	{
		if (inExpansionFilePath == null)
			return null;
		string path = Path.Combine(inExpansionFilePath, OBBName(inKind));
		return File.Exists(path) ? path : null;
	}
}
