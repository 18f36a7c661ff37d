/*
 * Base for the phone segment views: each supplies Label, the Unity object a paragraph view lays
 * out, typed as object since it may be a Graphic or an animated smile view.
 */
#region

using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.geom;
using UnityEngine;
using UnityEngine.UI;
using Color = UnityEngine.Color;

#endregion

namespace com.selmeren.client.content.chat.textpane.view
{
    public abstract class AbstractSegmentViewPhone: ISegmentView
    {
        public abstract object Label { get; }
    }
}
