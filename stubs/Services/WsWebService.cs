// Stand-in for the maker's game server (web service): answers the product version check against the server's version (environment variable GAME_SERVER_VERSION, default "1.0.0"), keeps parents, guests, their children with their gender, avatars and game currency in the accounts file "accounts.json" and the log-in tokens in "tokens.json" under the persistent data folder, answers each call from what it holds, and turns objects into the XML the server keeps.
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
		if (Unreachable(WsServiceType.CHECK_PLAYER_VERSION_V2, inCallback, inUserData))
			return;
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
		if (Unreachable(WsServiceType.REGISTER_PARENT, inCallback, inUserData))
			return;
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
		else if (FindChild(accounts, inChildName) != null)
			result.Status = MembershipUserStatus.DuplicateUserName;
		else
		{
			Account account = new Account();
			account.Email = inEmail;
			account.PasswordHash = HashPassword(inPassword);
			account.Children.Add(NewChild(inChildName));
			accounts.Add(account);
			SaveAccounts(accounts);
			result.Status = MembershipUserStatus.Success;
		}
		inCallback(WsServiceType.REGISTER_PARENT, WsServiceEvent.COMPLETE, 1.0f, result, inUserData);
	}

	public static void AuthenticateUser(string inEmail, string inPassword, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.AUTHENTICATE_USER, inCallback, inUserData))
			return;
		string hash = inPassword == null ? null : HashPassword(inPassword);
		bool valid = LoadAccounts().Exists(a => string.Equals(a.Email, inEmail, StringComparison.OrdinalIgnoreCase) && a.PasswordHash == hash);
		inCallback(WsServiceType.AUTHENTICATE_USER, WsServiceEvent.COMPLETE, 1.0f, valid, inUserData);
	}

	public static void LoginParent(string inEmail, string inPassword, string inChildUserID, string inLocale, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.LOGIN_PARENT, inCallback, inUserData))
			return;
		Account account = LoadAccounts().Find(a => string.Equals(a.Email, inEmail, StringComparison.OrdinalIgnoreCase));
		bool valid = account != null && account.PasswordHash == HashPassword(inPassword ?? "");
		Answer(WsServiceType.LOGIN_PARENT, valid ? ParentInfo(account) : null, inCallback, inUserData);
	}

	// A guest is an account with no e-mail, holding the one player.
	public static void LoginGuest(string inAppName, string inPlayerName, string inLocale, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.LOGIN_GUEST, inCallback, inUserData))
			return;
		List<Account> accounts = LoadAccounts();
		Account account = new Account();
		account.Children.Add(NewChild(inPlayerName));
		accounts.Add(account);
		SaveAccounts(accounts);
		Answer(WsServiceType.LOGIN_GUEST, ParentInfo(account), inCallback, inUserData);
	}

	// Answers a child token for a child (by name or user id) of the parent whose token is given.
	public static void LoginChild(string inParentToken, string inChildUserID, string inLocale, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.LOGIN_CHILD, inCallback, inUserData))
			return;
		Account account = FindAccount(LoadAccounts(), inParentToken);
		Child child = account == null ? null : FindChild(account.Children, inChildUserID);
		Answer(WsServiceType.LOGIN_CHILD, child == null ? null : NewToken(child.UserID), inCallback, inUserData);
	}

	public static void LogOffParent(WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.LOGOFF_PARENT, inCallback, inUserData))
			return;
		Dictionary<string, string> tokens = LoadTokens();
		bool known = mToken != null && tokens.Remove(mToken);
		SaveTokens(tokens);
		mToken = null;
		Answer(WsServiceType.LOGOFF_PARENT, known ? (object)true : null, inCallback, inUserData);
	}

	public static void RecoverPassword(string inEmail, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.RECOVER_PASSWORD, inCallback, inUserData))
			return;
		bool known = !string.IsNullOrEmpty(inEmail) && LoadAccounts().Exists(a => string.Equals(a.Email, inEmail, StringComparison.OrdinalIgnoreCase));
		Answer(WsServiceType.RECOVER_PASSWORD, known ? (object)true : null, inCallback, inUserData);
	}

	public static void RegisterChild(string inAppName, string inParentToken, string inChildName, int inDay, int inMonth, int inYear, string inGender, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Unreachable(WsServiceType.REGISTER_CHILD, inCallback, inUserData))
			return;
		List<Account> accounts = LoadAccounts();
		Account account = FindAccount(accounts, inParentToken);
		if (account == null)
		{
			Answer(WsServiceType.REGISTER_CHILD, null, inCallback, inUserData);
			return;
		}
		RegistrationResult result = new RegistrationResult();
		if (string.IsNullOrEmpty(inChildName))
			result.Status = MembershipUserStatus.InvalidUserName;
		else if (FindChild(accounts, inChildName) != null)
			result.Status = MembershipUserStatus.DuplicateUserName;
		else
		{
			Child child = NewChild(inChildName);
			child.Gender = string.Equals(inGender, "Girl", StringComparison.OrdinalIgnoreCase) || string.Equals(inGender, "Female", StringComparison.OrdinalIgnoreCase) ? Gender.Girl : Gender.Boy;
			account.Children.Add(child);
			SaveAccounts(accounts);
			result.Status = MembershipUserStatus.Success;
		}
		Answer(WsServiceType.REGISTER_CHILD, result, inCallback, inUserData);
	}

	// The calls below are for the child whose token is set.
	public static void GetUserInfoByApiToken(WsServiceEventHandler inCallback, object inUserData)
	{
		Child child = CurrentChild(LoadAccounts());
		Answer(WsServiceType.GET_USER_INFO, child == null ? null : new UserInfo { UserID = child.UserID }, inCallback, inUserData);
	}

	// Answers null for a player with no avatar yet.
	public static void GetAvatarByUserID(string inUserID, WsServiceEventHandler inCallback, object inUserData)
	{
		Child child = FindChild(LoadAccounts(), inUserID);
		if (child == null)
		{
			Answer(WsServiceType.GET_AVATAR, null, inCallback, inUserData);
			return;
		}
		// The avatar carries the child's registered gender.
		if (child.Avatar != null)
			child.Avatar.GenderType = child.Gender;
		AvatarData.pInstance = child.Avatar;
		inCallback(WsServiceType.GET_AVATAR, WsServiceEvent.COMPLETE, 1.0f, child.Avatar, inUserData);
	}

	public static void SetAvatarData(AvatarData inAvatar, WsServiceEventHandler inCallback, object inUserData)
	{
		List<Account> accounts = LoadAccounts();
		Child child = CurrentChild(accounts);
		if (child != null)
		{
			child.Avatar = inAvatar;
			SaveAccounts(accounts);
		}
		Answer(WsServiceType.SET_AVATAR, child == null ? null : (object)true, inCallback, inUserData);
	}

	public static void GetGameCurrency(WsServiceEventHandler inCallback, object inUserData)
	{
		Child child = CurrentChild(LoadAccounts());
		Answer(WsServiceType.GET_GAME_CURRENCY, child == null ? null : (object)child.Currency, inCallback, inUserData);
	}

	// Adds the amount to the child's currency and answers the new total, in the next frame as a web call would.
	public static void SetGameCurrency(int inAmount, WsServiceEventHandler inCallback, object inUserData)
	{
		List<Account> accounts = LoadAccounts();
		Child child = CurrentChild(accounts);
		if (child != null)
		{
			child.Currency += inAmount;
			SaveAccounts(accounts);
		}
		WsAnswerLater.Run(() => Answer(WsServiceType.SET_GAME_CURRENCY, child == null ? null : (object)child.Currency, inCallback, inUserData));
	}

	private static bool Unreachable(WsServiceType inType, WsServiceEventHandler inCallback, object inUserData)
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
			return false;
		inCallback(inType, WsServiceEvent.ERROR, 1.0f, null, inUserData);
		return true;
	}

	// COMPLETE with what is found, ERROR when nothing is.
	private static void Answer(WsServiceType inType, object inObject, WsServiceEventHandler inCallback, object inUserData)
	{
		inCallback(inType, inObject == null ? WsServiceEvent.ERROR : WsServiceEvent.COMPLETE, 1.0f, inObject, inUserData);
	}

	private static ParentLoginInfo ParentInfo(Account inAccount)
	{
		ParentLoginInfo info = new ParentLoginInfo();
		info.ApiToken = NewToken(inAccount.UserID);
		info.UserID = inAccount.UserID;
		info.ChildList = inAccount.Children.ConvertAll(c => c.Name).ToArray();
		return info;
	}

	private class Account
	{
		public string UserID { get; set; } = Guid.NewGuid().ToString();
		public string Email { get; set; }
		public string PasswordHash { get; set; }
		public List<Child> Children { get; set; } = new List<Child>();
	}

	private class Child
	{
		public string UserID { get; set; }
		public string Name { get; set; }
		public int Currency { get; set; }
		public Gender Gender { get; set; }
		public AvatarData Avatar { get; set; }
	}

	private static Child NewChild(string inName)
	{
		return new Child { UserID = Guid.NewGuid().ToString(), Name = inName };
	}

	private static Child FindChild(List<Account> inAccounts, string inNameOrID)
	{
		foreach (Account a in inAccounts)
		{
			Child child = FindChild(a.Children, inNameOrID);
			if (child != null)
				return child;
		}
		return null;
	}

	private static Child FindChild(List<Child> inChildren, string inNameOrID)
	{
		return inChildren.Find(c => c.UserID == inNameOrID || string.Equals(c.Name, inNameOrID, StringComparison.OrdinalIgnoreCase));
	}

	private static Account FindAccount(List<Account> inAccounts, string inToken)
	{
		string owner;
		return inToken != null && LoadTokens().TryGetValue(inToken, out owner) ? inAccounts.Find(a => a.UserID == owner) : null;
	}

	private static Child CurrentChild(List<Account> inAccounts)
	{
		string owner;
		return mToken != null && LoadTokens().TryGetValue(mToken, out owner) ? FindChild(inAccounts, owner) : null;
	}

	private static string NewToken(string inOwner)
	{
		Dictionary<string, string> tokens = LoadTokens();
		string token = Guid.NewGuid().ToString("N");
		tokens[token] = inOwner;
		SaveTokens(tokens);
		return token;
	}

	private static string DataFile(string inName)
	{
		return Path.Combine(Application.persistentDataPath, inName);
	}

	private static List<Account> LoadAccounts()
	{
		string path = DataFile("accounts.json");
		return File.Exists(path) ? JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(path)) : new List<Account>();
	}

	private static void SaveAccounts(List<Account> inAccounts)
	{
		File.WriteAllText(DataFile("accounts.json"), JsonSerializer.Serialize(inAccounts));
	}

	private static Dictionary<string, string> LoadTokens()
	{
		string path = DataFile("tokens.json");
		return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
	}

	private static void SaveTokens(Dictionary<string, string> inTokens)
	{
		File.WriteAllText(DataFile("tokens.json"), JsonSerializer.Serialize(inTokens));
	}

	private static string HashPassword(string inPassword)
	{
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(inPassword)));
	}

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
