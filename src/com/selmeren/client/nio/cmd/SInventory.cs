/*
 * Decodes an inventory snapshot of four count-prefixed collections: item and component maps from
 * int to int, a list of collection IDs, and a map from GameItem.Type to int. The constructor
 * starts all four empty, and readImpl replaces each with what the stream holds, in the order
 * items, collections, components, activeItems. toStringImpl prints the same four in that order.
 */
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.nio;
using com.selmeren.util.support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace com.selmeren.client.nio.cmd
{
	public class SInventory : Msg
	{
		public Dictionary<int, int> items;
		public List<int> collections;
		public Dictionary<int, int> components;
		public Dictionary<GameItem.Type, int> activeItems;
		public SInventory() : base(265)
		{
			items = new Dictionary<int, int>();
			collections = new List<int>();
			components = new Dictionary<int, int>();
			activeItems = new Dictionary<GameItem.Type, int>();
		}
		/// <summary>
		/// Map entries are each followed by a comma, the last included, while the collections list
		/// puts commas only between values; an items map holding 3→1 and 9→2 prints as {3:1,9:2,}
		/// in enumeration order, and collections 5 and 6 print as {5,6}.
		/// </summary>
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",items=");
			if (items == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				// Keys are copied into a list first, and each value is then fetched by its key.
				foreach (int items__key in new List<int>(items.Keys))
				{
					int items__value = items.Get(items__key);
					@out.Append(items__key);
					@out.Append(':');
					@out.Append(items__value);
					@out.Append(',');
				}
				@out.Append('}');
			}
			@out.Append(",collections=");
			if (collections == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				int collections__size = collections.Count;
				for (int collections__i = 0; collections__i < collections__size; collections__i++)
				{
					int collections__value = collections[collections__i];
					@out.Append(collections__value);
					if (collections__i + 1 < collections__size)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",components=");
			if (this.components == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				foreach (int components__key in new List<int>(this.components.Keys))
				{
					int components__value = this.components.Get(components__key);
					@out.Append(components__key);
					@out.Append(':');
					@out.Append(components__value);
					@out.Append(',');
				}
				@out.Append('}');
			}
			@out.Append(",activeItems=");
			if (activeItems == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				foreach (GameItem.Type activeItems__key in new List<GameItem.Type>(activeItems.Keys))
				{
					int activeItems__value = activeItems.Get(activeItems__key);
					@out.Append(activeItems__key.ToString());
					@out.Append(':');
					@out.Append(activeItems__value);
					@out.Append(',');
				}
				@out.Append('}');
			}
		}
		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			// A negative count stores null rather than an empty map, keeping null and empty apart:
			// -1 gives null, 0 gives an empty map, and 2 means two key/value int pairs follow.
			int items__size = @in.ReadInt32();
			if (items__size < 0)
			{
				this.items = null;
			}
			else
			{
				this.items = new Dictionary<int, int>();
				for (int items__m = 0; items__m < items__size; items__m++)
				{
					int items__key = @in.ReadInt32();
					int items__value = @in.ReadInt32();
					this.items.Put(items__key, items__value);
				}
			}
			// Same count rule as items; each entry is one 32-bit integer.
			int collections__size = @in.ReadInt32();
			if (collections__size < 0)
			{
				this.collections = null;
			}
			else
			{
				this.collections = new List<int>();
				for (int collections__i = 0; collections__i < collections__size; collections__i++)
				{
					int collections__value = @in.ReadInt32();
					this.collections.Add(collections__value);
				}
			}
			int components__size = @in.ReadInt32();
			if (components__size < 0)
			{
				this.components = null;
			}
			else
			{
				this.components = new Dictionary<int, int>();
				for (int components__m = 0; components__m < components__size; components__m++)
				{
					int components__key = @in.ReadInt32();
					int components__value = @in.ReadInt32();
					this.components.Put(components__key, components__value);
				}
			}
			int activeItems__size = @in.ReadInt32();
			if (activeItems__size < 0)
			{
				this.activeItems = null;
			}
			else
			{
				this.activeItems = new Dictionary<GameItem.Type, int>();
				for (int activeItems__m = 0; activeItems__m < activeItems__size; activeItems__m++)
				{
					// Each key arrives as a name read by readStringASCII and parsed with
					// Enum.Parse, which throws if the name matches no GameItem.Type member, ending
					// the read part-way.
					GameItem.Type activeItems__key = (GameItem.Type)System.Enum.Parse(typeof(GameItem.Type), Msg.readStringASCII(@in));
					int activeItems__value = @in.ReadInt32();
					this.activeItems.Put(activeItems__key, activeItems__value);
				}
			}
		}
	}
}
