// Stand-in for the maker's game server (web service): answers the product version check against the server's version (environment variable GAME_SERVER_VERSION, default "1.0.0"), registers parents and checks their passwords against the accounts file "accounts.json" under the persistent data folder, and turns objects into the XML the server keeps.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Serialization;
using UnityEngine;

public static class WsWebService
{
	public static string pServerVersion { get; set; } = Environment.GetEnvironmentVariable("GAME_SERVER_VERSION") ?? "1.0.0";

	private static string mToken = null;

	public static bool pIsGameRelaunching { get; set; }
	public static ApiTokenStatus pTokenStatus { get; set; }

	public static void SetToken(string inToken)
	{
		mToken = inToken;
	}

	public static void CheckProductVersionV2(string inVersion, string inLocale, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			inCallback(WsServiceType.CHECK_PLAYER_VERSION_V2, WsServiceEvent.ERROR, 1.0f, null, inUserData);
			return;
		}
		inCallback(WsServiceType.CHECK_PLAYER_VERSION_V2, WsServiceEvent.COMPLETE, 1.0f, CompareVersion(inVersion, pServerVersion), inUserData);
	}

	private static VersionStatus CompareVersion(string inClient, string inServer)
	{
		int[] client = ParseVersion(inClient);
		int[] server = ParseVersion(inServer);
		if (client == null || server == null)
			return VersionStatus.UnknownVersion;
		for (int i = 0; i < Math.Max(client.Length, server.Length); i++)
		{
			int c = i < client.Length ? client[i] : 0;
			int s = i < server.Length ? server[i] : 0;
			if (c > s)
				return VersionStatus.Uptodate;
			if (c < s)
				return client[0] != server[0] ? VersionStatus.ShouldUpgrade : VersionStatus.CanUpgrade;
		}
		return VersionStatus.Uptodate;
	}

	private static int[] ParseVersion(string inVersion)
	{
		if (string.IsNullOrEmpty(inVersion))
			return null;
		string[] parts = inVersion.Trim().Split('.');
		int[] numbers = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			if (!int.TryParse(parts[i], out numbers[i]) || numbers[i] < 0)
				return null;
		}
		return numbers;
	}

	public static void RegisterParent(string inAppName, string inEmail, string inPassword, string inChildName, string inCulture, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			inCallback(WsServiceType.REGISTER_PARENT, WsServiceEvent.ERROR, 1.0f, null, inUserData);
			return;
		}
		List<Account> accounts = LoadAccounts();
		RegistrationResult result = new RegistrationResult();
		if (string.IsNullOrEmpty(inEmail) || !inEmail.Contains("@"))
			result.Status = MembershipUserStatus.InvalidEmail;
		else if (inPassword == null || inPassword.Length < 6)
			result.Status = MembershipUserStatus.InvalidPassword;
		else if (string.IsNullOrEmpty(inChildName))
			result.Status = MembershipUserStatus.InvalidUserName;
		else if (accounts.Exists(a => string.Equals(a.Email, inEmail, StringComparison.OrdinalIgnoreCase)))
			result.Status = MembershipUserStatus.DuplicateEmail;
		else if (accounts.Exists(a => a.Children.Exists(c => string.Equals(c, inChildName, StringComparison.OrdinalIgnoreCase))))
			result.Status = MembershipUserStatus.DuplicateUserName;
		else
		{
			Account account = new Account();
			account.Email = inEmail;
			account.PasswordHash = HashPassword(inPassword);
			account.Children.Add(inChildName);
			accounts.Add(account);
			File.WriteAllText(AccountsPath(), JsonSerializer.Serialize(accounts));
			result.Status = MembershipUserStatus.Success;
		}
		inCallback(WsServiceType.REGISTER_PARENT, WsServiceEvent.COMPLETE, 1.0f, result, inUserData);
	}

	public static void AuthenticateUser(string inEmail, string inPassword, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			inCallback(WsServiceType.AUTHENTICATE_USER, WsServiceEvent.ERROR, 1.0f, null, inUserData);
			return;
		}
		string hash = inPassword == null ? null : HashPassword(inPassword);
		bool valid = LoadAccounts().Exists(a => string.Equals(a.Email, inEmail, StringComparison.OrdinalIgnoreCase) && a.PasswordHash == hash);
		inCallback(WsServiceType.AUTHENTICATE_USER, WsServiceEvent.COMPLETE, 1.0f, valid, inUserData);
	}

	private class Account
	{
		public string Email { get; set; }
		public string PasswordHash { get; set; }
		public List<string> Children { get; set; } = new List<string>();
	}

	private static string AccountsPath()
	{
		return Path.Combine(Application.persistentDataPath, "accounts.json");
	}

	private static List<Account> LoadAccounts()
	{
		string path = AccountsPath();
		return File.Exists(path) ? JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(path)) : new List<Account>();
	}

	private static string HashPassword(string inPassword)
	{
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(inPassword)));
	}

	public static void GetAvatarByUserID(string a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void GetUserInfoByApiToken(WsServiceEventHandler a0, object a1) { throw new System.NotImplementedException(); }
	public static void LoginChild(string a0, string a1, string a2, WsServiceEventHandler a3, object a4) { throw new System.NotImplementedException(); }
	public static void LoginGuest(string a0, string a1, string a2, WsServiceEventHandler a3, object a4) { throw new System.NotImplementedException(); }
	public static void LoginParent(string a0, string a1, string a2, string a3, WsServiceEventHandler a4, object a5) { throw new System.NotImplementedException(); }
	public static void LogOffParent(WsServiceEventHandler a0, object a1) { throw new System.NotImplementedException(); }
	public static void RecoverPassword(string a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void RegisterChild(string a0, string a1, string a2, int a3, int a4, int a5, string a6, WsServiceEventHandler a7, object a8) { throw new System.NotImplementedException(); }
	public static void SetAvatarData(AvatarData a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }
	public static void SetGameCurrency(int a0, WsServiceEventHandler a1, object a2) { throw new System.NotImplementedException(); }

	public class ServiceCall
	{
		public static T ProcessResultValue<T>(string inXml)
		{
			if (string.IsNullOrEmpty(inXml))
				return default(T);
			using (StringReader reader = new StringReader(inXml))
				return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
		}

		public static string ProcessSendObject(object inObject)
		{
			if (inObject == null)
				return null;
			using (StringWriter writer = new StringWriter())
			{
				new XmlSerializer(inObject.GetType()).Serialize(writer, inObject);
				return writer.ToString();
			}
		}
	}
}
