using com.selmeren.util.support;
using com.selmeren.nio;
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {
using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Authenticate client to the server
	/// </summary>
	public class CLogin : Msg {

		/// <summary>
		/// The login the platform uses. If empty the public login name should
		/// be used.
		/// </summary>
		public string user;

		/// <summary>
		/// The password
		/// </summary>
		public string password;

		/// <summary>
		/// The requested game id, but only if before that no other game id was requested to connect to
		/// </summary>
		public int gameId;

		/// <summary>
		/// The client version in format xx.yy.zz, for example 4.3.2, optional
		/// </summary>
		public string clientVersion;

		/// <summary>
		/// Java vendor
		/// </summary>
		public string javaVendor;

		/// <summary>
		/// Java version
		/// </summary>
		public string javaVersion;

		/// <summary>
		/// OS name
		/// </summary>
		public string osName;

		/// <summary>
		/// OS version
		/// </summary>
		public string osVersion;

		/// <summary>
		/// Browser application name
		/// </summary>
		public string browser;

		/// <summary>
		/// size of the browser window in pixel like 1024 x 768
		/// </summary>
		public string screenSize;

		/// <summary>
		/// The full parameter string to pass to the platform, optional
		/// </summary>
		public string elritecParam;

		/// <summary>
		/// The postfix to pass to the platform, optional
		/// </summary>
		public string elritecPostfix;

		/// <summary>
		/// HDD hash
		/// </summary>
		public string hddHash;

		/// <summary>
		/// Mac hash
		/// </summary>
		public string macHash;

		/// <summary>
		/// ad system session id
		/// </summary>
		public string asid;

		/// <summary>
		/// ad system partner code
		/// </summary>
		public string pcode;

		public string hostName;

		public string osVersionFull;

		/// <summary>
		/// If a user has logged in and is still present, the server will disconnect his
		/// active connection and accept this new one
		/// </summary>
		public bool force;

		/// <summary>
		/// If the switch for the private rooms list should be shown
		/// </summary>
		public bool roomSwitch; // corresponds to `showRoomList` on the server

		/// <summary>
		/// Optional publisher meta data
		/// </summary>
		public string elritecPublishInfo;

		/// <summary>
		/// The room theme to use for room creation, -1 to ignore
		/// </summary>
		public int roomTheme;

		/// <summary>
		/// The gift token from purchasing a player space gift coupon
		/// </summary>
		public string giftToken;

		/// <summary>
		/// Indicates the the is accessing from iPad/iPhone/Android app
		/// </summary>
		public string platform;

		/// <summary>
		/// Indicates the users choice regarding his/her language
		/// </summary>
		public string language;

		/// <summary>
		/// Indicates where the user is connecting from
		/// </summary>
		public string contextID;

		/// <summary>
		/// Indicates the appletInstanceFingerprint
		/// </summary>
		public string appletInstanceFingerprint;

		public string awsmaSessionId;

		/// <summary>
		/// Creates an empty login with gameId -1. The caller fills in the user, password and other
		/// fields before sending.
		/// </summary>
		public CLogin() : this(null, null, -1) {
		}

		/// <summary>
		/// Message id 301. roomTheme starts at -1 so a room theme is ignored unless a caller sets
		/// one.
		/// </summary>
		public CLogin(string user, string password, int gameId) : base(301) {

			// Sets the protocol version of this message to 5. The server decodes the fields below
			// according to this version, so changing the field layout and leaving this value
			// unchanged would make the server misread the message.
			version = 5;

			this.user = user;
			this.password = password;
			this.gameId = gameId;
			this.roomTheme = -1;
		}

		protected internal override void toStringImpl(StringBuilder @out) {

			@out.Append(",user=");
			@out.Append(user);
			@out.Append(",password=");
			@out.Append(password == null ? "null" : "***");
			@out.Append(",gameId=");
			@out.Append(gameId);
			@out.Append(",clientVersion=");
			@out.Append(clientVersion);
			@out.Append(",javaVendor=");
			@out.Append(javaVendor);
			@out.Append(",javaVersion=");
			@out.Append(javaVersion);
			@out.Append(",osName=");
			@out.Append(osName);
			@out.Append(",osVersion=");
			@out.Append(osVersion);
			@out.Append(",browser=");
			@out.Append(browser);
			@out.Append(",screenSize=");
			@out.Append(screenSize);
			@out.Append(",elritecParam=");
			@out.Append(elritecParam);
			@out.Append(",elritecPostfix=");
			@out.Append(elritecPostfix);
			@out.Append(",hddHash=");
			@out.Append(hddHash);
			@out.Append(",macHash=");
			@out.Append(macHash);
			@out.Append(",asid=");
			@out.Append(asid);
			@out.Append(",pcode=");
			@out.Append(pcode);
			@out.Append(",hostName=");
			@out.Append(hostName);
			@out.Append(",osVersionFull=");
			@out.Append(osVersionFull);
			@out.Append(",force=");
			@out.Append(force);
			// This uses the server's name, showRoomList, so the logged text matches the server's
			// naming rather than the field name.
			@out.Append(",showRoomList=");
			@out.Append(roomSwitch);
			@out.Append(",elritecPublishInfo=");
			@out.Append(elritecPublishInfo);
			@out.Append(",roomTheme=");
			@out.Append(roomTheme);
			@out.Append(",giftToken=");
			@out.Append(giftToken);
			@out.Append(",platform=");
			@out.Append(platform);
			@out.Append(",language=");
			@out.Append(language);
			@out.Append(",contextID=");
			@out.Append(contextID);
			@out.Append(",appletInstanceFingerprint=");
			@out.Append(appletInstanceFingerprint);
			@out.Append(",awsmaSessionId=");
			@out.Append(awsmaSessionId);
		}

		/// <summary>
		/// The server reads fields by position. Any reorder, insertion or removal must be matched
		/// on the server. Ints and bools are written raw, and every other field goes through
		/// writeString.
		/// </summary>
		protected internal override void writeImpl(BinaryWriter @out) {

			Msg.writeString(@out, user);
			Msg.writeString(@out, password);
			@out.Write(gameId);
			Msg.writeString(@out, clientVersion);
			Msg.writeString(@out, javaVendor);
			Msg.writeString(@out, javaVersion);
			Msg.writeString(@out, osName);
			Msg.writeString(@out, osVersion);
			Msg.writeString(@out, browser);
			Msg.writeString(@out, screenSize);
			Msg.writeString(@out, elritecParam);
			Msg.writeString(@out, elritecPostfix);
			Msg.writeString(@out, hddHash);
			Msg.writeString(@out, macHash);
			Msg.writeString(@out, asid);
			Msg.writeString(@out, pcode);
			Msg.writeString(@out, hostName);
			Msg.writeString(@out, osVersionFull);
			Msg.writeBoolean(@out, force);
			Msg.writeBoolean(@out, roomSwitch);
			Msg.writeString(@out, elritecPublishInfo);
			// roomTheme is written as a raw int, so -1 goes out as-is when no theme is chosen.
			@out.Write(roomTheme);
			Msg.writeString(@out, giftToken);
			Msg.writeString(@out, platform);
			Msg.writeString(@out, language);
			Msg.writeString(@out, contextID);
			Msg.writeString(@out, appletInstanceFingerprint);
			Msg.writeString(@out, awsmaSessionId);
		}
	}
}
