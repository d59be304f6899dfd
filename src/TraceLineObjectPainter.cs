/*
 * Lays a trail of sticker objects behind a followed widget as it is dragged, then animates and
 * clears them. Start drops the first sticker, Update adds stickers along the stroke at fixed
 * spacing, and SpawnLineEndSticker fills out the end of a line. Every sticker goes into
 * mPastedStickers, which AnimateAllStickers and ClearAllStickers later walk. A static depth
 * counter and a static animate-sound channel are shared by all painters and are reset by Reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TraceLineObjectPainter : MonoBehaviour
{
    public TracingStickerProperties _TracingStickerProperties;

    public Transform _ParentTransform;

    public MinMax _RandomRotationOffset;

    public bool _TrackInput = true;

    /// <summary>
    /// Spacing between stickers, in the units of the followed widget's position; Update spawns
    /// nothing until the pointer is at least this far from the last sticker.
    /// </summary>
    public float _StickerSpawnInterval = 18.0f;

    Vector3 mLastStickerPos = new Vector3();

    /// <summary>
    /// Static: when true, every painter tracks its widget even if that widget is not attached to
    /// the cursor.
    /// </summary>
    public static bool _ForceTrack = false;

    KAWidget mTransformToFollow;

    /// <summary>
    /// Shared by all painters and raised for each sticker, so each new sticker draws above all
    /// earlier ones until Reset sets it back to 0.
    /// </summary>
    static int mPrevStickerDepth = 0;

    /// <summary>
    /// True while the sticker placed in Start still has rotation 0 and is waiting for a stroke
    /// direction.
    /// </summary>
    bool mFirst = false;

    List<GameObject> mPastedStickers;

    SnIChannel mTraceSoundChannel;
    static SnIChannel mAnimateSoundChannel;

    public KAWidget pTransformToFollow
    {
        get { return mTransformToFollow; }
        set { mTransformToFollow = value; }
    }

    void Start()
    {
        mPastedStickers = new List<GameObject>();
        mPastedStickers.Clear();

        // The first sticker is placed at the followed widget with angle 0 because no direction is
        // known yet. mFirst lets Update turn it once the stroke has a direction. If no widget is
        // set before Start, nothing is spawned here.
        if (mTransformToFollow)
        {
            mFirst = true;
            SpawnSticker(mTransformToFollow.transform.position, 0.0f);
            mLastStickerPos = mTransformToFollow.transform.position;
        }
    }

    void Update()
    {
        // Tracking needs _TrackInput, a widget, and either the static _ForceTrack or the widget
        // following the cursor.
        if (!_TrackInput || mTransformToFollow == null || (!_ForceTrack && !mTransformToFollow.pAttachToCursor))
            return;

        Vector3 currPos = mTransformToFollow.GetPosition();

        float dist = Vector3.Distance(currPos, mLastStickerPos);
        // Returning here leaves mLastStickerPos unchanged, so short moves add up until the total
        // reaches the interval.
        if (dist < _StickerSpawnInterval)
        {
            return;
        }

        Vector3 dir = (currPos - mLastStickerPos).normalized;
        // Vector3.Angle gives only 0 to 180 degrees from up, so the sign of the cross product on
        // the forward axis picks the side. For dir pointing right, the angle is 90, the cross is
        // forward and the dot is 1, so the angle becomes -90: a clockwise turn from up to right.
        float angle = Vector3.Angle(dir, Vector3.up);
        Vector3 cross = Vector3.Cross(dir, Vector3.up);
        float dot = Vector3.Dot(cross, Vector3.forward);

        angle = dot > 0.0f ? -angle : angle;
        // One sticker per interval along the move: for dist 40 and interval 18, at 18 and 36.
        for (float d = dist; d > _StickerSpawnInterval; d -= _StickerSpawnInterval)
        {
            // The loop runs only while more than one interval remains, so a move of exactly 36
            // gives just one sticker, at 18.
            Vector3 spawnPos = mLastStickerPos + dir * _StickerSpawnInterval;
            SpawnSticker(spawnPos, angle);
            mLastStickerPos = spawnPos;
        }

        // The sticker from Start takes the direction of the first stroke segment.
        if (mFirst)
        {
            ApplyRotation(mPastedStickers[0], angle);
            mFirst = false;
        }
        // Distance left past the last sticker is dropped. After a move of 40, the next spacing is
        // measured from 40, not from 36.
        mLastStickerPos = currPos;
    }

    /// <summary>
    /// Requires at least one pasted sticker, whose z rotation is reused so the closing stickers
    /// keep the line's orientation. Stickers go every interval from the last sticker toward pos; a
    /// gap shorter than one interval before pos stays empty.
    /// </summary>
    public void SpawnLineEndSticker(Vector3 pos)
    {
        Quaternion rot = mPastedStickers[mPastedStickers.Count - 1].transform.localRotation;
        Vector3 dir = (pos - mLastStickerPos).normalized;
        float dist = Vector3.Distance(pos, mLastStickerPos);
        for (float d = dist; d > _StickerSpawnInterval; d -= _StickerSpawnInterval)
        {
            Vector3 spawnPos = mLastStickerPos + dir * _StickerSpawnInterval;
            SpawnSticker(spawnPos, rot.eulerAngles.z);
            mLastStickerPos = spawnPos;
        }
    }

    void SpawnSticker(Vector3 spawnPos, float angle)
    {
        // With no properties or no sprite prefabs, nothing is spawned or added to the list.
        if (_TracingStickerProperties != null && _TracingStickerProperties._StickerSprites.Count > 0)
        {
            int rand = UnityEngine.Random.Range(0, _TracingStickerProperties._StickerSprites.Count);
            GameObject obj = UnityEngine.Object.Instantiate(_TracingStickerProperties._StickerSprites[rand]) as GameObject;
            obj.transform.parent = _ParentTransform;

            // z is set to 0 so all stickers lie in the parent's plane.
            spawnPos.z = 0.0f;

            obj.transform.localPosition = spawnPos;
            UISprite sprite = obj.GetComponentInChildren<UISprite>();
            if (sprite != null)
            {
                sprite.depth = ++mPrevStickerDepth;
            }

            KAAnim2D animScript = obj.GetComponentInChildren<KAAnim2D>();
            if (animScript != null)
            {
                // The sprite animation stays off until StartAnim turns it on.
                animScript.enabled = false;
            }

            ApplyRotation(obj, angle);

            if (_TracingStickerProperties._StickerPasteSound != null)
            {
                // A new paste sound starts only when this painter's previous one has finished, so
                // fast tracing does not stack sounds.
                if (mTraceSoundChannel == null || (mTraceSoundChannel != null && !mTraceSoundChannel.pIsPlaying))
                {
                    SnSettings sndSettings = new SnSettings();
                    sndSettings._Loop = false;
                    sndSettings._Pool = "SFX_Pool";
                    mTraceSoundChannel = SnChannel.Play(_TracingStickerProperties._StickerPasteSound, sndSettings, true);
                }
            }
            mPastedStickers.Add(obj);
        }
    }

    void ApplyRotation(GameObject obj, float angle)
    {
        // Each sticker gets a random extra turn between _Min and _Max, added to the stroke angle
        // about z.
        float rotAngleOffset = UnityEngine.Random.Range(_RandomRotationOffset._Min, _RandomRotationOffset._Max);
        obj.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, angle + rotAngleOffset);
    }

    /// <summary>
    /// Starts each sticker's animation one delay after the previous one and returns the time after
    /// the last. With startTime 1, delay 0.05 and three stickers, they start at 1, 1.05 and 1.1,
    /// and 1.15 is returned. Behaviours other than FlyAround and Bounce add no movement component.
    /// </summary>
    public float AnimateAllStickers(float startTime)
    {
        float delayInterval = _TracingStickerProperties._AnimDelayBwAdjacentStickers;
        float nextStartTime = startTime;
        foreach (var obj in mPastedStickers)
        {
            switch (_TracingStickerProperties._StickerAnimBehaviour)
            {
                case StickerAnimBehaviour.FlyAround:
                    {
                        StickerFlyAround flyAround = obj.AddComponent<StickerFlyAround>();
                        flyAround._AnimRect = new Rect(-300.0f, -300.0f, 600.0f, 600.0f);
                        flyAround._Speed = _TracingStickerProperties._PositionAnimSpeed;
                        flyAround.StartAnim(nextStartTime);
                    }
                    break;
                case StickerAnimBehaviour.Bounce:
                    {
                        StickerBounce bounce = obj.AddComponent<StickerBounce>();
                        bounce._Speed = _TracingStickerProperties._PositionAnimSpeed;
                        bounce.StartAnim(nextStartTime);
                    }
                    break;
            }
            StartCoroutine(StartAnim(obj, nextStartTime));
            nextStartTime += delayInterval;
        }
        return nextStartTime;
    }

    IEnumerator StartAnim(GameObject obj, float delay)
    {
        // After the sticker's own start delay, the animation disabled at spawn is turned on and
        // played, along with any rotation animation.
        yield return new WaitForSeconds(delay);

        KAAnim2D animScript = obj.GetComponentInChildren<KAAnim2D>();
        if (animScript != null)
        {
            animScript.enabled = true;
            animScript.Play(0);
        }

        AnimRotation rotAnim = obj.GetComponentInChildren<AnimRotation>();
        if (rotAnim != null)
        {
            rotAnim.Play();
        }

        if (_TracingStickerProperties._StickerAnimateSound != null)
        {
            // The animate-sound channel is static, so across all painters only one animate sound
            // plays at a time.
            if (mAnimateSoundChannel == null || (mAnimateSoundChannel != null && !mAnimateSoundChannel.pIsPlaying))
            {
                SnSettings sndSettings = new SnSettings();
                sndSettings._Loop = false;
                sndSettings._Pool = "SFX_Pool";
                mAnimateSoundChannel = SnChannel.Play(_TracingStickerProperties._StickerAnimateSound, sndSettings, true);
            }
        }
    }

    /// <summary>
    /// Destroys every sticker at once and empties the list, so a later AnimateAllStickers finds
    /// none.
    /// </summary>
    public void ClearAllStickers()
    {
        if (mPastedStickers != null && mPastedStickers.Count > 0)
        {
            foreach (var obj in mPastedStickers)
            {
                DestroyImmediate(obj);
            }
            mPastedStickers.Clear();
        }
        else
        {
            Debug.Log("Something went wrong!!!!");
        }
    }

    /// <summary>
    /// Touches only shared static state; each painter's stickers and paste sound are left as they
    /// are.
    /// </summary>
    public static void Reset()
    {
        mPrevStickerDepth = 0;

        if (mAnimateSoundChannel != null)
        {
            mAnimateSoundChannel.Stop();
            mAnimateSoundChannel = null;
        }
    }
}
