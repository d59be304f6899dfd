// Stand-in for the maker's game server: the news (marketing messages) for this app install, served
// from MarketingMessages.xml beside this file, or from the file GAME_NEWS_FILE names.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrayOfMarketingMessage
{
	public static void GetMarketingMessages(MarketingMsgRequest inRequest)
	{
		pMarketingMessageData = ServiceDataFile.Read<ArrayOfMarketingMessage>("MarketingMessages.xml", "GAME_NEWS_FILE");
		pIsReady = true;
	}

	public MarketingMessage[] MarketingMessages { get; set; }
	public static bool pIsReady { get; set; }
	public static ArrayOfMarketingMessage pMarketingMessageData { get; set; }
}
