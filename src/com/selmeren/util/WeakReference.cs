namespace com.selmeren.util
{
	/// <summary>
	/// A weak reference to one object that can be read, tested and pointed at another object. The
	/// target reads as null once it has been collected.
	/// </summary>
	public sealed class WeakReference<T> where T : class
	{
		private readonly System.WeakReference<T> reference;

		public WeakReference(T target)
		{
			reference = new System.WeakReference<T>(target);
		}

		/// <summary>
		/// Lets a fresh object be handed over where a weak reference to it is wanted; the caller
		/// keeps the strong reference.
		/// </summary>
		public static implicit operator WeakReference<T>(T target)
		{
			return new WeakReference<T>(target);
		}

		public T Target
		{
			get
			{
				T target;
				return reference.TryGetTarget(out target) ? target : null;
			}
			set
			{
				reference.SetTarget(value);
			}
		}
	}
}
