// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// Unity's built-in layers keep their numbers; any other name gets the next free one from 8 up.
	public struct LayerMask
	{
		static readonly Dictionary<string, int> sLayers = new Dictionary<string, int>();

		internal static void Reset() { sLayers.Clear(); }

		public static int NameToLayer(string layerName)
		{
			switch (layerName)
			{
				case "Default": return 0;
				case "TransparentFX": return 1;
				case "Ignore Raycast": return 2;
				case "Water": return 4;
				case "UI": return 5;
			}
			if (string.IsNullOrEmpty(layerName)) return -1;
			int layer;
			if (!sLayers.TryGetValue(layerName, out layer))
			{
				if (sLayers.Count >= 24) return -1;
				layer = 8 + sLayers.Count;
				sLayers[layerName] = layer;
			}
			return layer;
		}
	}
}
