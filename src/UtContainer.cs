using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// One table of a UtData: its field names and its records, a value per field.
public class UtContainer
{
	public string _Name;
	public List<string> _Fields = new List<string>();
	public List<string[]> _Records = new List<string[]>();
}
