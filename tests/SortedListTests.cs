/*
 * Drives a FastSortArray with random keys from a fixed seed. After each phase it compares the
 * stored keys with a plainly sorted copy, so any misplaced item fails the test.
 */
using com.selmeren.util;
using Xunit;

namespace Tests
{
	/// The lobby's sorted lists (FastSortArray under CachedScrollListDataProcessor): every add,
	/// key change and removal keeps the items in comparator order.
	public class SortedListTests
	{
		class Item { public int key; public int id; }

		class ByKey : IComparer<Item>
		{
			public int Compare(Item a, Item b) { return a.key.CompareTo(b.key); }
		}

		static int[] Keys(FastSortArray<Item> a)
		{
			return Enumerable.Range(0, a.size()).Select(i => a.get(i).key).ToArray();
		}

		[Fact]
		public void StaysSortedThroughAddsUpdatesAndRemovals()
		{
			var rnd = new Random(7);
			var list = new FastSortArray<Item>(4, typeof(Item));
			list.setComparator(new ByKey());
			var items = new List<Item>();
			for (int i = 0; i < 200; i++)
			{
				var it = new Item { key = rnd.Next(50), id = i };
				items.Add(it);
				// add returns the index where the item landed, checked at once by identity.
				int at = list.add(it);
				Assert.Same(it, list.get(at));
			}
			Assert.Equal(items.Select(x => x.key).OrderBy(k => k).ToArray(), Keys(list));

			for (int i = 0; i < 300; i++)
			{
				var it = items[rnd.Next(items.Count)];
				// The key changes in place before update, which moves the item and returns its new
				// index.
				it.key = rnd.Next(50);
				int at = list.update(it);
				Assert.Same(it, list.get(at));
			}
			Assert.Equal(items.Select(x => x.key).OrderBy(k => k).ToArray(), Keys(list));

			// ToList copies the selection, so items can be removed during the loop.
			foreach (var it in items.Where(x => x.id % 3 == 0).ToList())
			{
				list.remove(it);
				items.Remove(it);
			}
			Assert.Equal(items.Count, list.size());
			Assert.Equal(items.Select(x => x.key).OrderBy(k => k).ToArray(), Keys(list));
			// A fresh Item has key 0, a key the list may hold, yet indexOf gives -1 because that
			// Item was never added.
			Assert.Equal(-1, list.indexOf(new Item()));
		}
	}
}
