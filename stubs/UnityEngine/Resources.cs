// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Assets/Resources/NAME: a prefab view becomes an inactive template GameObject (kept, for
	// Instantiate); .png/.jpg a Texture2D; .wav/.ogg/.mp3 a 1 s AudioClip; other files a TextAsset.
	public static class Resources
	{
		static readonly Dictionary<string, Object> sCache = new Dictionary<string, Object>();
		static readonly HashSet<string> sLoading = new HashSet<string>();

		internal static void Reset()
		{
			sCache.Clear();
			sLoading.Clear();
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			Object asset = LoadAsset(path, type == typeof(TextAsset));
			if (asset == null)
			{
				// A missing file gives null with a warning here; Unity returns null without
				// logging anything.
				Debug.LogWarning("Resources.Load: no Assets/Resources/" + path);
				return null;
			}
			if (type.IsInstanceOfType(asset)) return asset;
			GameObject go = asset as GameObject;
			if (go != null && type == typeof(Transform)) return go.mTransform;
			if (go != null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return null;
		}

		static Object LoadAsset(string path, bool asText)
		{
			string key = (asText ? "text:" : "") + path;
			Object asset;
			if (sCache.TryGetValue(key, out asset) && asset) return asset;
			string file = AssetFiles.Find("Resources", path);
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			string name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));
			if (!asText && (ext == ".png" || ext == ".jpg" || ext == ".jpeg"))
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(File.ReadAllBytes(file));
				asset = tex;
			}
			else if (!asText && (ext == ".wav" || ext == ".ogg" || ext == ".mp3"))
				asset = AudioClip.Make(name, 1f);
			else if (!asText && ViewReader.LooksLikeView(file))
			{
				if (!sLoading.Add(key))
				{
					Debug.LogError(AssetFiles.Shown(file) + ": the view refers to itself while it loads");
					return null;
				}
				List<GameObject> roots;
				try { roots = ViewReader.Load(file, true); }
				finally { sLoading.Remove(key); }
				if (roots.Count == 0) return null;
				if (roots.Count > 1) Debug.LogWarning(AssetFiles.Shown(file) + ": a prefab view holds one object tree; the first is used");
				asset = roots[0];
			}
			else
			{
				TextAsset text = new TextAsset();
				text.text = File.ReadAllText(file);
				text.mBytes = File.ReadAllBytes(file);
				asset = text;
			}
			asset.name = name;
			asset.mIsAsset = true;
			sCache[key] = asset;
			return asset;
		}

		/// <summary>
		/// This unloads nothing, unlike Unity, which frees assets that are no longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
