// Stand-in for Prime31's Prime31.Utils: writing an object (each item of a list) to the log.
using System.Collections;
using System.Text;
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            if (obj is IEnumerable items && !(obj is string))
            {
                var builder = new StringBuilder();
                int count = 0;
                foreach (object item in items)
                {
                    builder.Append("\n  ").Append(item);
                    count++;
                }
                Debug.Log(obj.GetType().Name + " (" + count + ")" + builder);
                return;
            }
            Debug.Log(obj == null ? "null" : obj.ToString());
        }
    }
}
