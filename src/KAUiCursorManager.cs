using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The cursor shown over the UI ("Arrow", "Loading" ...); the stand-in draws no cursor and keeps its name.
public class KAUiCursorManager : MonoBehaviour
{
	static string mDefaultCursor = "Arrow";

	public static void SetDefaultCursor(string inName, bool a1)
	{
		mDefaultCursor = inName;
	}
}
