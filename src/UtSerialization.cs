/*
 * Turns an XML string into an object of type T with an XmlSerializer that reads through a
 * StringReader.
 */
using System;
using System.IO;
using System.Xml.Serialization;

public static class UtSerialization
{
	public static T DeserializeXML<T>(string inText)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringReader reader = new StringReader(inText))
			return (T)serializer.Deserialize(reader);
	}
}
