using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAWidget : MonoBehaviour
{
	bool mVisible = true;
	KAUIState mState = KAUIState.INTERACTIVE;
	Texture mTexture = null;
	KAUI mUI = null;
	Vector2 mCursorOffset;
	bool mInClick = false;

	// The UI that gets this widget's input: the KAUI on its object or up its parents, unless set.
	public KAUI pUI
	{
		get
		{
			if (mUI == null)
				mUI = FindUI(transform);
			return mUI;
		}
		set { mUI = value; }
	}

	public bool pAttachToCursor { get; set; }

	protected virtual void Awake()
	{
		// A copy made while this widget's click was handled is not in a click.
		mInClick = false;
		mUI = FindUI(transform);
		RefreshShown(transform);
	}

	protected virtual void Start() { }

	protected virtual void Update()
	{
		if (pAttachToCursor)
			FollowCursor();
	}

	// The KAUI on inFrom or the nearest one above it.
	internal static KAUI FindUI(Transform inFrom)
	{
		for (Transform t = inFrom; t != null; t = t.parent)
		{
			KAUI ui = t.GetComponent<KAUI>();
			if (ui != null)
				return ui;
		}
		return null;
	}

	// Messages of the UI camera (NGUI's UICamera sends them to the object under the touch).
	// A click on this widget while its click is being handled is ignored.
	public virtual void OnClick()
	{
		if (!IsInputAllowed())
			return;
		mInClick = true;
		try { pUI.OnClick(this); }
		finally { mInClick = false; }
	}

	void OnPress(bool inPressed)
	{
		if (IsInputAllowed())
			pUI.OnPress(this, inPressed, 0);
	}

	void OnDrag(Vector2 inDelta)
	{
		if (IsInputAllowed())
			pUI.OnDrag(this, inDelta, 0);
	}

	// Input reaches a shown, interactive widget of an interactive UI that no other UI's exclusivity blocks.
	protected bool IsInputAllowed()
	{
		KAUI ui = pUI;
		if (ui == null || mInClick || mState != KAUIState.INTERACTIVE || !IsShown(transform))
			return false;
		if (!ui.GetVisibility() || ui.GetState() != KAUIState.INTERACTIVE)
			return false;
		return !KAUI.IsBlockedByExclusive(ui);
	}

	public void SetVisibility(bool inVisible)
	{
		mVisible = inVisible;
		RefreshShown(transform);
	}

	public bool GetVisibility() { return mVisible; }

	public void SetState(KAUIState inState) { mState = inState; }

	public KAUIState GetState() { return mState; }

	public void SetText(string inText)
	{
		UILabel label = GetLabel();
		if (label != null)
			label.text = inText;
	}

	public string GetText()
	{
		UILabel label = GetLabel();
		return label != null ? label.text : null;
	}

	UILabel GetLabel()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		return labels.Length > 0 ? labels[0] : null;
	}

	public void SetTexture(Texture inTexture) { mTexture = inTexture; }

	public Texture GetTexture() { return mTexture; }

	public void SetPosition(float inX, float inY)
	{
		transform.localPosition = new Vector3(inX, inY, transform.localPosition.z);
	}

	public Vector3 GetPosition() { return transform.localPosition; }

	public Vector3 GetWorldPosition() { return transform.position; }

	public void AttachToCursor(float inOffsetX, float inOffsetY)
	{
		mCursorOffset = new Vector2(inOffsetX, inOffsetY);
		pAttachToCursor = true;
	}

	public void DetachFromCursor() { pAttachToCursor = false; }

	void FollowCursor()
	{
		Vector3 pos = Input.mousePosition;
		Camera cam = KAUIManager.pInstance != null ? KAUIManager.pInstance.camera : null;
		if (cam != null)
			pos = cam.ScreenToWorldPoint(pos);
		transform.position = new Vector3(pos.x + mCursorOffset.x, pos.y + mCursorOffset.y, transform.position.z);
	}

	// Searches every widget below this one, hidden ones too.
	public KAWidget FindChildItem(string inName)
	{
		foreach (KAWidget w in GetComponentsInChildren<KAWidget>(true))
		{
			if (w != this && w.name == inName)
				return w;
		}
		return null;
	}

	public int GetNumChildren() { return GetItems(transform).Count; }

	public KAWidget FindChildItemAt(int inIndex)
	{
		List<KAWidget> items = GetItems(transform);
		return inIndex >= 0 && inIndex < items.Count ? items[inIndex] : null;
	}

	// The nearest widgets below inRoot, not looking into other widgets or other UIs.
	internal static List<KAWidget> GetItems(Transform inRoot)
	{
		List<KAWidget> items = new List<KAWidget>();
		CollectItems(inRoot, items);
		return items;
	}

	static void CollectItems(Transform inParent, List<KAWidget> inItems)
	{
		foreach (Transform t in inParent)
		{
			KAWidget w = t.GetComponent<KAWidget>();
			if (w != null)
				inItems.Add(w);
			else if (t.GetComponent<KAUI>() == null)
				CollectItems(t, inItems);
		}
	}

	// On screen when this object and every widget and UI above it are visible.
	internal static bool IsShown(Transform inTransform)
	{
		for (Transform t = inTransform; t != null; t = t.parent)
		{
			if (!IsVisibleHere(t))
				return false;
		}
		return true;
	}

	static bool IsVisibleHere(Transform inTransform)
	{
		KAWidget w = inTransform.GetComponent<KAWidget>();
		if (w != null && !w.mVisible)
			return false;
		KAUI ui = inTransform.GetComponent<KAUI>();
		return ui == null || ui.GetVisibility();
	}

	// Turns the NGUI widgets (sprites, labels) at and below inRoot on or off as they are shown.
	internal static void RefreshShown(Transform inRoot)
	{
		Show(inRoot, inRoot.parent == null || IsShown(inRoot.parent));
	}

	static void Show(Transform inTransform, bool inParentShown)
	{
		bool shown = inParentShown && IsVisibleHere(inTransform);
		foreach (UIWidget uw in inTransform.GetComponents<UIWidget>())
			uw.enabled = shown;
		foreach (Transform t in inTransform)
			Show(t, shown);
	}
}
