/*
 * Keeps items sorted by a comparator in a growable array, placing each new item with a recursive
 * binary search and shifting the tail to open its slot. The backing array is created with the
 * runtime element type given to the constructor, and regrowth reuses that type. update repositions
 * one item whose sort key has changed, while setComparator re-sorts everything. A comparator must
 * be set before a second item is added, since only inserting into an empty array skips comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.selmeren.util.support;

namespace com.selmeren.util
{

	public class FastSortArray<E>
	{
		private int _size;
		
		private IComparer<E> comparator;
		
		private E[] elements;

		public FastSortArray(int initialCapacity, Type type)
		{
			// The array is created with this element type, so storing an E that is not of it
			// throws ArrayTypeMismatchException.
			if (!typeof(E).IsAssignableFrom(type))
			{
				throw new Exception("Invalid Type");
			}
			elements = (E[])Array.CreateInstance(type, initialCapacity);
			_size = 0;
		}

		public void setComparator(IComparer<E> comparator)
		{
			this.comparator = comparator;
			resortAll();
		}

		public void resortAll()
		{
			Array.Sort(elements, 0, _size, comparator);
		}

		public E get(int index)
		{
			return elements[index];
		}

		public int indexOf(E item)
		{
			for (int i = 0; i < _size; i++)
			{
				if (elements[i].Equals(item))
				{
					return i;
				}
			}
			return - 1;
		}

		public int add(E item)
		{
			return insert(item, 0, _size);
		}

		public int size()
		{
			return _size;
		}

		private int add(E item, int index)
		{
			// Growth happens once only one free slot remains: from capacity 0 the array grows to
			// 2, and from 4 with three items it grows to 8.
			if (elements.Length <= _size + 1)
			{
				E[] newElements = (E[])Array.CreateInstance(elements.GetType().GetElementType(), System.Math.Max(elements.Length * 2, _size + 2));

				Array.Copy(elements, 0, newElements, 0, elements.Length);
				elements = newElements;
			}
			if (index < 0 || index >= _size)
			{
				index = _size;
			}
			else
			{
				Array.Copy(elements, index, elements, index + 1, _size - index);
			}
			elements[index] = item;
			_size++;
			return index;
		}

		public int insert(E item, int low, int high)
		{

			// Equal items go after existing ones, since only a negative comparison moves left:
			// inserting 5 into [3,5] appends it at index 2.
			if (low == high)
			{
				if (low == _size)
				{
					return add(item, - 1);
				}
				if (comparator.Compare(item, elements[low]) < 0)
				{
					return add(item, low);
				}
				return add(item, low + 1);
			}

			int mid = JavaHelper.URShift((low + high), 1);
			if (comparator.Compare(item, elements[mid]) < 0)
			{
				if (low == mid)
				{
					return add(item, low);
				}
				else
				{
					return insert(item, low, mid - 1);
				}
			}
			if (mid == high)
			{
				return add(item, high + 1);
			}
			else
			{
				return insert(item, mid + 1, high);
			}
		}

		public void remove(E item)
		{
			remove(indexOf(item));
		}

		public void remove(int index)
		{
			if (index >= 0 && index < _size)
			{
				if (index == 0)
				{
					Array.Copy(elements, 1, elements, 0, _size - 1);
				}
				else if (index != _size - 1)
				{
					Array.Copy(elements, index + 1, elements, index, _size - index - 1);
				}
				E member;
				member = default(E);
				// The freed last slot is reset to default so it no longer holds a reference.
				elements[this._size = this._size - 1] = member;
			}
		}

		public int update(E item)
		{
			return update(item, indexOf(item));
		}

		public int update(E item, int index)
		{
			if (index >= 0 && index < _size)
			{
				// The item moves only if it is now out of order with a neighbour, and only the
				// side it must move toward is searched; the result is its new index.
				if (index > 0 && comparator.Compare(elements[index - 1], item) > 0)
				{
					return update(item, 0, index - 1, index);
				}
				else if (index < _size - 1 && comparator.Compare(item, elements[index + 1]) > 0)
				{
					return update(item, index + 1, _size - 1, index);
				}
				else
				{
					return index;
				}
			}
			return - 1;
		}

		private int update(E item, int low, int high, int index)
		{
			if (low == high)
			{
				if (comparator.Compare(elements[low], item) < 0)
				{
					if (index > low)
					{
						low++;
					}
				}
				else if (index < low)
				{
					low--;
				}

				if (index < low)
				{
					Array.Copy(elements, index + 1, elements, index, low - index);
				}
				else
				{
					Array.Copy(elements, low, elements, low + 1, index - low);
				}

				elements[low] = item;

				return low;
			}
			else
			{
				int mid = JavaHelper.URShift((low + high), 1);
				if (comparator.Compare(item, elements[mid]) < 0)
				{
					return update(item, low, System.Math.Max(low, mid - 1), index);
				}
				else
				{
					return update(item, System.Math.Min(mid + 1, high), high, index);
				}
			}
		}

		public void clear()
		{
			// Only the count is reset; old references stay in the array until they are
			// overwritten.
			_size = 0;
		}
	}
}
