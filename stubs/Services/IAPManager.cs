// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IAPManager : MonoBehaviour
{
	public void AddToMsglist(GameObject a0) { throw new System.NotImplementedException(); }
	public void IAPInit(string[] a0) { throw new System.NotImplementedException(); }
	public string[] pIAPStrings { get; set; }
	public static IAPManager pInstance { get; set; }
	public void PurchaseProduct(string a0, int a1) { throw new System.NotImplementedException(); }
	public void RemoveFromMsglist(GameObject a0) { throw new System.NotImplementedException(); }
}
