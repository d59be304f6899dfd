//CsCutScene.cs
//Enables cut scenes

using UnityEngine;
using System;

/// <summary>
/// Runs a timed cut scene. The first Update starts it, and each later frame adds the frame time to
/// _CurTime and passes it to every actor. The scene ends when no actor reports that it is still
/// playing, or when the player interrupts it. Ending sends END to _MessageObject, may load a level,
/// may restore the old camera, and then deactivates this object.
/// </summary>
public class CsCutScene : MonoBehaviour
{
    public CsCutSceneActor[] _Actors;
    public GameObject       _MessageObject;
    public GameObject       _OldCamera;

    [NonSerialized]
    public float            _CurTime;
    [NonSerialized]
    private GameObject      mCurCamera;

    public bool             _Interruptable = true;
    public bool             _InterruptBySpace = true;
    public bool             _InterruptByClick = true;
    public bool             _LoadPrevLevelOnEnd;
    public bool             _EndOfGame;

    public string           _NextLevelName = string.Empty;
    public string           _NextLevelStartMarkerName = string.Empty;

	private bool mPlayed = false;

    public const string     PREV_LEVEL = "__PREVIOUS_LEVEL__";

    // Use this for initialization
    void    StartCutScene()
    {
        UtDebug.Log("CutScene stated name =" + name);

        // If no previous camera was assigned, the camera rendering right now is recorded, so that
        // SetCamera and StopCutScene can switch back to it later; when Camera.current is null,
        // nothing is recorded.
        if ( _OldCamera == null )
        {
            if (Camera.current != null)
                _OldCamera = Camera.current.gameObject;
            else
                _OldCamera = null;
        }
        mCurCamera = null;

        if ( AvAvatar.pObject != null )
            AvAvatar.pState = AvAvatarState.PAUSED;

        // If _MessageObject is set then set event the function OnCutSceneMessage
        if ( _MessageObject != null)
            _MessageObject.SendMessage("OnCutSceneMessage", new CsCutSceneEvent(CsCutSceneEventType.START, gameObject.name), SendMessageOptions.DontRequireReceiver);

        // Time restarts at zero, so each actor receives time measured from the start of the scene.
        _CurTime = 0f;

        foreach (CsCutSceneActor csActor in _Actors )
        {
            csActor.StartCutScene (this);
        }
    }

    //Set Camera
    public void SetCamera(GameObject newCam)
    {
        if (newCam != null)
            UtDebug.Log("CutScene Camera set to " + newCam.name);
        else
            UtDebug.Log("CutScene Camera set to null");

        // Setting the camera that is already current does nothing, so the old camera is not
        // toggled off and back on.
        if (mCurCamera == newCam )
            return;

        if ( mCurCamera != null )
            mCurCamera.SetActive(false);

        mCurCamera = newCam;
        // Passing null gives the view back to _OldCamera.
        if ( mCurCamera == null )
        {
            if ( _OldCamera != null )
                _OldCamera.SetActive(true);
            return;
        }

        if ( _OldCamera != null )
            _OldCamera.SetActive(false);
        mCurCamera.SetActive(true);
    }

    void    StopCutScene()
    {
        // If _MessageObject is set then set event the function OnCutSceneMessage
        if (_MessageObject != null)
            _MessageObject.SendMessage("OnCutSceneMessage", new CsCutSceneEvent(CsCutSceneEventType.END, gameObject.name), SendMessageOptions.DontRequireReceiver);
        // A non-empty _NextLevelName takes priority over _LoadPrevLevelOnEnd. The value PREV_LEVEL
        // reloads RsResourceManager.pLastLevel. The camera is restored only when no level is being
        // loaded.
        if ( _NextLevelName.Length > 0 )
        {
            AvAvatar.pStartLocation = _NextLevelStartMarkerName;
            if ( _LoadPrevLevelOnEnd )
                UtDebug.LogError("_LoadPrevLevelOnEnd flag conflicks with _NextLevelName = " + _NextLevelName);
            RsResourceManager.LoadLevel(_NextLevelName == PREV_LEVEL ? RsResourceManager.pLastLevel : _NextLevelName, true);
        }
        else if (_LoadPrevLevelOnEnd)
        {
            // If no previous level is recorded, nothing is loaded and the scene only deactivates.
            if ( RsResourceManager.pLastLevel.Length > 0 )
                RsResourceManager.LoadLevel(RsResourceManager.pLastLevel, true);
        }
        else if ( mCurCamera != null && mCurCamera != _OldCamera )
        {
            mCurCamera.SetActive(false);
            if ( _OldCamera != null )
                _OldCamera.SetActive(true);
        }

        UtDebug.Log("Cutscene ended, name = " + name);
        // mPlayed is not reset here, so enabling this object again resumes updating from the
        // current _CurTime without calling StartCutScene.
        gameObject.SetActive(false);
    }

    void    OnEnable()
    {
    }
    void    OnDisable()
    {
    }

    // Update is called once per frame
    void Update()
    {
		// Starting is deferred to the first Update and runs at most once for this component.
		if (!mPlayed)
		{
			mPlayed = true;
        	StartCutScene();
		}

        bool    interrupt = false;

        if ( _Interruptable )
        {
            // Both inputs fire on the frame the key or button is released, not the frame it is
            // pressed.
            if ( _InterruptBySpace && Input.GetKeyUp (KeyCode.Space) )
                interrupt   = true;

            if ( _InterruptByClick && Input.GetMouseButtonUp(0) )
            {
                        interrupt   = true;
            }
        }
        if ( interrupt )
        {
            // With _EndOfGame set, an interrupt only logs, and the scene keeps running.
            if (_EndOfGame)
                UtDebug.Log("(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_) SAVING IN PROGRESS!!");
            else
            {
                StopCutScene();
                return;
            }
        }
        _CurTime += Time.deltaTime;
        bool stillPlaying = false;
        foreach (CsCutSceneActor csActor in _Actors )
        {
            // Each actor's Update is called on every frame, even after another actor has returned
            // true, so the scene lasts as long as its longest actor.
            stillPlaying |= csActor.Update (_CurTime);
        }
        if ( !stillPlaying )
        {
            // With _EndOfGame set, the scene never stops by itself, and this log repeats every
            // frame once all actors have finished.
            if (_EndOfGame)
                UtDebug.Log("(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_)(_) SAVING IN PROGRESS!!");
            else
                StopCutScene();
        }
    }
}
