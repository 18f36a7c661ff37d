/*
 * Key, value and type parsed from one errorVar element.
 */
namespace com.selmeren.client.nio.elritec
{
    public class ErrorVar
    {
        public string key;
        public string value;
        public ErrorVarType type;
    }
}
