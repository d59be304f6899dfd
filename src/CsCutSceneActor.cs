/*
 * Plays a keyframed track for each cut scene actor. A CsCutSceneActor holds an ordered array of
 * CsCutSceneTime keyframes: StartCutScene resolves the GameObject and runs keyframe 0, then each
 * Update call runs every keyframe whose _Time has passed and blends position, rotation, scale,
 * light intensity and light colour between keyframes. Keyframe Execute methods hand state back to
 * the actor through its public index fields. A snapped value is applied at once, while a blended
 * one records its keyframe and marks the next index -2 so Update searches for the keyframe to
 * blend toward.
 */
using UnityEngine;
using System;

/// <summary>
/// Payload sent with OnCutSceneMessage, pairing an event type with the name of the actor it
/// concerns.
/// </summary>
public class CsCutSceneEvent
{
    public CsCutSceneEvent() { }
    public CsCutSceneEvent(CsCutSceneEventType t, string s)
    {
        _Type = t;
        _ActorName = s;
    }

    public CsCutSceneEventType _Type;
    public string _ActorName = null;
}

/// <summary>
/// Animation step of a keyframe: either a clip or the name of an animation already on the actor,
/// with the wrap mode and speed to use.
/// </summary>
[System.Serializable]
public class CsCutSceneAnimation
{
    public string _Name = string.Empty;
    public AnimationClip _Clip = null;
    public WrapMode _WrapMode = WrapMode.Default;
    public float _Speed = 1.0f;

    /// <summary>
    /// Copies every field into dst; the AnimationClip is a reference and is shared, not duplicated.
    /// </summary>
    public void CopyTo(CsCutSceneAnimation dst)
    {
        dst._Clip = _Clip;
        dst._Name = _Name;
        dst._WrapMode = _WrapMode;
        dst._Speed = _Speed;
    }

    /// <summary>
    /// Avatar actors play by name through AvAvatar and ignore the clip, wrap mode and speed.
    /// Otherwise a set _Clip takes precedence over _Name, and with no clip and an empty name
    /// nothing plays. Both paths cross-fade over 0.5 seconds.
    /// </summary>
    public void Execute(CsCutSceneActor actor, int idx)
    {
        if (actor.mIsAvatar)
        {
            AvAvatar.PlayAnim(_Name);
            return;
        }

        if (actor._Actor.animation == null) return;

        if (actor._Actor.animation != null)
        {
            if (_Clip == null)
            {
                if (_Name.Length > 0)
                {
                    actor._Actor.animation.wrapMode = this._WrapMode;

                    if (actor._Actor.animation[_Name] == null)
                    {
                        UtDebug.LogError("Animation [" + _Name + "] not found on object " + actor._Actor.name);
                    }
                    else
                    {
                        // Speed is only written when positive, so 0 keeps whatever speed that
                        // animation state already had.
                        if (_Speed > 0.0f) actor._Actor.animation[_Name].speed = _Speed;
                        actor._Actor.animation.CrossFade(_Name, 0.5f);
                    }
                }
            }
            else
            {
                actor._Actor.animation.wrapMode = this._WrapMode;
                // The clip becomes the default clip, and its state is then looked up by the clip's
                // name for the speed and the cross-fade.
                actor._Actor.animation.clip = _Clip;

                if (_Speed > 0.0f) actor._Actor.animation[_Clip.name].speed = _Speed;
                actor._Actor.animation.CrossFade(_Clip.name, 0.5f);
            }
        }
    }
}
 
/// <summary>
/// Light step of a keyframe: _UseColor and _UseIntensity choose which channels it touches, and
/// _Snap applies them at once instead of blending.
/// </summary>
[System.Serializable]
public class CsCutSceneLight
{
    public Color _Color = Color.white;
    public float _Intensity = 1.0f;
    public bool _Snap = false;
    public bool _UseColor = false;
    public bool _UseIntensity = false;

    public void CopyTo(CsCutSceneLight dst)
    {
        dst._Snap = _Snap;
        dst._UseColor = _UseColor;
        dst._Color = _Color;
        dst._UseIntensity = _UseIntensity;
        dst._Intensity = _Intensity;
    }

