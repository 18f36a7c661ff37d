// Part of the game's server stand-in (no counterpart in the game): the dice game's cup and dice
// shop. The items of data/items-33.txt go to the client during loading (S_COLLECTION_INFO_PACK)
// with the player's inventory (S_INVENTORY: the items bought, with the time of buying, and the
// cup and dice in use); C_BUY_GAME_ITEM pays an item from the balance (S_ADD_GAME_ITEM and the
// new balance), C_ACTIVATE_GAME_ITEM puts an item in use.
using System;
using System.Collections.Generic;
using System.IO;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;

namespace GameServer
{
	public partial class Session
	{
		private class Item
		{
			public int Id;
			public string Type;
			public int Name;
			public int Price;
			public int Level;
		}

		/// What a player owns: bought items with their time (seconds), and the item in use by type.
		private class Inventory
		{
			public readonly Dictionary<int, int> Bought = new Dictionary<int, int>();
			public readonly Dictionary<string, int> Active = new Dictionary<string, int>();
		}

		private static List<Item> items;
		private static readonly Dictionary<int, Inventory> inventories = new Dictionary<int, Inventory>();

		private static List<Item> Items()
		{
			lock (inventories)
			{
				if (items == null)
				{
					items = new List<Item>();
					foreach (string raw in File.ReadAllLines(Path.Combine(Program.DataDir, "items-33.txt")))
					{
						string[] f = raw.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
						if (f.Length == 5 && !f[0].StartsWith("#"))
							items.Add(new Item { Id = int.Parse(f[0]), Type = f[1], Name = int.Parse(f[2]), Price = int.Parse(f[3]), Level = int.Parse(f[4]) });
					}
				}
				return items;
			}
		}

		private Inventory MyInventory()
		{
			lock (inventories)
			{
				Inventory inv;
				if (!inventories.TryGetValue(Account.Id, out inv))
				{
					inv = new Inventory();
					foreach (Item i in Items())
						if (i.Price == 0 && !inv.Active.ContainsKey(i.Type))
							inv.Active[i.Type] = i.Id;
					inventories[Account.Id] = inv;
				}
				return inv;
			}
		}

		/// The items and the inventory, written in the order of SCollectionInfoPack's and
		/// SInventory's readers (no components, collections or bundles).
		private void SendItems()
		{
			if (GameId != Protocol.GAME_ID_YATHZEE)
				return;
			List<Item> all = Items();
			Send(Versioned(new RawMsg((short) Protocol.S_COLLECTION_INFO_PACK, w =>
			{
				w.Write(0);
				w.Write(all.Count);
				foreach (Item i in all)
				{
					w.Write(i.Id);
					Msg.writeStringASCII(w, i.Type);
					w.Write(i.Name);
					w.Write(i.Price);
					w.Write(i.Level);
				}
				w.Write(0);
				w.Write(0);
				w.Write(all.Count);
				foreach (Item i in all)
					w.Write(0); // accountRequirement
			}), 1));
			Inventory inv = MyInventory();
			Send(new RawMsg((short) Protocol.S_INVENTORY, w =>
			{
				lock (inventories)
				{
					w.Write(inv.Bought.Count);
					foreach (KeyValuePair<int, int> kv in inv.Bought)
					{
						w.Write(kv.Key);
						w.Write(kv.Value);
					}
					w.Write(0);
					w.Write(0);
					w.Write(inv.Active.Count);
					foreach (KeyValuePair<string, int> kv in inv.Active)
					{
						Msg.writeStringASCII(w, kv.Key);
						w.Write(kv.Value);
					}
				}
			}));
		}

		/// C_BUY_GAME_ITEM: the price is taken from the balance; an item not offered, already
		/// bought or dearer than the balance is refused.
		private void BuyItem(int id)
		{
			Item item = Items().Find(i => i.Id == id);
			Inventory inv = MyInventory();
			lock (inventories)
			{
				if (item == null || inv.Bought.ContainsKey(id) || Account.Balance < item.Price)
				{
					Program.Log("[" + Id + "] item " + id + " not bought");
					return;
				}
				Account.Balance -= item.Price;
				inv.Bought[id] = (int) DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			Send(new SAddGameItem(id, inv.Bought[id]));
			SendBalance();
		}

		/// C_ACTIVATE_GAME_ITEM: a free or bought item is put in use.
		private void ActivateItem(int id)
		{
			Item item = Items().Find(i => i.Id == id);
			Inventory inv = MyInventory();
			lock (inventories)
				if (item != null && (item.Price == 0 || inv.Bought.ContainsKey(id)))
					inv.Active[item.Type] = id;
		}
	}
}
