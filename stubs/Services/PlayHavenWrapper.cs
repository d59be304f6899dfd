// Stand-in for the maker's servers and outside services: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayHavenWrapper : MonoBehaviour
{
	public static PlayHavenWrapper pInstance { get; set; }
	public void RegisterMsgObject(GameObject a0) { throw new System.NotImplementedException(); }
}
