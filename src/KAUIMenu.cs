using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUIMenu : KAUI
{
	public UIGrid _DefaultGrid;
	public void AddToGrid(KAWidget a0) { throw new System.NotImplementedException(); }
	public KAWidget AddWidget(string inName) { throw new System.NotImplementedException(); }
	public void ClearItems() { throw new System.NotImplementedException(); }
	public KAWidget[] GetItems() { throw new System.NotImplementedException(); }
	public int GetSelectedItemIndex() { throw new System.NotImplementedException(); }
	public KAWidget mSelectedItem;
	public void SetSelectedItem(KAWidget a0) { throw new System.NotImplementedException(); }
}
