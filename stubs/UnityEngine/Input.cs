// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	// State set by the host (Engine.Key, Engine.SetKey, Engine.SetMouseButton, mousePosition).
	// Down and up follow from changes of the held state, seen at the start of each frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> sKeysHeld = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> sKeysWere = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> sKeysUp = new HashSet<KeyCode>();
		static readonly bool[] sMouseHeld = new bool[3];
		static readonly bool[] sMouseWere = new bool[3];
		static readonly bool[] sMouseDown = new bool[3];
		static readonly bool[] sMouseUp = new bool[3];

		/// <summary>
		/// Both this and acceleration can be set here, while in Unity they are read-only.
		/// </summary>
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		/// <summary>
		/// Always 0 in this stub, whereas Unity gives the number of current touches.
		/// </summary>
		public static int touchCount { get { return 0; } }

		internal static void Reset()
		{
			ResetInputAxes();
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}

		internal static void SetKey(KeyCode key, bool held)
		{
			if (held) sKeysHeld.Add(key);
			else sKeysHeld.Remove(key);
		}
		internal static void SetMouseButton(int button, bool held)
		{
			if (button >= 0 && button < sMouseHeld.Length) sMouseHeld[button] = held;
		}

		internal static void BeginFrame()
		{
			sKeysDown.Clear();
			sKeysUp.Clear();
			foreach (KeyCode k in sKeysHeld) if (!sKeysWere.Contains(k)) sKeysDown.Add(k);
			foreach (KeyCode k in sKeysWere) if (!sKeysHeld.Contains(k)) sKeysUp.Add(k);
			sKeysWere.Clear();
			sKeysWere.UnionWith(sKeysHeld);
			for (int i = 0; i < sMouseHeld.Length; i++)
			{
				sMouseDown[i] = sMouseHeld[i] && !sMouseWere[i];
				sMouseUp[i] = !sMouseHeld[i] && sMouseWere[i];
				sMouseWere[i] = sMouseHeld[i];
			}
		}

		public static bool GetKey(KeyCode key) { return sKeysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return sKeysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return sKeysUp.Contains(key); }
		// By Unity's key name ("escape", "space", "t").
		public static bool GetKey(string name) { KeyCode k; return ByName(name, out k) && GetKey(k); }
		public static bool GetKeyDown(string name) { KeyCode k; return ByName(name, out k) && GetKeyDown(k); }
		public static bool GetKeyUp(string name) { KeyCode k; return ByName(name, out k) && GetKeyUp(k); }

		/// <summary>
		/// An unknown key name gives false here, where Unity throws an ArgumentException.
		/// </summary>
		static bool ByName(string name, out KeyCode key)
		{
			return Enum.TryParse(name == null ? "" : name.Replace(" ", ""), true, out key);
		}

		public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && sMouseHeld[button]; }
		public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && sMouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && sMouseUp[button]; }

		// Lets go of everything.
		public static void ResetInputAxes()
		{
			sKeysHeld.Clear(); sKeysWere.Clear(); sKeysDown.Clear(); sKeysUp.Clear();
			for (int i = 0; i < 3; i++) sMouseHeld[i] = sMouseWere[i] = sMouseDown[i] = sMouseUp[i] = false;
		}
	}
}