    /// <summary>
    /// Does nothing if the actor has no Light component. A snapped channel is written now, and both
    /// its indices are set to -1 so Update stops driving it. A blended channel records idx as its
    /// start and -2 as its next index, which tells CsCutSceneActor.Update to search forward for the
    /// keyframe to blend toward.
    /// </summary>
    public void Execute(CsCutSceneActor actor, int idx)
    {
        if (actor._Actor.light == null) return;
        UtDebug.Log("light executed index = " + idx);

        if (_UseColor)
        {
            if (_Snap)
            {
                actor.mLightColIdx = -1;
                actor._Actor.light.color = _Color;
                actor.mNextLightColIdx = -1;
            }
            else
            {
                actor.mLightColIdx = idx;
                actor.mNextLightColIdx = -2;
            }
        }

        if (_UseIntensity)
        {
            if (_Snap)
            {
                actor._Actor.light.intensity = _Intensity;
                actor.mLightIntIdx = -1;
                actor.mNextLightIntIdx = -1;
            }
            else
            {
                actor.mLightIntIdx = idx;
                actor.mNextLightIntIdx = -2;
            }
        }
    }
}

/// <summary>
/// Transform step of a keyframe with one use flag per channel; rotation is kept as Euler angles in
/// degrees.
/// </summary>
[System.Serializable]
public class CsCutSceneTransform
{
    public Vector3 _Position = Vector3.zero;
    public Vector3 _Rotation = Vector3.zero;
    public Vector3 _Scale = Vector3.one;
    public bool _Snap = false;
    public bool _UsePosition = false;
    public bool _UseRotation = false;
    public bool _UseScale = false;
				
    public void CopyTo(CsCutSceneTransform dst)
    {
        dst._Snap = _Snap;
        dst._UsePosition = _UsePosition;
        dst._Position = _Position;
        dst._UseRotation = _UseRotation;
        dst._Rotation = _Rotation;
        dst._UseScale = _UseScale;
        dst._Scale = _Scale;
    }

    /// <summary>
    /// Works like CsCutSceneLight.Execute for position, rotation and scale. A snap writes the world
    /// position, rotation or local scale now and clears both indices to -1. Otherwise idx and -2
    /// hand the channel to CsCutSceneActor.Update for blending.
    /// </summary>
    public void Execute(CsCutSceneActor actor, int idx)
    {
        if (_UsePosition)
        {
            if (_Snap)
            {
                actor.mPosTransformIdx = -1;
                actor.mNextPosTransformIdx = -1;
                actor._Actor.transform.position = _Position;
            }
            else
            {
                actor.mPosTransformIdx = idx;
                actor.mNextPosTransformIdx = -2;
            }
        }

        if (_UseRotation)
        {
            if (_Snap)
            {
                actor.mRotTransformIdx = -1;
                actor.mNextRotTransformIdx = -1;
                Quaternion rot = Quaternion.identity;
                rot.eulerAngles = _Rotation;
                actor._Actor.transform.rotation = rot;
            }
            else
            {
                actor.mRotTransformIdx = idx;
                actor.mNextRotTransformIdx = -2;
            }
        }

        if (_UseScale)
        {
            if (_Snap)
            {
                actor.mSclTransformIdx = -1;
                actor.mNextSclTransformIdx = -1;
                actor._Actor.transform.localScale = _Scale;
            }
            else
            {
                actor.mSclTransformIdx = idx;
                actor.mNextSclTransformIdx = -2;
            }
        }
    }
}

/// <summary>
/// One keyframe of an actor's track: at _Time it applies _Action plus the optional sound,
/// transform, animation and light settings.
/// </summary>
[System.Serializable]
public class CsCutSceneTime
{
    public float _Time = 0.0f;
    public CsCutSceneAction _Action = CsCutSceneAction.ON;
    public CsCutSceneAnimation _Animation = null;
    public CsCutSceneTransform _Transform = null;
    public CsCutSceneLight _LightSettings = null;
    public AudioClip _Sound = null;
    public SnSettings _SoundSettings = null;

    public CsCutSceneTime() { }
    /// <summary>
    /// Copy constructor; CopyTo decides what is duplicated and what is shared.
    /// </summary>
    public CsCutSceneTime(CsCutSceneTime src)
    {
        src.CopyTo(this);
    }

