// Stand-in for UnityEngine.Texture2D (Unity engine): a texture whose pixels are kept in memory.
// LoadImage reads a PNG's or JPEG's size (and a PNG's pixels); nothing is drawn.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		private Color[] m_Pixels;
		private TextureFormat m_Format;
		private bool m_MipChain;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			m_Width = width;
			m_Height = height;
			m_Format = format;
			m_MipChain = mipChain;
			m_Pixels = new Color[Math.Max(0, width * height)];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear) : this(width, height, format, mipChain)
		{
		}

		public override int width { get { return m_Width; } set { throw new UnityException("Texture2D width can't be set; use Resize."); } }
		public override int height { get { return m_Height; } set { throw new UnityException("Texture2D height can't be set; use Resize."); } }

		public TextureFormat format { get { return m_Format; } }
		public int mipmapCount { get { return m_MipChain ? 1 + (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(m_Width, m_Height)), 2)) : 1; } }
		public bool isReadable { get { return true; } }

		public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); t.Fill(Color.white); return t; } }
		public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); t.Fill(Color.black); return t; } }

		private void Fill(Color c)
		{
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = c;
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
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

		public Color[] GetPixels(int miplevel)
		{
			return GetPixels();
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					result[j * blockWidth + i] = GetPixel(x + i, y + j);
			return result;
		}

		public Color32[] GetPixels32()
		{
			Color32[] result = new Color32[m_Pixels.Length];
			for (int i = 0; i < m_Pixels.Length; i++) result[i] = m_Pixels[i];
			return result;
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != m_Pixels.Length)
				throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available in the source array.");
			Array.Copy(colors, m_Pixels, colors.Length);
		}

		public void SetPixels(Color[] colors, int miplevel)
		{
			SetPixels(colors);
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}

		public void SetPixels32(Color32[] colors)
		{
			if (colors == null || colors.Length != m_Pixels.Length)
				throw new ArgumentException("Texture2D.SetPixels32: size of data to be filled was larger than the size of data available in the source array.");
			for (int i = 0; i < colors.Length; i++) m_Pixels[i] = colors[i];
		}

		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color[Math.Max(0, width * height)];
			return true;
		}

		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			m_Format = format;
			m_MipChain = hasMipMap;
			return Resize(width, height);
		}

		public void LoadRawTextureData(byte[] data)
		{
			int bpp = m_Format == TextureFormat.Alpha8 ? 1 : m_Format == TextureFormat.RGB24 ? 3 : 4;
			for (int i = 0; i < m_Pixels.Length && (i + 1) * bpp <= data.Length; i++)
			{
				int o = i * bpp;
				switch (m_Format)
				{
					case TextureFormat.Alpha8: m_Pixels[i] = new Color(1f, 1f, 1f, data[o] / 255f); break;
					case TextureFormat.RGB24: m_Pixels[i] = new Color32(data[o], data[o + 1], data[o + 2], 255); break;
					case TextureFormat.ARGB32: m_Pixels[i] = new Color32(data[o + 1], data[o + 2], data[o + 3], data[o]); break;
					case TextureFormat.BGRA32: m_Pixels[i] = new Color32(data[o + 2], data[o + 1], data[o], data[o + 3]); break;
					default: m_Pixels[i] = new Color32(data[o], data[o + 1], data[o + 2], data[o + 3]); break;
				}
			}
		}

		/// Reads a PNG or JPEG. The size is taken from the image; a PNG's pixels are decoded, a
		/// JPEG's are left blank (grey). Returns false for data that is neither.
		public bool LoadImage(byte[] data)
		{
			return LoadImage(data, false);
		}

		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			if (data == null || data.Length < 24)
				return false;
			try
			{
				if (ImageData.IsPng(data))
				{
					int w, h;
					Color[] pixels = ImageData.DecodePng(data, out w, out h);
					if (pixels == null)
						return false;
					m_Width = w;
					m_Height = h;
					m_Pixels = pixels;
					return true;
				}
				int jw, jh;
				if (ImageData.JpegSize(data, out jw, out jh))
				{
					m_Width = jw;
					m_Height = jh;
					m_Pixels = new Color[jw * jh];
					Fill(Color.gray);
					return true;
				}
			}
			catch (Exception)
			{
			}
			return false;
		}

		public byte[] EncodeToPNG()
		{
			return ImageData.EncodePng(m_Pixels, m_Width, m_Height);
		}
	}
}
