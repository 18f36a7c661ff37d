using System;

namespace com.selmeren.util.support
{
	/// <summary>
	/// A Java-style colour: 8 bits each of alpha, red, green and blue packed into one value. It is
	/// immutable; darker() returns a new colour. It converts to UnityEngine.Color (channels divided
	/// by 255) wherever the engine wants one.
	/// </summary>
	public sealed class Color
	{
		private const double FACTOR = 0.7;

		public static readonly Color white = new Color(255, 255, 255);
		public static readonly Color lightGray = new Color(192, 192, 192);
		public static readonly Color black = new Color(0, 0, 0);
		public static readonly Color red = new Color(255, 0, 0);
		public static readonly Color green = new Color(0, 255, 0);
		public static readonly Color blue = new Color(0, 0, 255);
		public static readonly Color transparent = new Color(0, 0, 0, 0);

		/// <summary>
		/// ARGB, alpha in the top byte.
		/// </summary>
		private readonly uint value;

		/// <summary>
		/// Only the low 24 bits are read, as 0xRRGGBB; the colour is opaque. For example 0xA83B10
		/// is red 168, green 59, blue 16.
		/// </summary>
		public Color(uint rgb)
		{
			value = 0xFF000000u | (rgb & 0xFFFFFFu);
		}

		public Color(uint r, uint g, uint b) : this(r, g, b, 255u)
		{
		}

		/// <summary>
		/// Each channel must be 0 to 255.
		/// </summary>
		public Color(uint r, uint g, uint b, uint a)
		{
			if (r > 255 || g > 255 || b > 255 || a > 255)
			{
				throw new ArgumentException("Color parameter outside of expected range: r=" + r + " g=" + g + " b=" + b + " a=" + a);
			}
			value = (a << 24) | (r << 16) | (g << 8) | b;
		}

		public uint getRed()
		{
			return (value >> 16) & 0xFF;
		}

		public uint getGreen()
		{
			return (value >> 8) & 0xFF;
		}

		public uint getBlue()
		{
			return value & 0xFF;
		}

		public uint getAlpha()
		{
			return (value >> 24) & 0xFF;
		}

		/// <summary>
		/// Each colour channel is scaled by 0.7 and truncated; alpha is kept. For example red 255
		/// becomes 178.
		/// </summary>
		public Color darker()
		{
			return new Color((uint) (getRed() * FACTOR), (uint) (getGreen() * FACTOR), (uint) (getBlue() * FACTOR), getAlpha());
		}

		public UnityEngine.Color ToUnityColor()
		{
			return new UnityEngine.Color(getRed() / 255f, getGreen() / 255f, getBlue() / 255f, getAlpha() / 255f);
		}

		public static implicit operator UnityEngine.Color(Color c)
		{
			return c.ToUnityColor();
		}

		public override bool Equals(object obj)
		{
			Color other = obj as Color;
			return !ReferenceEquals(other, null) && other.value == value;
		}

		public override int GetHashCode()
		{
			return (int) value;
		}

		public static bool operator ==(Color a, Color b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
			{
				return false;
			}
			return a.value == b.value;
		}

		public static bool operator !=(Color a, Color b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return "Color[r=" + getRed() + ",g=" + getGreen() + ",b=" + getBlue() + ",a=" + getAlpha() + "]";
		}
	}
}
