using System;

namespace com.selmeren.nio
{
    /// <summary>
    /// <pre>
    /// Placed on an field that needs encoding or decoding.
    /// </pre>
    /// </summary>
    public class MapType : Attribute
    {
        /// <summary>
        /// Key and value types of the marked map field, used when it is encoded or decoded.
        /// </summary>
        public Type KeyType { get; set; }

        public Type ValueType { get; set; }
    }
}
