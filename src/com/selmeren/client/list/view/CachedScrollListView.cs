using System;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using selmeren.client.list.view;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.view
{
    /// <summary>
    /// A generic Cached Scroll List view for large lists (such as the buddy list).  
    /// </summary>
    public abstract class CachedScrollListView : InternalDialog3D
    {
        /// <summary>
        /// Default width of an item, if not overriden in the prefab
        /// </summary>
        const int DEFFAULT_ITEM_WIDTH = 70;
        /// <summary>
        /// Default height of an item, if not overridden in the prefab
        /// </summary>
        const int DEFFAULT_ITEM_HEIGHT = 70;

        /// <summary>
        /// Outer wrapper that is the UI.ScrollRect prefab from Unity.  Used to set our viewable window in a resizable manner across devices
        /// </summary>
        /// <value>The scroll.</value>
        [SerializeField] protected ScrollRect scroll;
        /// <summary>
        /// Inner wrapper.  Contains all rows.  Its size is the size of the whole scrollable content.
        /// </summary>
        /// <value>The row container.</value>
        [SerializeField] protected GameObject rowContainer;
        /// <summary>
        /// How much spacing to put between the rows.
        /// </summary>
        /// <value>The row gap.</value>
        [SerializeField] protected int rowGap;
        /// <summary>
        /// Determines whether the scrollview uses a vertical axis.  If we use horizontal axis (as opposed to vertical), x and y dimensions are swapped.
        /// </summary>
        /// <value><c>true</c> if verticalAxis; otherwise, <c>false</c>.</value>
        [SerializeField] protected bool verticalAxis;

        /// <summary>
        /// Processor that tracks information for our scrollable list
        /// </summary>
        /// <value>The processor.</value>
        CachedScrollListDataProcessor processor;

        /// <summary>
        /// The CachedScrollList presenter that gets our data.  Done at start, stored here for access
        /// </summary>
        /// <value>The presenter.</value>
        CachedScrollList presenter;

        /// <summary>
        /// The RectTransform of the scroll view, our viewable window.
        /// </summary>
        private RectTransform scrollRect;

        /// <summary>
        /// Caches the prefab path -> model.  So we can instantiate a list of a certain type later.
        /// </summary>
        /// <value>The prefab models.</value>
        private Dictionary<string, GameObject> prefabModels = new Dictionary<string, GameObject>();


        /// <summary>
        /// Visible rows for the current scroll position that are being shown to the user.
        /// </summary>
        /// <value>The visible row views.</value>
        public Dictionary<object, CachedScrollListItemView> VisibleRowViews
        {
            get => visibleRowViews;
            set => visibleRowViews = value;
        }

        /// <summary>
        /// Views of the rows that are currently shown to the user, keyed by their item.
        /// </summary>
        private Dictionary<object, CachedScrollListItemView> visibleRowViews = new Dictionary<object, CachedScrollListItemView>();
        /// <summary>
        /// A second dictionary that RenderItems fills and then swaps with visibleRowViews, so no
        /// new dictionary is allocated on each scroll.
        /// </summary>
        private Dictionary<object, CachedScrollListItemView> visibleRowViewsNew = new Dictionary<object, CachedScrollListItemView>();
        /// <summary>
        /// Released row views that can be used again, keyed by their prefab path.
        /// </summary>
        private readonly Dictionary<string, Stack<CachedScrollListItemView>> viewsCache = new Dictionary<string, Stack<CachedScrollListItemView>>();
        /// <summary>
        /// Gets the prefab path of the row for an item
        /// </summary>
        /// <param name="item">The item in the list</param>
        /// <returns>Path to the prefab to use for the item</returns>
        public abstract string GetItemPrefabPath(object item);
        protected CachedScrollListView() { }
        public static CachedScrollListView Create()
        {
            return null;
        }

        /// <summary>
        /// Initializes this scroll view with a processor and presenter (views should always have one of these)
        /// </summary>
        /// <param name="processor">Processor that tracks information for our scrollable list.  Used to get data (rows etc) and as callbacks for dragging (scroll)</param>
        /// <param name="presenter">The CachedScrollList presenter that gets our data.  Done at start, stored here for access</param>
        public virtual void Init(CachedScrollListDataProcessor processor, CachedScrollList presenter)
        {
            this.processor = processor;
            this.presenter = presenter;

            //Calculate our viewable window
            scrollRect = scroll.transform as RectTransform;
            // The processor needs the viewport and gap before any visible-item query, so Init must
            // run before the first scroll or refresh.
            processor.SetParams(scrollRect, rowGap);


            //Anytime the scroll position changes, update the rows being shown to the user
            scroll.onValueChanged.AddListener((Vector2 vec2) => {
                UpdateVisibleRows();
            });

            //Anytime the size of the scroll view changes, we also must update the rows being shown to the user
            var scrollListDimensionChangedListener = scroll.gameObject.AddComponent<CahcedScrollListDimensionsChanged>();
            scrollListDimensionChangedListener.onSizeChanged += () =>
            {
                UpdateVisibleRows();
            };
        }


        /// <summary>
        /// Gets a model (cached prototype) for use in spawning a CachedScrollListItemView for rendering, using the prefab path as the key and caching
        /// to a prefabModels dictionary.
        /// </summary>
        /// <returns>The item view prototype.</returns>
        /// <param name="item">Item view prototype.</param>
        public CachedScrollListItemPrototype GetItemViewPrototype(object item)
        {
            // Prefabs are loaded once per path and kept; GetCachedRowView and
            // CreateCacheableRowView rely on this having run for the item's path.
            string prefabPath = GetItemPrefabPath(item);
            if (!prefabModels.ContainsKey(prefabPath))
            {
                GameObject model = Env.LoadPrefab(prefabPath);
                prefabModels.Add(prefabPath, model);
            }
            return createItemViewPrototype(prefabModels[prefabPath]);
        }


        /// <summary>
        /// Creates a model from the passed in prefab
        /// </summary>
        /// <returns>The item view prototype.</returns>
        /// <param name="model">The prefab to create the prototype for.</param>
        private CachedScrollListItemPrototype createItemViewPrototype(GameObject model)
        {
            CachedScrollListItemPrototype prototype;
            prototype = new CachedScrollListItemPrototype();
            LayoutElement layoutElement = model.GetComponent<LayoutElement>();
            // A LayoutElement is required on the model. Unity uses -1 for an unset min size, so a
            // negative value falls back to 70; for example, minHeight -1 gives Height 70.
            prototype.Width = layoutElement.minWidth >= 0 ? (int)layoutElement.minWidth : DEFFAULT_ITEM_WIDTH;
            prototype.Height = layoutElement.minHeight >= 0 ? (int)layoutElement.minHeight : DEFFAULT_ITEM_HEIGHT;

            return prototype;
        }
        /// <summary>
        /// Updates the size of a view and its model, in case the item (row) in the list grew (for rendering purposes)
        /// </summary>
        /// <param name="item">Item passed in to update.</param>
        /// <param name="view">View containing the item that should be updated, in this case value is the item</param>
        public void UpdateItemPrototype(object item, CachedScrollListItemView view)
        {
            // The prototype is measured from the live row's LayoutElement, so the row must set its
            // min size before this is called.
            processor.UpdateItemPrototype(item, createItemViewPrototype(view.gameObject));
        }

        public virtual void UpdateVisibleRows()
        {
            RenderItems(processor.GetVisibleItems(ScrollPosition(), verticalAxis));
        }

        /// <summary>
        /// The scroll position along the list's axis: the content's anchored y for a vertical
        /// axis, and its negated x for a horizontal one.
        /// </summary>
        private int ScrollPosition()
        {
            return Mathf.RoundToInt(verticalAxis ? scroll.content.anchoredPosition.y : -scroll.content.anchoredPosition.x);
        }

        public T GetPresenter<T>() where T : CachedScrollList
        {
            return (T)presenter;
        }

        /// <summary>
        /// Takes visible items and assigns a view to each item then loads caches it in visibleRowViews.  If an item
        /// is no longer in view, it is removed from visibleRowViews.  This function is used as a callback regardless
        /// of whether you are scrolling up or scrolling down.
        /// </summary>
        /// <param name="visibleItems">Visible items.</param>
        private void RenderItems(List<object> visibleItems)
        {
            // Keyed by the index in visibleItems so each new item keeps its position in the
            // visible order.
            var newVisibleItems = new Dictionary<int, object>();

            for (int i = 0; i < visibleItems.Count;i++)
            {
                //If we find the visible item in our cached rendered list, keep its view, otherwise
                //take note of the item as these new entries are just going to be added.
                if (visibleRowViews.ContainsKey(visibleItems[i]))
                {
                    var renderer = visibleRowViews[visibleItems[i]];
                    visibleRowViewsNew[visibleItems[i]] = renderer;
                    // Removing matched items leaves only the rows that scrolled out in
                    // visibleRowViews for the release loop below.
                    visibleRowViews.Remove(visibleItems[i]);
                }
                else
                {
                    newVisibleItems[i] = visibleItems[i];
                }
            }


            //Releasing the rows that are no longer visible
            var oldVisibleItems = VisibleRowViews.ToList();
            for (int i = 0; i < oldVisibleItems.Count; i++)
            {
                ReleaseRowView(oldVisibleItems[i].Value);
            }

            var tmpNewVisibleItems = newVisibleItems.ToList();
            //If we have new entries, render them (the ones that weren't matched above).
            for (int i = 0; i < tmpNewVisibleItems.Count; i++)
            {
                var item = tmpNewVisibleItems[i];
                var renderer = GetRowRenderer(item.Value);

                // This runs once for each new row; the content size does not depend on the row.
                UpdateContentHeight();

                visibleRowViewsNew[item.Value] = renderer;
                (rowContainer.transform as RectTransform).AddChildAndReset(renderer.RectTransform, verticalAxis ? AnchorVertical.TOP : AnchorVertical.SETWIDTH, verticalAxis ? AnchorHorizontal.SETHEIGHT : AnchorHorizontal.LEFT);
                // UpdateInfo runs after the row is attached, so rows that read their layout see
                // the container.
                renderer.UpdateInfo(item.Value);
            }
            // Everything left here was already released, and after the swap this emptied
            // dictionary is the next scratch dictionary.
            visibleRowViews.Clear();

            //Swapping the visible row (prefab) views with the new ones we just created for rendering the content
            var tmp = visibleRowViews;
            visibleRowViews = visibleRowViewsNew;
            visibleRowViewsNew = tmp;

            //Place every visible row at its position and size
            oldVisibleItems = VisibleRowViews.ToList();
            // Reused rows are placed again too, because deletes or size changes can move items
            // that stay visible.
            for (int i = 0; i < oldVisibleItems.Count; i++)
            {
                var entry = oldVisibleItems[i];
                UpdateRowLocation(entry.Key);
            }
        }

        /// <summary>
        /// Update the location of the row (x,y)(anchored position) and row size (sizeDelta).
        /// </summary>
        /// <param name="item">Item whose position and height/width should be updated.</param>
        private void UpdateRowLocation(object item)
        {
            visibleRowViews[item].RectTransform.anchoredPosition =
                processor.calcRowLoaction(item, verticalAxis);

            visibleRowViews[item].RectTransform.sizeDelta =
                processor.GetItemSize(item, verticalAxis);
        }

        /// <summary>
        /// Updates the size of the container holding all the rows; used to resize UI's in scrollview.  Called when the entire list changes
        /// (such as when moving from Universal, View, Friends, Pending tabs).
        /// </summary>
        public void UpdateContentHeight()
        {
            if (verticalAxis)
            {
                (rowContainer.transform as RectTransform).SetHeight(processor.GetContentSize(verticalAxis));
            }
            else
            {
                (rowContainer.transform as RectTransform).SetWidth(processor.GetContentSize(verticalAxis));
            }
        }

        /// <summary>
        /// Gets the row renderer.
        /// </summary>
        /// <returns>The row renderer.</returns>
        /// <param name="item">Item (object) that we want the rendered view for.</param>
        protected virtual CachedScrollListItemView GetRowRenderer(object item)
        {
            return GetCachedRowView(item);
        }

        private CachedScrollListItemView GetCachedRowView(object item)
        {
            // Uses the same path key as PrefabPath, so stacks match the prefab the view was made
            // from.
            if (!viewsCache.ContainsKey(GetItemPrefabPath(item)))
            {
                viewsCache.Add(GetItemPrefabPath(item), new Stack<CachedScrollListItemView>());
            }
            if (viewsCache[GetItemPrefabPath(item)].Count > 0)
            {
                return viewsCache[GetItemPrefabPath(item)].Pop();
            }

            // A fresh row is only made when its path's stack is empty; Init runs only here, so
            // listeners are added once per instance.
            return CreateCacheableRowView(item);
        }

        private CachedScrollListItemView CreateCacheableRowView(object item)
        {
            //is instantiable
            var go = Instantiate(prefabModels[GetItemPrefabPath(item)]);
            //we use go active in the view, so its better to set the active after the call
            go.SetActive(true);

            var rowView = go.GetComponent<CachedScrollListItemView>();

            rowView.Init(item, this);
            return rowView;
        }

        /// <summary>
        /// Releases the row view from the parent (container for rows), using SetParent to NULL to take it out, resetting it
        /// and putting it in the cache.
        /// </summary>
        /// <param name="item">Item (row)</param>
        private void ReleaseRowView(CachedScrollListItemView item)
        {
            // Rows that are not cacheable are destroyed instead of being reset and cached.
            if (item.isCacheable)
            {
                // Passing false keeps the local layout values instead of changing them to keep the
                // world position.
                item.transform.SetParent(null, false);
                item.Reset();

                if (!viewsCache.ContainsKey(item.PrefabPath))
                {
                    viewsCache.Add(item.PrefabPath, new Stack<CachedScrollListItemView>());
                }

                viewsCache[item.PrefabPath].Push(item);
            }
            else
            {
                UnityEngine.Object.Destroy(item.gameObject);
            }
        }

        /// <summary>
        /// Called whenever the list data changed, so list needs to be refreshed.
        /// Do full refresh.
        /// </summary>
        public void TableDataChanged()
        {
            UpdateVisibleRows();
            UpdateContentHeight();
        }

        /// <summary>
        /// Handles when a row information is updated, such as name, avatar or online/game status
        /// Apply to visible rows.  Avoids full refresh as much as possible.
        /// </summary>
        /// <param name="firstRow">First row that needs a refresh / was updated.</param>
        /// <param name="lastRow">Last row that needs a refresh / was updated.</param>
        public void TableRowUpdated(int firstRow, int lastRow)
        {
            // The copy is only used to check that something is shown; with no visible rows,
            // nothing is done.
            var viewsList = VisibleRowViews.ToList();

            if (viewsList.Count > 0)
            {
                // The loop runs from the lower of the first visible index and firstRow to the
                // higher of the last visible index and lastRow, so updated rows off screen are
                // also visited; for example, visible 5..9 with rows 2..3 visits 2..9.
                var i = Math.Min(processor.GetFirstVisibleItemIndex(ScrollPosition(), verticalAxis), firstRow);
                while (i <= Math.Max(processor.GetLastVisibleItemIndex(ScrollPosition(), verticalAxis), lastRow))
                {
                    var item = processor.getItem(i);
                    if (item != null)
                    {
                        var view = CollectionsExtensions.Get(visibleRowViews, item);
                        if (view != null)
                        {
                            UpdateRowLocation(item);
                            view.UpdateInfo(item);
                        }
                        else
                        {
                            // An item with no view triggers one full render and height update,
                            // then the loop stops because rows after it are refreshed by that
                            // render.
                            UpdateVisibleRows();
                            UpdateContentHeight();
                            break;
                        }
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Handles deleted rows.  If the deleted row is not below the viewable range, the visible rows are updated.
        /// The content height is updated in any case.
        /// </summary>
        /// <param name="row">The index of the deleted row in the list</param>
        public void TableRowDeleted(int row)
        {
            var viewsList = VisibleRowViews.ToList();
            if ((viewsList.Count) > 0)
            {
                // The position is offset by one pixel before finding the last visible index;
                // deletes past that index only change the content size.
                if (row <= processor.GetLastVisibleItemIndex(ScrollPosition() + 1,
                        verticalAxis))
                {
                    UpdateVisibleRows();
                }
            }

            UpdateContentHeight();
        }

        /// <summary>
        /// Forces a clean up of the visible rows and caches.  Causes a removal with Destroy.
        /// </summary>
        public virtual void Clear()
        {
            // Visible rows are destroyed whether or not they are cacheable.
            List<KeyValuePair<object, CachedScrollListItemView>> visibles = VisibleRowViews.ToList();

            for (int i = 0; i < visibles.Count; i++)
            {
                UnityEngine.Object.Destroy((visibles[i].Value).gameObject);
            }

            visibleRowViews.Clear();

            List<KeyValuePair<string, Stack<CachedScrollListItemView>>> cachedViews = viewsCache.ToList();
            for (int i = 0; i < cachedViews.Count; i++)
            {
                var entry = cachedViews[i];
                if (entry.Value.Count > 0)
                {
                    while (cachedViews[i].Value.Count > 0)
                    {
                        var entry2 = cachedViews[i];
                        UnityEngine.Object.Destroy(
                              (entry2.Value.Pop()).gameObject);
                    }
                }
            }

            // The prefab models are kept, so rows can be created again after Clear without
            // reloading.
            viewsCache.Clear();
        }
    }
}
