/*
 * Runs a step-by-step voice-over tutorial on top of an ABC book UI, with one ABCTutorialData per
 * step. StartTutorialMode disables the book's UI and shows step 0: the step's clip plays in
 * "VO_Pool" and each named item flickers. Every CHANNEL_END event, whether from the sound system
 * or made by SendENDEvent after a held press, stops the current step's effects and sound, then
 * shows the next step. After the last step, or on Stop, the state is reset and the book UI is
 * turned back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ABCTutorial : MonoBehaviour, ITouchCallback
{
    public UiABCBook _UiABCBook;

    bool mTutorialMode = false;

    ABCTutorialData[] mCurrentTutorial = null;

    string[] mFlashItems = null;

    int mCurrentIndex = 0;

    SnIChannel mChannel = null;

    public float _HoldTime = 0.25f;
    /// <summary>
    /// Seconds the mouse has been held on a skippable step, counted in Update.
    /// </summary>
    float mElapsedTime;

    /// <summary>
    /// Blocks a second PlayNextSound from starting during the 0.2 second wait of the first.
    /// </summary>
    bool mCoroutineRunning = false;
    /// <summary>
    /// While true, end events still advance mCurrentIndex but show no new step.
    /// </summary>
    bool mEndTutorial = false;

    List<UiEffect> mEffects;

    /// <summary>
    /// Set in Start, so the most recent ABCTutorial to start is the one pInstance returns.
    /// </summary>
    static ABCTutorial mInstance = null;

    public bool pEndTutorial
    {
        get
        {
            return mEndTutorial;
        }

        set
        {
            mEndTutorial = value;
        }
    }

    public static ABCTutorial pInstance
    {
        get
        {
            return mInstance;
        }
    }

    public bool pTutorialMode
    {
        get
        {
            return mTutorialMode;
        }
    }

	public void Start ()
    {
        mInstance = this;
        // Update stays off until StartTutorialMode turns it on.
        enabled = false;
        mEffects = new List<UiEffect>();

        if (_UiABCBook != null)
        {
            _UiABCBook.EnableABCUI(true);
        }

        TouchManager.AddListener(this, TouchDetected.ControlType.TAP);
	}

    public void Update()
    {
        mElapsedTime += Time.deltaTime;

        foreach (UiEffect effect in mEffects)
        {
            effect.Update();
        }

        if (mCurrentTutorial != null)
        {
            // mCurrentTutorial becomes null once the index reaches its Length, so the index here
            // is in range. Skipping needs the left button held with the pointer over no UI item.
            if (mCurrentIndex >= 0 && mCurrentTutorial[mCurrentIndex]._Skip == true)
            {
                if (Input.GetMouseButton(0) == true)
                {
                    if (UiInterface.GetGlobalMouseOverItem() == null)
                    {
                        if (mCoroutineRunning == false)
                        {
                            // The press must last _HoldTime seconds; the timer resets on each
                            // skip and while nothing is pressed, so a 0.25 second hold skips at
                            // most one step per 0.25 seconds plus the coroutine delay.
                            if (mElapsedTime >= _HoldTime)
                            {
                                mElapsedTime = 0.0f;
                                mCoroutineRunning = true;
                                StartCoroutine(PlayNextSound());
                            }
                        }
                    }
                }
                else
                {
                    mElapsedTime = 0.0f;
                }
            }
        }
    }

    /// <summary>
    /// Waits 0.2 seconds, then fakes the end of the clip, so a skip advances by the same path as a
    /// clip that finishes on its own.
    /// </summary>
    IEnumerator PlayNextSound()
    {
        yield return new WaitForSeconds(0.2f);
        SendENDEvent();
        mCoroutineRunning = false;
    }

    public void StartTutorialMode(ABCTutorialData[] inTutorial, bool firstTime)
    {
        enabled = true;

        if (_UiABCBook != null)
        {
            _UiABCBook.EnableABCUI(false);
        }

        mCurrentTutorial = inTutorial;
        mCurrentIndex = 0;
        mTutorialMode = true;
        mEndTutorial = false;
        ShowTutorial(true);
    }    

    public void ShowTutorial(bool t)
    {
        mFlashItems = new string[mCurrentTutorial[mCurrentIndex]._FlashItemNames.Length];
        // mFlashItems now refers to the step's own array.
        mFlashItems = mCurrentTutorial[mCurrentIndex]._FlashItemNames;

        if (t == true)
        {
            if (mCurrentTutorial[mCurrentIndex]._VO != null)
            {
                mChannel = SnChannel.Play(mCurrentTutorial[mCurrentIndex]._VO, "VO_Pool", 1, true, gameObject);

                // If the clip fails to play, the step's items still flicker, and the step can then
                // only move on by a skip or an outside SendENDEvent.
                if (mChannel == null)
                {
                    Debug.LogError("Failed to play Audio.");
                }
            }
            else
            {
                mChannel = null;
            }
        }
        else
        {
            // Hiding a step stops every voice-over in the pool before its effects are removed.
            SnChannel.StopPool("VO_Pool");
        }

        if (t == true)
        {
            if (mFlashItems != null)
            {
                foreach (string item in mFlashItems)
                {
                    UiEffect effect = new UiEffect(EffectStyle.FLICKER, _UiABCBook.FindItem(item), 10.0f);
                    effect._HoldTime = 0.25f;
                    effect.Start();
                    // Each effect is kept in the list so Update can tick it and the hide branch
                    // can stop it.
                    mEffects.Add(effect);
                }
            }
        }
        else
        {
            foreach (UiEffect effect in mEffects)
            {
                effect.Stop();
                // The caller has not yet advanced the index, so each item gets the _KeepVisible of
                // the step being hidden.
                effect.pTarget.SetVisibility(mCurrentTutorial[mCurrentIndex]._KeepVisible);
            }

            mEffects.Clear();
        }
    }

    void OnSnEvent(SnEvent sndEvent )
    {
        if (sndEvent.mType == SnEventType.CHANNEL_END)
        {
            if (mCurrentTutorial != null)
            {
                // The current step must be hidden before mCurrentIndex++, or the next step's
                // _KeepVisible would apply.
                ShowTutorial(false);
                mCurrentIndex++;

                if (mCurrentIndex < mCurrentTutorial.Length)
                {
                    if (mEndTutorial == false)
                    {
                        ShowTutorial(true);
                    }
                }
                else
                {
                    // With 3 steps, the third end event makes the index 3, which equals Length, so
                    // the tutorial ends here.
                    mCurrentIndex = 0;
                    mCurrentTutorial = null;
                    // The key is "ReadTutorialDone" in READ mode and "LearnTutorialDone" in other
                    // modes, so each mode tracks its own completion.
                    string readyKey = (_UiABCBook.pMode.Equals(UiABCBook.Mode.READ) ? "Read" : "Learn") + "TutorialDone";

                    if (!PlayerPrefs.HasKey(readyKey))
                    {
                        PlayerPrefs.SetString(readyKey, "true");                        
                    }

                    mEndTutorial = false;
                    mTutorialMode = false;
                    enabled = false;
                    // Invoke finds the method by its name as a string, so renaming OnTutorialDone
                    // would break this call.
                    Invoke("OnTutorialDone", 1.0f);
                }
            }
        }
    }    

    void OnTutorialDone()
    {        
        mEffects.Clear();

        if (_UiABCBook != null)
        {
            _UiABCBook.EnableABCUI(true);
        }
    }

    public void SendENDEvent()
    {
        SnEvent sndEvent = new SnEvent();
        sndEvent.mType = SnEventType.CHANNEL_END;

        if (mCurrentTutorial != null)
        {
            // With no tutorial running, OnSnEvent ignores the event.
            sndEvent.mClip = mCurrentTutorial[mCurrentIndex]._VO;
        }

        OnSnEvent(sndEvent);
    }

    #region ITouchCallback
    public void OnFlick(int inFingerID, Vector2 inVecPosition, Vector2 inDeltaPos, int inDirection, int inMagnitude)
    { }

    public void OnDragStart(Vector2 inVecPosition, int inFingerID)
    { }

    public void OnDrag(Vector2 inNewPosition, Vector2 inOldPosition, int inFingerID)
    { }

    public void OnDragEnd(Vector2 inVecPosition, int inFingerID)
    { }

    public void OnTap(int inFingerId, Vector2 inVecPosition)
    { }

    public void OnTouch()
    { }

    public void OnFingerUp(int inFingerID, Vector2 inVecPosition)
    { }

    public void OnFingerDown(int inFingerId, Vector2 inVecPosition)
    { }

    public void OnZoom(bool inZoomIn, float inDist)
    { }

    public void OnRotate(bool inRight)
    { }

    public void OnGesture(string inGesture)
    { }
    #endregion


    public void Stop()
    {
        // Does nothing unless a tutorial is active and its current step's flash list is set.
        if (mCurrentTutorial == null || mFlashItems == null)
            return;

        SnChannel.StopPool("VO_Pool");
        mFlashItems = mCurrentTutorial[mCurrentIndex]._FlashItemNames;

        if (mFlashItems != null)
        {
            foreach (UiEffect effect in mEffects)
            {
                effect.Stop();
                effect.pTarget.SetVisibility(mCurrentTutorial[mCurrentIndex]._KeepVisible);
            }

            mEffects.Clear();
        }

        // Resets the same state as a finished tutorial, but writes no PlayerPrefs key and turns
        // the UI back on at once instead of after 1 second.
        mCurrentIndex = 0;
        mCurrentTutorial = null;
        mEndTutorial = false;
        mTutorialMode = false;
        enabled = false;

        if (_UiABCBook != null)
        {
            _UiABCBook.EnableABCUI(true);
        }
    }
}
