using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoIdleManager : MonoBehaviour
{
	public AudioClip[] _VOs;
	public void ResetIdles() { throw new System.NotImplementedException(); }
	public void StartIdles() { throw new System.NotImplementedException(); }
	public void StopIdles() { throw new System.NotImplementedException(); }
}
