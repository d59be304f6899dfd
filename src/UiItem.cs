/*
 * A tree of drawable items: each keeps its position relative to its parent, and its screen
 * position is the sum up the parent chain. Size comes from a pixel size or from texture size times
 * scale, and Contains tests a screen point against that box. The parent link is not serialized, so
 * SetParentItem rebuilds it from the child lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UiItem
{
	public string _Name = "";
	public Texture _Texture;
	public string _Text = "";
	// In pixels, relative to the parent item (top-level items: screen pixels).
	public Vector2 _Position;
	public Vector2 _Scale = Vector2.one;
	public bool _Visible = true;
	public bool _Interactive = true;
	public bool _Disabled;
	public bool _CenterReg;
	// The tint it is drawn with; its alpha fades it.
	public Color _Color = Color.white;
	public List<UiItem> _Children = new List<UiItem>();

	[NonSerialized]
	private UiItem mParent;
	/// <summary>
	/// While this is true, mPixelSize sets the size, and GetScale derives the scale from it.
	/// </summary>
	private bool mSizeInPixels;
	private Vector2 mPixelSize;

	public UiItem() { }

	public UiItem(Texture inTexture, int inX, int inY, int inZ)
	{
		_Texture = inTexture;
		_Name = (inTexture != null) ? inTexture.name : "";
		_Position = new Vector2(inX, inY);
	}

	public UiItem FindChildItemAt(int a0) { return (a0 >= 0 && a0 < _Children.Count) ? _Children[a0] : null; }
	public string GetName() { return _Name; }
	public void SetName(string a0) { _Name = a0; }
	public int GetNumChildren() { return _Children.Count; }
	public UiItem GetParentItem() { return mParent; }
	public Vector2 GetPosition() { return _Position; }
	public void SetPosition(float a0, float a1) { _Position = new Vector2(a0, a1); }
	public Texture GetTexture() { return _Texture; }
	public void SetTexture(Texture inTexture) { _Texture = inTexture; }
	public void SetText(string a0) { _Text = a0; }
	public bool IsVisible() { return _Visible; }
	public void SetVisibility(bool a0) { _Visible = a0; }
	public void SetInteractive(bool a0) { _Interactive = a0; }
	public void SetDisabled(bool a0) { _Disabled = a0; }
	public void SetCenterReg(bool a0) { _CenterReg = a0; }

	public Vector2 GetScale()
	{
		// For example, 64 by 32 pixels on a 128 by 128 texture gives a scale of 0.5 by 0.25;
		// without a texture that has a size, _Scale is returned.
		if (mSizeInPixels && _Texture != null && _Texture.width > 0 && _Texture.height > 0)
			return new Vector2(mPixelSize.x / _Texture.width, mPixelSize.y / _Texture.height);
		return _Scale;
	}

	public void SetScale(float a0, float a1)
	{
		_Scale = new Vector2(a0, a1);
		mSizeInPixels = false;
	}

	public void SetScaleInPixels(float a0, float a1)
	{
		mPixelSize = new Vector2(a0, a1);
		mSizeInPixels = true;
	}

	public Vector2 GetSize()
	{
		if (mSizeInPixels)
			return mPixelSize;
		// With no texture and no pixel size the size is zero, so Contains matches only the exact
		// position.
		if (_Texture == null)
			return Vector2.zero;
		return new Vector2(_Texture.width * _Scale.x, _Texture.height * _Scale.y);
	}

	// Position in screen pixels: the own position plus those of the parents.
	public Vector2 GetScreenPosition()
	{
		return (mParent != null) ? mParent.GetScreenPosition() + _Position : _Position;
	}

	public void SetToScreenPosition(float a0, float a1)
	{
		Vector2 p = new Vector2(a0, a1);
		_Position = (mParent != null) ? p - mParent.GetScreenPosition() : p;
	}

	public bool Contains(Vector2 inPoint)
	{
		Vector2 size = GetSize();
		Vector2 min = GetScreenPosition();
		// With _CenterReg the position is the middle: at (100, 100) with size (40, 20), the box
		// spans x 80 to 120 and y 90 to 110, edges included.
		if (_CenterReg)
			min -= size / 2;
		return inPoint.x >= min.x && inPoint.x <= min.x + size.x && inPoint.y >= min.y && inPoint.y <= min.y + size.y;
	}

	// The item stays where it is on screen when it changes parent.
	public void InsertChildItemAt(UiItem a0, int a1)
	{
		// The screen position is read before the parent changes, then converted: at screen (50,
		// 60) under a parent at (20, 20), _Position becomes (30, 40). An index out of range is
		// clamped to the ends.
		Vector2 screenPos = a0.GetScreenPosition();
		a0.mParent = this;
		_Children.Insert(Mathf.Clamp(a1, 0, _Children.Count), a0);
		a0.SetToScreenPosition(screenPos.x, screenPos.y);
	}

	public void RemoveChildItem(UiItem a0)
	{
		if (!_Children.Remove(a0))
			return;
		Vector2 screenPos = a0.GetScreenPosition();
		a0.mParent = null;
		// A top-level position is in screen pixels, so the item stays where it is.
		a0._Position = screenPos;
	}

	public void SetParentItem(UiItem inParent)
	{
		mParent = inParent;
		// Each descendant gets its own container as its parent; only this item takes inParent.
		foreach (UiItem child in _Children)
			child.SetParentItem(this);
	}

	public UiItem Duplicate()
	{
		// The shallow copy shares the texture reference; the child list is replaced with deep
		// copies, and the copy becomes a root.
		UiItem copy = (UiItem)MemberwiseClone();
		copy._Children = new List<UiItem>();
		foreach (UiItem child in _Children)
			copy._Children.Add(child.Duplicate());
		copy.SetParentItem(null);
		return copy;
	}
}
