/*
 * Exception type with no message or data of its own, created only through a parameterless
 * constructor.
 */
namespace com.selmeren.client.nio
{
    
    
    public class IllegalMessageException : System.Exception
    {
        public IllegalMessageException()
        {
        }
    }
}
