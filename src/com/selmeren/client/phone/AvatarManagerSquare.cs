/*
 * Packs square avatar images into one shared texture atlas laid out as a grid of cells, each
 * avatarWidth pixels square with a 2-pixel gap. ApplyAvatar reuses the cell already holding a
 * name, or else claims an empty cell, or else recycles one whose Beacon reference Target is null.
 * In each of those last two cases it points the image at the cell at once and starts a coroutine
 * that downloads the picture into that region. nameCache holds the lowercase names of the occupied
 * cells and must stay in step with entries. Downloads are throttled so that at most two run at a
 * time.
 */
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Color = UnityEngine.Color;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.phone {
    public sealed class AvatarManagerSquare {

        /// <summary>
        /// Single atlas for every avatar, with no mipmaps; each cell is a sub-rectangle of it.
        /// </summary>
        private readonly Texture2D texture;
        private readonly DefaultKeySet.AvatarSize avatarSize;
        private readonly int avatarWidth;
        /// <summary>
        /// Cell pitch in pixels; the extra 2 pixels leave a gap between neighbouring avatars.
        /// </summary>
        private readonly int avatarWidthPlusGap;
        /// <summary>
        /// One fully transparent block of avatarWidth squared pixels, used to wipe a recycled cell.
        /// </summary>
        private readonly Color[] clearColor;

        /// <summary>
        /// Indexed [row, column]; a null slot has never been used.
        /// </summary>
        private readonly Entry[,] entries;

        /// <summary>
        /// Lowercase names of every occupied cell, giving a case-insensitive lookup without
        /// scanning the grid.
        /// </summary>
        private readonly HashSet<string> nameCache = new HashSet<string>();

        /// <summary>
        /// # of active image load coroutines. This is limited in attempt
        /// to prevent STATUS 429 network connections issues
        /// </summary>
        private int activeCoroutines;

        /// <summary>
        /// Creates a new AvatarManager with a certain texture size. The bigger the texture, the more avatars can be
        /// loaded (but also the used memory by the texture increases).
        /// All avatars must be square and have the same size.
        /// </summary>
        /// <param name="textureSize">Width/Height of the texture </param>
        /// <param name="size">size of avatar images</param>
        public AvatarManagerSquare(int textureSize, DefaultKeySet.AvatarSize size) {
            // A cell uses one width for both axes, so non-square sizes are rejected.
            if (size.getWidth() != size.getHeight()) {
                throw new ArgumentException(size + " isn't square!");
            }
            texture = new Texture2D(textureSize, textureSize, TextureFormat.ARGB32, false);
            // Point filtering samples exact texels, with no interpolation between them.
            texture.filterMode = FilterMode.Point;
            avatarSize = size;
            avatarWidth = size.getWidth();
            avatarWidthPlusGap = avatarWidth + 2;
            clearColor = new Color[avatarWidth * avatarWidth];
            Color c = new Color(0, 0, 0, 0);
            for (int i = 0; i < clearColor.Length; i++) {
                clearColor[i] = c;
            }
            // Example: textureSize 512 and avatar width 48 give a pitch of 50, so a 10x10 grid of
            // 100 cells; the last 12 pixels on each axis stay unused.
            entries = new Entry[textureSize / avatarWidthPlusGap, textureSize / avatarWidthPlusGap];
        }

        public void ApplyAvatar(AvatarImageSquare image, string name, int avatarVersion) {
            LockEntry(image, name, avatarVersion);
        }

        /// <summary>
        /// The first phase reuses the existing cell for the name; the second phase scans for a free
        /// or reclaimable cell.
        /// </summary>
        private void LockEntry(AvatarImageSquare image, string name, int avatarVersion = -1) {
            int height = entries.GetLength(0);
            int width = entries.GetLength(1);
            // A nameCache miss skips the grid scan for an existing cell.
            if (IsCached(name)) {
                for (int y = 0; y < height; ++y) {
                    for (int x = 0; x < width; ++x) {
                        Entry e = entries[y, x];
                        if (e != null && e.name.EqualsIgnoreCase(name)) {
                            int off_x = x * avatarWidthPlusGap;
                            int off_y = y * avatarWidthPlusGap;
                            // The entry outlived its Beacon, so a new one is installed to mark the
                            // cell as in use again; the pixels are still there, so nothing is
                            // downloaded.
                            if (e.beacon.Target == null) {
                                e.beacon.Target = new Beacon();
                            }
                            image.Init(name, e.beacon.Target, texture, avatarWidth, off_x, off_y);
                            return;
                        }
                    }
                }
            }
            // Mode 0 accepts only never-used cells and mode 1 also takes cells whose Beacon is
            // gone, so empty cells are always preferred. If the grid is full and every Beacon is
            // still alive, the method returns without initializing the image.
            for (int mode = 0; mode < 2; ++mode) {
                bool recycle = mode == 1;
                for (int y = 0; y < height; ++y) {
                    for (int x = 0; x < width; ++x) {
                        Entry e = entries[y, x];
                        if (e == null || (recycle && e.beacon.Target == null)) {
                            int off_x = x * avatarWidthPlusGap;
                            int off_y = y * avatarWidthPlusGap;
                            if (e != null) {
                                // The evicted name must leave nameCache, or IsCached would report
                                // it and the first phase would find no entry for it.
                                nameCache.Remove(e.name.ToLowerInvariant());
                                // clear texture at the position
                                texture.SetPixels(off_x, off_y, avatarWidth, avatarWidth, clearColor);
                                // The cleared cell is uploaded now, so the old avatar does not
                                // show while the new download is pending.
                                texture.Apply();
                            }
                            Beacon beacon;
                            e = new Entry(name, beacon = new Beacon());
                            entries[y, x] = e;
                            nameCache.Add(name.ToLowerInvariant());
                            image.Init(name, beacon, texture, avatarWidth, off_x, off_y);
                            // The image is bound to the cell before the pixels arrive; it shows
                            // the empty cell until loadFromWWW writes into it.
                            Env.StartCoroutine(loadFromWWW(name, avatarVersion, off_x, off_y));
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true while six or fewer names are cached; it counts names only and says nothing
        /// about which ones.
        /// </summary>
        public bool IsVirgin() {
            // root avatar was cached plus some
            // avatars in buddies, that can be in
            // their numbers dozens, up to 100,
            // so it is safer to check for range, only
            return nameCache.Count <= 6;
        }

        /// <summary>
        /// Matches case-insensitively because both sides are lowercased.
        /// </summary>
        public bool IsCached(string name) {
            return nameCache.Contains(name.ToLowerInvariant());
        }

        /// <summary>
        /// Re-downloads the player's current avatar version into the cell it already holds; the old
        /// pixels remain until the new ones are written. Uncached players are ignored.
        /// </summary>
        public void ReplaceAvatar(BasicPlayer player) {
            int height = entries.GetLength(0);
            int width = entries.GetLength(1);
            if (IsCached(player.getName())) { 
                for (int y = 0; y < height; ++y) {
                    for (int x = 0; x < width; ++x) {
                        Entry e = entries[y, x];
                        if (e != null && e.name.EqualsIgnoreCase(player.getName())) {
                            int off_x = x * avatarWidthPlusGap;
                            int off_y = y * avatarWidthPlusGap;
                            Env.StartCoroutine(loadFromWWW(player.getName(), player.getAvatarVersion(), off_x, off_y));
                            return;
                        }
                    }
                }
            }
        }

        private IEnumerator loadFromWWW(string name, int avatarVersion, int x, int y) {
            // Coroutines run one at a time on the main thread, so the count is checked and
            // incremented in the same step and at most two downloads are active.
            while (activeCoroutines > 1) {
                yield return null;
            }
            ++activeCoroutines;
            string path = Client.GetAvatarUrlPath(name, avatarSize, avatarVersion);
            WWW www = new WWW(path);
            yield return www;
            // The slot is released before the image is processed, so a waiting coroutine can start
            // on its next resume.
            --activeCoroutines;
            if (string.IsNullOrEmpty(www.error)) {
                // The 4x4 size is only a starting size; LoadImageIntoTexture resizes the texture
                // to the downloaded image.
                Texture2D tex = new Texture2D(4, 4, TextureFormat.ARGB32, false);
                www.LoadImageIntoTexture(tex);
                // An 8x8 result is logged as a broken image and not copied.
                if (tex.width == 8 && tex.height == 8) {
                    Logger.warn("Failed to download avatar icon '" + name + "'. Path = " + path + ", error: broken image");
                }
                else {
                    // Only an exact avatarWidth square is copied; any other size is logged and the
                    // cell keeps its current pixels.
                    if (tex.width == avatarWidth && tex.height == avatarWidth) {
                        texture.SetPixels(x, y, avatarWidth, avatarWidth, tex.GetPixels());
                        texture.Apply();
                    }
                    else {
                        Logger.warn("Wrong avatar size for '" + name + "'. Path = " + path + ", expected: " + avatarSize + "x" + avatarSize + ", downloaded: " + tex.width + "x" + tex.height);
                    }
                }
                // The temporary texture is destroyed whichever size branch ran, because its pixels
                // have already been copied or discarded.
                UnityEngine.Object.Destroy(tex);
            } else {
                Logger.warn("Failed to download avatar icon '" + name + "'. Path = " + path + ", error: " + www.error);
            }
            www.Dispose();
        }

        /// <summary>
        /// Empty marker object; the cell counts as in use for as long as its entry's reference
        /// still resolves to it.
        /// </summary>
        public sealed class Beacon { }

        /// <summary>
        /// Pairs the name a cell was claimed for with the reference to that cell's Beacon.
        /// </summary>
        public sealed class Entry {

            public readonly String name;
            public readonly com.selmeren.util.WeakReference<Beacon> beacon;

            public Entry(String name, com.selmeren.util.WeakReference<Beacon> beacon) {
                this.name = name;
                this.beacon = beacon;
            }
        }
    }
}
