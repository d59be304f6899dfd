/*
 * Runs the answer row of a fixed-length quiz. Initialize builds the row by cloning one template
 * indicator, and each OnAnswer marks the next slot as right or wrong and counts correct answers.
 * OnAnswer also starts a marker animation that Update scales and moves from the origin toward the
 * slot. A sound fade-out event in OnSnEvent snaps the marker into place and asks for the next
 * question while any remain. GetResult turns the correct count into stars, and GetCaptionMessage
 * reads that star count, so GetResult must run first.
 */
using UnityEngine;

public class UiLearnMenu : UiInterface
{
	/// <summary>
	/// Sets both the quiz length and the number of indicators; it must be at least 1, because
	/// Initialize always fills slot 0.
	/// </summary>
	public int			_NumQuestions = 10;

	private UiItem[] 	mQuestionIndicators;
	/// <summary>
	/// Points at the slot the next answer will mark; it equals _NumQuestions once the quiz is over.
	/// </summary>
	private int 		mCurrentQuestion = 0;
	private int 		mNumCorrectAnswers = 0;
	
	public int	pNumCorrectAnswers { get { return mNumCorrectAnswers;} }
	
	/// <summary>
	/// Stays zero until GetResult runs, and GetCaptionMessage returns an empty string in that
	/// state.
	/// </summary>
	private int			mNumStarEarned = 0;
	public int 	 pNumStarEarned
	{ 
		get { return mNumStarEarned;} 
	}
	
	public string 		_LearnModeTransitMessage = "Ready to test your ABC in the LEARN MODE?";
	public Vector3 		_StartScale = new Vector3(128, 128, 0);
	public Vector3		_EndScale = new Vector3(16, 16, 0);
	public float		_HoldTime = 2.0f;
	public float		_ZoomInTime = 0.5f;
	
	/// <summary>
	/// Non-null while a marker animation is pending; Update animates it and OnSnEvent finishes it.
	/// </summary>
	private UiItem 		mItem;
	private Vector3		mStartPosition = Vector3.zero;
	private Vector3		mEndPosition = Vector3.zero;
	private UiAnim2D	mAniCorrectAnswer;
	private float		mElapsedTime = 0;
	
	public UiAnim2D		pAniCorrectAnswer	{ get { return mAniCorrectAnswer; } }
	
	public override void Initialize()
	{
		base.Initialize();
		
		mQuestionIndicators = new UiItem[_NumQuestions];
		mQuestionIndicators[0] = FindItem("QuestionIndicator");
		// Each copy sits 40 pixels right of the previous one, e.g. a template at x=100 gives
		// copies at 140, 180 and so on.
		for(int i = 1; i < _NumQuestions; ++i)
		{
			Vector2 pos = mQuestionIndicators[i-1].GetPosition();
			mQuestionIndicators[i] = DuplicateItem("QuestionIndicator");
			mQuestionIndicators[i].SetPosition(pos.x+40, pos.y);
			AddItem(mQuestionIndicators[i]);			
		}
		mAniCorrectAnswer = FindItem("AniCorrectAnswer") as UiAnim2D;
		mAniCorrectAnswer.SetVisibility(false);
		
		ShowQuestionIndicators(true);
	}
		
	public void Restart()
	{
		mCurrentQuestion = 0;
		mNumCorrectAnswers = 0;
		enabled = true;
		foreach(UiItem item in mQuestionIndicators)
		{
			// Child 0 is the correct mark and child 1 the wrong mark, matching how OnAnswer picks
			// them.
			item.FindChildItemAt(0).SetVisibility(false);
			item.FindChildItemAt(1).SetVisibility(false);		
		}		
	}
	
	public bool OnAnswer(bool isCorrect)
	{
		// Answers after the last question return true without touching the counts or the
		// indicators.
		if(mCurrentQuestion >= _NumQuestions)
		{
			return true;
		}		
		
		mQuestionIndicators[mCurrentQuestion].FindChildItemAt(0).SetVisibility(isCorrect);
		mQuestionIndicators[mCurrentQuestion].FindChildItemAt(1).SetVisibility(!isCorrect);		
		
		if(isCorrect)
		{
			mItem = mQuestionIndicators[mCurrentQuestion].FindChildItemAt(0);
		}
		else 
		{
			mItem = mQuestionIndicators[mCurrentQuestion].FindChildItemAt(1);
		}
		
		if(mItem != null)
		{
			mItem.SetScaleInPixels(_StartScale.x, _StartScale.y);
			// Saves the slot's resting position as the destination before the marker is moved to
			// the origin.
			mEndPosition = new Vector3(mItem.GetPosition().x, mItem.GetPosition().y, 0);
			mStartPosition = new Vector3(0.0f, 0.0f);
			mItem.SetPosition(mStartPosition.x, mStartPosition.y);
		}			
		
		if(isCorrect) { mNumCorrectAnswers++; }
		mCurrentQuestion++;			
	
		// True only when this answer filled the last slot.
		return mCurrentQuestion >= _NumQuestions;
	}
		
	public string GetResult()
	{
		// Maps the correct count to stars: 8 or more gives 5, exactly 7 gives 3, 5 or 6 gives 2,
		// and anything lower gives 1.
		if(mNumCorrectAnswers >= 8)        { mNumStarEarned = 5; }
		else if(mNumCorrectAnswers == 7)   { mNumStarEarned = 3; }
		else if(mNumCorrectAnswers >= 5)   { mNumStarEarned = 2; }
		else 							   { mNumStarEarned = 1; }
		
		return mNumStarEarned > 1 ? "You won stars." : "You won a star.";
	}
	
	public string GetCaptionMessage()
	{
		if(mNumStarEarned == 0) { return string.Empty; }
		
		return mNumStarEarned > 1 ? "GOOD JOB!" : "NICE!";
	}
	
	public void ShowQuestionIndicators(bool isShown)
	{
		if(mQuestionIndicators.Length > 0)
		{
			for(int i = 0; i < mQuestionIndicators.Length; ++i)
			{
				mQuestionIndicators[i].SetVisibility(isShown);
			}
		}
	}
	
	public override void Update()
	{
		base.Update();
		
		if(mItem != null)
		{
			mElapsedTime += Time.deltaTime;
			// Once the elapsed time passes _ZoomInTime, updates stop and the marker keeps its last
			// frame until OnSnEvent snaps it. For example, 0.25 s into a 0.5 s zoom gives t=0.5.
			if(mElapsedTime < _ZoomInTime)
			{
				float t = mElapsedTime / _ZoomInTime;
				Vector3 scale = Vector3.Slerp(_StartScale, _EndScale, t);
				mItem.SetScaleInPixels(scale.x, scale.y);
				
				scale = Vector3.Slerp(mStartPosition, mEndPosition, t);
				mItem.SetPosition(scale.x, scale.y);
			}
		}		
	}
	
	public void OnSnEvent(SnEvent sndEvent)
	{
		// Ignores other event types, and a fade-out with no pending marker does nothing.
		if(sndEvent.mType == SnEventType.kFadeOut && mItem != null)
		{
			mItem.SetScaleInPixels(_EndScale.x, _EndScale.y);
			mItem.SetPosition(mEndPosition.x, mEndPosition.y);
			mItem = null;
			mElapsedTime = 0;
			// After the final answer, nothing is sent, so the quiz stops asking.
			if(mCurrentQuestion < _NumQuestions)
			{
				SendMessage("ShowNextQuestion");
			}
		}	
	}
	
	void OnDisable()
	{
		// Drops the running marker and its time so re-enabling does not resume an animation from
		// an old answer.
		mItem = null;
		mElapsedTime = 0;
	}
}
