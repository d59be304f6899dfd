// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	// file:// URLs and plain paths read the file at once. There is no network: other URLs fail with
	// "network not available" when Application.internetReachability is NotReachable, else "no server".
	public class WWW : IDisposable
	{
		byte[] mBytes = new byte[0];
		string mError;
		Texture2D mTexture;

		public WWW(string url)
		{
			this.url = url;
			string path = LocalPath(url);
			if (path == null)
				mError = Application.internetReachability == NetworkReachability.NotReachable ? "network not available" : "no server";
			else if (!File.Exists(path))
				mError = "file not found: " + path;
			else
			{
				try { mBytes = File.ReadAllBytes(path); }
				catch (IOException e) { mError = e.Message; }
				catch (UnauthorizedAccessException e) { mError = e.Message; }
			}
		}

		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		static string LocalPath(string url)
		{
			if (string.IsNullOrEmpty(url)) return null;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				return Uri.UnescapeDataString(url.Substring(7));
			if (url.Contains("://")) return null;
			return url;
		}

		public string url { get; private set; }
		public string error { get { return mError; } }
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public byte[] bytes { get { return mBytes; } }
		public string text { get { return Encoding.UTF8.GetString(mBytes); } }
		// The file as an image (null when it is none).
		public Texture2D texture
		{
			get
			{
				if (mTexture == null && mError == null)
				{
					Texture2D tex = new Texture2D(2, 2);
					if (tex.LoadImage(mBytes)) mTexture = tex;
				}
				return mTexture;
			}
		}

		public void Dispose() { }
	}
}
