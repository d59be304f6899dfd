// Stand-in for the Unity engine: see README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Holds its pixels, rows from the bottom up as in Unity; PNG and JPEG through the Stb packages.
	public sealed class Texture2D : Texture
	{
		Color[] mPixels;
		TextureFormat mFormat;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			mWidth = Math.Max(width, 1);
			mHeight = Math.Max(height, 1);
			mFormat = format;
			mPixels = new Color[mWidth * mHeight];
		}

		public TextureFormat format { get { return mFormat; } }

		internal void ClonePixels() { mPixels = (Color[])mPixels.Clone(); }

		/// <summary>
		/// An empty body in this stub, unlike Unity, where Apply copies changed pixels to the GPU;
		/// here GetPixel and EncodeToPNG read mPixels directly.
		/// </summary>
		public void Apply() { }

		public Color GetPixel(int x, int y)
		{
			// Out-of-range coordinates are always clamped to the edge here, unlike Unity, which
			// clamps or repeats them by the texture's wrap mode.
			x = Math.Clamp(x, 0, mWidth - 1);
			y = Math.Clamp(y, 0, mHeight - 1);
			return mPixels[y * mWidth + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= mWidth || y >= mHeight) return;
			mPixels[y * mWidth + x] = color;
		}
		public Color[] GetPixels() { return (Color[])mPixels.Clone(); }
		/// <summary>
		/// The mip level is ignored, as this stub keeps no mipmaps; Unity returns the pixels of the
		/// level asked for.
		/// </summary>
		public Color[] GetPixels(int miplevel) { return GetPixels(); }
		public void SetPixels(Color[] colors) { SetPixels(colors, 0); }
		public void SetPixels(Color[] colors, int miplevel)
		{
			if (colors == null || colors.Length != mPixels.Length)
				throw new ArgumentException("SetPixels: " + (colors == null ? 0 : colors.Length) + " colours for a " + mWidth + "x" + mHeight + " texture");
			Array.Copy(colors, mPixels, colors.Length);
		}

		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * mWidth - 0.5f, fy = v * mHeight - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Color.Lerp(a, b, ty);
		}

		// There is no screen: the area read comes out opaque black.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, Color.black);
		}
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }

		public byte[] EncodeToPNG()
		{
			byte[] rgba = new byte[mWidth * mHeight * 4];
			for (int y = 0; y < mHeight; y++)
			{
				int row = (mHeight - 1 - y) * mWidth;
				for (int x = 0; x < mWidth; x++)
				{
					Color c = mPixels[y * mWidth + x];
					int i = (row + x) * 4;
					rgba[i] = Byte(c.r);
					rgba[i + 1] = Byte(c.g);
					rgba[i + 2] = Byte(c.b);
					rgba[i + 3] = Byte(c.a);
				}
			}
			using (MemoryStream stream = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WritePng(rgba, mWidth, mHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
				return stream.ToArray();
			}
		}

		// PNG or JPEG bytes: the texture takes the image's size and pixels. False if they can't be read.
		public bool LoadImage(byte[] data)
		{
			StbImageSharp.ImageResult image;
			try { image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			if (image == null || image.Data == null) return false;
			mWidth = image.Width;
			mHeight = image.Height;
			mPixels = new Color[mWidth * mHeight];
			for (int y = 0; y < mHeight; y++)
			{
				int row = (mHeight - 1 - y) * mWidth;
				for (int x = 0; x < mWidth; x++)
				{
					int i = (row + x) * 4;
					mPixels[y * mWidth + x] = new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f);
				}
			}
			return true;
		}

		static byte Byte(float f) { return (byte)Math.Round(Math.Clamp(f, 0f, 1f) * 255f); }
	}
}
