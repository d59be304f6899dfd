/*
 * Marks a clicked news widget selected, then has the KAUiNotificationNews found in Start under the
 * same root open its description; selection comes first because that method reads the selected
 * index.
 */
using UnityEngine;
public class KAUiNotificationScroll : KAUIMenu 
{
	
	private KAUiNotificationNews mUiNotificationNews;
	
	protected override void Start()
	{
		base.Start();

		GameObject Parent = transform.root.gameObject;

		mUiNotificationNews = Parent.GetComponentInChildren(typeof(KAUiNotificationNews)) as KAUiNotificationNews;

	}
	
	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		
		UtDebug.Log("item = " + inWidget.name);
		
		SetSelectedItem(inWidget);
		
		
		mUiNotificationNews.SeletedNewsItem();
	}

}
