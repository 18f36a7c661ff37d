using System;

namespace com.selmeren.nio
{
    /// <summary>
    /// <pre>
    /// Placed on classes that must not be serialized.
    /// </pre>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class Ignore : Attribute
    {
    }

}
