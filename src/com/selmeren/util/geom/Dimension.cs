using UnityEngine;

namespace com.selmeren.util.geom
{
	/// <summary>
	/// java.awt.Dimension: a width and a height in whole pixels.
	/// </summary>
	public class Dimension
	{
		public int width;
		public int height;

		public Dimension(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// From an editor size: x is the width, y the height, fractions cut off.
		/// </summary>
		public Dimension(Vector2 size) : this((int) size.x, (int) size.y)
		{
		}

		public override string ToString()
		{
			return "Dimension[width=" + width + ",height=" + height + "]";
		}
	}
}
