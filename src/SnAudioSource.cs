using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SnAudioSource : MonoBehaviour
{
	// Root of the sound bundles (RsResourceManager bundle paths).
	public static string DATA_ROOT = "RS_DATA/";
}
