/*
 * A sticker menu that sends a tap and a leftward drag to _ABCBook through MenuStickerClicked, with
 * a flag that tells the two apart.
 */
using UnityEngine;

public class ABCBookStickerMenu : KAUIMenu 
{
	public ABCBook _ABCBook;
	
	private float mDistMoved = 0.0f;	
	private bool mStickerDragged = false;
	
	protected override void Start()
	{
		base.Start();
	}
	
	public override void OnClick(KAWidget item)
	{
		base.OnClick(item);
		if (item != null)
		{
			_ABCBook.MenuStickerClicked(item, false);
		}
	}
	
	public override void OnPress(KAWidget inWidget, bool inPressed, int touchID)
	{
		base.OnPress(inWidget, inPressed, touchID);
		
		if (inPressed == false)
		{
			mStickerDragged = false;
			mDistMoved = 0;
		}
	}
	
	/// <summary>
	/// Horizontal deltas add up over one press; below -50 the sticker counts as dragged once, and
	/// further drags, menu scrolling included, are ignored until a release resets the tally in
	/// OnPress.
	/// </summary>
	public override void OnDrag (KAWidget inWidget, Vector2 inDelta, int touchID)
	{
		if (mStickerDragged == false)
		{
			base.OnDrag (inWidget, inDelta, touchID);
			if (inWidget != null)
			{
				mDistMoved += inDelta.x;
				if (mDistMoved < -50.0f)
				{
					_ABCBook.MenuStickerClicked(inWidget, true);
					mStickerDragged = true;
				}
			}
		}
	}
}
