// Stand-in for the maker's game server: one news item.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarketingMessage
{
	public string ImageUrl { get; set; }
	public string MessageAlert { get; set; }
	public string MessageText { get; set; }
}
