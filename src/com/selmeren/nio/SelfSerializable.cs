/*
 * Declares an object that writes and reads itself through binary streams and appends a text form
 * of itself.
 */
using UnityEngine;
using System.Text;
using System.IO;

namespace com.selmeren.nio {
					public interface SelfSerializable {
        void write(BinaryWriter @out);

        void read(BinaryReader @in);

        void toString(StringBuilder @out);
    }
}
