/*
 * Image subclass for spec icons that carries a size choice, which defaults to smallextra. It
 * reports its preferred size as its minimum size, so layout groups do not shrink the icon below
 * its preferred width and height.
 */
using com.selmeren.client.data;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    public class SpecIconImage: Image 
    {
        [SerializeField] private DefaultKeySet.SpecIconSize size = DefaultKeySet.SpecIconSize.smallextra;

        public DefaultKeySet.SpecIconSize Size
        {
            get { return size; }
        }

        public override float minHeight
        {
            get { return preferredHeight; }
        }

        public override float minWidth
        {
            get { return preferredWidth; }
        }
    }
}
