/*
 * Base panel that hands out its own RectTransform. The component is looked up once and then kept,
 * and RequireComponent guarantees the lookup finds one.
 */
using System;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.gui.ugui
{
    [RequireComponent(typeof(RectTransform))]
    public class RectTransformPanel : MonoBehaviour, IView
    {
        /// <summary>
        /// Kept out of serialization so the cached reference is always filled lazily at run time.
        /// </summary>
        [NonSerialized]
        protected RectTransform rectTransform;

        public virtual RectTransform RectTransform
        {
            get { return rectTransform ?? (rectTransform = GetComponent<RectTransform>()); }
        }
    }
}
