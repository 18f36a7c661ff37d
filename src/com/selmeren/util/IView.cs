namespace com.selmeren.util
{
	/// <summary>
	/// Marks the view half of a presenter/view pair. Views are Unity components, so the presenter
	/// reaches their object and RectTransform through the component itself.
	/// </summary>
	public interface IView
	{
	}
}
