// Stand-in for the maker's game server's pair data (key/value data kept per user and pair id): kept in the file "pairdata-<user>-<pair id>.json" under the persistent data folder, user "guest" when nobody is logged in.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class PairData
{
	public const string VALUE_NOT_FOUND = "___VALUE_NOT_FOUND___";
	public const string GUEST_USER = "guest";

	private static Dictionary<int, PairData> mInstances = new Dictionary<int, PairData>();

	private string mFilePath;
	private Dictionary<string, string> mValues = new Dictionary<string, string>();

	private static PairData GetPairData(int inPairID)
	{
		PairData data;
		mInstances.TryGetValue(inPairID, out data);
		return data;
	}

	public static void Load(int inPairID, PairDataEventHandler inCallback, object inUserData)
	{
		string user = (UserInfo.pInstance != null && UserInfo.pInstance.UserID != null) ? UserInfo.pInstance.UserID : GUEST_USER;
		PairData data = new PairData();
		data.mFilePath = Path.Combine(Application.persistentDataPath, "pairdata-" + user + "-" + inPairID + ".json");
		if (File.Exists(data.mFilePath))
			data.mValues = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(data.mFilePath));
		mInstances[inPairID] = data;
		if (inCallback != null)
			inCallback(data, inUserData);
	}

	public static void Save(int inPairID)
	{
		PairData data = GetPairData(inPairID);
		if (data != null)
			File.WriteAllText(data.mFilePath, JsonSerializer.Serialize(data.mValues));
	}

	public string GetValue(string inKey)
	{
		string value;
		return mValues.TryGetValue(inKey, out value) ? value : VALUE_NOT_FOUND;
	}

	public int GetIntValue(string inKey, int inDefault)
	{
		int value;
		return int.TryParse(GetValue(inKey), out value) ? value : inDefault;
	}

	public bool GetBoolValue(string inKey, bool inDefault)
	{
		bool value;
		return bool.TryParse(GetValue(inKey), out value) ? value : inDefault;
	}

	public void SetValue(string inKey, string inValue)
	{
		mValues[inKey] = inValue;
	}
}
