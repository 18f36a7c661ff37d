/*
 * Host and port of one room; joinRoom parses the port text.
 */
namespace com.selmeren.client.nio.elritec
{
    public class Room
    {
        public string host;
        public string port;

        public Room()
        {}
    }
}
