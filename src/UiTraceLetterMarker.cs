/*
 * Letter marker that shows itself after a delay, plays its clip and tells the trace mode. Show
 * must run first, because it sets the trace mode that both reveal paths call.
 */
using UnityEngine;

public class UiTraceLetterMarker : KAWidget
{
    float mTimer = -1.0f;
    AudioClip mClip;
    UiTraceMode mTraceMode;

    protected override void Update()
    {
        base.Update();
        // A negative timer means no reveal is pending. With Show(0.5, ...), the marker appears on
        // the first frame after 0.5 seconds.
        if (mTimer >= 0.0f)
        {
            mTimer -= Time.deltaTime;
            if (mTimer < 0.0f)
            {
                SetVisibility(true);
                SnChannel.Play(mClip);
                mTraceMode.OnMarkerVisible();
            }
        }
    }

    public void Show(float timeDelay, AudioClip clip, UiTraceMode traceMode)
    {
        mClip = clip;
        mTimer = timeDelay;
        mTraceMode = traceMode;
    }

    public void Hide()
    {
        mTimer = -1.0f;
        SetVisibility(false);
    }

    public void ForceLetterMarkerVisible()
    {
        // The timer is cleared so Update does not reveal the marker a second time.
        mTimer = -1.0f;
        SetVisibility(true);
        if (mClip != null)
        {
            SnChannel.Play(mClip);
        }
        mTraceMode.OnMarkerVisible();
    }
}
