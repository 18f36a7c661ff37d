namespace com.selmeren.util {
												/// <summary>
												/// Vertical anchoring; Stretch spans the full height.
												/// </summary>
												public enum AnchorVertical {
		Top,
		Middle,
		Bottom,
		Stretch
	}
}
