using com.selmeren.client.gui.ugui;
using com.selmeren.client.list.view;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace selmeren.client.list.view
{
    /// <summary>
    /// A cached scrolling list item view.  Works with the CachedScrollListView to spawn prefabs (rows) of a certain item using the item's prefab path as
    /// the name in the resource lookup
    /// </summary>
    public class CachedScrollListItemView : RectTransformPanel
    {
        /// <summary>
        /// The prefab path.  This is the path we use to create this row.
        /// </summary>
        /// <value>The prefab path.</value>
        public string PrefabPath { get; private set; }

        /// <summary>
        /// Determines whether this instance is cacheable.  If so, we cache the rows for when they are no longer visible to use them again.
        /// </summary>
        [SerializeField] public bool isCacheable = true;

        /// <summary>
        /// Called when a row is released to the cache, before it is reused for another item;
        /// derived rows clear per-item state here.
        /// </summary>
        public virtual void Reset()
        {
        }

        /// <summary>
        /// Init via the specified item and parent.
        /// </summary>
        /// <param name="item">The item we are rendering (see derived class versions).</param>
        /// <param name="parent">The parent list into which we are rendering this row.</param>
        public virtual void Init(object item, CachedScrollListView parent)
        {
            // The path is stored so that ReleaseRowView can return the view to the cache stack for
            // the same prefab.
            PrefabPath = parent.GetItemPrefabPath(item);
        }
        /// <summary>
        /// Updates the rendering information of this row.  Called via the renderer.
        /// </summary>
        /// <param name="item">The item we are rendering, mutable if it changes.</param>
        public virtual void UpdateInfo(object item)
        {
        }
    }
}
