using System;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// An image that can show one of a fixed set of sprites, chosen by index or by sprite name.
    /// </summary>
    public class MultiImage : Image
    {
        [SerializeField] private Sprite[] sprites = new Sprite[0];

        public void SetSpriteIndex(int index)
        {
            if (index < 0 || index >= sprites.Length)
            {
                Logger.warn("MultiImage '" + gameObject.name + "': no sprite at index " + index);
                return;
            }
            sprite = sprites[index];
        }

        /// <summary>
        /// The name may carry a file extension (".png"), which is not part of a sprite's name.
        /// </summary>
        public void SetSpriteName(string spriteName)
        {
            int index = IndexOf(spriteName);
            if (index < 0)
            {
                Logger.warn("MultiImage '" + gameObject.name + "': no sprite named " + spriteName);
                return;
            }
            sprite = sprites[index];
        }

        public string[] GetSpritesNames()
        {
            return Array.ConvertAll(sprites, s => s != null ? s.name : null);
        }

        private int IndexOf(string spriteName)
        {
            if (spriteName == null)
            {
                return -1;
            }
            string bare = spriteName.EndsWith(".png") ? spriteName.Substring(0, spriteName.Length - 4) : spriteName;
            for (int i = 0; i < sprites.Length; i++)
            {
                if (sprites[i] != null && (sprites[i].name == spriteName || sprites[i].name == bare))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
