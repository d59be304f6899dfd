using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

// The maker's data tables, read from UTF-8 text: "[NAME]" starts a container, its next line names
// the fields (tab-separated) and each line after it is a record; blank lines and "#" lines are skipped.
public class UtData
{
	private List<UtContainer> mContainers = new List<UtContainer>();

	public UtStatus pLastStatus { get; set; }

	public UtData(byte[] inBytes, bool inFlag)
	{
		pLastStatus = inBytes != null ? UtStatus.SUCCESS : UtStatus.ERROR;
		if (inBytes == null)
			return;
		UtContainer container = null;
		foreach (string line in Encoding.UTF8.GetString(inBytes).Split('\n'))
		{
			string text = line.TrimEnd('\r');
			if (text.Trim().Length == 0 || text.StartsWith("#"))
				continue;
			if (text.StartsWith("[") && text.EndsWith("]"))
			{
				container = new UtContainer();
				container._Name = text.Substring(1, text.Length - 2);
				mContainers.Add(container);
			}
			else if (container == null)
				pLastStatus = UtStatus.ERROR;
			else if (container._Fields.Count == 0)
				container._Fields.AddRange(text.Split('\t'));
			else
				container._Records.Add(text.Split('\t'));
		}
	}

	public UtContainer GetContainer(string inName)
	{
		return mContainers.Find(c => c._Name == inName);
	}

	public int GetRecordCount(UtContainer inContainer)
	{
		return inContainer._Records.Count;
	}

	// The index of the first record from inStart whose field holds inValue, or -1.
	public int FindRecord<T>(UtContainer inContainer, int inStart, string inField, T inValue)
	{
		for (int i = inStart; i < inContainer._Records.Count; i++)
			if (GetValue<T>(inContainer, inField, i).Equals(inValue))
				return i;
		return -1;
	}

	// The field's value in the record, as T; the default of T where the field or value is missing.
	public T GetValue<T>(UtContainer inContainer, string inField, int inIndex)
	{
		int field = inContainer._Fields.IndexOf(inField);
		string[] record = inContainer._Records[inIndex];
		if (field < 0 || field >= record.Length || record[field].Length == 0)
			return default(T);
		return (T)Convert.ChangeType(record[field], typeof(T), CultureInfo.InvariantCulture);
	}
}
