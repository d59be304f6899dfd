// Stand-in for the maker's game server: the news (marketing messages) for this app install.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArrayOfMarketingMessage
{
	public static void GetMarketingMessages(MarketingMsgRequest a0) { throw new System.NotImplementedException(); }
	public MarketingMessage[] MarketingMessages { get; set; }
	public static bool pIsReady { get; set; }
	public static ArrayOfMarketingMessage pMarketingMessageData { get; set; }
}
