using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

// The trace mode: the child drags _StartMarker through the markers of each stroke of a letter (the
// letter's PfUiReadLetter bundle: its "UpperCase" and "LowerCase" widgets hold one object per stroke,
// the markers inside in order), leaving a sticker trail; a finished letter animates its stickers,
// plays its VO, is recorded in the saved TraceHistory and gives the reward stickers, then the next
// letter comes. Each letter is traced in one TraceMode: its sticker set and theme.
public class UiTraceMode : KAUI
{
	// The letter code the level opens on ('A' when 0); the book sets it.
	public static int _StartLetterCode;

	public KAWidget _StartMarker;
	public string _LettersBundlePath = "RS_DATA/PfUiReadLetter[#].unity3d/PfUiReadLetter[#]";
	public UiTraceLetters _TraceLetters;
	public UiAnimatedFinger _AnimatedFinger;
	public UiStickers _Stickers;
	// Inactive template, copied for each stroke.
	public TraceLineObjectPainter _LinePainter;
	// By TraceMode.
	public TracingStickerProperties[] _StickerSets;
	public TraceTheme[] _Themes;
	public KAWidget _Background;
	public HintTriggers _HintTriggers = new HintTriggers();
	public TraceModeTransition _Transition = new TraceModeTransition();
	public StarSpriteNames _StarSpriteNames = new StarSpriteNames();
	public UISprite[] _Stars = new UISprite[0];
	public AudioClip _MarkerClip;
	// Seconds between one marker of a stroke appearing and the next.
	public float _MarkerDelay = 0.3f;
	// Seconds the finger takes from one marker to the next.
	public float _FingerKeyTime = 0.5f;
	// A marker is reached when the start marker passes this close; farther than _TraceWidth from
	// the stroke's line is a wrong trace.
	public float _MarkerRadius = 30.0f;
	public float _TraceWidth = 60.0f;
	public string _TraceHistoryKey = "TraceHistory";

	char mLetter;
	bool mUpperCase = true;
	UiTraceLetter mTraceLetter;
	List<TraceLetterStep> mSteps = new List<TraceLetterStep>();
	int mStep;
	int mNextMarker;
	int mVisibleMarkers;
	bool mReady;
	bool mTracing;
	Vector3 mLastPos;
	List<TraceLineObjectPainter> mPainters = new List<TraceLineObjectPainter>();
	TraceHistory mHistory;
	TraceData mData;
	TraceMode mMode;
	SnIChannel mMusic;
	int mWrongTraces;
	float mIdleTime;
	List<InactiveTimeHint> mIdleHintsGiven = new List<InactiveTimeHint>();
	bool mHintCancelOnInput;
	bool mHintCancelOnCorrect;
	float mFingerTimer;

	protected override void Start()
	{
		base.Start();
		_Stickers._TraceMode = this;
		_Stickers.SetVisibility(false);
		_AnimatedFinger._TraceMode = this;
		string lHistory = GameSettings.pInstance.pPairData.GetValue(_TraceHistoryKey);
		mHistory = lHistory == PairData.VALUE_NOT_FOUND ? new TraceHistory() : UtSerialization.DeserializeXML<TraceHistory>(lHistory);
		ShowLetter(_StartLetterCode > 0 ? Convert.ToChar(_StartLetterCode) : 'A');
	}

	public void SetCase(bool inUpperCase) { mUpperCase = inUpperCase; }

	// The letter after this one, A again after the last one the version opens.
	public void ShowNextLetter()
	{
		ShowLetter(mLetter >= LastLetter() ? 'A' : (char)(mLetter + 1));
	}

	char LastLetter() { return GameSettings.pInstance._IsFullVersion ? 'Z' : 'E'; }

	// In the case SetCase gave; a letter the version doesn't open is not shown.
	public void ShowLetter(char inLetter)
	{
		char lLetter = char.ToUpper(inLetter);
		if (lLetter < 'A' || lLetter > LastLetter())
			return;
		StopAllCoroutines();
		ClearLetter();
		mLetter = lLetter;
		mData = mHistory._TraceData.Find(d => d._Letter == mLetter);
		if (mData == null)
		{
			mData = new TraceData();
			mData._Letter = mLetter;
			mHistory._TraceData.Add(mData);
		}
		mData._Count++;
		mMode = PickMode();
		TraceTheme lTheme = _Themes[(int)mMode];
		_Background.SetTexture(lTheme._Background);
		if (mMusic != null)
			mMusic.Stop();
		SnSettings lSettings = new SnSettings();
		lSettings._Loop = true;
		lSettings._Pool = "Music_Pool";
		mMusic = SnChannel.Play(lTheme._AmbientMusic, lSettings, true);
		ShowStars();
		// A letter still loading is not added.
		UtWWWAsync.KillAsyncLoads();
		string[] lPath = _LettersBundlePath.Replace("[#]", mLetter.ToString()).Split('/');
		RsResourceManager.LoadAssetFromBundle(lPath[0] + "/" + lPath[1], lPath[2], new RsResourceEventHandler(OnLetterLoadingEvent), typeof(GameObject));
	}