    /// <summary>
    /// Animation, transform, light and sound settings get fresh objects, so editing the copy leaves
    /// the source alone, while _Sound stays a shared reference. Every nested settings object on the
    /// source must be non-null because each one is dereferenced.
    /// </summary>
    public void CopyTo(CsCutSceneTime dst)
    {
        dst._Time = _Time;
        dst._Action = _Action;
					
        dst._Animation = new CsCutSceneAnimation();
        _Animation.CopyTo(dst._Animation);
					
        dst._Transform = new CsCutSceneTransform();
        _Transform.CopyTo(dst._Transform);
					
        dst._LightSettings = new CsCutSceneLight();
        _LightSettings.CopyTo(dst._LightSettings);

        dst._Sound = _Sound;
        dst._SoundSettings = new SnSettings();
        dst._SoundSettings._Channel = _SoundSettings._Channel;
        dst._SoundSettings._Pool = _SoundSettings._Pool;
        dst._SoundSettings._Priority = _SoundSettings._Priority;
        dst._SoundSettings._Volume = _SoundSettings._Volume;
        dst._SoundSettings._Pitch = _SoundSettings._Pitch;
        dst._SoundSettings._MinVolume = _SoundSettings._MinVolume;
        dst._SoundSettings._MaxVolume = _SoundSettings._MaxVolume;
        dst._SoundSettings._RolloffFactor = _SoundSettings._RolloffFactor;
        dst._SoundSettings._RolloffBegin = _SoundSettings._RolloffBegin;
        dst._SoundSettings._RolloffEnd = _SoundSettings._RolloffEnd;
        dst._SoundSettings._UseRolloffDistance = _SoundSettings._UseRolloffDistance;
        dst._SoundSettings._Loop = _SoundSettings._Loop;
        dst._SoundSettings._ReleaseOnStop = _SoundSettings._ReleaseOnStop;
        dst._SoundSettings._FollowListener = _SoundSettings._FollowListener;
        dst._SoundSettings._EventTarget = _SoundSettings._EventTarget;
    }

    /// <summary>
    /// Sound is handled first and runs even when the actor has no GameObject; everything after that
    /// needs _Actor. For an actor with a Camera component, ON makes the cut scene use it and OFF
    /// clears the cut scene's camera.
    /// </summary>
    public void Execute(CsCutSceneActor actor, int index)
    {
        if (_Sound != null)
        {
            switch (_Action)
            {
                case CsCutSceneAction.ON:
                    // ON starts the clip on a new channel and keeps that channel on the actor, so
                    // later OFF, PAUSE and RESUME keyframes act on it.
                    actor._SndChannel = SnChannel.Play(_Sound, _SoundSettings, true);
                    break;
                case CsCutSceneAction.OFF:
                    if (actor._SndChannel != null)
                    {
                        actor._SndChannel.Stop();
                        actor._SndChannel = null;
                    }
                    break;
                case CsCutSceneAction.PAUSE:
                    if (actor._SndChannel != null) actor._SndChannel.Pause();
                    break;
                case CsCutSceneAction.RESUME:
                    // RESUME continues the paused channel by calling Play on it.
                    if (actor._SndChannel != null) actor._SndChannel.Play();
                    break;
            }
        }

        if (actor._Actor == null) return;
        _Transform.Execute(actor, index);

        // Only ON and OFF change the GameObject's active state; PAUSE and RESUME leave it as it
        // is.
        switch (_Action)
        {
            case CsCutSceneAction.ON:
                actor._Actor.SetActive(true);
                break;

            case CsCutSceneAction.OFF:
                actor._Actor.SetActive(false);
                break;
        }

        _Animation.Execute(actor, index);
        
        if (actor._Actor.camera != null)
        {
            if (actor.mCutScene == null) UtDebug.LogWarning("Starting cuscene is null for actor " + actor._Actor.name);
            switch (_Action)
            {
                case CsCutSceneAction.ON:
                    actor.mCutScene.SetCamera(actor._Actor);
                    break;

                case CsCutSceneAction.OFF:
                    actor.mCutScene.SetCamera(null);
                    break;
            }
        }

        _LightSettings.Execute(actor, index);
    }
}
 
