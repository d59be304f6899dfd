using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUIMenu : KAUI
{
	public UIGrid _DefaultGrid;
	// The widget that AddWidget(name) copies.
	public KAWidget _Template;
	public KAWidget mSelectedItem;

	// The template is not one of the items.
	protected override void Start()
	{
		base.Start();
		RemoveItem(_Template);
	}

	// The UI holding the menu hears of its items' input too.
	public override void OnClick(KAWidget inWidget)
	{
		KAUI lParent = GetParentUI();
		if (lParent != null)
			lParent.OnClick(inWidget);
	}

	public override void OnPress(KAWidget inWidget, bool inPressed, int touchID)
	{
		KAUI lParent = GetParentUI();
		if (lParent != null)
			lParent.OnPress(inWidget, inPressed, touchID);
	}

	public override void OnDrag(KAWidget inWidget, Vector2 inDelta, int touchID)
	{
		KAUI lParent = GetParentUI();
		if (lParent != null)
			lParent.OnDrag(inWidget, inDelta, touchID);
	}

	KAUI GetParentUI()
	{
		return KAWidget.FindUI(transform.parent);
	}

	// A copy of _Template named inName, added to the grid.
	public KAWidget AddWidget(string inName)
	{
		KAWidget w = DuplicateWidget(_Template);
		w.name = inName;
		AddToGrid(w);
		return w;
	}

	// Makes the widget an item of this menu, placed in its grid.
	public void AddToGrid(KAWidget inWidget)
	{
		inWidget.transform.parent = _DefaultGrid != null ? _DefaultGrid.transform : transform;
		AddWidget(inWidget);
		if (_DefaultGrid != null)
			_DefaultGrid.Reposition();
	}

	// Removes and destroys every item.
	public void ClearItems()
	{
		foreach (KAWidget w in GetItems())
			Destroy(w.gameObject);
		mItemInfo.Clear();
		mSelectedItem = null;
	}

	public KAWidget[] GetItems()
	{
		List<KAWidget> items = new List<KAWidget>();
		foreach (KAWidgetInfo info in mItemInfo)
		{
			if (info._Widget != null)
				items.Add(info._Widget);
		}
		return items.ToArray();
	}

	public int GetSelectedItemIndex()
	{
		if (mSelectedItem == null)
			return -1;
		return Array.IndexOf(GetItems(), mSelectedItem);
	}

	public void SetSelectedItem(KAWidget inWidget)
	{
		mSelectedItem = inWidget;
	}
}
