/*
 * Keeps the items of a cached scroll list and works out which of them fall within the visible
 * window. Without a comparator, items live in a plain list in insertion order; otherwise they live
 * in a sorted FastSortArray. Each item is also a key in two dictionaries holding its size
 * prototype and prefab path, both filled from the view when the item is added. Changes reach the
 * view through the fire methods. The window calculations walk the items from the start, summing
 * each item's size plus the row gap, and need SetParams to have supplied the scroll rect and gap
 * first.
 */
using System;
using System.Collections;
using com.selmeren.client.list.view;
using com.selmeren.util;
using com.selmeren.util.support;
using System.Collections.Generic;
using UnityEngine;

namespace com.selmeren.client.list
{
    /// <summary>
    /// Size of one item's view. Vertical lists read Height and horizontal lists read Width, and a
    /// size of 0 or less takes up neither space nor a gap.
    /// </summary>
    public struct CachedScrollListItemPrototype
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public sealed class CachedScrollListDataProcessor
    {
        /// <summary>
        /// Padding in content units added on both sides of the viewport, so rows slightly outside
        /// it still count as visible.
        /// </summary>
        private const int VISIBLE_CONTENT_OFFSET = 200;

        private CachedScrollListView view;

        private List<object> nonSortItems = new List<object>();
        private FastSortArray<object> sortItems;

        /// <summary>
        /// Keyed by the item itself, so each item may appear only once. Dictionary.Add throws on a
        /// repeated or null item.
        /// </summary>
        private Dictionary<object, CachedScrollListItemPrototype> itemPrototypes = new Dictionary<object, CachedScrollListItemPrototype>();
        private Dictionary<object, string> itemPrefabPathes = new Dictionary<object, string>();

        /// <summary>
        /// Set only when SetComparator receives null, and nothing ever sets it back.
        /// </summary>
        private bool nonSortMode;

        private RectTransform scrollRect;
        private int rowGap;

        public CachedScrollListDataProcessor(CachedScrollListView view)
        {
            this.view = view;
            sortItems = createArray(10);
        }

        public void SetParams(RectTransform scrollRect, int rowGap)
        {
            this.scrollRect = scrollRect;
            this.rowGap = rowGap;
        }

        public void SetComparator(IComparer<object> comparator)
        {
            if (comparator == null)
            {
                nonSortMode = true;
                return;
            }

            sortItems.setComparator(comparator);
        }

        private FastSortArray<object> createArray(int size)
        {
            return new FastSortArray<object>(size, typeof(object));
        }

        /// <summary>
        /// Clears everything, adds all items, then sends one data-changed notice. A duplicate in
        /// source makes Dictionary.Add throw partway, which leaves the earlier items stored and
        /// sends no notice.
        /// </summary>
        public void init(IList source)
        {
            clear();
            
            for (int i = 0; i < source.Count; i++)
            {
                itemPrefabPathes.Add(source[i], view.GetItemPrefabPath(source[i]));

                if (nonSortMode)
                {
                    nonSortItems.Add(source[i]);
                }
                else
                {
                    sortItems.add(source[i]);
                }
                itemPrototypes.Add(source[i], view.GetItemViewPrototype(source[i])); 
            }
            fireTableDataChanged();
        }

        /// <summary>
        /// Only the content height is refreshed, and no row is redrawn.
        /// </summary>
        public void UpdateItemPrototype(object item, CachedScrollListItemPrototype p)
        {
            itemPrototypes[item] = p;
            updateContentHeight();
        }

        /// <summary>
        /// Asks the view for the prefab path and prototype, as init does, and throws on an item
        /// that is already present.
        /// </summary>
        public void AddItem(object item)
        {
            itemPrefabPathes.Add(item, view.GetItemPrefabPath(item));

            if (nonSortMode)
            {
                nonSortItems.Add(item);
            }
            else
            {
                sortItems.add(item);
            }
            itemPrototypes.Add(item, view.GetItemViewPrototype(item));
            fireTableDataChanged();
        }

        public void ResortItems()
        {
            if (nonSortMode)
            {
                return;
            }

            sortItems.resortAll();
            fireTableDataChanged();
        }

        /// <summary>
        /// When the view now picks a different prefab for the item, the item is removed and added
        /// again so its path and prototype are recomputed. Otherwise an unsorted list needs
        /// nothing, while a sorted one repositions the item and refreshes the given row.
        /// </summary>
        public void UpdateItem(object item, int row)
        {
            if (itemPrefabPathes.ContainsKey(item) && itemPrefabPathes[item] != view.GetItemPrefabPath(item))
            {
                RemoveItem(item);
                AddItem(item);
                return;
            }

            if (nonSortMode)
            {
                return;
            }

            sortItems.update(item, row);
            fireTableRowsUpdated(row, row);
        }

        public int GetItemsCount()
        {
            return nonSortMode ? nonSortItems.Count : sortItems.size();
        }

        public void RemoveItem(object item)
        {
            itemPrefabPathes.Remove(item);

            if (nonSortMode)
            {
                nonSortItems.Remove(item);
            }
            else
            {
                sortItems.remove(item);
            }
            itemPrototypes.Remove(item);

            fireTableRowDeleted(getRow(item));
        }

        public int getRow(object item)
        {
            return nonSortMode ? nonSortItems.IndexOf(item) : sortItems.indexOf(item);
        }

        /// <summary>
        /// Returns null for any row outside 0 to count minus 1, including -1.
        /// </summary>
        public object getItem(int row)
        {
            if (row >= 0 && row < (nonSortMode ? nonSortItems.Count : sortItems.size()))
            {
                return nonSortMode ? nonSortItems[row] : sortItems.get(row);
            }

            return null;
        }

        /// <summary>
        /// Clears the view too, but sends no change notice.
        /// </summary>
        public void clear()
        {
            nonSortItems.Clear();
            sortItems.clear();
            view.Clear();
            itemPrototypes.Clear();
            itemPrefabPathes.Clear();
        }

        private void updateContentHeight()
        {
            view.UpdateContentHeight();
        }

        public void fireTableDataChanged()
        {
            view.TableDataChanged();
        }

        public void fireTableRowsUpdated(int firstRow, int lastRow)
        {
            view.TableRowUpdated(firstRow, lastRow);
        }

        public void fireTableRowDeleted(int row)
        {
            view.TableRowDeleted(row);
        }

        /// <summary>
        /// Returns the first item whose end lies past scrollPos minus the padding. With rowGap 10,
        /// rows 100 high and scrollPos 500, item ends are 110, 220 and 330, so the answer is 2, the
        /// first end past 300. The result is -1 when no item reaches that far or the list is empty.
        /// </summary>
        public int GetFirstVisibleItemIndex(int scrollPos, bool verticalAxis)
        {
            int contentPos = 0;

            if (verticalAxis)
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    contentPos += (itemPrototypes[getItem(i)].Height <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Height;
                    if (contentPos > scrollPos - VISIBLE_CONTENT_OFFSET)
                    {
                        return i;
                    }
                }
            }
            else
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    contentPos += (itemPrototypes[getItem(i)].Width <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Width;
                    if (contentPos > scrollPos - VISIBLE_CONTENT_OFFSET)
                    {
                        return i;
                    }
                }    
            }

