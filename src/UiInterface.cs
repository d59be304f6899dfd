using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiInterface : MonoBehaviour
{
	public UiItem AddButton(Texture a0, int a1, int a2, int a3) { throw new System.NotImplementedException(); }
	public void AddItem(UiItem a0) { throw new System.NotImplementedException(); }
	public UiItem DuplicateItem(string a0) { throw new System.NotImplementedException(); }
	public UiItem FindItem(string a0) { throw new System.NotImplementedException(); }
	public int FindItemIndex(UiItem a0) { throw new System.NotImplementedException(); }
	public static UiItem GetGlobalMouseOverItem() { throw new System.NotImplementedException(); }
	public int GetNumItems() { throw new System.NotImplementedException(); }
	public virtual void Initialize() { }
	public void InsertItemAt(UiItem a0, int a1) { throw new System.NotImplementedException(); }
	public static int mClickProcessedFrame;
	public virtual void ProcessClicked(UiItem item) { }
	public virtual void ProcessHoverEnter(UiItem item) { }
	public virtual void ProcessHoverExit(UiItem item) { }
	public void RemoveItem(UiItem a0) { throw new System.NotImplementedException(); }
	public void SelectMenu(UiMenu a0) { throw new System.NotImplementedException(); }
	public static void SetExclusive(UiInterface inUI, Color? inMaskColor) { throw new System.NotImplementedException(); }
	public void SetInteractive(bool a0) { throw new System.NotImplementedException(); }
	public void SetVisibility(bool a0) { throw new System.NotImplementedException(); }
	public virtual void Start() { }
	public virtual void Update() { }
}
