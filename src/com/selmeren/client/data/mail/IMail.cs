using System.Text;
using com.selmeren.util.support;
using com.selmeren.nio;

namespace com.selmeren.client.data.mail
{
    using Msg = com.selmeren.nio.Msg;
/// <summary>
/// An in-game e-mail.
/// <para>
/// Many of the variables are generic, as different applications might
/// be using them differently.
/// </para>
/// </summary>
public class IMail
{
	/// <summary>
	/// Statuses available to the receiver of a message.
	/// </summary>
	public class ReceiverStatus : JavaEnum
    {
		/// <summary>
		/// Message has been sent to recepient.
		/// </summary>
		public static ReceiverStatus unread;
		/// <summary>
		/// Message has been read by recepient.
		/// </summary>
		public static ReceiverStatus read;
		/// <summary>
		/// Message has been deleted by recepient.
		/// </summary>
		public static ReceiverStatus deleted;
		/// <summary>
		/// Message has been replied by recepient.
		/// </summary>
		public static ReceiverStatus replied;
		/// <summary>
		/// Message has been forwarded by recepient.
		/// </summary>
		public static ReceiverStatus forwarded;
		/// <summary>
		/// Message has been handled by recepient.
		/// </summary>
		public static ReceiverStatus handled;
		/// <summary>
		/// The ordinal passed here must match the position of the same name in __Enum below.
		/// </summary>
		private ReceiverStatus(string str, int i) : base(str, i)
		{
		    System.GC.KeepAlive(this);
		}
		static ReceiverStatus()
		{
			unread = new ReceiverStatus("unread", 0);
			read = new ReceiverStatus("read", 1);
			deleted = new ReceiverStatus("deleted", 2);
			replied = new ReceiverStatus("replied", 3);
			forwarded = new ReceiverStatus("forwarded", 4);
			handled = new ReceiverStatus("handled", 5);
		}
		/// <summary>
		/// Names not among the constants make this return null rather than throw, so callers can
		/// receive a null status.
		/// </summary>
		public static ReceiverStatus valueOf(string name)
		{
			switch (JavaHelper.StringToEnum<ReceiverStatus.__Enum>(name))
			{
			case ReceiverStatus.__Enum.unread:
				return unread;
			case ReceiverStatus.__Enum.read:
				return read;
			case ReceiverStatus.__Enum.deleted:
				return deleted;
			case ReceiverStatus.__Enum.replied:
				return replied;
			case ReceiverStatus.__Enum.forwarded:
				return forwarded;
			case ReceiverStatus.__Enum.handled:
				return handled;
			default:
				return null;
			}
		}
		/// <summary>
		/// The member order must stay aligned with the ordinals given in the static constructor.
		/// </summary>
		public enum __Enum : int
		{
			unread,
			read,
			deleted,
			replied,
			forwarded,
			handled
		}
	}

	/// <summary>
	/// Statuses available to the sender of a message.
	/// </summary>
	public class SenderStatus : JavaEnum
    {
		/// <summary>
		/// Message has been sent to recepient.
		/// </summary>
		public static SenderStatus sent;
		/// <summary>
		/// Message has been deleted by sender.
		/// </summary>
		public static SenderStatus deleted;
		/// <summary>
		/// Message was not read by recepient in time and expired.
		/// </summary>
		public static SenderStatus expired;
		/// <summary>
		/// The ordinal passed here must match the position of the same name in __Enum below.
		/// </summary>
		private SenderStatus(string str, int i) : base(str, i)
		{
		    System.GC.KeepAlive(this);
		}
		static SenderStatus()
		{
			sent = new SenderStatus("sent", 0);
			deleted = new SenderStatus("deleted", 1);
			expired = new SenderStatus("expired", 2);
		}
		/// <summary>
		/// Names not among the constants make this return null rather than throw, so callers can
		/// receive a null status.
		/// </summary>
		public static SenderStatus valueOf(string name)
		{
			switch (JavaHelper.StringToEnum<SenderStatus.__Enum>(name))
			{
			case SenderStatus.__Enum.sent:
				return sent;
			case SenderStatus.__Enum.deleted:
				return deleted;
			case SenderStatus.__Enum.expired:
				return expired;
			default:
				return null;
			}
		}
		public enum __Enum : int
		{
			sent,
			deleted,
			expired
		}
	}

