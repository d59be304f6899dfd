using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUI : MonoBehaviour
{
	public static KAUI _GlobalExclusiveUI;
	public KAUIMenu[] _MenuList;
	public virtual void AddWidget(KAWidget inWidget) { }
	protected virtual void Awake() { }
	public KAWidget DuplicateWidget(KAWidget a0) { throw new System.NotImplementedException(); }
	public KAWidget FindItem(string a0) { throw new System.NotImplementedException(); }
	public KAUIState GetState() { throw new System.NotImplementedException(); }
	public bool GetVisibility() { throw new System.NotImplementedException(); }
	public List<KAWidgetInfo> mItemInfo;
	public virtual void OnClick(KAWidget inWidget) { }
	public virtual void OnDrag(KAWidget inWidget, Vector2 inDelta, int touchID) { }
	public virtual void OnPress(KAWidget inWidget, bool inPressed, int touchID) { }
	public static void RemoveExclusive(KAUI inUI) { throw new System.NotImplementedException(); }
	public void RemoveItem(KAWidget a0) { throw new System.NotImplementedException(); }
	public void RemoveItem(KAWidget a0, bool a1) { throw new System.NotImplementedException(); }
	public static void SetExclusive(KAUI inUI, Color? inMaskColor) { throw new System.NotImplementedException(); }
	public virtual void SetState(KAUIState inState) { }
	public virtual void SetVisibility(bool inVisible) { }
	protected virtual void Start() { }
	protected virtual void Update() { }
}
