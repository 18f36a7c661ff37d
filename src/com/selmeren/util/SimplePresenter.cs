/*
 * Builds the view in the base constructor through the abstract CreateView, so the override runs
 * before any derived constructor body and cannot rely on fields that body assigns.
 */
namespace com.selmeren.util
{
	public abstract class SimplePresenter<T> : Presenter<T> where T : IView
	{
		protected abstract T CreateView();
		
		protected SimplePresenter():base()
		{
			view = CreateView();
		}
	}
}
