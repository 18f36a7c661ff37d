/*
 * Marker attribute, and an attribute naming a serializer type.
 */
using System;
namespace com.selmeren.nio
{
	public class Serializable : Attribute {}

	public class SerializedBy : Attribute {
		public Type Serializator { get; set; }
	}
}
