namespace com.selmeren.util {
												/// <summary>
												/// Horizontal anchoring; Stretch spans the full
												/// width.
												/// </summary>
												public enum AnchorHorizontal {
		Left,
		Center,
		Right,
		Stretch
	}
}
