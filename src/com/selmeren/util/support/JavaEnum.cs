namespace com.selmeren.util.support
{
	/// <summary>
	/// Base of the classes that stand for Java enums: each constant is a static instance with a
	/// name and an ordinal. ToString gives the name, which is what the wire carries; a subclass
	/// provides a public static valueOf(string) to map it back.
	/// </summary>
	public abstract class JavaEnum
	{
		private readonly string name;
		private readonly int ordinal;

		protected JavaEnum(string name, int ordinal)
		{
			this.name = name;
			this.ordinal = ordinal;
		}

		public string Name
		{
			get { return name; }
		}

		public int Ordinal
		{
			get { return ordinal; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
