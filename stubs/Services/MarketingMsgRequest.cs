// Stand-in for the maker's game server: the request for the news.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarketingMsgRequest
{
	public MarketingMsgRequest() { }
	public string AppInstallID { get; set; }
	public bool ByProductGroup { get; set; }
}