	// The mode least recently played (its last play earliest in the list), a never-played one first.
	TraceMode PickMode()
	{
		TraceMode lPick = default(TraceMode);
		int lLast = int.MaxValue;
		foreach (TraceMode lMode in Enum.GetValues(typeof(TraceMode)))
		{
			int lIndex = mData._Last3ModesPlayed.LastIndexOf(lMode);
			if (lIndex < lLast)
			{
				lPick = lMode;
				lLast = lIndex;
			}
		}
		return lPick;
	}

	void ShowStars()
	{
		int lDone = mData._NumTraceModesCompleted;
		for (int i = 0; i < _Stars.Length; i++)
			_Stars[i].spriteName = i < lDone ? _StarSpriteNames._CompletedStarName : (i == lDone ? _StarSpriteNames._InProgressStarName : _StarSpriteNames._DisabledStarName);
	}

	public void OnLetterLoadingEvent(string inURL, RsResourceLoadEvent inEvent, float inProgress, object inObject)
	{
		if (inEvent != RsResourceLoadEvent.COMPLETE)
		{
			if (inEvent == RsResourceLoadEvent.ERROR)
				Debug.LogError("Letter not loaded: " + inURL);
			return;
		}
		mTraceLetter = ((GameObject)Instantiate((GameObject)inObject)).GetComponent<UiTraceLetter>();
		_TraceLetters.AddWidget(mTraceLetter);
		mTraceLetter.FindChildItem("ReadLetter").SetVisibility(false);
		mTraceLetter.FindChildItem(mUpperCase ? "LowerCase" : "UpperCase").SetVisibility(false);
		mSteps.Clear();
		foreach (Transform lStroke in mTraceLetter.FindChildItem(mUpperCase ? "UpperCase" : "LowerCase").transform)
		{
			TraceLetterStep lStep = new TraceLetterStep();
			lStep._Items.AddRange(lStroke.GetComponentsInChildren<UiTraceLetterMarker>(true));
			foreach (UiTraceLetterMarker lMarker in lStep._Items)
				lMarker.Hide();
			mSteps.Add(lStep);
		}
		StartStep(0);
	}

	// The stroke's markers appear one after the other with their clip.
	void StartStep(int inStep)
	{
		mStep = inStep;
		mVisibleMarkers = 0;
		mReady = false;
		mWrongTraces = 0;
		_StartMarker.SetVisibility(false);
		ShowMarkers();
	}

	void ShowMarkers()
	{
		List<UiTraceLetterMarker> lMarkers = mSteps[mStep]._Items;
		for (int i = 0; i < lMarkers.Count; i++)
		{
			lMarkers[i].Hide();
			lMarkers[i].Show(i * _MarkerDelay, _MarkerClip, this);
		}
	}

	// Once the stroke's markers are all shown the start marker waits on the first one; the first
	// time the letter is traced the finger shows how.
	public void OnMarkerVisible()
	{
		if (mReady || ++mVisibleMarkers < mSteps[mStep]._Items.Count)
			return;
		mReady = true;
		mIdleTime = 0.0f;
		mIdleHintsGiven.Clear();
		PlaceStartMarker();
		_StartMarker.SetVisibility(true);
		if (mData._NumTraceModesCompleted == 0)
			GiveHint(TraceHint.SHOW_FINGER, true, false);
	}

	void PlaceStartMarker()
	{
		mNextMarker = 1;
		Vector3 lStart = mSteps[mStep]._Items[0].GetWorldPosition();
		_StartMarker.transform.position = new Vector3(lStart.x, lStart.y, _StartMarker.transform.position.z);
	}

