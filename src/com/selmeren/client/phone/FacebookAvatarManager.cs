/*
 * Downloads avatar images by URL into one texture per path and caches them in a static dictionary
 * shared by all callers. Each image is bound to the whole texture with a fixed size of 50 at
 * offset 0,0. Downloads wait while two are already running, and Clear destroys every cached
 * texture and empties the cache.
 */
using com.selmeren.client.gui.ugui;
using System.Collections.Generic;
using UnityEngine;
using com.selmeren.util;
using System.Collections;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.phone {
    public class FacebookAvatarManager {
        // textures loaded by path
        public static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        /// <summary>
        /// Number of downloads in progress; loadFromWWW keeps it at two or fewer.
        /// </summary>
        private static int activeCoroutines;

        public static void ApplyAvatar(AvatarImageSquare image, string path) {
            // A cached path is bound immediately, without a download.
            if (textures.ContainsKey(path)) {
                image.Init(path, null, textures[path], 50, 0, 0);
            }
            else {
                Env.GetClient().parentBehaviour.StartCoroutine(loadFromWWW(path, image));
            }
        }

        private static IEnumerator loadFromWWW(string path, AvatarImageSquare image) {
            while (activeCoroutines > 1) {
                yield return null;
            }
            ++activeCoroutines;
            WWW www = new WWW(path);
            yield return www;
            --activeCoroutines;
            // Another coroutine may have finished the same path while this one waited, so its
            // texture is reused; this also avoids a duplicate key in Add, which would throw.
            if (textures.ContainsKey(path)) {
                if (image != null) {
                    image.Init(path, null, textures[path], 50, 0, 0);
                }
                www.Dispose();
                yield break;
            }
            if (string.IsNullOrEmpty(www.error)) {
                Texture2D tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
                // The texture is cached before the pixels load; a failed download adds no entry,
                // so a later call retries.
                textures.Add(path, tex);
                www.LoadImageIntoTexture(tex);
                if (image != null) {
                    image.Init(path, null, tex, 50, 0, 0);
                }
            } else {
                Logger.warn("Failed to download avatar icon. Path = " + path + ", error: " + www.error);
            }
            www.Dispose();
        }

        public static void Clear() {
            foreach (var item in textures) {
                GameObject.Destroy(item.Value);
            }
            textures.Clear();
        }
    }
}
