// Part of the Unity engine stand-in (no Unity counterpart): reads PNG images and a JPEG's size,
// for Texture2D.LoadImage.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	internal static class ImageData
	{
		private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

		internal static bool IsPng(byte[] data)
		{
			if (data.Length < 8) return false;
			for (int i = 0; i < 8; i++)
				if (data[i] != PngSignature[i]) return false;
			return true;
		}

		private static int BE32(byte[] d, int o) { return (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]; }

		/// Decodes a non-interlaced PNG of 8-bit channels (or a palette of 1-8 bits); rows are
		/// returned bottom row first, as Unity keeps them.
		internal static Color[] DecodePng(byte[] data, out int width, out int height)
		{
			width = height = 0;
			int depth = 0, colorType = 0, interlace = 0;
			byte[] palette = null, trns = null;
			MemoryStream idat = new MemoryStream();
			int pos = 8;
			while (pos + 8 <= data.Length)
			{
				int len = BE32(data, pos);
				string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
				int body = pos + 8;
				if (body + len > data.Length) break;
				if (type == "IHDR")
				{
					width = BE32(data, body);
					height = BE32(data, body + 4);
					depth = data[body + 8];
					colorType = data[body + 9];
					interlace = data[body + 12];
				}
				else if (type == "PLTE") { palette = new byte[len]; Array.Copy(data, body, palette, 0, len); }
				else if (type == "tRNS") { trns = new byte[len]; Array.Copy(data, body, trns, 0, len); }
				else if (type == "IDAT") idat.Write(data, body, len);
				else if (type == "IEND") break;
				pos = body + len + 4;
			}
			if (width <= 0 || height <= 0 || interlace != 0)
				return null;
			int channels;
			switch (colorType)
			{
				case 0: channels = 1; break;
				case 2: channels = 3; break;
				case 3: channels = 1; break;
				case 4: channels = 2; break;
				case 6: channels = 4; break;
				default: return null;
			}
			if (depth != 8 && !(colorType == 3 && depth < 8))
				return null;
			int bitsPerPixel = channels * depth;
			int stride = (width * bitsPerPixel + 7) / 8;
			int bpp = Math.Max(1, bitsPerPixel / 8);
			byte[] raw;
			idat.Position = 0;
			using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
			using (MemoryStream outp = new MemoryStream())
			{
				z.CopyTo(outp);
				raw = outp.ToArray();
			}
			if (raw.Length < (stride + 1) * height)
				return null;
			byte[] prev = new byte[stride];
			byte[] cur = new byte[stride];
			Color[] pixels = new Color[width * height];
			for (int y = 0; y < height; y++)
			{
				int rowStart = y * (stride + 1);
				int filter = raw[rowStart];
				for (int i = 0; i < stride; i++)
				{
					int x = raw[rowStart + 1 + i];
					int a = i >= bpp ? cur[i - bpp] : 0;
					int b = prev[i];
					int c = i >= bpp ? prev[i - bpp] : 0;
					switch (filter)
					{
						case 1: x += a; break;
						case 2: x += b; break;
						case 3: x += (a + b) / 2; break;
						case 4:
							int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
							x += (pa <= pb && pa <= pc) ? a : (pb <= pc ? b : c);
							break;
					}
					cur[i] = (byte)x;
				}
				int outRow = (height - 1 - y) * width;
				for (int xI = 0; xI < width; xI++)
				{
					Color32 col;
					switch (colorType)
					{
						case 0: col = new Color32(cur[xI], cur[xI], cur[xI], 255); break;
						case 2: col = new Color32(cur[xI * 3], cur[xI * 3 + 1], cur[xI * 3 + 2], 255); break;
						case 4: col = new Color32(cur[xI * 2], cur[xI * 2], cur[xI * 2], cur[xI * 2 + 1]); break;
						case 6: col = new Color32(cur[xI * 4], cur[xI * 4 + 1], cur[xI * 4 + 2], cur[xI * 4 + 3]); break;
						default:
							int bit = xI * depth;
							int idx = (cur[bit / 8] >> (8 - depth - bit % 8)) & ((1 << depth) - 1);
							byte r = 0, g = 0, bl = 0, al = 255;
							if (palette != null && idx * 3 + 2 < palette.Length) { r = palette[idx * 3]; g = palette[idx * 3 + 1]; bl = palette[idx * 3 + 2]; }
							if (trns != null && idx < trns.Length) al = trns[idx];
							col = new Color32(r, g, bl, al);
							break;
					}
					pixels[outRow + xI] = col;
				}
				byte[] t = prev; prev = cur; cur = t;
			}
			return pixels;
		}

		/// Reads the size from a JPEG's start-of-frame marker.
		internal static bool JpegSize(byte[] d, out int width, out int height)
		{
			// Unity's LoadImage decodes a JPEG's pixels, whereas this reads only the width and
			// height, and a file with no size marker gives false.
			width = height = 0;
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int pos = 2;
			while (pos + 9 < d.Length)
			{
				if (d[pos] != 0xFF) { pos++; continue; }
				int marker = d[pos + 1];
				if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { pos += 2; continue; }
				int len = (d[pos + 2] << 8) | d[pos + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					height = (d[pos + 5] << 8) | d[pos + 6];
					width = (d[pos + 7] << 8) | d[pos + 8];
					return width > 0 && height > 0;
				}
				pos += 2 + len;
			}
			return false;
		}
	}
}
