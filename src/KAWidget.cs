using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAWidget : MonoBehaviour
{
	public void AttachToCursor(float a0, float a1) { throw new System.NotImplementedException(); }
	public void DetachFromCursor() { throw new System.NotImplementedException(); }
	public KAWidget FindChildItem(string a0) { throw new System.NotImplementedException(); }
	public KAWidget FindChildItemAt(int a0) { throw new System.NotImplementedException(); }
	public int GetNumChildren() { throw new System.NotImplementedException(); }
	public Vector3 GetPosition() { throw new System.NotImplementedException(); }
	public KAUIState GetState() { throw new System.NotImplementedException(); }
	public string GetText() { throw new System.NotImplementedException(); }
	public Texture GetTexture() { throw new System.NotImplementedException(); }
	public bool GetVisibility() { throw new System.NotImplementedException(); }
	public Vector3 GetWorldPosition() { throw new System.NotImplementedException(); }
	public void OnClick() { throw new System.NotImplementedException(); }
	public bool pAttachToCursor { get; set; }
	public KAUI pUI { get; set; }
	public void SetPosition(float a0, float a1) { throw new System.NotImplementedException(); }
	public void SetState(KAUIState a0) { throw new System.NotImplementedException(); }
	public void SetText(string a0) { throw new System.NotImplementedException(); }
	public void SetTexture(Texture inTexture) { throw new System.NotImplementedException(); }
	public void SetVisibility(bool a0) { throw new System.NotImplementedException(); }
	protected virtual void Start() { }
	protected virtual void Update() { }
}
