using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.client.data.list
{
    /// <summary>
    /// A list of items that can have nested items, e.g. a list of rooms
    /// that may contain a nested list of players.
    /// </summary>
    public class ItemsList<I> : ItemsList where I : Item
    {
        	
	/// <summary>
	/// Items stored in a hash table keyed with their integer ids.
	/// </summary>
	protected internal readonly Dictionary<VKey<int>, I> itemsById;
	/// <summary>
	/// Listener for item changes.
	/// </summary>
	protected internal ItemListener listener;
	/// <summary>
	/// Listener for list changes.
	/// </summary>
	protected internal ListListener listListener;

	protected internal readonly object mutex = new object();

	/// <summary>
	/// Creates a new list.
	/// </summary>
	public ItemsList()
	{
		// Starts with room for ten entries; the dictionary grows past that, so the number only
		// sets the initial allocation.
		itemsById = new Dictionary<VKey<int>, I>(10);
	}

	/// <summary>
	/// Adds a listener for the items within this collection.
	/// </summary>
	/// <param name="l"> the listener. </param>
	public virtual void addListener(ListListener l)
	{
		// A null listener is ignored, and one already in the chain is not added twice, so it is
		// notified once per event.
		if (l != null)
		{
			// If this is the first registered item then store it;
			// otherwise check that the item has not been registered already.
			if (listListener == null || !ListEventMulticaster.contains(listListener, l))
			{
				listListener = ListEventMulticaster.add(listListener, l);
			}
		}
	}

	/// <summary>
	/// Removes a listener for this list.
	/// </summary>
	/// <param name="l"> the listener. </param>
	public virtual void removeListener(ListListener l)
	{
		if (l != null && listListener != null)
		{
			listListener = ListEventMulticaster.remove(listListener, l);
		}
	}

	/// <summary>
	/// Adds a listener for the items within this collection.
	/// </summary>
	/// <param name="l"> the listener. </param>
	public virtual void addListener(ItemListener l)
	{
		// Unlike the list-listener overload, the item listener is also passed to every item
		// already held, so existing items report to it as well as items added later.
		if (l != null)
		{
			// If this is the first registered item then store it;
			// otherwise check that the item has not been registered already.
			if (listener == null || !ItemEventMulticaster.contains(listener, l))
			{
				listener = ItemEventMulticaster.add(listener, l);
			}
		}
		lock (mutex)
		{
			foreach (Item item in itemsById.Values)
			{
				item.addListener(l);
			}
		}
	}

	/// <summary>
	/// Removes a listener for this list.
	/// </summary>
	/// <param name="l"> the listener. </param>
	public virtual void removeListener(ItemListener l)
	{
		// Removal is forwarded to every current item even when no chain is stored, so items still
		// drop a listener given to them directly.
		if (listener != null)
		{
			listener = ItemEventMulticaster.remove(listener, l);
		}
		lock (mutex)
		{
			foreach (Item item in itemsById.Values)
			{
				item.removeListener(l);
			}
		}
	}

	/// <summary>
	/// Lets callers raise the list-changed event by hand; it runs outside the lock, like the other
	/// notifications.
	/// </summary>
	public virtual void listChanged()
	{
		if (listListener != null)
		{
			listListener.listChanged(this);
		}
	}

	/// <summary>
	/// Returns the size of the list.
	/// </summary>
	/// <returns> the size of the list. </returns>
	public int size()
	{
		lock (mutex)
		{
			return itemsById.Count;
		}
	}

	/// <summary>
	/// Clear the items in the list.
	/// </summary>
	/// <param name="removeListener"> indicates that the listener should be removed as well. </param>
	public virtual void clear(bool removeListener)
	{
		LinkedList<I> removedItems;
		// The items are copied and cleared under the lock, but the listeners are called after it
		// is released, so a listener that calls back into this list cannot deadlock on the mutex.
		lock (mutex)
		{
			removedItems = new LinkedList<I>(itemsById.Values);
			itemsById.Clear();
		}
		// Each removed item is reported once through itemChanged; an empty list still fires a
		// single listChanged.
		if (listener != null)
		{
			foreach (Item item in removedItems)
			{
				listener.itemChanged(item);
			}
		}
		if (listListener != null)
		{
			listListener.listChanged(this);
		}
		// Only the item listener is dropped; the list listener stays registered either way.
		if (removeListener)
		{
			listener = null;
		}
	}

	/// <summary>
	/// Adds an item to the list.
	/// </summary>
	/// <param name="item"> an item. </param>
	public virtual void add(I item)
	{
		lock (mutex)
		{
			// An item with an id already present replaces the earlier entry rather than adding a
			// second one.
			itemsById[new VKey<int>(item.getId())] = item;
			// The item receives the current listener chain, which may be null when none is
			// registered.
			item.addListener(listener);
		}
		// Notifications happen outside the lock, after the map already holds the item.
		if (listener != null)
			listener.itemChanged(item);
		if (listListener != null)
			listListener.listChanged(this);
	}

	/// <summary>
	/// Returns an item for the given id or <code>null</code> if not found.
	/// </summary>
	/// <param name="id"> an item id. </param>
	public Item get(int id)
	{
		lock (mutex)
		{
			VKey<int> key = new VKey<int>(id);
			if (itemsById.ContainsKey(key))
			{
				Item item = (Item)itemsById[key];
				return item;
			}
			return null;
		}
	}

	/// <summary>
	/// Removes an item from the list.
	/// </summary>
	/// <param name="id"> an item id. </param>
	/// <returns> the removed item or <code>null</code> if not found. </returns>
	public virtual Item remove(int id)
	{
		Item item;
		lock (mutex)
		{
			VKey<int> key = new VKey<int>(id);
			I found;
			// An unknown id returns null at once and fires no events.
			if (!itemsById.TryGetValue(key, out found))
			{
				return null;
			}
			item = (Item)found;
			itemsById.RemoveSafe(key);
		}
		if (listener != null)
		{
			listener.itemChanged(item);
		}
		if (listListener != null)
		{
			listListener.listChanged(this);
		}
		return item;
	}

	/// <summary>
	/// Returns a snapshot of the list items.
	/// </summary>
	public LinkedList<I> getItems()
	{
		// A fresh list is built under the lock, so callers can iterate it while other threads add
		// or remove items.
		lock (mutex)
		{
			LinkedList<I> itemsList = new LinkedList<I>();
			foreach (I item in itemsById.Values)
			{
				itemsList.AddLast(item);
			}
			return itemsList;
		}
	}
    }

}
