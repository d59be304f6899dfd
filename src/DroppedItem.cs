/*
 * Plain data record pairing a dropped item's widget with its kind, defaulting to sticker, and a
 * file path.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;


public class DroppedItem
{
	public enum Type
	{
		Sticker,
		Photo,
	}
	
	// References to UIObjects for easy retrieval
	public KAWidget				_Widget		= null;
	
	public DroppedItem.Type		_Type		= DroppedItem.Type.Sticker;
		
	/// <summary>
	/// Starts as an empty string rather than null.
	/// </summary>
	public string				_FilePath	= string.Empty;
}
