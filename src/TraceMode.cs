using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The way a letter is traced: which sticker set lays its trail (and how the stickers fly off at
// the end) and which theme it plays in; UiTraceMode's _StickerSets and _Themes are in this order.
public enum TraceMode
{
	BOUNCING_STICKERS,
	FLYING_STICKERS,
}
