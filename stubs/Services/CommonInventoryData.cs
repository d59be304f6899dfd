// Stand-in for the maker's game server: the player's common inventory; of it the game uses the game currency.
public static class CommonInventoryData
{
	// Reads the logged-in player's inventory: Money is ready with its game currency once the server answers.
	public static void Init()
	{
		Money.pIsReady = false;
		WsWebService.GetGameCurrency(OnGameCurrency, null);
	}

	private static void OnGameCurrency(WsServiceType inType, WsServiceEvent inEvent, float inProgress, object inObject, object inUserData)
	{
		if (inEvent != WsServiceEvent.COMPLETE)
			return;
		Money.pGameCurrency = (int)inObject;
		Money.pIsReady = true;
	}
}
