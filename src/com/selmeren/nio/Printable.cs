/*
 * Marker attribute for a class or field, once per target, not inherited.
 */
using System;
namespace com.selmeren.nio
{

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
	public class Printable : Attribute { }
}
