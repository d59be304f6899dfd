using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiInterface : MonoBehaviour
{
	// Items set in a view: plain items, text items and animated items; the last two lists are
	// moved into _Items (in that order, so they draw on top) when the items are first used.
	public List<UiItem> _Items = new List<UiItem>();
	public List<UiText> _TextItems = new List<UiText>();
	public List<UiAnim2D> _AnimItems = new List<UiAnim2D>();
	public bool _Visible = true;
	public bool _Interactive = true;

	public static int mClickProcessedFrame = -1;

	private static UiInterface mExclusive;
	private static List<UiInterface> mInterfaces = new List<UiInterface>();

	[NonSerialized]
	private bool mItemsReady;
	[NonSerialized]
	private bool mInitialized;
	private UiMenu mSelectedMenu;
	private UiItem mHoverItem;
	private UiItem mPressedItem;

	// Items are ready from Awake on, so OnEnable and other behaviours' Start can use them.
	public virtual void Awake()
	{
		Initialize();
	}

	public virtual void Start()
	{
	}

	public virtual void Initialize()
	{
		if (mInitialized)
			return;
		mInitialized = true;
		ReadyItems();
		// A click that an interface of the previous level took may carry a frame number that repeats.
		mClickProcessedFrame = -1;
		if (this is UiMenu)
			return;
		// A menu belongs to the first interface that finds it.
		foreach (Component menu in GetComponentsInChildren(typeof(UiMenu)))
		{
			if (menu != this && ((UiMenu)menu).pParentInt == null)
				((UiMenu)menu).Initialize(this);
		}
	}

	private void ReadyItems()
	{
		if (mItemsReady)
			return;
		mItemsReady = true;
		foreach (UiText item in _TextItems)
			_Items.Add(item);
		foreach (UiAnim2D item in _AnimItems)
			_Items.Add(item);
		_TextItems.Clear();
		_AnimItems.Clear();
		foreach (UiItem item in _Items)
			item.SetParentItem(null);
		mInterfaces.Add(this);
	}

	public virtual void Update()
	{
		UiItem over = TakesInput() ? GetItemAt(GetMousePosition()) : null;
		if (over != mHoverItem)
		{
			UiItem left = mHoverItem;
			mHoverItem = over;
			if (left != null)
				ProcessHoverExit(left);
			if (over != null)
				ProcessHoverEnter(over);
		}
		if (Input.GetMouseButtonDown(0))
			mPressedItem = over;
		if (Input.GetMouseButtonUp(0))
		{
			UiItem pressed = mPressedItem;
			mPressedItem = null;
			if (pressed != null && pressed == over && mClickProcessedFrame != Time.frameCount)
			{
				ProcessClicked(pressed);
				mClickProcessedFrame = Time.frameCount;
			}
		}
	}

	public virtual void ProcessClicked(UiItem item) { }
	public virtual void ProcessHoverEnter(UiItem item) { }
	public virtual void ProcessHoverExit(UiItem item) { }

	private bool TakesInput()
	{
		return _Visible && _Interactive && (mExclusive == null || mExclusive == this);
	}

	// The mouse in item pixels: Input counts y up from the bottom, items down from the top.
	public static Vector2 GetMousePosition()
	{
		return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
	}

	// The topmost visible, interactive and enabled item at the point (later items and children lie above).
	public UiItem GetItemAt(Vector2 inPoint)
	{
		ReadyItems();
		UiItem found = null;
		foreach (UiItem item in _Items)
			found = FindItemAt(item, inPoint) ?? found;
		return found;
	}

	private static UiItem FindItemAt(UiItem inItem, Vector2 inPoint)
	{
		if (!inItem.IsVisible())
			return null;
		UiItem found = (inItem._Interactive && !inItem._Disabled && inItem.Contains(inPoint)) ? inItem : null;
		foreach (UiItem child in inItem._Children)
			found = FindItemAt(child, inPoint) ?? found;
		return found;
	}

	public static UiItem GetGlobalMouseOverItem()
	{
		mInterfaces.RemoveAll(ui => ui == null);
		UiItem found = null;
		foreach (UiInterface ui in mInterfaces)
		{
			if (ui.enabled && ui.gameObject.activeInHierarchy && ui.TakesInput())
				found = ui.GetItemAt(GetMousePosition()) ?? found;
		}
		return found;
	}

	// Only inUI takes input until it is cleared with null; the mask colour would tint the rest.
	public static void SetExclusive(UiInterface inUI, Color? inMaskColor)
	{
		mExclusive = inUI;
	}

	public void SetVisibility(bool a0) { _Visible = a0; }
	public void SetInteractive(bool a0) { _Interactive = a0; }

	public UiItem FindItem(string a0)
	{
		ReadyItems();
		foreach (UiItem item in _Items)
		{
			UiItem found = FindItemIn(item, a0);
			if (found != null)
				return found;
		}
		return null;
	}

	private static UiItem FindItemIn(UiItem inItem, string inName)
	{
		if (inItem.GetName() == inName)
			return inItem;
		foreach (UiItem child in inItem._Children)
		{
			UiItem found = FindItemIn(child, inName);
			if (found != null)
				return found;
		}
		return null;
	}

	public int FindItemIndex(UiItem a0)
	{
		ReadyItems();
		return _Items.IndexOf(a0);
	}

	public int GetNumItems()
	{
		ReadyItems();
		return _Items.Count;
	}

	public UiItem DuplicateItem(string a0)
	{
		UiItem item = FindItem(a0);
		return (item != null) ? item.Duplicate() : null;
	}

	public void AddItem(UiItem a0)
	{
		InsertItemAt(a0, GetNumItems());
	}

	public void InsertItemAt(UiItem a0, int a1)
	{
		ReadyItems();
		a0.SetParentItem(null);
		_Items.Insert(Mathf.Clamp(a1, 0, _Items.Count), a0);
	}

	public void RemoveItem(UiItem a0)
	{
		ReadyItems();
		_Items.Remove(a0);
	}

	public UiItem AddButton(Texture a0, int a1, int a2, int a3)
	{
		UiItem item = new UiItem(a0, a1, a2, a3);
		AddItem(item);
		return item;
	}

	// Shows the given menu in place of the one shown before.
	public void SelectMenu(UiMenu a0)
	{
		if (mSelectedMenu != null && mSelectedMenu != a0)
			mSelectedMenu.SetVisibility(false);
		mSelectedMenu = a0;
		if (a0 != null)
			a0.SetVisibility(true);
	}
}
