using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUI : MonoBehaviour
{
	// While set, only widgets of this UI, or of UIs below it, get input.
	public static KAUI _GlobalExclusiveUI;
	static List<KAUI> mExclusiveList = new List<KAUI>();

	public KAUIMenu[] _MenuList = new KAUIMenu[0];
	// This UI's items: the nearest widgets below it (found at Start) and the ones added since.
	public List<KAWidgetInfo> mItemInfo = new List<KAWidgetInfo>();

	bool mVisible = true;
	KAUIState mState = KAUIState.INTERACTIVE;

	protected virtual void Awake() { }

	protected virtual void Start()
	{
		foreach (KAWidget w in KAWidget.GetItems(transform))
		{
			if (FindInfo(w) < 0)
				mItemInfo.Add(new KAWidgetInfo(w));
		}
	}

	protected virtual void Update() { }

	public virtual void OnClick(KAWidget inWidget) { }
	public virtual void OnPress(KAWidget inWidget, bool inPressed, int touchID) { }
	public virtual void OnDrag(KAWidget inWidget, Vector2 inDelta, int touchID) { }

	// A UI on top of the others: SetExclusive(null, ...) clears them all. The mask colour is not drawn.
	public static void SetExclusive(KAUI inUI, Color? inMaskColor)
	{
		if (inUI == null)
			mExclusiveList.Clear();
		else
		{
			mExclusiveList.Remove(inUI);
			mExclusiveList.Add(inUI);
		}
		UpdateExclusive();
	}

	// Gives exclusivity back to the UI made exclusive before; destroyed ones drop out.
	public static void RemoveExclusive(KAUI inUI)
	{
		mExclusiveList.RemoveAll(ui => ui == null || ReferenceEquals(ui, inUI));
		UpdateExclusive();
	}

	static void UpdateExclusive()
	{
		mExclusiveList.RemoveAll(ui => ui == null);
		_GlobalExclusiveUI = mExclusiveList.Count > 0 ? mExclusiveList[mExclusiveList.Count - 1] : null;
	}

	internal static bool IsBlockedByExclusive(KAUI inUI)
	{
		KAUI exclusive = _GlobalExclusiveUI;
		return exclusive != null && !inUI.transform.IsChildOf(exclusive.transform);
	}

	public virtual void SetVisibility(bool inVisible)
	{
		mVisible = inVisible;
		KAWidget.RefreshShown(transform);
	}

	public bool GetVisibility() { return mVisible; }

	public virtual void SetState(KAUIState inState) { mState = inState; }

	public KAUIState GetState() { return mState; }

	// Searches every widget below this UI by name, hidden ones too.
	public KAWidget FindItem(string inName)
	{
		foreach (KAWidget w in GetComponentsInChildren<KAWidget>(true))
		{
			if (w.name == inName)
				return w;
		}
		return null;
	}

	public virtual void AddWidget(KAWidget inWidget)
	{
		if (FindInfo(inWidget) < 0)
			mItemInfo.Add(new KAWidgetInfo(inWidget));
		inWidget.pUI = this;
		KAWidget.RefreshShown(inWidget.transform);
	}

	// A copy of the widget placed under this UI where the original is, for this UI; not yet one of its items.
	public KAWidget DuplicateWidget(KAWidget inWidget)
	{
		GameObject go = (GameObject)Instantiate(inWidget.gameObject);
		go.transform.parent = transform;
		go.transform.position = inWidget.transform.position;
		go.transform.localRotation = inWidget.transform.localRotation;
		go.transform.localScale = inWidget.transform.localScale;
		KAWidget copy = go.GetComponent<KAWidget>();
		copy.pUI = this;
		KAWidget.RefreshShown(go.transform);
		return copy;
	}

	public void RemoveItem(KAWidget inWidget)
	{
		RemoveItem(inWidget, false);
	}

	public void RemoveItem(KAWidget inWidget, bool inDestroy)
	{
		int index = FindInfo(inWidget);
		if (index >= 0)
			mItemInfo.RemoveAt(index);
		if (inDestroy && inWidget != null)
			Destroy(inWidget.gameObject);
	}

	protected int FindInfo(KAWidget inWidget)
	{
		return mItemInfo.FindIndex(info => ReferenceEquals(info._Widget, inWidget));
	}
}
