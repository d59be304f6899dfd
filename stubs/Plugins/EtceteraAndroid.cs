// Stand-in for an Android plug-in: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void promptToTakePhoto(int a0, int a1, string a2) { throw new System.NotImplementedException(); }
	public static void saveImageToGallery(string a0, string a1) { throw new System.NotImplementedException(); }
	public static void showAlert(string a0, string a1, string a2) { throw new System.NotImplementedException(); }
}
