namespace com.selmeren.util {
												/// <summary>
												/// Horizontal anchoring; Stretch spans the full
												/// width.
												/// </summary>
												public enum AnchorHorizontal {
		Left,
		Center,
		Right,
		Stretch,
		// Names used by the scroll lists: a row of a horizontal list starts at the left; a row of
		// a vertical list spans the width and sets its own height.
		LEFT = Left,
		SETHEIGHT = Stretch
	}
}