	/// <summary>
	/// Sort orders for message listings, built the same way as the status classes.
	/// </summary>
	public class Order : JavaEnum
    {
		/// <summary>
		/// Order by message id (default order).
		/// </summary>
		public static Order id;
		/// <summary>
		/// Order by fields: sender status, message id.
		/// </summary>
		public static Order senderStatus;
		/// <summary>
		/// The ordinal passed here must match the position of the same name in __Enum below.
		/// </summary>
		private Order(string str, int i) : base(str, i)
		{
		    System.GC.KeepAlive(this);
		}
		static Order()
		{
			id = new Order("id", 0);
			senderStatus = new Order("senderStatus", 1);
		}
		/// <summary>
		/// Names not among the constants make this return null rather than throw.
		/// </summary>
		public static Order valueOf(string name)
		{
			switch (JavaHelper.StringToEnum<Order.__Enum>(name))
			{
			case Order.__Enum.id:
				return id;
			case Order.__Enum.senderStatus:
				return senderStatus;
			default:
				return null;
			}
		}
		public enum __Enum : int
		{
			id,
			senderStatus
		}
	}

	/// <summary>
	/// The column ref N.
	/// </summary>
	public const sbyte FIELD_REF = 0;
	/// <summary>
	/// The column sender N.
	/// </summary>
	public const sbyte FIELD_SENDER = 1;
	/// <summary>
	/// The column senderStatus N.
	/// </summary>
	public const sbyte FIELD_SENDER_STATUS = 2;
	/// <summary>
	/// The column receiver N.
	/// </summary>
	public const sbyte FIELD_RECEIVER = 3;
	/// <summary>
	/// The column receiverStatus N.
	/// </summary>
	public const sbyte FIELD_RECEIVER_STATUS = 4;
	/// <summary>
	/// The column expiration_time N.
	/// </summary>
	public const sbyte FIELD_EXPIRATION = 5;
	/// <summary>
	/// The column subject Zm.
	/// </summary>
	public const sbyte FIELD_SUBJECT = 6;
	/// <summary>
	/// The column content Zm12.
	/// </summary>
	public const sbyte FIELD_CONTENT = 7;
	/// <summary>
	/// The column parsers Z6.
	/// </summary>
	public const sbyte FIELD_PARSERS = 8;
	/// <summary>
	/// The column intrusiveness Z6.
	/// </summary>
	public const sbyte FIELD_INTRUSIVENESS = 9;

	/// <summary>
	/// Uniquely identifies the message.
	/// </summary>
	public readonly int id;
	/// <summary>
	/// Previous message id, which this message might be in response to.
	/// </summary>
	public int @ref;
	/// <summary>
	/// The date when the message was sent.
	/// </summary>
	public long date;
	/// <summary>
	/// Sender's user id.
	/// </summary>
	public long sender;
	/// <summary>
	/// Sender status.
	/// </summary>
	public SenderStatus senderStatus;
	/// <summary>
	/// The receiver's user id.
	/// </summary>
	public long receiver;
	/// <summary>
	/// Receiver status.
	/// </summary>
	public ReceiverStatus receiverStatus;
	/// <summary>
	/// Message expiration time (how long the letter should await to be received).
	/// </summary>
	public long expiration;
	/// <summary>
	/// The message subject.
	/// </summary>
	public string subject;
	/// <summary>
	/// Message content.
	/// </summary>
	public string content;
	/// <summary>
	/// The number of parsers running for the message.
	/// </summary>
	public short parsers;
	/// <summary>
	/// The message importance.
	/// </summary>
	public short intrusiveness;
	/// <summary>
	/// Cached wire form, built lazily by toMsg; it is not kept when the object is serialized.
	/// </summary>
	[System.NonSerialized]
    private Msg msg;

	/// <summary>
	/// Creates a new message that is a clone of the given message.
	/// This is mainly intended for message forwarding; here details for
	/// the sender are assumed to be overridden by the caller as detailed below.
	/// </summary>
	/// <param name="id"> the new message id. </param>
	/// <param name="receiver"> the receiver - overrides the sender. </param>
	/// <param name="mail"> the message that will be forwarded. </param>
	public IMail(int id, long receiver, IMail mail)
	{
		this.id = id;
		// The forwarded message points back to the original through its reference.
		this.@ref = mail.id;
		this.date = mail.date;
		this.sender = mail.sender;
		// The copy starts fresh for both parties: sent for the sender and unread for the receiver.
		this.senderStatus = SenderStatus.sent;
		this.receiver = receiver;
		this.receiverStatus = ReceiverStatus.unread;
		// Already scaled by the original's constructor, so it is copied as is and not multiplied
		// again.
		this.expiration = mail.expiration;
		this.subject = mail.subject;
		this.content = mail.content;
		this.parsers = mail.parsers;
		this.intrusiveness = mail.intrusiveness;
	}

