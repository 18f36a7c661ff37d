/*
 * Sends a map of user data fields to the platform under message id 376. The wire form is an int
 * count, or -1 for a null map, followed by one ASCII key name and one string value per entry.
 * readImpl and writeImpl mirror each other, so the same class both encodes and decodes the
 * message.
 */
using com.selmeren.util.support;
using System.Collections.Generic;
using com.selmeren.client.nio.cmd.support;
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {

	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Set user data fields on the platform. Response: none
	/// </summary>
	public class CSetUserData : Msg {

	/*
	 * fields to write to the platform
	 */

	public Dictionary<CSetUserDataField, string> fields;

	public CSetUserData() : base(376) {

			fields = new Dictionary<CSetUserDataField, string>();
		}

		protected internal override void readImpl(BinaryReader nin) {
			int len = nin.ReadInt32();
			if (len < 0) {
				fields = null;
			} else {
				this.fields = new Dictionary<CSetUserDataField, string>(len);
				for (int i = 0; i < len; i++) {
					// The key arrives as text and is mapped back through valueOf, so it must match
					// what key.ToString() produced on the writing side. Add throws if the same key
					// appears twice in the stream.
					CSetUserDataField key = CSetUserDataField.valueOf(Msg.readStringASCII(nin));
					string value = Msg.readString(nin);
				this.fields.Add(key, value);
				}
			}
	}

		protected internal override void writeImpl(BinaryWriter @out) {

		if (fields == null) {
			@out.Write(-1);
		} else {
				@out.Write(fields.Count);
				foreach (CSetUserDataField key in fields.Keys) {
				string value = null;
				fields.TryGetValue(key, out value);
				Msg.writeStringASCII(@out, key.ToString());
				Msg.writeString(@out, value);
			}
		}
	}

	protected internal override void toStringImpl(StringBuilder @out)
	{
		@out.Append(",fields=");
		if (fields == null)
		{
			@out.Append("null");
		}
		else
		{
			@out.Append('{');
			@out.Append("fields:");
			@out.Append(fields.Count);
			@out.Append('}');
		}
	}
	}
}
