using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A column of buttons inside a parent interface: clicks and hovers go on to the parent.
public class UiMenu : UiInterface
{
	// Where the first button goes; each next one is _ItemRect.height lower.
	public Rect _ItemRect;

	private UiInterface mParentInt;

	public UiInterface pParentInt { get { return mParentInt; } }

	public virtual void Initialize(UiInterface parentInt)
	{
		mParentInt = parentInt;
		Initialize();
	}

	public UiItem AddButton(UiItem a0)
	{
		a0.SetPosition(_ItemRect.x, _ItemRect.y + GetNumItems() * _ItemRect.height);
		AddItem(a0);
		return a0;
	}

	public new UiItem AddButton(Texture a0, int a1, int a2, int a3)
	{
		return AddButton(new UiItem(a0, a1, a2, a3));
	}

	public void ClearItems()
	{
		while (GetNumItems() > 0)
			RemoveItem(_Items[0]);
	}

	public virtual void ProcessSelected(UiItem item, int idx) { }

	public override void ProcessClicked(UiItem item)
	{
		base.ProcessClicked(item);
		ProcessSelected(item, FindItemIndex(item));
		if (mParentInt != null)
			mParentInt.ProcessClicked(item);
	}

	public override void ProcessHoverEnter(UiItem item)
	{
		base.ProcessHoverEnter(item);
		if (mParentInt != null)
			mParentInt.ProcessHoverEnter(item);
	}

	public override void ProcessHoverExit(UiItem item)
	{
		base.ProcessHoverExit(item);
		if (mParentInt != null)
			mParentInt.ProcessHoverExit(item);
	}
}
