// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public static AdManager pInstance { get; set; }
	public void ShowAd(AdEventType a0, AdOption a1) { throw new System.NotImplementedException(); }
}
