using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiItem
{
	public UiItem() { }
	public UiItem(Texture inTexture, int inX, int inY, int inZ) { throw new System.NotImplementedException(); }
	public UiItem FindChildItemAt(int a0) { throw new System.NotImplementedException(); }
	public string GetName() { throw new System.NotImplementedException(); }
	public int GetNumChildren() { throw new System.NotImplementedException(); }
	public UiItem GetParentItem() { throw new System.NotImplementedException(); }
	public Vector2 GetPosition() { throw new System.NotImplementedException(); }
	public Vector2 GetScale() { throw new System.NotImplementedException(); }
	public Texture GetTexture() { throw new System.NotImplementedException(); }
	public void InsertChildItemAt(UiItem a0, int a1) { throw new System.NotImplementedException(); }
	public bool IsVisible() { throw new System.NotImplementedException(); }
	public void RemoveChildItem(UiItem a0) { throw new System.NotImplementedException(); }
	public void SetCenterReg(bool a0) { throw new System.NotImplementedException(); }
	public void SetDisabled(bool a0) { throw new System.NotImplementedException(); }
	public void SetInteractive(bool a0) { throw new System.NotImplementedException(); }
	public void SetName(string a0) { throw new System.NotImplementedException(); }
	public void SetPosition(float a0, float a1) { throw new System.NotImplementedException(); }
	public void SetScale(float a0, float a1) { throw new System.NotImplementedException(); }
	public void SetScaleInPixels(float a0, float a1) { throw new System.NotImplementedException(); }
	public void SetText(string a0) { throw new System.NotImplementedException(); }
	public void SetTexture(Texture inTexture) { throw new System.NotImplementedException(); }
	public void SetToScreenPosition(float a0, float a1) { throw new System.NotImplementedException(); }
	public void SetVisibility(bool a0) { throw new System.NotImplementedException(); }
}
