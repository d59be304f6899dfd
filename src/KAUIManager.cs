using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KAUIManager : MonoBehaviour
{
	public static KAUIManager pInstance { get; set; }
}
