/*
 * Global lookup of sprites by name, kept in three separate groups set in the inspector. Awake
 * turns each array into a dictionary keyed by sprite name. The static getters read those
 * dictionaries through the last constructed instance, so lookups work only after that instance's
 * Awake has run.
 */
using com.selmeren.util.support;
using System.Collections.Generic;
using UnityEngine;

namespace com.selmeren.client.gui.ugui
{
    public class SpriteManager : MonoBehaviour
    {
        [SerializeField] private Sprite[] regularSmiles;
        private Dictionary<string, Sprite> regularSmilesCache;

        [SerializeField] private Sprite[] specIcons;
        private Dictionary<string, Sprite> specIconsCache;

        [SerializeField] private Sprite[] sprites;
        private Dictionary<string, Sprite> spritesCache;

        private static SpriteManager instance;

        /// <summary>
        /// The static instance is set in the constructor rather than in Awake, and any later
        /// SpriteManager replaces the earlier one.
        /// </summary>
        protected SpriteManager()
        {
            instance = this;
        }

        private void Awake()
        {
            CreateCache(regularSmiles, out regularSmilesCache);
            CreateCache(specIcons, out specIconsCache);
            CreateCache(sprites, out spritesCache);
        }

        /// <summary>
        /// Sprite names become keys, so two sprites with the same name in one array make
        /// Dictionary.Add throw and stop Awake from building the caches after it.
        /// </summary>
        private void CreateCache(Sprite[] source, out Dictionary<string, Sprite> cache)
        {
            cache = new Dictionary<string, Sprite>(source.Length);
            foreach (var sprite in source)
            {
                cache.Add(sprite.name, sprite);
            }
        }

        public static Sprite GetRegularSmile(string name)
        {
            return instance.regularSmilesCache.Get(name);
        }

        public static Sprite GetSpecIcon(string name)
        {
            return instance.specIconsCache.Get(name);
        }

        public static Sprite GetSprite(string name)
        {
            return instance.spritesCache.Get(name);
        }
    }
}
