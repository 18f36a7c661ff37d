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
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Net.Http.Headers;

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

		internal static string Text(Dictionary<string, byte[]> form, string name)
		{
			byte[] v;
			return form.TryGetValue(name, out v) ? Encoding.UTF8.GetString(v) : null;
		}

		/// The posted fields: url-encoded, or the parts of a multipart form.
		internal static Dictionary<string, byte[]> Form(HttpListenerRequest request)
		{
			var fields = new Dictionary<string, byte[]>();
			string type = request.ContentType ?? "";
			if (!type.StartsWith("multipart/", StringComparison.Ordinal))
			{
				var q = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
				foreach (string k in q.AllKeys)
					if (k != null)
						fields[k] = Encoding.UTF8.GetBytes(q[k]);
				return fields;
			}
			var reader = new MultipartReader(HeaderUtilities.RemoveQuotes(MediaTypeHeaderValue.Parse(type).Boundary).Value, request.InputStream);
			MultipartSection section;
			while ((section = reader.ReadNextSectionAsync().Result) != null)
			{
				var body = new MemoryStream();
				section.Body.CopyTo(body);
				fields[HeaderUtilities.RemoveQuotes(ContentDispositionHeaderValue.Parse(section.ContentDisposition).Name).Value] = body.ToArray();
			}
			return fields;
		}
	}
}
