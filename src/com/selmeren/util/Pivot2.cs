/*
 * Named normalized pivot points for a 2D rect, with x running from 0 at the left to 1 at the right
 * and y from 0 at the bottom to 1 at the top, so TopLeft is (0, 1).
 */
using UnityEngine;

namespace com.selmeren.util
{
	public static class Pivot2
    {
		public static Vector2 TopLeft = new Vector2(0,1);
		public static Vector2 Top = new Vector2(0.5f,1);
		public static Vector2 TopRight = new Vector2(1,1);

		public static Vector2 Left = new Vector2(0,0.5f);
		public static Vector2 Center = new Vector2(0.5f,0.5f);
		public static Vector2 Right = new Vector2(1,0.5f);
		
		public static Vector2 BottomLeft = new Vector2(0,0f);
		public static Vector2 Bottom = new Vector2(0.5f,0f);
		public static Vector2 BottomRight = new Vector2(1,0f);
	} ;
}