/// <summary>
/// Runtime state of one actor's track. The m*Idx fields hold, per channel, the keyframe a blend
/// starts from and the keyframe it moves toward. -1 means the channel is not driven, and -2 on a
/// next index means the search for the target keyframe is still pending.
/// </summary>
[System.Serializable]
public class CsCutSceneActor
{
    public string _ActorName = string.Empty; // Used if _Actor is null -- search by name
    public GameObject _Actor = null;
    public AudioClip _Sound = null;
    public CsCutSceneTime[] _Times = null;
    /// <summary>
    /// StartCutScene sets this when the actor resolves to the player avatar, and animation then
    /// plays through AvAvatar.
    /// </summary>
    public bool mIsAvatar = false;
    [NonSerialized] public SnIChannel _SndChannel = null;

    /// <summary>
    /// Index of the last keyframe executed.
    /// </summary>
    private int mCurIndex = 0;
    /// <summary>
    /// True when _Actor was looked up by name, so Uninitialize clears it and the next start looks
    /// it up again.
    /// </summary>
    private bool mReleaseActor = false;
    private bool mEnded = false;

    [NonSerialized] public CsCutScene mCutScene = null;
    [NonSerialized] public int mPosTransformIdx = -1;
    [NonSerialized] public int mNextPosTransformIdx = -1;
    [NonSerialized] public int mRotTransformIdx = -1;
    [NonSerialized] public int mNextRotTransformIdx = -1;
    [NonSerialized] public int mSclTransformIdx = -1;
    [NonSerialized] public int mNextSclTransformIdx = -1;
    [NonSerialized] public int mLightIntIdx = -1;
    [NonSerialized] public int mNextLightIntIdx = -1;
    [NonSerialized] public int mLightColIdx = -1;
    [NonSerialized] public int mNextLightColIdx = -1;

    /// <summary>
    /// Sets the next position index to the first later keyframe that uses position. If none does,
    /// it stays equal to the current index, which makes Update hold the current value. Example:
    /// with position at keys 0 and 3 only, a search from 0 skips 1 and 2 and picks 3.
    /// </summary>
    public void UpdatePosTransformIndex()
    {
        mNextPosTransformIdx = mPosTransformIdx;
        for (int i = mPosTransformIdx + 1; i < _Times.Length; i++)
        {
            if (_Times[i]._Transform._UsePosition)
            {
                mNextPosTransformIdx = i;
                break;
            }
        }
    }

    /// <summary>
    /// Same forward search as UpdatePosTransformIndex, for keyframes that use rotation.
    /// </summary>
    public void UpdateRotTransformIndex()
    {
        mNextRotTransformIdx = mRotTransformIdx;
        for (int i = mRotTransformIdx + 1; i < _Times.Length; i++)
        {
            if (_Times[i]._Transform._UseRotation)
            {
                mNextRotTransformIdx = i;
                break;
            }
        }
    }

    /// <summary>
    /// Same forward search, for keyframes that use scale.
    /// </summary>
    public void UpdateSclTransformIndex()
    {
        mNextSclTransformIdx = mSclTransformIdx;
        for (int i = mSclTransformIdx + 1; i < _Times.Length; i++)
        {
            if (_Times[i]._Transform._UseScale)
            {
                mNextSclTransformIdx = i;
                UtDebug.Log("Scale between " + mSclTransformIdx + " and " + mNextSclTransformIdx);
                break;
            }
        }
    }

    /// <summary>
    /// Same forward search, for keyframes whose light settings use intensity.
    /// </summary>
    public void UpdateLightIntIndex()
    {
        mNextLightIntIdx = mLightIntIdx;
        for (int i = mLightIntIdx + 1; i < _Times.Length; i++)
        {
            if (_Times[i]._LightSettings._UseIntensity)
            {
                mNextLightIntIdx = i;
                UtDebug.Log("Light Intensity between " + mLightIntIdx + " and " + mNextLightIntIdx);
                break;
            }
        }
    }

    /// <summary>
    /// Same forward search, for keyframes whose light settings use colour.
    /// </summary>
    public void UpdateLightColIndex()
    {
        mNextLightColIdx = mLightColIdx;
        for (int i = mLightColIdx + 1; i < _Times.Length; i++)
        {
            if (_Times[i]._LightSettings._UseColor)
            {
                mNextLightColIdx = i;
                UtDebug.Log("Light Color between " + mLightColIdx + " and " + mNextLightColIdx);
                break;
            }
        }
    }

