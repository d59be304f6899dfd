using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUiCursorManager : MonoBehaviour
{
	public static void SetDefaultCursor(string a0, bool a1) { throw new System.NotImplementedException(); }
}
