using UnityEngine;

/// <summary>
/// This script implements a TextArea.
/// This can be a scrollable text display that can respond to clicks with an arbitrary event.
///
/// you can optionally send a message to another game object. 
/// </summary>
public class UiTextDB : UiInterface
{
	public GameObject _MessageObject = null; ///< this is the object you'll send a message to when clicked (optional)
	public string _OKMessage = string.Empty; ///< this is the message we'll send to that other object
	public string _CloseMessage = string.Empty; ///< this is the message we'll send to that other object
	public string _TextMessage = string.Empty; ///< this is the message we'll send to that other object upon text area click
	public string _YesMessage = string.Empty; ///< this is the message we'll send to that other object for the YesBtn
	/// <summary>
	/// Sent to the message object when the NoBtn item is clicked.
	/// </summary>
	public string _NoMessage = string.Empty;

	/// <summary>
	/// Sends the message that matches the clicked item to the message object
	/// </summary>
	/// <param name="item">the button that was clicked</param>
	public override void ProcessClicked(UiItem item)
	{
		// The base handling runs first, before any message for the clicked item is sent.
		base.ProcessClicked(item);

		// for the ok button, send OKMessage
		if (item.GetName() == "OKBtn")
		{
			if (_MessageObject != null)
			{
				// DontRequireReceiver means nothing is raised when no component on the object
				// handles the message name.
				_MessageObject.SendMessage(_OKMessage, null, SendMessageOptions.DontRequireReceiver);
			}
		} // for the close button, send CloseMessage
		else if (item.GetName() == "CloseBtn")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage(_CloseMessage, null, SendMessageOptions.DontRequireReceiver);
			}
		} // for the text area, send TextMessage
		else if (item.GetName() == "TxtArea")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage(_TextMessage, null, SendMessageOptions.DontRequireReceiver);
			}
		}
		else if (item.GetName() == "YesBtn")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage(_YesMessage, null, SendMessageOptions.DontRequireReceiver);
			}
		}
		else if (item.GetName() == "NoBtn")
		{
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage(_NoMessage, null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	/// <summary>
	/// Looks up all four buttons by name, so every one of them must exist in this dialog.
	/// </summary>
	public void SetButtonVisibility ( bool inOKBtn, bool inCloseBtn, bool inYesBtn, bool inNoBtn )
	{
	UiItem button = FindItem("OKBtn");
	button.SetVisibility(inOKBtn);
	
	button = FindItem("CloseBtn");
	button.SetVisibility(inCloseBtn);
	
	button = FindItem("YesBtn");
	button.SetVisibility(inYesBtn);
	
	button = FindItem("NoBtn");
	button.SetVisibility(inNoBtn);
	
	return;
	}
	/// <summary>
	/// The TxtArea item must be a UiText, or the cast fails at runtime.
	/// </summary>
	public void SetText ( string inText, bool interactive )
	{
	UiText t = (UiText)FindItem("TxtArea");
	t.SetText (inText);
	// When interactive, clicks on the text area send _TextMessage through ProcessClicked.
	t.SetInteractive(interactive);
	}
}
