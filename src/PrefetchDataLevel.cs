/*
 * One Level element of a prefetch list: the level name, its Asset elements and MaxPending; mIndex
 * is never read from the XML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class PrefetchDataLevel
{
	[XmlElement("Asset")]
	public PrefetchDataLevelAsset[] Asset { get; set; }
	[XmlAttribute]
	public string LevelName { get; set; }
	[XmlAttribute]
	public int MaxPending { get; set; }
	[XmlIgnore]
	public int mIndex;
}
