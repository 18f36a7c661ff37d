namespace com.selmeren.util {
												/// <summary>
												/// Vertical anchoring; Stretch spans the full height.
												/// </summary>
												public enum AnchorVertical {
		Top,
		Middle,
		Bottom,
		Stretch,
		// Names used by the scroll lists: a row of a vertical list sits at the top; a row of a
		// horizontal list spans the height and sets its own width.
		TOP = Top,
		SETWIDTH = Stretch
	}
}
