// Part of the game's server stand-in (no counterpart in the game): the HTTP side that the
// settings point the client at. /elritec answers the Elritec calls (the server's SElritecCall
// URLs and the client's own version check) with the <actions> XML that the client reads;
// /scripts/checkname answers the name check ("1" or "0:message:suggestions"); /avatars serves a
// player's uploaded picture (Avatars.cs), else a small blank one, and takes uploads;
// /api/accesstokens gives the web API's token (other /api calls are a JSON error); anything else
// is 404.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

namespace GameServer
{
	public class HttpServer
	{
		private readonly HttpListener listener = new HttpListener();

		// A 1x1 PNG, the picture of an avatar that no one uploaded.
		private static readonly byte[] Avatar = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

		public HttpServer(string host, int port)
		{
			listener.Prefixes.Add("http://" + host + ":" + port + "/");
		}

		public void Start()
		{
			listener.Start();
			var t = new Thread(delegate ()
			{
				while (listener.IsListening)
				{
					HttpListenerContext ctx;
					try
					{
						ctx = listener.GetContext();
					}
					catch (Exception)
					{
						break;
					}
					ThreadPool.QueueUserWorkItem(delegate { Serve(ctx); });
				}
			});
			t.IsBackground = true;
			t.Start();
		}

		private void Serve(HttpListenerContext ctx)
		{
			string path = ctx.Request.Url.AbsolutePath;
			NameValueCollection q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
			int status = 200;
			byte[] body;
			string type = "text/plain; charset=utf-8";
			try
			{
				if (path == "/elritec")
				{
					body = Encoding.UTF8.GetBytes(Elritec(q));
					type = "text/xml; charset=utf-8";
				}
				else if (path == "/scripts/checkname")
				{
					string name = q["name"];
					body = Encoding.UTF8.GetBytes(Accounts.NameFree(name) ? "1" : "0:" + name + ":" + Suggest(name));
				}
				else if (path == "/products.xml")
				{
					// The coin packages of the shop, from the data folder.
					body = File.ReadAllBytes(Path.Combine(Program.DataDir, "products.xml"));
					type = "text/xml; charset=utf-8";
				}
				else if (path == "/api/accesstokens")
				{
					// The web API's token, for the player's id and (encrypted) password, posted as a form.
					Dictionary<string, byte[]> f = Avatars.Form(ctx.Request);
					bool known = Accounts.LoginById(Avatars.Text(f, "userId"), Avatars.Text(f, "password")) != null;
					body = Encoding.UTF8.GetBytes(known ? "{\"accessToken\":\"" + Guid.NewGuid().ToString("N") + "\"}" : "{\"error\":\"Wrong user or password\"}");
					type = "application/json";
				}
				else if (path == "/avatars/upload")
				{
					body = Encoding.UTF8.GetBytes(Avatars.Upload(ctx.Request));
				}
				else if (path.StartsWith("/avatars/") || path.StartsWith("/achievs/"))
				{
					body = (path.StartsWith("/avatars/") ? Avatars.Picture(path) : null) ?? Avatar;
					type = "image/png";
				}
				else
				{
					status = 404;
					// The web API's callers read every answer as JSON.
					body = Encoding.UTF8.GetBytes(path.StartsWith("/api/") ? "{\"error\":\"not found\"}" : "not found");
				}
			}
			catch (Exception e)
			{
				status = 500;
				body = Encoding.UTF8.GetBytes(e.Message);
			}
			if (!Program.Quiet)
				Program.Log("http " + status + " " + ctx.Request.Url.PathAndQuery);
			try
			{
				ctx.Response.StatusCode = status;
				ctx.Response.ContentType = type;
				ctx.Response.ContentLength64 = body.Length;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.OutputStream.Close();
			}
			catch (Exception)
			{
			}
		}

		private static string Suggest(string name)
		{
			string b = string.IsNullOrEmpty(name) ? "Player" : name;
			for (int i = 1; ; i++)
				if (Accounts.NameFree(b + i))
					return b + i;
		}

		/// The actions for one Elritec call, by its action parameter.
		private static string Elritec(NameValueCollection q)
		{
			var x = new StringBuilder("<actions>");
			switch (q["action"])
			{
				case "iosCheckVersion":
					Versions.Check(x, q["buildVersion"]);
					break;
				case "createGuest":
				{
					Account a = Accounts.CreateGuest(q["name"]);
					Action(x, "createGuestResult", "result", "1", "name", a.Name, "encryptedPassword", a.Password);
					break;
				}
				case "changeUsername":
				{
					// The confirmed name, taken when it is free.
					Account a = Accounts.Find(int.Parse(q["uid"]));
					bool free = a != null && Accounts.NameFree(q["name"]);
					if (free)
						Accounts.Rename(a, q["name"]);
					Action(x, "changeUsernameResult", "result", free ? "1" : "0");
					break;
				}
				case "gifts":
					Gifts.Actions(x, q);
					break;
				default:
					Action(x, "debug", "message", "unknown action " + q["action"]);
					break;
			}
			return x.Append("</actions>").ToString();
		}

		internal static void Action(StringBuilder x, string type, params string[] fields)
		{
			x.Append("<action><type>").Append(type).Append("</type>");
			for (int i = 0; i + 1 < fields.Length; i += 2)
				x.Append('<').Append(fields[i]).Append('>').Append(SecurityElement.Escape(fields[i + 1] ?? "")).Append("</").Append(fields[i]).Append('>');
			x.Append("</action>");
		}
	}
}
