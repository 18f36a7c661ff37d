// Part of the game's server stand-in (no counterpart in the game): the accounts, kept in memory
// for the server's run. Guests get a generated name and password; Facebook users get an account
// named after their Facebook name on their first login.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
	public class Account
	{
		public int Id;
		public string Name;
		public string Password;
		public bool Guest;
		public bool Robot;
		public string FacebookId;
		public string Email;
		public long Balance;
		/// The savings wallet, beside the balance that plays.
		public long Savings;
		public int Experience;
		public int Level = 1;
		public int Played;
		public int Won;
		/// The renranex (the five-of-a-kind box scored with points) that the player scored.
		public int Renranex;
		/// The avatar picture that the player uploaded, or null (Avatars.cs).
		public byte[] Picture;
		/// The personal status text that the player set (C_PERSONAL_STATUS_MSG), or null for none.
		public string StatusMsg;
	}

	public static partial class Accounts
	{
		private static readonly Dictionary<string, Account> byName = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		private static readonly Dictionary<string, Account> byFacebook = new Dictionary<string, Account>();
		private static int nextId = 1000;
		/// Money counts in ten-thousandths of a coin (the client shows 10000 as 1): 10000 coins.
		private const long StartBalance = 100000000;

		/// The accounts of data/accounts.txt ("name password [experience]" a line), for logging in
		/// by name.
		public static void Load(string path)
		{
			if (!System.IO.File.Exists(path))
				return;
			foreach (string raw in System.IO.File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				Account a = f.Length >= 2 ? Create(f[0], f[1], false) : null;
				if (a != null && f.Length >= 3)
					a.Experience = int.Parse(f[2]);
			}
		}

		public static Account Find(string name)
		{
			lock (byName)
			{
				Account a;
				return name != null && byName.TryGetValue(name, out a) ? a : null;
			}
		}

		public static Account Find(int id)
		{
			lock (byName)
				return byName.Values.FirstOrDefault(a => a.Id == id);
		}

		/// The account when the name and the password match, else null.
		public static Account Login(string name, string password)
		{
			Account a = Find(name);
			return a != null && !a.Robot && a.Password == password ? a : null;
		}

		/// Whether the name can be taken: 3 to 16 letters, digits or _ and not in use.
		public static bool NameFree(string name)
		{
			if (string.IsNullOrEmpty(name) || name.Length < 3 || name.Length > 16)
				return false;
			foreach (char c in name)
				if (!char.IsLetterOrDigit(c) && c != '_')
					return false;
			return Find(name) == null;
		}

		public static Account Create(string name, string password, bool guest)
		{
			lock (byName)
			{
				if (byName.ContainsKey(name))
					return null;
				var a = new Account { Id = nextId++, Name = name, Password = password, Guest = guest, Balance = StartBalance };
				byName[name] = a;
				Program.Log("account " + a.Id + " " + name + (guest ? " (guest)" : ""));
				return a;
			}
		}

		/// A new guest; the name asked for when it is free, else "Guest" and a number.
		public static Account CreateGuest(string wanted)
		{
			lock (byName)
			{
				string name = !string.IsNullOrEmpty(wanted) && NameFree(wanted) ? wanted : null;
				while (name == null)
				{
					string n = "Guest" + RandomNumberGenerator.GetInt32(10000, 99999);
					if (!byName.ContainsKey(n))
						name = n;
				}
				return Create(name, NewPassword(), true);
			}
		}

		/// The robot player of the name, made on its first seat at a table: an account like any
		/// other (its id is the uid that the clients know it by), that no one can log in to.
		public static Account Robot(string name)
		{
			lock (byName)
			{
				Account a = Find(name);
				if (a == null)
				{
					a = Create(name, NewPassword(), false);
					a.Robot = true;
				}
				return a;
			}
		}

		public static Account FindFacebook(string facebookId)
		{
			lock (byName)
			{
				Account a;
				return byFacebook.TryGetValue(facebookId, out a) ? a : null;
			}
		}

		/// The account with this id and password (the API's access token request), else null.
		public static Account LoginById(string id, string password)
		{
			lock (byName)
			{
				foreach (Account a in byName.Values)
					if (a.Id.ToString() == id && !a.Robot && a.Password == password)
						return a;
				return null;
			}
		}

		public static Account RegisterFacebook(string facebookId, string name)
		{
			lock (byName)
			{
				Account a = Create(name, NewPassword(), false);
				if (a == null)
					return null;
				a.FacebookId = facebookId;
				byFacebook[facebookId] = a;
				return a;
			}
		}

		public static void Rename(Account a, string name)
		{
			lock (byName)
			{
				byName.Remove(a.Name);
				a.Name = name;
				byName[name] = a;
			}
		}

		/// The "encrypted" password the client keeps: a random token that stands for it.
		public static string NewPassword()
		{
			byte[] b = RandomNumberGenerator.GetBytes(12);
			var sb = new StringBuilder();
			foreach (byte x in b)
				sb.Append(x.ToString("x2"));
			return sb.ToString();
		}
	}
}
