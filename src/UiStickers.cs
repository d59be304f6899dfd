/*
 * Sticker UI whose clicks stop a sticker's spin and pass the click to the trace mode.
 */
using UnityEngine;

public class UiStickers : KAUI
{
    /// <summary>
    /// Set at runtime rather than saved with the object.
    /// </summary>
    [System.NonSerialized]
    public UiTraceMode _TraceMode;

    public string _StickerAlphabetSong = string.Empty;
    public string _StickerHostVO = string.Empty;

    public override void OnClick(KAWidget inWidget)
    {
        base.OnClick(inWidget);
        AnimRotation rotAnim = inWidget.GetComponent<AnimRotation>();
        if (rotAnim != null)
        {
            // The rotation component is removed at once, so the clicked sticker stops spinning
            // before the trace mode handles it.
            DestroyImmediate(rotAnim);
        }

        if (_TraceMode != null)
        {
            _TraceMode.OnClickSticker(inWidget);
        }
    }
}
