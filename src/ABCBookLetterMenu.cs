/*
 * A letter menu that dims and locks its items unless the game is the full version. It sends
 * lock-icon clicks and new letter choices to mABCBook and plays a sound on each change.
 * UnlockLetters lifts the locks, and SetSelectedItem lets the book move the selection without a
 * click.
 */
using UnityEngine;

public class ABCBookLetterMenu : KAUIMenu 
{
	public ABCBook mABCBook;
	public AudioClip _ChangeLetterSFX;
	
	public KAUIMenuGrid[] _Categories;
	
	protected override void Start()
	{
		base.Start();
		foreach (KAWidget item in GetItems())
		{
			KAWidget lockWidget = item.FindChildItem("LockIcon");
			if (lockWidget != null)
			{
				if (GameSettings.pInstance._IsFullVersion == true)
				{
					lockWidget.SetVisibility(false);
				}
				else
				{
					lockWidget.SetVisibility(true);
					
					// While locked, the first UISprite found on the item or its children drops to
					// half alpha; UnlockLetters sets the same sprite back to 1.
					UISprite pop = item.gameObject.GetComponentInChildren<UISprite>();
					Color color = pop.color;
					color.a = 0.5f;
					pop.color = color;
				}
			}
		}
	}
	
	public override void OnClick(KAWidget item)
	{
		if (item.name == "LockIcon")
		{
			mABCBook.LockedItemClicked();
		}
		else
		{		
			// Clicking the letter that is already selected does nothing, so neither the book call
			// nor the sound repeats.
			if (mSelectedItem != item)
			{
				base.OnClick(item);
				if (item != null)
				{
					mABCBook.MenuLetterClicked(item);
				}
				if (_ChangeLetterSFX != null)
				{
					SnChannel.Play(_ChangeLetterSFX, "SFX_Pool", true);
				}
			}
		}
	}
	
	public void UnlockLetters()
	{
		foreach (KAWidget item in GetItems())
		{
			KAWidget lockWidget = item.FindChildItem("LockIcon");
			if (lockWidget != null)
			{
				lockWidget.SetVisibility(false);
				
				UISprite pop = item.gameObject.GetComponentInChildren<UISprite>();
				Color color = pop.color;
				color.a = 1.0f;
				pop.color = color;
			}
		}
	}
	
	public void SetSelectedItem(KAWidget widget)
	{
		mSelectedItem = widget;
	}
}
