// Stand-in for the maker's game server: the player's game currency, as the server last answered it.
public static class Money
{
	public static int pGameCurrency { get; set; }
	public static bool pIsReady { get; set; }

	// Adds to the server's total; with inUpdate the new total is taken when the server answers.
	public static void AddMoney(int inAmount, bool inUpdate)
	{
		WsWebService.SetGameCurrency(inAmount, inUpdate ? OnGameCurrencySet : (WsServiceEventHandler)delegate { }, null);
	}

	private static void OnGameCurrencySet(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		if (inEvent == WsServiceEvent.COMPLETE)
			pGameCurrency = (int)inObject;
	}
}
