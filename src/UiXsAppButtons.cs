using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The small toolbar of the old GUI (XsBtnBack, XsBtnHelp): a menu under the screen that shows
// it, which gets its clicks.
public class UiXsAppButtons : UiMenu
{
}
