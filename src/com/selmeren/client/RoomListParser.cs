namespace com.selmeren.client
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Xml;
	using UnityEngine;
	using DefaultKeySet = com.selmeren.client.data.DefaultKeySet;
	using Logger = com.selmeren.util.Logger;

	/// <summary>
	/// Reads the list of game servers (rooms) that the client may connect to, from the XML file
	/// at ROOMLIST_XML_PATH. Each element with a machine and a port (as attributes or child
	/// elements) is one room, in file order.
	/// </summary>
	public class RoomListParser
	{
		/// <summary>
		/// A game server to connect to.
		/// </summary>
		public struct Room
		{
			public string machine;
			public int port;

			public Room(string machine, int port)
			{
				this.machine = machine;
				this.port = port;
			}
		}

		public readonly List<Room> rooms = new List<Room>();

		/// <summary>
		/// Fetches and parses the list. A missing path, a failed request or a broken file leaves
		/// the list empty, so the caller falls back to the rooms it knows.
		/// </summary>
		public IEnumerator RequestRoomList()
		{
			rooms.Clear();
			if (!Env.Exists(DefaultKeySet.ROOMLIST_XML_PATH))
			{
				Logger.warn("[RoomListParser] no room list path");
				yield break;
			}

			string url = Env.GetURL(DefaultKeySet.ROOMLIST_XML_PATH);
			WWW www = new WWW(url);
			yield return www;

			if (string.IsNullOrEmpty(www.error))
			{
				Parse(www.text);
			}
			else
			{
				Logger.warn("[RoomListParser] failed to load " + url + ": " + www.error);
			}
			www.Dispose();
		}

		private void Parse(string xml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(xml);
				foreach (XmlNode node in doc.GetElementsByTagName("*"))
				{
					string machine = GetValue(node, "machine");
					string port = GetValue(node, "port");
					int portNumber;
					if (!string.IsNullOrEmpty(machine) && int.TryParse(port, out portNumber))
					{
						rooms.Add(new Room(machine, portNumber));
					}
				}
			}
			catch (XmlException e)
			{
				Logger.warn("[RoomListParser] broken room list: " + e.Message);
			}
		}

		private static string GetValue(XmlNode node, string name)
		{
			if (node.Attributes != null && node.Attributes[name] != null)
			{
				return node.Attributes[name].Value;
			}
			XmlNode child = node[name];
			return child != null ? child.InnerText.Trim() : null;
		}
	}
}
