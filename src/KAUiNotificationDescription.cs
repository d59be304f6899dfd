/*
 * Modal dialog that destroys itself from either of two buttons after notifying _MessageObject by
 * SendMessage: BtnClose sends "CloseNewsScreen" and BtnOK sends "DescriptionDlgClosed".
 * DontRequireReceiver means a missing handler raises no error.
 */
using UnityEngine;

using System.Xml.Serialization;

/// <summary>
/// KAUiNotificationDescription
/// Dialog that shows the description of a selected news message.
/// </summary>
public class KAUiNotificationDescription : KAUI 
{

	private KAWidget mBtnClose = null;
	private KAWidget mBtnOK = null;

	/// <summary>
	/// Receives the close notifications; when it is null they are skipped and the dialog only
	/// destroys itself.
	/// </summary>
	public GameObject _MessageObject;

	protected override void Start()
	{
		base.Start();

		mBtnClose = FindItem("BtnClose");
		mBtnOK = FindItem("BtnOK");
	}

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		if (inWidget == mBtnClose)
		{
		
			CloseNewsScreen();
		}
		else if (inWidget == mBtnOK)
		{
			CloseDescriptionDlg();
		}
	}

	public void CloseDescriptionDlg()
	{
		if (_MessageObject)
		{
			_MessageObject.SendMessage("DescriptionDlgClosed", SendMessageOptions.DontRequireReceiver);
		}

		Destroy(gameObject);
	}


	
	public void CloseNewsScreen()
	{
		if (_MessageObject)
		{
			_MessageObject.SendMessage("CloseNewsScreen", SendMessageOptions.DontRequireReceiver);
		}
		
		Destroy(gameObject);
	}
	
}
