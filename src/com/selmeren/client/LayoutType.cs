namespace com.selmeren.client
{
	/// <summary>
	/// Form factor the client lays its screens out for. The tablet layout is 0, and chat tells
	/// the tablet layout from all others by that value.
	/// </summary>
	public enum LayoutType
	{
		TABLET = 0,
		PHONE = 1,
		TABLET_PORTRAIT = 2,
		LAYOUT_DESKTOP = 3,

		Tablet = TABLET,
		Desktop = LAYOUT_DESKTOP
	}
}