	public override void OnPress(KAWidget inWidget, bool inPressed, int touchID)
	{
		base.OnPress(inWidget, inPressed, touchID);
		if (inWidget != _StartMarker)
			return;
		if (inPressed && mReady && !mTracing)
		{
			mIdleTime = 0.0f;
			mIdleHintsGiven.Clear();
			if (mHintCancelOnInput || mFingerTimer > 0.0f)
				CancelHint();
			mTracing = true;
			mLastPos = _StartMarker.transform.position;
			// Held where it is, wherever on it the press came.
			_StartMarker.AttachToCursor(mLastPos.x - Input.mousePosition.x, mLastPos.y - Input.mousePosition.y);
			GameObject lPainter = (GameObject)Instantiate(_LinePainter.gameObject);
			lPainter.SetActive(true);
			TraceLineObjectPainter lScript = lPainter.GetComponent<TraceLineObjectPainter>();
			lScript._TracingStickerProperties = _StickerSets[(int)mMode];
			lScript.pTransformToFollow = _StartMarker;
			mPainters.Add(lScript);
		}
		else if (!inPressed && mTracing)
			WrongTrace();
	}

	public override void OnClick(KAWidget inWidget)
	{
		base.OnClick(inWidget);
		if (inWidget.name == "BtnBack")
			Back();
	}

	void Back()
	{
		if (mMusic != null)
			mMusic.Stop();
		RsResourceManager.LoadLevel("ABCBook", true);
	}

