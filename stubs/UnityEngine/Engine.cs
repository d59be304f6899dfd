// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// The host's side of the engine stand-in: the example program and the tests start levels, step
	// frames and feed input through here. Everything the engine prints goes through Output.
	public static class Engine
	{
		static Action<string> sOutput = Console.WriteLine;
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Object> sPendingDestroy = new List<Object>();
		static int sLevelIndex = -1;
		// While a view or a copy is put together, behaviours wait for their Awake until it is whole.
		internal static int sBuilding;

		// Receives every line the engine prints (logs, "level NAME", "sound NAME", "url URL",
		// "exception: ..."). Console.WriteLine unless set; null prints nothing. Reset leaves it as it is.
		public static Action<string> Output { get { return sOutput; } set { sOutput = value; } }

		// Set by Quit (and so by Application.Quit); cleared by Reset.
		public static bool HasQuit { get; private set; }

		internal static void Print(string line)
		{
			Action<string> output = sOutput;
			if (output != null) output(line);
		}

		// Back to a fresh start: every object goes without callbacks, caches and engine settings are
		// cleared and read again from the environment, Random is seeded again.
		public static void Reset()
		{
			foreach (GameObject go in sObjects)
			{
				go.mDestroyed = true;
				foreach (Component c in go.mComponents) c.mDestroyed = true;
			}
			sObjects.Clear();
			sPendingDestroy.Clear();
			sLevelIndex = -1;
			sBuilding = 0;
			HasQuit = false;
			Scheduler.Reset();
			Resources.Reset();
			Placeholder.Reset();
			AssetFiles.Reset();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Unload();
			Application.Reset();
			Random.Reseed();
			Screen.Reset();
			GUI.Reset();
			RenderSettings.Reset();
			Physics.Reset();
			Caching.Reset();
			SystemInfo.Reset();
			LayerMask.Reset();
			QualitySettings.Reset();
			TouchScreenKeyboard.hideInput = false;
		}

		// Loads a level by name (Assets/Levels/NAME) or a view file by path, at once.
		public static void LoadFirstLevel(string nameOrPath)
		{
			Application.sPendingLevel = null;
			if (File.Exists(nameOrPath))
				LoadLevelNow(Path.GetFileNameWithoutExtension(nameOrPath), Path.GetFullPath(nameOrPath));
			else
				LoadLevelNow(nameOrPath, null);
		}

		// Each frame: destroys left from between frames, Start where due, Update, coroutines and
		// Invoke, LateUpdate, end-of-frame coroutines, deferred destroys, then a level asked for by
		// Application.LoadLevel.
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		// Steps frames until that much game time has passed (1/30 s a frame).
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.FrameDelta - 1e-4);
			Step(Math.Max(frames, 0));
		}

		// OnApplicationQuit to every behaviour, then PlayerPrefs are saved.
		public static void Quit()
		{
			foreach (MonoBehaviour mb in AllBehaviours(false)) Invoker.CallByName(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
			HasQuit = true;
		}

		// The app going to the background (true) or coming back (false): OnApplicationPause and OnApplicationFocus.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in AllBehaviours(true)) Invoker.CallByName(mb, "OnApplicationPause", paused);
			foreach (MonoBehaviour mb in AllBehaviours(true)) Invoker.CallByName(mb, "OnApplicationFocus", !paused);
		}

		// A key held down for one frame: GetKeyDown during the first frame, GetKeyUp the next (runs both).
		public static void Key(KeyCode key)
		{
			Input.SetKey(key, true);
			Step();
			Input.SetKey(key, false);
			Step();
		}

		// Held state of a key or mouse button from the next frame on (GetKeyDown/Up follow from changes).
		public static void SetKey(KeyCode key, bool held) { Input.SetKey(key, held); }
		public static void SetMouseButton(int button, bool held) { Input.SetMouseButton(button, held); }

		// What the UI toolkit's camera sends on a tap: OnPress(true), OnPress(false), OnClick, at once
		// (no frame runs; step afterwards).
		public static void Click(GameObject target)
		{
			if (!target)
			{
				Debug.LogError("Click: no object");
				return;
			}
			target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		// OnPress(true), then the delta in three OnDrag(Vector2) calls a frame apart, then OnPress(false)
		// a frame later (runs those four frames), and OnClick when the object followed the pointer.
		public static void Drag(GameObject target, Vector2 delta)
		{
			if (!target)
			{
				Debug.LogError("Drag: no object");
				return;
			}
			const int steps = 3;
			// The pointer starts on the object (screen and world points are the same) and moves with the drag.
			Input.mousePosition = target.transform.position;
			target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			for (int i = 0; i < steps && target; i++)
			{
				Step();
				Input.mousePosition += new Vector3(delta.x / steps, delta.y / steps, 0);
				target.SendMessage("OnDrag", delta / steps, SendMessageOptions.DontRequireReceiver);
			}
			Step();
			if (!target) return;
			target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			// Released still under the pointer (it moved with it): the toolkit's camera clicks it too.
			Vector3 off = target.transform.position - Input.mousePosition;
			if (target && new Vector2(off.x, off.y).magnitude < 1f) target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		// The active object of that name, at any depth; "A/B" for B under A, "/A/B" for a root A. Null if none.
		public static GameObject FindActive(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			string[] path = name.Trim('/').Split('/');
			bool rooted = name.StartsWith("/");
			foreach (GameObject go in sObjects)
				if (!go.mDestroyed && go.activeInHierarchy && Matches(go, path, rooted)) return go;
			if (path.Length > 1)
				foreach (GameObject go in sObjects)
					if (!go.mDestroyed && go.activeInHierarchy && go.name == name) return go;
			return null;
		}

		static bool Matches(GameObject go, string[] path, bool rooted)
		{
			Transform t = go.mTransform;
			for (int i = path.Length - 1; i >= 0; i--)
			{
				if (t == null || t.mGameObject.name != path[i]) return false;
				t = t.mParent;
			}
			return !rooted || t == null;
		}

		// Every active object, roots and children, in the order they were made (for the host's `show`).
		public static List<GameObject> ActiveObjects()
		{
			return sObjects.FindAll(go => !go.mDestroyed && go.activeInHierarchy);
		}

		// The texts of the labels that the last frame's OnGUI drew (for the host's `show`).
		public static List<string> Labels() { return new List<string>(GUI.sLabels); }

		// ---- for the engine's own classes ----

		internal static void Register(GameObject go) { sObjects.Add(go); }

		internal static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in sObjects)
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				Component c = go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}

		// The first enabled camera on an active object.
		internal static Camera FirstCamera()
		{
			foreach (GameObject go in sObjects)
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.mComponents)
				{
					Camera cam = c as Camera;
					if (cam != null && !cam.mDestroyed && cam.enabled) return cam;
				}
			}
			return null;
		}

		// Live behaviours, on active objects only or on all.
		static List<MonoBehaviour> AllBehaviours(bool activeOnly)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in sObjects.ToArray())
			{
				if (go.mDestroyed || (activeOnly && !go.activeInHierarchy)) continue;
				foreach (Component c in go.mComponents)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.mDestroyed) list.Add(mb);
				}
			}
			return list;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent: " + (type == null ? "null" : type.Name) + " is not a component that can be added");
				return null;
			}
			if (type == typeof(Transform)) return go.mTransform;
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (req.m_Type0 != null && !req.m_Type0.IsAbstract && go.GetComponent(req.m_Type0) == null)
					AddComponent(go, req.m_Type0);
			Component c = CreateComponent(go, type);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null) Refresh(mb);
			if (c is Renderer && sBuilding == 0) UpdateSeen(go);
			return c;
		}

		// A component attached without callbacks or required components (for copies and views).
		internal static Component CreateComponent(GameObject go, Type type)
		{
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			catch (Exception e)
			{
				Invoker.Report(e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e);
				return null;
			}
			c.mGameObject = go;
			go.mComponents.Add(c);
			return c;
		}

		// Brings a behaviour in line with its object's state: Awake the first time the object is
		// active, OnEnable/OnDisable as it turns on and off; coroutines end when the object goes inactive.
		internal static void Refresh(MonoBehaviour mb)
		{
			if (sBuilding > 0 || mb.mDestroyed) return;
			GameObject go = mb.mGameObject;
			if (go.mDestroying) return;
			if (!go.activeInHierarchy)
			{
				if (mb.mOnEnabled)
				{
					mb.mOnEnabled = false;
					Invoker.CallByName(mb, "OnDisable");
				}
				Scheduler.StopAll(mb);
				return;
			}
			if (!mb.mAwoken)
			{
				mb.mAwoken = true;
				Invoker.CallByName(mb, "Awake");
				if (mb.mDestroyed || go.mDestroying) return;
			}
			bool on = go.activeInHierarchy && mb.enabled;
			if (on && !mb.mOnEnabled)
			{
				mb.mOnEnabled = true;
				Invoker.CallByName(mb, "OnEnable");
			}
			else if (!on && mb.mOnEnabled)
			{
				mb.mOnEnabled = false;
				Invoker.CallByName(mb, "OnDisable");
			}
		}

		internal static void RefreshTree(GameObject root)
		{
			if (sBuilding > 0) return;
			foreach (GameObject go in Tree(root))
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null) Refresh(mb);
				}
			UpdateSeen(root);
		}

		// No camera culls: a Renderer on an active object is seen. Its object's behaviours get
		// OnBecameVisible when that starts and OnBecameInvisible when it ends (inactive or destroyed).
		static void UpdateSeen(GameObject root)
		{
			foreach (GameObject go in Tree(root))
			{
				bool seen = go.activeInHierarchy && !go.mDestroying;
				foreach (Component c in go.mComponents.ToArray())
				{
					Renderer r = c as Renderer;
					if (r == null || r.mSeen == seen) continue;
					r.mSeen = seen;
					foreach (Component b in go.mComponents.ToArray())
						if (b is MonoBehaviour && !b.mDestroyed) Invoker.CallByName((MonoBehaviour)b, seen ? "OnBecameVisible" : "OnBecameInvisible");
				}
			}
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> list = new List<GameObject>();
			AddTree(root, list);
			return list;
		}
		static void AddTree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.mTransform.mChildren.ToArray()) AddTree(child.mGameObject, list);
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).mGameObject;
			if (go != null) go.mTransform.root.mGameObject.mKeepOnLoad = true;
		}

		internal static void DestroyLater(Object obj)
		{
			if (!obj) return;
			if (!sPendingDestroy.Contains(obj)) sPendingDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			if (obj.mIsAsset || (comp != null && comp.mGameObject.mIsAsset))
			{
				Debug.LogError("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			if (go != null) DestroyTree(go);
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. Destroy the game object instead.");
			else if (comp != null) DestroyComponent(comp);
			else obj.mDestroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.mOnEnabled)
				{
					mb.mOnEnabled = false;
					Invoker.CallByName(mb, "OnDisable");
				}
				Scheduler.StopAll(mb);
				Scheduler.CancelInvoke(mb, null);
				if (mb.mAwoken && !mb.mDestroyed) Invoker.CallByName(mb, "OnDestroy");
			}
			c.mGameObject.mComponents.Remove(c);
			c.mDestroyed = true;
		}

		// OnDisable for the whole tree, then OnDestroy, then it is gone.
		static void DestroyTree(GameObject root)
		{
			if (root.mDestroyed || root.mDestroying) return;
			List<GameObject> tree = Tree(root);
			foreach (GameObject go in tree) go.mDestroying = true;
			UpdateSeen(root);
			foreach (GameObject go in tree)
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.mOnEnabled)
					{
						mb.mOnEnabled = false;
						Invoker.CallByName(mb, "OnDisable");
					}
				}
			foreach (GameObject go in tree)
				foreach (Component c in go.mComponents.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					Scheduler.StopAll(mb);
					Scheduler.CancelInvoke(mb, null);
					if (mb.mAwoken) Invoker.CallByName(mb, "OnDestroy");
				}
			Transform parent = root.mTransform.mParent;
			if (parent != null) parent.mChildren.Remove(root.mTransform);
			root.mTransform.mParent = null;
			foreach (GameObject go in tree)
			{
				go.mDestroyed = true;
				foreach (Component c in go.mComponents) c.mDestroyed = true;
			}
			sObjects.RemoveAll(g => g.mDestroyed);
		}

		static void FlushDestroys()
		{
			for (int pass = 0; pass < 10 && sPendingDestroy.Count > 0; pass++)
			{
				Object[] batch = sPendingDestroy.ToArray();
				sPendingDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		static void Frame()
		{
			// What the host's commands destroyed between frames is gone before this frame's work.
			FlushDestroys();
			Time.Advance();
			Input.BeginFrame();
			for (int pass = 0; pass < 8; pass++)
			{
				List<MonoBehaviour> due = new List<MonoBehaviour>();
				foreach (MonoBehaviour mb in AllBehaviours(true))
					if (mb.mOnEnabled && !mb.mStarted) due.Add(mb);
				if (due.Count == 0) break;
				foreach (MonoBehaviour mb in due)
				{
					if (mb.mDestroyed || !mb.mOnEnabled || mb.mStarted) continue;
					mb.mStarted = true;
					Invoker.CallByName(mb, "Start");
				}
			}
			// One fixed step a frame, before Update; OnGUI once, after LateUpdate.
			CallStarted("FixedUpdate");
			CallStarted("Update");
			Scheduler.RunFrame();
			CallStarted("LateUpdate");
			GUI.sLabels.Clear();
			CallStarted("OnGUI");
			Scheduler.RunEndOfFrame();
			FlushDestroys();
			string level = Application.sPendingLevel;
			if (level != null)
			{
				Application.sPendingLevel = null;
				LoadLevelNow(level, null);
				FlushDestroys();
			}
		}

		static void CallStarted(string method)
		{
			foreach (MonoBehaviour mb in AllBehaviours(true))
				if (!mb.mDestroyed && mb.mOnEnabled && mb.mStarted) Invoker.CallByName(mb, method);
		}

		// Unity's level change: the old scene goes (but what DontDestroyOnLoad kept), the view is
		// read, Awake/OnEnable run, OnLevelWasLoaded goes to every behaviour; Start follows next frame.
		internal static void LoadLevelNow(string name, string file)
		{
			if (file == null) file = AssetFiles.Find("Levels", name);
			if (file == null)
			{
				Application.sIsLoadingLevel = Application.sPendingLevel != null;
				Debug.LogError("Level '" + name + "' couldn't be loaded: there is no view Assets/Levels/" + name);
				return;
			}
			Print("level " + name);
			FlushDestroys();
			foreach (GameObject go in sObjects.ToArray())
				if (!go.mDestroyed && go.mTransform.mParent == null && !go.mKeepOnLoad) DestroyTree(go);
			Application.sLoadedLevelName = name;
			sLevelIndex++;
			Time.sLevelLoadTime = Time.sTime;
			List<GameObject> roots = ViewReader.Load(file, false);
			foreach (GameObject go in roots) RefreshTree(go);
			foreach (MonoBehaviour mb in AllBehaviours(true)) Invoker.CallByName(mb, "OnLevelWasLoaded", sLevelIndex);
			Application.sIsLoadingLevel = Application.sPendingLevel != null;
		}
	}
}
