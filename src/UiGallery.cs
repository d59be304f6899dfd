using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UiGallery : KAUI
{
	public KAWidget _BkgFullScreen;
	public void OnFullScreenChanged(bool a0) { throw new System.NotImplementedException(); }
}
