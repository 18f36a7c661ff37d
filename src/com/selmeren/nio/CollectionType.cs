using System;

namespace com.selmeren.nio
{
    /// <summary>
    /// <pre>
    /// Placed on an field that needs encoding or decoding.
    /// </pre>
    /// </summary>
    public class CollectionType : Attribute
    {
        /// <summary>
        /// Element type of the marked collection field, used when it is encoded or decoded.
        /// </summary>
        public Type Type { get; set; }
    }
}
