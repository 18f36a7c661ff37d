/*
 * Holds a view of type T for a presenter; GetView casts through the virtual View property, so an
 * override of View also changes what GetView returns, and asking for a V the view is not throws
 * InvalidCastException.
 */
using UnityEngine;

namespace com.selmeren.util
{
	public abstract class Presenter<T> where T : IView
	{
		protected T view;
		
		protected Presenter()
		{
		}
		
		public V GetView<V>() where V : T
		{
			return (V) View;
		}
		
		public virtual T View
		{
			get
			{
				return view;
			}
		}
	}
}
