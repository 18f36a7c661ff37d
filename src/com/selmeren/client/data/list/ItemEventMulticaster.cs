/*
 * Chains ItemListener instances into a binary tree so that one field can hold any number of
 * listeners. add wraps two listeners in a node, and itemChanged calls the first branch and then
 * the second. remove rebuilds only the nodes on the path to the removed listener, and contains
 * searches the tree by reference.
 */
namespace com.selmeren.client.data.list
{
	public class ItemEventMulticaster : ItemListener
	{
		private readonly ItemListener first;
		private readonly ItemListener second;

		public ItemEventMulticaster(ItemListener a, ItemListener b)
		{
			this.first = a;
			this.second = b;
		}

		public virtual void itemChanged(Item item)
		{
			first.itemChanged(item);
			second.itemChanged(item);
		}

		public static ItemListener add(ItemListener a, ItemListener b)
		{
			if (a == null)
			{
				return b;
			}
			if (b == null)
			{
				return a;
			}
			return new ItemEventMulticaster(a, b);
		}

		public static ItemListener remove(ItemListener l, ItemListener oldl)
		{
			// Compares by reference; removing the only listener gives null.
			if (l == oldl || l == null)
			{
				return null;
			}
			if (l is ItemEventMulticaster)
			{
				return ((ItemEventMulticaster) l).remove(oldl);
			}
			return l;
		}

		private ItemListener remove(ItemListener oldl)
		{
			if (oldl == first)
			{
				return second;
			}
			if (oldl == second)
			{
				return first;
			}
			ItemListener a2 = remove(first, oldl);
			ItemListener b2 = remove(second, oldl);
			// If neither branch changed, the same node is returned, so an absent listener leaves
			// the chain untouched.
			if (a2 == first && b2 == second)
			{
				return this;
			}
			return add(a2, b2);
		}

		public static bool contains(ItemListener a, ItemListener b)
		{
			if (a is ItemEventMulticaster)
			{
				ItemEventMulticaster ibm = (ItemEventMulticaster) a;
				return ibm.first == b || ibm.second == b || contains(ibm.first, b) || contains(ibm.second, b);
			}
			return a == b;
		}

	}

}
