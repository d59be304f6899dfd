using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sticker set and animation settings used by TraceLineObjectPainter.
/// </summary>
public class TracingStickerProperties : MonoBehaviour
{
    public List<GameObject> _StickerSprites;

    public AudioClip _StickerPasteSound;
    public AudioClip _StickerAnimateSound;

    public StickerAnimBehaviour _StickerAnimBehaviour;

    // Speed at which stickers move, from a previous position to a new position.
    public float _PositionAnimSpeed = 120.0f;

    // Time delay between one sticker's animation to the next.
    public float _AnimDelayBwAdjacentStickers = 0.05f;

    /// <summary>
    /// Neither the scale flag nor the scale range is read by the painter code.
    /// </summary>
    public bool _ApplyScale = true;
    public MinMax _ScaleFactor = new MinMax(0.5f, 1.5f);
}
