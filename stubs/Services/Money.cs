// Stand-in for the maker's game server: the player's game currency, as the server last answered it.
public static class Money
{
	public static int pGameCurrency { get; set; }
	public static bool pIsReady { get; set; }

	// With inUpdateServer the server adds it and its answer is the new total; else only the total here changes.
	public static void AddMoney(int inAmount, bool inUpdateServer)
	{
		if (inUpdateServer)
			WsWebService.SetGameCurrency(inAmount, OnGameCurrencySet, null);
		else
			pGameCurrency += inAmount;
	}

	private static void OnGameCurrencySet(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		if (inEvent == WsServiceEvent.COMPLETE)
			pGameCurrency = (int)inObject;
	}
}
