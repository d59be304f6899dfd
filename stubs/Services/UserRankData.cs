// Stand-in for the maker's game server: the table of user rank attributes (each rank's outfit and
// colour), served from UserRankData.xml beside this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using UnityEngine;

public class UserRankData
{
	public class Attribute
	{
		[XmlAttribute] public int Rank;
		[XmlAttribute] public string Key;
		[XmlAttribute] public string Value;
	}

	[XmlElement("Attribute")]
	public List<Attribute> _Attributes = new List<Attribute>();

	private static UserRankData mTable;

	// The rank's attribute as T, or inDefault where the table holds none.
	public static T GetAttribute<T>(int inRank, string inKey, T inDefault)
	{
		if (mTable == null)
			mTable = ServiceDataFile.Read<UserRankData>("UserRankData.xml", null) ?? new UserRankData();
		Attribute found = mTable._Attributes.Find(a => a.Rank == inRank && a.Key == inKey);
		return found != null ? (T)Convert.ChangeType(found.Value, typeof(T), CultureInfo.InvariantCulture) : inDefault;
	}
}