	/// <summary>
	/// Creates a new message using the given arguments.
	/// </summary>
	/// <param name="id"> the message id. </param>
	/// <param name="ref"> the reference to previous message id. </param>
	/// <param name="date"> the message date. </param>
	/// <param name="sender"> the sender user id. </param>
	/// <param name="senderStatus"> the message sender status. </param>
	/// <param name="receiver"> the message receiver user id. </param>
	/// <param name="receiverStatus"> the message receiver status. </param>
	/// <param name="expiration"> the message expiration time. </param>
	/// <param name="subject"> the message subject. </param>
	/// <param name="content"> the message content. </param>
	/// <param name="parsers"> the number of parsers that this message is interested in. </param>
	/// <param name="intrusiveness"> the message intrusiveness. </param>
	public IMail(int id, int @ref, long date, long sender, string senderStatus, long receiver, string receiverStatus, long expiration, string subject, string content, short parsers, short intrusiveness) : this(id, @ref, date, sender, SenderStatus.valueOf(senderStatus), receiver, ReceiverStatus.valueOf(receiverStatus), expiration, subject, content, parsers, intrusiveness)
	{
	}

	/// <summary>
	/// Creates a new message from a JavaBean.
	/// </summary>
	/// <param name="id"> the message id. </param>
	/// <param name="ref"> the reference to the previous message. </param>
	/// <param name="date"> the message date. </param>
	/// <param name="sender"> the sender user id. </param>
	/// <param name="senderStatus"> the sender status. </param>
	/// <param name="receiver"> the receiver user id. </param>
	/// <param name="receiverStatus"> the receiver status. </param>
	/// <param name="expiration"> the expiration time. </param>
	/// <param name="subject"> the subject line. </param>
	/// <param name="content"> the message content. </param>
	/// <param name="parsers"> number of parsers that this message is interested in. </param>
	/// <param name="intrusiveness"> message intrusiveness. </param>
	public IMail(int id, int @ref, long date, long sender, SenderStatus senderStatus, long receiver, ReceiverStatus receiverStatus, long expiration, string subject, string content, short parsers, short intrusiveness)
	{
		this.id = id;
		this.@ref = @ref;
		this.date = date;
		this.sender = sender;
		this.senderStatus = senderStatus;
		this.receiver = receiver;
		this.receiverStatus = receiverStatus;
		// Non-negative values are multiplied by 1000, e.g. 60 becomes 60000; negative values keep
		// their meaning as is.
		this.expiration = expiration >= 0 ? expiration * 1000 : expiration;
		this.subject = subject;
		this.content = content;
		this.parsers = parsers;
		this.intrusiveness = intrusiveness;
	}

	/// <summary>
	/// Returns this message as a serializable object.
	/// </summary>
	/// <returns> a serializable object. </returns>
	public virtual Msg toMsg()
	{
	    // Double-checked creation builds the message once; later field changes are not reflected
	    // in the cached object.
	    if (msg == null)
	    {
	        lock (this)
	        {
	            if (msg == null)
	            {
	                return msg = new com.selmeren.client.nio.cmd.SAddIMail(this);
	            }
	        }
	    }
	    return msg;
	}

	/// <summary>
	/// Writes one message element to the builder; subject and content go inside CDATA sections with
	/// padding spaces around them.
	/// </summary>
	public virtual void toString(StringBuilder @out)
	{
		@out.Append("    <message>\n");
		@out.Append("        <id>");
		@out.Append(id);
		@out.Append("</id>\n");
		@out.Append("        <date>");
		@out.Append(date);
		@out.Append("</date>\n");
		@out.Append("        <reference>");
		@out.Append(@ref);
		@out.Append("</reference>\n");
		@out.Append("        <sender>");
		@out.Append(sender);
		@out.Append("</sender>\n");
		@out.Append("        <senderStatus>");
		// Statuses are appended through their own string form and may be null when valueOf found
		// no match.
		@out.Append(senderStatus);
		@out.Append("</senderStatus>\n");
		@out.Append("        <receiver>");
		@out.Append(receiver);
		@out.Append("</receiver>\n");
		@out.Append("        <receiverStatus>");
		@out.Append(receiverStatus);
		@out.Append("</receiverStatus>\n");
		@out.Append("        <expiration>");
		@out.Append(expiration);
		@out.Append("</expiration>\n");
		@out.Append("        <subject>\n");
		@out.Append("            <![CDATA[ ");
		@out.Append(subject);
		@out.Append("  ]]>\n");
		@out.Append("        </subject>\n");
		@out.Append("        <content>\n");
		@out.Append("            <![CDATA[ ");
		@out.Append(content);
		@out.Append("  ]]>\n");
		@out.Append("        </content>\n");
		@out.Append("        <parsers>");
		@out.Append(parsers);
		@out.Append("</parsers>\n");
		@out.Append("        <intrusiveness>");
		@out.Append(intrusiveness);
		@out.Append("</intrusiveness>\n");
		@out.Append("    </message>\n");
	}
}

}
