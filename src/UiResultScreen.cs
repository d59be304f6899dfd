/*
 * Reveals up to five result stars one at a time and forwards the OK click. SetStars hides every
 * star, then repeats ShowStar every 0.35 s after a 0.5 s delay, and each call shows one more star
 * until the count is reached. OK stops the reveal and sends _OKMessage to _MessageObject.
 */
using UnityEngine;

public class UiResultScreen : UiInterface
{
	public GameObject			_MessageObject;
	public string				_OKMessage = string.Empty;
	
	private UiItem[] 			mAniStars = new UiItem[5];
	/// <summary>
	/// Stays -1 until SetStars supplies the count to reveal.
	/// </summary>
	private int 				mNumStars = -1;
	private int					starIdx = 0;
		
	public override void Initialize()
	{
		base.Initialize();
		
		for(int s = 0; s < 5; ++s)
		{
			mAniStars[s] = FindItem("AniStar" + (s+1));
		}
	}
	
	public void SetMessage(string inMessage)
	{
		UiText msg = FindItem("TxtDialog") as UiText;
		msg.SetText(inMessage);
	}
	
	public void SetCaption(string inCaption)
	{
		UiText msg = FindItem("TxtCaption") as UiText;
		msg.SetText(inCaption);
	}
	
	public void SetStars(int inStars)
	{
		foreach(UiItem item in mAniStars)			
		{
			item.SetVisibility(false);
		}
		
		mNumStars = inStars;
		// A row still appearing starts again from the first star.
		starIdx = 0;
		CancelInvoke("ShowStar");
		InvokeRepeating("ShowStar", 0.5f, 0.35f);
	}
	
	public void ShowStar()
	{
		// For example, SetStars(3) shows stars at 0.5, 0.85 and 1.2 s, and the fourth call stops
		// the repetition.
		if(starIdx < mNumStars)
		{
			mAniStars[starIdx++].SetVisibility(true);			
		}
		else
		{
			starIdx = 0;
			CancelInvoke("ShowStar");
		}		
	}
	
	public override void ProcessClicked(UiItem item)
	{
		base.ProcessClicked (item);
		// With an empty _OKMessage, an OK click only gets the base handling.
		if(item.GetName() == "OKBtn" && _OKMessage.Length > 0)
		{
			starIdx = 0;
			CancelInvoke("ShowStar");
			
			if(_MessageObject != null)
			{
				_MessageObject.SendMessage(_OKMessage,null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
