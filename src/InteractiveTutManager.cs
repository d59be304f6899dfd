using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// A tutorial that runs once: its steps one after another, each playing its VO on _Pool and doing
// its actions on named items of _UI while the VO plays. Enabled only while it runs; once it has run
// (to the end or by Exit) PlayerPrefs _PlayedKey keeps it from running again.
public class InteractiveTutManager : MonoBehaviour
{
	[Serializable]
	public class TutAction
	{
		public string _Item;
		public InteractiveTutActions _Action;
	}

	[Serializable]
	public class TutStep
	{
		public string _Name;
		public AudioClip _VO;
		public TutAction[] _Actions = new TutAction[0];
	}

	public string _PlayedKey = "InteractiveTutPlayed";
	public string _Pool = "Tutorial_Pool";
	public KAUI _UI;
	public float _FlashTime = 0.5f;
	public TutStep[] _Steps = new TutStep[0];

	public StepEndedEvent _StepEndedEvent;
	public StepStartedEvent _StepStartedEvent;
	public TutStartEvent _TutStartEvent;
	public WaitEndEvent _WaitEnd;

	private int mStep = -1;
	private SnIChannel mChannel;
	private List<KAWidget> mFlashing = new List<KAWidget>();
	private float mFlashTimer = 0.0f;

	public bool TutorialPlayed()
	{
		return PlayerPrefs.GetInt(_PlayedKey, 0) == 1;
	}

	public void ShowTutorial()
	{
		if (enabled || TutorialPlayed())
			return;
		enabled = true;
		if (_TutStartEvent != null)
			_TutStartEvent();
		StartStep(0);
	}

	public void Exit()
	{
		if (!enabled)
			return;
		EndStep(true);
		if (mChannel != null)
			mChannel.Stop();
		End();
	}

	void StartStep(int inStep)
	{
		mStep = inStep;
		if (mStep >= _Steps.Length)
		{
			End();
			return;
		}
		TutStep lStep = _Steps[mStep];
		if (_StepStartedEvent != null)
			_StepStartedEvent(mStep, lStep._Name);
		foreach (TutAction lAction in lStep._Actions)
			DoAction(lAction);
		mChannel = SnChannel.Play(lStep._VO, _Pool, 0, true, gameObject);
		if (mChannel == null)
			NextStep();
	}

	void NextStep()
	{
		EndStep(false);
		StartStep(mStep + 1);
	}

	void EndStep(bool inQuit)
	{
		foreach (KAWidget lWidget in mFlashing)
			lWidget.SetVisibility(true);
		mFlashing.Clear();
		if (_StepEndedEvent != null)
			_StepEndedEvent(mStep, _Steps[mStep]._Name, inQuit);
	}

	void End()
	{
		mStep = -1;
		mChannel = null;
		enabled = false;
		PlayerPrefs.SetInt(_PlayedKey, 1);
		PlayerPrefs.Save();
		if (_WaitEnd != null)
			_WaitEnd();
	}

	// The step goes on when its VO has played to the end.
	void OnSnEvent(SnEvent inEvent)
	{
		if (enabled && mStep >= 0 && inEvent.mType == SnEventType.COMPLETE && SnUtility.SafeClipCompare(inEvent.mClip, _Steps[mStep]._VO))
			NextStep();
	}

	void DoAction(TutAction inAction)
	{
		KAWidget lWidget = _UI.FindItem(inAction._Item);
		switch (inAction._Action)
		{
		case InteractiveTutActions.FLASH:
		case InteractiveTutActions.BLINK_ON:
			mFlashing.Add(lWidget);
			break;
		case InteractiveTutActions.STOP_FLASH:
		case InteractiveTutActions.BLINK_OFF:
			mFlashing.Remove(lWidget);
			lWidget.SetVisibility(true);
			break;
		case InteractiveTutActions.SHOW:
		case InteractiveTutActions.VISIBLE:
			lWidget.SetVisibility(true);
			break;
		case InteractiveTutActions.INVISIBLE:
			lWidget.SetVisibility(false);
			break;
		case InteractiveTutActions.ENABLE:
			lWidget.SetState(KAUIState.INTERACTIVE);
			break;
		case InteractiveTutActions.DISABLE:
			lWidget.SetState(KAUIState.DISABLED);
			break;
		case InteractiveTutActions.ENABLE_ALL_ITEMS:
		case InteractiveTutActions.DISABLE_ALL_ITEMS:
		case InteractiveTutActions.SHOW_ALL_ITEMS:
		case InteractiveTutActions.HIDE_ALL_ITEMS:
			// The item named is a UI: the action is done on each of its items.
			Transform lUI = UtUtilities.FindChildTransform(_UI.gameObject, inAction._Item);
			foreach (KAWidgetInfo lInfo in lUI.GetComponent<KAUI>().mItemInfo)
			{
				if (inAction._Action == InteractiveTutActions.ENABLE_ALL_ITEMS || inAction._Action == InteractiveTutActions.DISABLE_ALL_ITEMS)
					lInfo._Widget.SetState(inAction._Action == InteractiveTutActions.ENABLE_ALL_ITEMS ? KAUIState.INTERACTIVE : KAUIState.DISABLED);
				else
					lInfo._Widget.SetVisibility(inAction._Action == InteractiveTutActions.SHOW_ALL_ITEMS);
			}
			break;
		}
	}

	// A flashing item is shown and hidden in turn, _FlashTime each.
	void Update()
	{
		mFlashTimer += Time.deltaTime;
		if (mFlashTimer < _FlashTime)
			return;
		mFlashTimer = 0.0f;
		foreach (KAWidget lWidget in mFlashing)
			lWidget.SetVisibility(!lWidget.GetVisibility());
	}
}
