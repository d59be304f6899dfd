/*
 * Drives the tutorial finger that shows how to trace a letter. ShowHowToTrace turns marker
 * positions into position-animation keys and plays them. While that runs, Update keeps the trace
 * mode's start marker under the finger, and OnAnimDone moves it to the last key. Presses go on to
 * the trace mode, and the skip button ends the tutorial.
 */
using System.Collections.Generic;
using UnityEngine;

public class UiAnimatedFinger : KAUI
{
    public UiTraceMode _TraceMode;
    public InteractiveTutManager _TutorialManager;

    KAWidget mIndexFinger;
    AnimPosition mAnim;

    public KAWidget pIndexFinger { get { return mIndexFinger; } }

    protected override void Start()
    {
        base.Start();

        mIndexFinger = FindItem("IndexFinger");
        mAnim = mIndexFinger.gameObject.GetComponent<AnimPosition>();
    }

    protected override void Update()
    {
        base.Update();

        // The start marker follows the finger every frame only while the position animation is
        // enabled.
        if (mAnim != null && mAnim.enabled)
        {
            _TraceMode._StartMarker.SetPosition(mIndexFinger.GetPosition().x, mIndexFinger.GetPosition().y);
        }
    }

    public override void OnPress(KAWidget inWidget, bool inIsPressed, int touchID)
    {
        base.OnPress(inWidget, inIsPressed, touchID);

        if (_TraceMode != null)
        {
            _TraceMode.OnPress(inWidget, inIsPressed, touchID);
        }
    }

    public void ShowHowToTrace(List<UiTraceLetterMarker> markers, float inTime)
    {
        mIndexFinger.SetVisibility(true);
        if (mAnim != null)
        {
            // At least two keys are made so there is always a last segment to read a direction
            // from.
            int numKeys = Mathf.Max(2, markers.Count);
            mAnim._Keys = new PosKey[numKeys];
            int index = 0;
            float timeLimit = inTime;
            foreach (var lm in markers)
            {
                mAnim._Keys[index] = new PosKey();
                mAnim._Keys[index]._Position = lm.GetWorldPosition();
                mAnim._Keys[index]._Position.z = transform.localPosition.z;
                // Key times step by inTime: with inTime 0.5, the keys fall at 0.5, 1.0, 1.5 and so
                // on.
                mAnim._Keys[index]._Time = timeLimit;
                timeLimit += inTime;
                index++;
            }

            // A single marker gets a second key at the same place, one step later, so the finger
            // holds still.
            if (markers.Count == 1)
            {
                mAnim._Keys[1] = new PosKey();
                mAnim._Keys[1]._Position = mAnim._Keys[0]._Position;
                mAnim._Keys[1]._Time = timeLimit;
            }

            Vector3 dir = (mAnim._Keys[mAnim._Keys.Length - 1]._Position - mAnim._Keys[mAnim._Keys.Length - 2]._Position).normalized;
            // The end point is pushed 10 units further along the last segment. Markers at (0,0)
            // and (0,100) end at (0,110).
            mAnim._Keys[mAnim._Keys.Length - 1]._Position += dir * 10.0f;

            // The animation is given this object as its message target.
            mAnim._MessageObject = gameObject;
            mAnim.Play();
            mIndexFinger.SetPosition(mAnim._Keys[0]._Position.x, mAnim._Keys[0]._Position.y);
        }
        else
        {
            OnAnimDone();   // If no anim, we reached the end already!
        }
    }

    public void StopAnim()
    {
        mAnim.Stop();
    }

    public void OnAnimDone()
    {
        // Moves the start marker to the final key, including the 10-unit overshoot.
        if (mAnim != null && mAnim._Keys.Length > 0)
        {
            int end = mAnim._Keys.Length - 1;
            _TraceMode._StartMarker.SetPosition(mAnim._Keys[end]._Position.x, mAnim._Keys[end]._Position.y);
        }
    }

    public override void OnClick(KAWidget inWidget)
    {
        base.OnClick(inWidget);

        if (inWidget.name == "BtnSkip" && _TutorialManager != null)
        {
            SetVisibility(false);
            _TutorialManager.Exit();
        }
    }
}