    /// <summary>
    /// Resolves _Actor by name when it is unset: the avatar if the name matches the avatar object,
    /// otherwise GameObject.Find. It then resets every channel index to -1 and runs keyframe 0 at
    /// once, whatever its _Time, so _Times must hold at least one entry.
    /// </summary>
    public void StartCutScene(CsCutScene cutScene)
    {
        mReleaseActor = false;
        mCutScene = cutScene;
        mIsAvatar = false;

        if (_Actor == null && _ActorName.Length > 0)
        {
            if (AvAvatar.pObject != null && _ActorName == AvAvatar.pObject.name)
            {
                AvAvatar.SetActive(true);
                _Actor = AvAvatar.pObject;
                mIsAvatar = true;
            }
            else
            {
                _Actor = GameObject.Find(_ActorName);
            }
            mReleaseActor = true;

            if (_Actor == null)
            {
                UtDebug.LogError("Actor [" + _ActorName + "] not found");
            }
            else
            {
                UtDebug.Log("Actor [" + _ActorName + "] located.");
            }
        }

        if (mCutScene == null) UtDebug.LogWarning("Starting cuscene iis null for actor " + this._Actor.name);
        mCurIndex = 0;
        mEnded = false;
        mPosTransformIdx = -1;
        mNextPosTransformIdx = -1;
        mRotTransformIdx = -1;
        mNextRotTransformIdx = -1;
        mSclTransformIdx = -1;
        mNextSclTransformIdx = -1;
        mLightIntIdx = -1;
        mNextLightIntIdx = -1;
        mLightColIdx = -1;
        mNextLightColIdx = -1;
        _Times[mCurIndex].Execute(this, mCurIndex);
    }

    /// <summary>
    /// Drops only an actor reference that was looked up by name; an actor assigned directly is
    /// kept.
    /// </summary>
    public void Uninitialize()
    {
        if (mReleaseActor && _Actor) _Actor = null;
    }

