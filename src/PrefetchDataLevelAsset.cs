/*
 * One Asset element of a prefetch level: the asset name with its DDFlag and Locked attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class PrefetchDataLevelAsset
{
	[XmlAttribute]
	public string AssetName { get; set; }
	[XmlAttribute]
	public bool DDFlag { get; set; }
	[XmlAttribute]
	public bool Locked { get; set; }
}
