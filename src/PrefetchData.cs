using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrefetchData
{
	public string AppName { get; set; }
	public PrefetchDataLevel[] Level { get; set; }
}
