// Part of the game's server stand-in (no counterpart in the game): the players' avatar pictures.
// /avatars/upload takes the form that the client posts (ImagePickerListener): the player's name
// and password with the picture ("avatar", multipart) or with avatarRemove; it answers "1" when
// the name and password match, else "0". The picture is kept for the player's run and served at
// the player's avatar address.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace GameServer
{
	public static class Avatars
	{
		/// The answer to an upload or a removal.
		public static string Upload(HttpListenerRequest request)
		{
			Dictionary<string, byte[]> form = Form(request);
			Account a = Accounts.Login(Text(form, "userName"), Text(form, "password"));
			if (a == null)
				return "0";
			byte[] picture;
			a.Picture = Text(form, "avatarRemove") == "true" ? null : form.TryGetValue("avatar", out picture) ? picture : a.Picture;
			Program.Log("avatar of " + a.Name + (a.Picture != null ? ": " + a.Picture.Length + " bytes" : " removed"));
			return "1";
		}

		/// The picture of the player that the address names ("/avatars/<size>/<name>.png"), or null.
		public static byte[] Picture(string path)
		{
			Account a = Accounts.Find(Path.GetFileNameWithoutExtension(path));
			return a != null ? a.Picture : null;
		}

		private static string Text(Dictionary<string, byte[]> form, string name)
		{
			byte[] v;
			return form.TryGetValue(name, out v) ? Encoding.UTF8.GetString(v) : null;
		}

		/// The posted fields: url-encoded, or the parts of a multipart form.
		private static Dictionary<string, byte[]> Form(HttpListenerRequest request)
		{
			var fields = new Dictionary<string, byte[]>();
			var body = new MemoryStream();
			request.InputStream.CopyTo(body);
			byte[] data = body.ToArray();
			string type = request.ContentType ?? "";
			int b = type.IndexOf("boundary=", StringComparison.Ordinal);
			if (b < 0)
			{
				var q = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(data));
				foreach (string k in q.AllKeys)
					if (k != null)
						fields[k] = Encoding.UTF8.GetBytes(q[k]);
				return fields;
			}
			byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(b + 9).Trim('"'));
			int at = Find(data, boundary, 0);
			while (at >= 0)
			{
				int start = at + boundary.Length;
				int next = Find(data, boundary, start);
				int head = Find(data, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
				if (next < 0 || head < 0 || head > next)
					break;
				string headers = Encoding.UTF8.GetString(data, start, head - start);
				int n = headers.IndexOf("name=\"", StringComparison.Ordinal);
				if (n >= 0)
				{
					string name = headers.Substring(n + 6, headers.IndexOf('"', n + 6) - n - 6);
					int end = next - 2; // the CRLF before the boundary
					fields[name] = data.AsSpan(head + 4, Math.Max(0, end - head - 4)).ToArray();
				}
				at = next;
			}
			return fields;
		}

		private static int Find(byte[] data, byte[] what, int from)
		{
			int i = data.AsSpan(from).IndexOf(what);
			return i < 0 ? -1 : from + i;
		}
	}
}
