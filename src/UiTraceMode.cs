using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiTraceMode : KAUI
{
	public static int _StartLetterCode;
	public KAWidget _StartMarker;
	public void OnClickSticker(KAWidget a0) { throw new System.NotImplementedException(); }
	public void OnMarkerVisible() { throw new System.NotImplementedException(); }
}
