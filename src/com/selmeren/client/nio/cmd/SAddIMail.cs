/*
 * Wraps one IMail for the stream. readImpl builds it from twelve values read in sequence, and
 * writeImpl writes the mail's fields back in the same sequence. There are no field tags on the
 * wire, so both methods must change together.
 */
using System.IO;
using System.Text;
using com.selmeren.client.data.mail;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{
    public class SAddIMail : Msg
    {

        public IMail mail;

        public SAddIMail() : this(null)
        {
        }

        public SAddIMail(IMail mail) : base(148)
        {
            this.mail = mail;
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            mail = new IMail(
                @in.ReadInt32(),
                @in.ReadInt32(),
                @in.ReadInt64(),
                @in.ReadInt64(),
                readStringASCII(@in),
                @in.ReadInt64(),
                readStringASCII(@in),
                @in.ReadInt64(),
                readString(@in),
                readString(@in),
                @in.ReadInt16(),
                @in.ReadInt16()
            );
        }

        protected internal override void writeImpl(BinaryWriter @out)
        {
            @out.Write(mail.id);
            @out.Write(mail.@ref);
            @out.Write(mail.date);
            @out.Write(mail.sender);
            // Sender and receiver status are written as ASCII text from ToString, matching the
            // ASCII strings that readImpl passes to IMail in those positions.
            writeStringASCII(@out, mail.senderStatus.ToString());
            @out.Write(mail.receiver);
            writeStringASCII(@out, mail.receiverStatus.ToString());
            @out.Write(mail.expiration);
            writeString(@out, mail.subject);
            writeString(@out, mail.content);
            @out.Write(mail.parsers);
            @out.Write(mail.intrusiveness);
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            // Needs mail set; the parameterless constructor leaves it null until readImpl runs.
            // Logs the receiver under the label uid and the mail id as mid.
            @out.Append(",mail{uid=");
            @out.Append(mail.receiver);
            @out.Append(",mid=");
            @out.Append(mail.id);
            @out.Append("}");
        }

    }

}
