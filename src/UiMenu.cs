using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiMenu : UiInterface
{
	public Rect _ItemRect;
	public UiItem AddButton(UiItem a0) { throw new System.NotImplementedException(); }
	public void ClearItems() { throw new System.NotImplementedException(); }
	public virtual void Initialize(UiInterface parentInt) { }
	public virtual void ProcessSelected(UiItem item, int idx) { }
}
