/*
 * Writes, reads and prints an object passed in, rather than the implementer itself.
 */
using System.IO;
using System.Text;

namespace com.selmeren.nio {
					public interface Serializator {
        void write(BinaryWriter @out, object t);
        object read(BinaryReader @in);
        void toString(StringBuilder @out, object t);
    }
}
