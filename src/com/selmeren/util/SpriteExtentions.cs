/*
 * Gives a sprite's rect size in pixels truncated toward zero, e.g. a width of 99.7 gives 99.
 */
using UnityEngine;

namespace com.selmeren.util
{
	public static class SpriteExtentions  {
		public static int GetHeight(this Sprite s)
		{
			return (int) s.rect.size.y;
		}

		public static int GetWidth(this Sprite s)
		{
			return (int) s.rect.size.x;
		}
	}
}