	protected override void Update()
	{
		base.Update();
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Back();
			return;
		}
		if (mFingerTimer > 0.0f && (mFingerTimer -= Time.deltaTime) <= 0.0f)
			StopFinger();
		if (mReady && !mTracing)
			GiveIdleHints();
	}

	// After the start marker has followed the pointer this frame.
	void LateUpdate()
	{
		if (mTracing)
			FollowTrace();
	}

	// The markers the start marker passed since the last frame are reached in order; leaving the
	// stroke's line is a wrong trace.
	void FollowTrace()
	{
		Vector3 lPos = _StartMarker.transform.position;
		List<UiTraceLetterMarker> lMarkers = mSteps[mStep]._Items;
		while (mNextMarker < lMarkers.Count && DistanceToLine(lMarkers[mNextMarker].GetWorldPosition(), mLastPos, lPos) <= _MarkerRadius)
		{
			mNextMarker++;
			if (mHintCancelOnCorrect)
				CancelHint();
		}
		mLastPos = lPos;
		if (mNextMarker == lMarkers.Count)
			EndStep();
		else if (DistanceToLine(lPos, lMarkers[mNextMarker - 1].GetWorldPosition(), lMarkers[mNextMarker].GetWorldPosition()) > _TraceWidth)
			WrongTrace();
	}

	static float DistanceToLine(Vector3 inPoint, Vector3 inA, Vector3 inB)
	{
		Vector3 lLine = inB - inA;
		float t = lLine.sqrMagnitude > 0.0f ? Mathf.Clamp01(Vector3.Dot(inPoint - inA, lLine) / lLine.sqrMagnitude) : 0.0f;
		inPoint.z = inA.z;
		return Vector3.Distance(inPoint, inA + lLine * t);
	}

	void EndStep()
	{
		mTracing = false;
		_StartMarker.DetachFromCursor();
		List<UiTraceLetterMarker> lMarkers = mSteps[mStep]._Items;
		mPainters[mPainters.Count - 1].SpawnLineEndSticker(lMarkers[lMarkers.Count - 1].GetWorldPosition());
		if (mStep + 1 < mSteps.Count)
			StartStep(mStep + 1);
		else
			StartCoroutine(FinishLetter());
	}

	// The stroke starts again without its stickers; the wrong-trace hints come by their count.
	void WrongTrace()
	{
		mTracing = false;
		_StartMarker.DetachFromCursor();
		TraceLineObjectPainter lPainter = mPainters[mPainters.Count - 1];
		lPainter.ClearAllStickers();
		Destroy(lPainter.gameObject);
		mPainters.Remove(lPainter);
		PlaceStartMarker();
		mWrongTraces++;
		foreach (WrongTraceHint lHint in _HintTriggers._WrongTraceHints)
		{
			if (lHint._NumWrongTraces == mWrongTraces)
				GiveHint(lHint._HintType, false, lHint._CancelOnCorrectTrace);
		}
	}

	void GiveIdleHints()
	{
		mIdleTime += Time.deltaTime;
		foreach (InactiveTimeHint lHint in _HintTriggers._InactiveTimeHints)
		{
			if (mIdleTime >= lHint._TriggerDuration && !mIdleHintsGiven.Contains(lHint))
			{
				mIdleHintsGiven.Add(lHint);
				GiveHint(lHint._HintType, lHint._CancelOnInput, false);
			}
		}
	}

	void GiveHint(TraceHint inHint, bool inCancelOnInput, bool inCancelOnCorrect)
	{
		mHintCancelOnInput = inCancelOnInput;
		mHintCancelOnCorrect = inCancelOnCorrect;
		List<UiTraceLetterMarker> lMarkers = mSteps[mStep]._Items;
		if (inHint == TraceHint.SHOW_FINGER)
		{
			_AnimatedFinger.ShowHowToTrace(lMarkers, _FingerKeyTime);
			mFingerTimer = (lMarkers.Count + 1) * _FingerKeyTime;
		}
		else
			ShowMarkers();
	}

	// The finger stops and the markers still to come are shown at once.
	void CancelHint()
	{
		mHintCancelOnInput = mHintCancelOnCorrect = false;
		if (mFingerTimer > 0.0f)
			StopFinger();
		foreach (UiTraceLetterMarker lMarker in mSteps[mStep]._Items)
		{
			if (!lMarker.GetVisibility())
				lMarker.ForceLetterMarkerVisible();
		}
	}

	// The finger goes and the start marker is back at the stroke's start.
	void StopFinger()
	{
		HideFinger();
		PlaceStartMarker();
	}

	void HideFinger()
	{
		mFingerTimer = 0.0f;
		_AnimatedFinger.StopAnim();
		_AnimatedFinger.pIndexFinger.SetVisibility(false);
	}

	IEnumerator FinishLetter()
	{
		mReady = false;
		_StartMarker.SetVisibility(false);
		float lTime = 0.0f;
		foreach (TraceLineObjectPainter lPainter in mPainters)
			lTime = lPainter.AnimateAllStickers(lTime);
		SnChannel.Play(mTraceLetter._LetterVO, "VO_Pool", true);
		mData._NumTraceModesCompleted++;
		mData._Last3ModesPlayed.Add(mMode);
		if (mData._Last3ModesPlayed.Count > 3)
			mData._Last3ModesPlayed.RemoveAt(0);
		StringWriter lWriter = new StringWriter();
		new XmlSerializer(typeof(TraceHistory)).Serialize(lWriter, mHistory);
		GameSettings.pInstance.pPairData.SetValue(_TraceHistoryKey, lWriter.ToString());
		GameSettings.pInstance.SavePairData();
		ShowStars();
		yield return new WaitForSeconds(_Transition._StickerAnimDuration);
		_Stickers.SetVisibility(true);
		foreach (AnimRotation lSpin in _Stickers.GetComponentsInChildren<AnimRotation>())
			lSpin.Play();
		yield return new WaitForSeconds(_Transition._RewardAnimDuration);
		UIWidget[] lWidgets = mTraceLetter.GetComponentsInChildren<UIWidget>();
		for (float t = 0.0f; t < _Transition._LetterFadeDuration; t += Time.deltaTime)
		{
			foreach (UIWidget lWidget in lWidgets)
				lWidget.color = new Color(lWidget.color.r, lWidget.color.g, lWidget.color.b, 1.0f - t / _Transition._LetterFadeDuration);
			yield return null;
		}
		ShowNextLetter();
	}

	// Reward stickers: one sings the alphabet song, one plays the host's clip.
	public void OnClickSticker(KAWidget inSticker)
	{
		if (inSticker.name == _Stickers._StickerAlphabetSong)
			SnChannel.Play(mTraceLetter._SongVO, "VO_Pool", true);
		else if (inSticker.name == _Stickers._StickerHostVO)
			SnChannel.Play(mTraceLetter._HostVO, "VO_Pool", true);
	}

	void ClearLetter()
	{
		foreach (TraceLineObjectPainter lPainter in mPainters)
		{
			lPainter.ClearAllStickers();
			Destroy(lPainter.gameObject);
		}
		mPainters.Clear();
		TraceLineObjectPainter.Reset();
		if (mFingerTimer > 0.0f)
			HideFinger();
		mHintCancelOnInput = mHintCancelOnCorrect = false;
		// The letter goes at the end of the frame: its markers still waiting to appear stay hidden.
		foreach (TraceLetterStep lStep in mSteps)
			lStep._Items.ForEach(m => m.Hide());
		mSteps.Clear();
		mTracing = mReady = false;
		if (mTraceLetter != null)
			_TraceLetters.RemoveItem(mTraceLetter, true);
		mTraceLetter = null;
	}
}
