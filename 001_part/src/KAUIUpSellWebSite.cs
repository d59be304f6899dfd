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
			// The exclusive overlay is removed and the owner told only when _MessageObject is set;
			// the panel is destroyed either way.
			if (_MessageObject != null)
			{
				KAUI.RemoveExclusive(this);
				_MessageObject.SendMessage("OnUIUpsellClosed",null,SendMessageOptions.DontRequireReceiver);
			}
			Destroy(this.gameObject);
		}
	}
	#endregion

}