    /// <summary>
    /// curTime is on the same scale as the keyframes' _Time. Returns true while keyframes remain
    /// and false once the track has ended.
    /// </summary>
    public bool Update(float curTime)
    {
        // Once the last keyframe has run and ACTOR_END is sent, the actor stops updating and keeps
        // its last values. An actor of one keyframe gets there in its first update.
        if (mEnded) return false;

        // Runs every keyframe whose time has been reached, in order, so one long frame can fire
        // several keyframes. Example: with keys at 0, 1 and 1.5, index 0 and curTime 2, keys 1 and
        // then 2 execute.
        while (mCurIndex < _Times.Length - 1 && curTime >= _Times[mCurIndex + 1]._Time)
        {
            mCurIndex++;
            _Times[mCurIndex].Execute(this, mCurIndex);
        }

        if (_Actor != null)
        {
            // Pending -2 indices are resolved only after this frame's keyframes have run, so a
            // blend started this frame finds its target before it is applied.
            if (mNextPosTransformIdx == -2) UpdatePosTransformIndex();
            if (mNextRotTransformIdx == -2) UpdateRotTransformIndex();
            if (mNextSclTransformIdx == -2) UpdateSclTransformIndex();
            if (mNextLightIntIdx == -2) UpdateLightIntIndex();
            if (mNextLightColIdx == -2) UpdateLightColIndex();

            if (mPosTransformIdx != -1)
            {
                // Equal indices mean no later position keyframe exists, so the start value is
                // held.
                if (mPosTransformIdx == mNextPosTransformIdx)
                {
                    _Actor.transform.position = _Times[mPosTransformIdx]._Transform._Position;
                }
                else
                {
                    // mixAmt is the elapsed fraction between the two keyframes. Example: a start
                    // key at time 2 with (0,0,0) and a target at time 6 with (8,0,0), at curTime
                    // 3, gives (3-2)/(6-2)=0.25 and position (2,0,0). Unity's Vector3.Lerp clamps
                    // the fraction to 0..1.
                    Vector3 stPos = _Times[mPosTransformIdx]._Transform._Position;
                    Vector3 enPos = _Times[mNextPosTransformIdx]._Transform._Position;
                    float mixAmt = _Times[mNextPosTransformIdx]._Time - _Times[mPosTransformIdx]._Time;
                    mixAmt = (curTime - _Times[mPosTransformIdx]._Time) / mixAmt;
                    _Actor.transform.position = Vector3.Lerp(stPos, enPos, mixAmt);
                }
            }

            if (mSclTransformIdx != -1)
            {
                if (mSclTransformIdx == mNextSclTransformIdx)
                {
                    _Actor.transform.localScale = _Times[mSclTransformIdx]._Transform._Scale;
                }
                else
                {
                    Vector3 stScl = _Times[mSclTransformIdx]._Transform._Scale;
                    Vector3 enScl = _Times[mNextSclTransformIdx]._Transform._Scale;
                    float mixAmt = _Times[mNextSclTransformIdx]._Time - _Times[mSclTransformIdx]._Time;
                    mixAmt = (curTime - _Times[mSclTransformIdx]._Time) / mixAmt;
                    _Actor.transform.localScale = Vector3.Lerp(stScl, enScl, mixAmt);
                }
            }

            // Rotation blends as quaternions with Slerp rather than interpolating the Euler angles
            // one by one.
            if (mRotTransformIdx != -1)
            {
                Quaternion rot = Quaternion.identity;

                if (mRotTransformIdx == mNextRotTransformIdx)
                {
                    rot.eulerAngles = _Times[mRotTransformIdx]._Transform._Rotation;
                    _Actor.transform.rotation = rot;
                }
                else
                {
                    Vector3 stRot = _Times[mRotTransformIdx]._Transform._Rotation;
                    Vector3 enRot = _Times[mNextRotTransformIdx]._Transform._Rotation;

                    rot.eulerAngles = stRot;
                    Quaternion rot2 = Quaternion.identity;
                    rot2.eulerAngles = enRot;

                    float mixAmt = _Times[mNextRotTransformIdx]._Time - _Times[mRotTransformIdx]._Time;
                    mixAmt = (curTime - _Times[mRotTransformIdx]._Time) / mixAmt;

                    _Actor.transform.rotation = Quaternion.Slerp(rot, rot2, mixAmt);
                }
            }

            if (mLightIntIdx != -1)
            {
                if (mLightIntIdx == mNextLightIntIdx)
                {
                    _Actor.light.intensity = _Times[mLightIntIdx]._LightSettings._Intensity;
                }
                else
                {
                    // Intensity is blended by hand, and the fraction is capped at 1 so the value
                    // stops at the target keyframe's intensity. Example: from 1 to 3 with a
                    // fraction of 0.5 gives 2.
                    float stInt = _Times[mLightIntIdx]._LightSettings._Intensity;
                    float enInt = _Times[mNextLightIntIdx]._LightSettings._Intensity;
                    float mixAmt = _Times[mNextLightIntIdx]._Time - _Times[mLightIntIdx]._Time;
                    mixAmt = (curTime - _Times[mLightIntIdx]._Time) / mixAmt;
                    if (mixAmt > 1.0f) mixAmt = 1.0f;
                    _Actor.light.intensity = ((stInt) * (1.0f - mixAmt)) + ((enInt) * (mixAmt));
                }
            }

            if (mLightColIdx != -1)
            {
                if (mLightColIdx == mNextLightColIdx)
                {
                    _Actor.light.color = _Times[mLightColIdx]._LightSettings._Color;
                }
                else
                {
                    // Colour uses the same elapsed fraction with Color.Lerp.
                    Color stCol = _Times[mLightColIdx]._LightSettings._Color;
                    Color enCol = _Times[mNextLightColIdx]._LightSettings._Color;
                    float mixAmt = _Times[mNextLightColIdx]._Time - _Times[mLightColIdx]._Time;
                    mixAmt = (curTime - _Times[mLightColIdx]._Time) / mixAmt;
                    if (mixAmt > 1.0f) mixAmt = 1.0f;
                    _Actor.light.color = Color.Lerp(stCol, enCol, mixAmt);
                }
            }
        }

        // The blends above are still applied on this final call. The message goes to the cut
        // scene's _MessageObject only if it and _Actor both exist, and no receiver is required.
        if (mCurIndex == _Times.Length - 1)
        {
            mEnded = true;
            if (_Actor != null && mCutScene._MessageObject != null) 
                mCutScene._MessageObject.SendMessage("OnCutSceneMessage", new CsCutSceneEvent(CsCutSceneEventType.ACTOR_END, _Actor.name), SendMessageOptions.DontRequireReceiver);
            return false;
        }

        return true;
    }
}