            return -1;
        }

        /// <summary>
        /// With the same rows, scrollPos 500 and a 400 tall view, the limit is 1100. Item 9 ends at
        /// 1100 and item 10 at 1210, so 9 is returned. An empty list gives -1.
        /// </summary>
        public int GetLastVisibleItemIndex(int scrollPos, bool verticalAxis)
        {
            int contentPos = 0;

            if (verticalAxis)
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    contentPos += (itemPrototypes[getItem(i)].Height <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Height;
                    // Returns the index before the first row that ends past the padded window.
                    // When every row fits, the last index is returned.
                    if (contentPos > scrollPos + scrollRect.rect.height + VISIBLE_CONTENT_OFFSET)
                    {
                        return i - 1;
                    }
                }
            }
            else
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    contentPos += (itemPrototypes[getItem(i)].Width <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Width;
                    if (contentPos > scrollPos + scrollRect.rect.width + VISIBLE_CONTENT_OFFSET)
                    {
                        return i - 1;
                    }
                }    
            }

            return GetItemsCount() - 1;
        }

        /// <summary>
        /// Does the same walk as the two methods above in one pass, except that the row crossing
        /// the bottom limit is added before the loop stops. With the numbers above, this yields
        /// items 2 through 10.
        /// </summary>
        public List<object> GetVisibleItems(int scrollPos, bool verticalAxis)
        {
            int contentPos = 0;
            List<object> visibleItems = new List<object>();

            if (verticalAxis)
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    contentPos += (itemPrototypes[getItem(i)].Height <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Height;
                    if (contentPos > scrollPos - VISIBLE_CONTENT_OFFSET)
                    {
                        visibleItems.Add(getItem(i));
                    }
                    if (contentPos > scrollPos + scrollRect.rect.height + VISIBLE_CONTENT_OFFSET)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    contentPos += (itemPrototypes[getItem(i)].Width <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Width;
                    if (contentPos > scrollPos - VISIBLE_CONTENT_OFFSET)
                    {
                        visibleItems.Add(getItem(i));
                    }
                    if (contentPos > scrollPos + scrollRect.rect.width + VISIBLE_CONTENT_OFFSET)
                    {
                        break;
                    }
                }    
            }

            return visibleItems;
        }

        /// <summary>
        /// Vertical lists grow downward, so y is negative. With rowGap 10 and rows 100 high, the
        /// item at index 2 sits at y = -(110 + 110) - 10 = -230. Horizontal positions use positive
        /// x, and an item not in the list gets the offset after all items.
        /// </summary>
        public Vector2 calcRowLoaction(object item, bool verticalAxis)
        {
            Vector2 position = Vector2.zero;
            
            if (verticalAxis)
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    if (item.Equals(getItem(i)))
                        break;       
                    position.y -= (itemPrototypes[getItem(i)].Height <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Height;
                }
                position.y -= rowGap;
            }
            else
            {
                for (int i = 0; i < GetItemsCount(); i++)
                {
                    if (item.Equals(getItem(i)))
                        break;
                    position.x += (itemPrototypes[getItem(i)].Width <= 0 ? 0 : rowGap) + itemPrototypes[getItem(i)].Width;
                }
                position.x += rowGap;
            }
            
            return position;
        }

        /// <summary>
        /// Only the scrolled axis is filled in, and the other component is 0.
        /// </summary>
        public Vector2 GetItemSize(object item, bool verticalAxis)
        {
            return new Vector2(verticalAxis ? 0 : itemPrototypes[item].Width, verticalAxis ? itemPrototypes[item].Height : 0);
        }

        /// <summary>
        /// Sums size plus gap for each item with a positive size, so three rows of 100 with gap 10
        /// give 330.
        /// </summary>
        public int GetContentSize(bool verticalAxis)
        {
            int res = 0;
            for (int i = 0; i < GetItemsCount(); i++)
            {
                int size = verticalAxis ? itemPrototypes.Get(getItem(i)).Height : itemPrototypes.Get(getItem(i)).Width;
                if (size > 0)
                {
                    res += size + rowGap;
                }
            }

            return res;
        }
    }
}
