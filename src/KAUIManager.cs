using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The object of the UI camera; the last one woken is the instance.
public class KAUIManager : MonoBehaviour
{
	public static KAUIManager pInstance { get; set; }

	void Awake()
	{
		pInstance = this;
	}
}
