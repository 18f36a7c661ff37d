using System;

namespace com.selmeren.nio
{
    /// <summary>
    /// <pre>
    /// This attribute is intended to list all String fields with a USAscii encoding
    /// </pre>
    /// </summary>
    public class CharsetASCII : Attribute
    {
    }
}
