// Stand-in for the maker's servers and outside services: see README.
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
