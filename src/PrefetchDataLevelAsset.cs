using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrefetchDataLevelAsset
{
	public string AssetName { get; set; }
	public bool DDFlag { get; set; }
	public bool Locked { get; set; }
}
