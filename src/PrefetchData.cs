using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

// The prefetch list of an app (Assets/Resources/<app name>Prefetch): the bundles to fetch, by level.
public class PrefetchData
{
	[XmlAttribute]
	public string AppName { get; set; }
	[XmlElement("Level")]
	public PrefetchDataLevel[] Level { get; set; }
}
