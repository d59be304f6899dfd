using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocaleString
{
	public LocaleString(string inDefaultText) { throw new System.NotImplementedException(); }
	public int _ID;
	public string _Text;
	public string GetLocalizedString() { throw new System.NotImplementedException(); }
}
