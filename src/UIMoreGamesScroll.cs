/*
 * Menu that forwards each press to an optional selection callback and treats a press held longer
 * than the threshold without dragging as a long press, which tells the more-games screen that an
 * app was chosen.
 */
using UnityEngine;

public class UIMoreGamesScroll : KAUIMenu {

	public delegate void OnItemSelected(KAWidget widget, UIMoreGamesScroll dropDown);
	public OnItemSelected onItemSelected;
	public UiMoreGamesScreen mUiMoreGamesScreen;

	/// <summary>
	/// Seconds a press must be held before it counts as a long press.
	/// </summary>
	float _LongPressTime = 0.5f;
	bool mIsItemPressed;
	float mSecElapsed;
	
	// Use this for initialization
	protected override void Start () {
		base.Start();
	}
	
	// Inform the widget's parent only.
	public override void OnPress(KAWidget inWidget, bool inPressed, int touchID) {
		base.OnPress(inWidget, inPressed, touchID);		// Pass the information to parent
		
		// Selection and the callback run on both press and release.
		SetSelectedItem(inWidget);
		
		if(onItemSelected != null) // may have not delegated onItemSelected
			onItemSelected(inWidget, this);

		if (inPressed) {
			mIsItemPressed =true;	
		} else {
			mIsItemPressed = false;
			mSecElapsed = 0f;	
		}
	}
	
	public void Update () {
		if (mIsItemPressed) {
			mSecElapsed += Time.deltaTime;
		
			// Clearing the flag first makes each long press fire only once until the item is
			// pressed again.
			if(mSecElapsed > _LongPressTime) {
				mIsItemPressed = false;
				mSecElapsed = 0f;	
				mUiMoreGamesScreen.SelectedMoreGamesApp();
			}

		}
	}
	
	
	public override void OnDrag(KAWidget inWidget, Vector2 inDelta, int touchId) {
		base.OnDrag(inWidget, inDelta, touchId);
		// Dragging cancels a pending long press so scrolling does not select an app.
		mIsItemPressed = false;
		mSecElapsed = 0f;	
	}
}
