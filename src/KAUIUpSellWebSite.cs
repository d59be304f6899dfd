using UnityEngine;

public class KAUIUpSellWebSite : KAUI
{
	public GameObject _MessageObject;

	KAWidget mBtnClose 	= null;


	#region MonoBehaviour Functions
	protected override void Start()
	{
		base.Start();
		mBtnClose = FindItem("BtnClose");
	}
	#endregion

	#region Overriden Functions
	public override void OnClick( KAWidget item )
	{
		base.OnClick(item);

		if( item == mBtnClose)
		{
			// The exclusive overlay is removed and the panel destroyed; the owner is told only when
			// _MessageObject is set.
			KAUI.RemoveExclusive(this);
			if (_MessageObject != null)
			{
				_MessageObject.SendMessage("OnUIUpsellClosed",null,SendMessageOptions.DontRequireReceiver);
			}
			Destroy(this.gameObject);
		}
	}
	#endregion

}
