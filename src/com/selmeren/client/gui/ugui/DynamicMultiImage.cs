using System.Collections.Generic;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// An image that can show one of a set of sprites, loaded from Resources only when first
    /// shown. The set is a list of resource paths; a sprite is named by the last part of its
    /// path.
    /// </summary>
    public class DynamicMultiImage : Image
    {
        [SerializeField] protected string[] spritePaths = new string[0];

        private readonly Dictionary<int, Sprite> loaded = new Dictionary<int, Sprite>();

        public int NumberOfSprites
        {
            get { return spritePaths.Length; }
        }

        public void SetSpriteIndex(int index)
        {
            if (index < 0 || index >= spritePaths.Length)
            {
                Logger.warn("DynamicMultiImage '" + gameObject.name + "': no sprite at index " + index);
                return;
            }
            Sprite s;
            if (!loaded.TryGetValue(index, out s) || s == null)
            {
                s = LoadSprite(spritePaths[index]);
                loaded[index] = s;
            }
            sprite = s;
        }

        public void SetSpriteName(string spriteName)
        {
            int index = GetSpritesNames().IndexOf(spriteName);
            if (index < 0)
            {
                Logger.warn("DynamicMultiImage '" + gameObject.name + "': no sprite named " + spriteName);
                return;
            }
            SetSpriteIndex(index);
        }

        public List<string> GetSpritesNames()
        {
            List<string> names = new List<string>(spritePaths.Length);
            foreach (string path in spritePaths)
            {
                names.Add(path == null ? null : path.Substring(path.LastIndexOf('/') + 1));
            }
            return names;
        }

        protected virtual Sprite LoadSprite(string path)
        {
            return Resources.Load<Sprite>(path);
        }
    }
}
