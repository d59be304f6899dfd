using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The exercise dialogs (done, incomplete, quit) are text dialogs: their buttons send UiTextDB's messages.
public class UiXsDB : UiTextDB
{
}
