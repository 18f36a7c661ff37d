namespace com.selmeren.util.geom
{
	/// <summary>
	/// java.awt.Point: an x, y position in whole pixels, y growing downward. It is mutable, so
	/// methods that hand one out give a new copy.
	/// </summary>
	public class Point
	{
		public int x;
		public int y;

		public Point(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return "Point[x=" + x + ",y=" + y + "]";
		}
	}
}
