using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnAudioSource : MonoBehaviour
{
	public static string DATA_ROOT;
}
