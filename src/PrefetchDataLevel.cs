using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrefetchDataLevel
{
	public PrefetchDataLevelAsset[] Asset { get; set; }
	public string LevelName { get; set; }
	public int MaxPending { get; set; }
	public int mIndex;
}
