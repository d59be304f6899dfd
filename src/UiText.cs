/*
 * Marks the items kept in _TextItems, which UiInterface moves into _Items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UiText : UiItem
{
}
