// Stand-in for UnityEngine.Texture2D (Unity engine): a texture whose pixels are kept in memory,
// bottom row first as in Unity. LoadImage reads a PNG (size and pixels) or a JPEG (its size;
// the pixels stay grey); nothing is drawn.
using System;

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		private Color[] m_Pixels;
		private readonly TextureFormat m_Format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			m_Width = width;
			m_Height = height;
			m_Format = format;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}

		public TextureFormat format { get { return m_Format; } }

		private Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public Color GetPixelBilinear(float u, float v)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			float x = u * m_Width - 0.5f, y = v * m_Height - 0.5f;
			int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
			float fx = x - x0, fy = y - y0;
			Color a = Color.LerpUnclamped(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
			Color b = Color.LerpUnclamped(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
			return Color.LerpUnclamped(a, b, fy);
		}

		public Color[] GetPixels()
		{
			return (Color[])m_Pixels.Clone();
		}

		/// <summary>
		/// The mip level is ignored: this stub keeps no mipmaps and returns the full-size pixels
		/// for any level, where Unity returns that level's smaller array.
		/// </summary>
		public Color[] GetPixels(int miplevel)
		{
			return GetPixels();
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length < m_Pixels.Length)
				throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available in the source array.");
			Array.Copy(colors, m_Pixels, m_Pixels.Length);
		}

		public void SetPixels(Color[] colors, int miplevel)
		{
			SetPixels(colors);
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors == null || colors.Length < blockWidth * blockHeight)
				throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available in the source array.");
			if (x < 0 || y < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
				throw new ArgumentException("Texture2D.SetPixels: the block is not inside the texture.");
			for (int j = 0; j < blockHeight; j++)
				Array.Copy(colors, j * blockWidth, m_Pixels, (y + j) * m_Width + x, blockWidth);
		}

		/// <summary>
		/// Does nothing here, while Unity uploads the pixels set since the last call to the
		/// graphics card; the stub draws nothing, so there is nothing to upload.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		/// Takes the size of the PNG or JPEG, and a PNG's pixels; false for other data, which
		/// leaves the texture as it was.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24)
				return false;
			try
			{
				int w, h;
				if (ImageData.IsPng(data))
				{
					Color[] pixels = ImageData.DecodePng(data, out w, out h);
					if (pixels == null)
						return false;
					m_Width = w;
					m_Height = h;
					m_Pixels = pixels;
					return true;
				}
				if (ImageData.JpegSize(data, out w, out h))
				{
					m_Width = w;
					m_Height = h;
					m_Pixels = new Color[w * h];
					for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.gray;
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}
	}
}
