/*
 * Plain records of placed stickers: each stores type, unlock flag, sprite and widget names and
 * position, and SavedStickers keeps them in a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SavedStickerData
{
    public DroppedItem.Type _StickerType;
    public bool _IsUnlockedSticker;
    public string _SpriteName = string.Empty;
    public string _WidgetName = string.Empty;
    public Vector3 _Position = Vector3.zero;
}

public class SavedStickers
{
    public List<SavedStickerData> _Stickers = new List<SavedStickerData>();
}
