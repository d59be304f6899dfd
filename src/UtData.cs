using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UtData
{
	public UtData(byte[] inBytes, bool inFlag) { throw new System.NotImplementedException(); }
	public int FindRecord<T>(UtContainer a0, int a1, string a2, T a3) { throw new System.NotImplementedException(); }
	public UtContainer GetContainer(string a0) { throw new System.NotImplementedException(); }
	public int GetRecordCount(UtContainer a0) { throw new System.NotImplementedException(); }
	public T GetValue<T>(UtContainer a0, string a1, int a2) { throw new System.NotImplementedException(); }
	public UtStatus pLastStatus { get; set; }
}
