namespace com.selmeren.util.geom
{
	/// <summary>
	/// java.awt.Rectangle: the top-left corner x, y and the size, in whole pixels.
	/// </summary>
	public class Rectangle
	{
		public int x;
		public int y;
		public int width;
		public int height;

		public Rectangle(int x, int y, int width, int height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// A new Point at the top-left corner; changing it leaves the rectangle as it is.
		/// </summary>
		public Point GetLocation()
		{
			return new Point(x, y);
		}

		public override string ToString()
		{
			return "Rectangle[x=" + x + ",y=" + y + ",width=" + width + ",height=" + height + "]";
		}
	}
}
