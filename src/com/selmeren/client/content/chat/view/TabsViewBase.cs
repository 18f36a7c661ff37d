/*
 * Panel that exposes inspector-assigned tab toggles, their toggle group and icon images, with no
 * behavior of its own.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.chat.view
{
    public sealed class TabsViewBase : RectTransformPanel
    {
        [SerializeField] public Toggle[] toggles;
        [SerializeField] public ToggleGroup group;

        [SerializeField] public MultiImage[] icons;
    }
}
