/*
 * Caches achievements received from the server, and their textures, for the client. set fills two
 * maps keyed by id: one with every achievement, and one limited to achievements whose games bit
 * matches the running game. The query methods read one of these maps, filter it, and return a new
 * dictionary or a list sorted by id, so callers can't alter the cache. Images are created blank on
 * first request and filled later by a download coroutine.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using com.selmeren.util;
using com.selmeren.util.support;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using System.Text;
using com.selmeren.client.gui.ugui;

using Logger = com.selmeren.util.Logger;


namespace com.selmeren.client.data.achiev {

    public class Achievements {
        /// <summary>
        /// Only achievements whose games bit for the client's game_id was set in some pack passed
        /// to set.
        /// </summary>
        private readonly Dictionary<int, Achievement> achievs;
		/// <summary>
		/// Every achievement received, whatever its games; update writes only here.
		/// </summary>
		private readonly Dictionary<int, Achievement> achievsAll;
		/// <summary>
		/// Keyed by image id and size; each entry is created blank and filled later by loadImage.
		/// </summary>
		private readonly Dictionary<string, Texture2D> images;
	
		public Achievements() {
			this.achievsAll = new Dictionary<int, Achievement>();
			this.achievs = new Dictionary<int, Achievement>();
			this.images = new Dictionary<string, Texture2D>();
		}
	
		/// <summary>
		/// Merges without clearing: a later pack replaces entries with the same id but never
		/// removes any. An achievement whose game bit is cleared later stays in achievs.
		/// </summary>
		public virtual void set(SAchievementInfoPack m) {
			int gameId = Env.GetClient().game_id;
			foreach (Achievement achiev in m.achievs) {
				if (achiev.games.Get(gameId)) {
					this.achievs[achiev.id] = achiev;
				}
				this.achievsAll[achiev.id] = achiev;
			}
		}
	
		public virtual Dictionary<int, Achievement> getAchievements() {
			// Returns a shallow copy, so callers can add or remove entries without touching the
			// cache.
			return new Dictionary<int, Achievement>(this.achievs);
		}
	
		public virtual List<Achievement> getAllAchievements() {
			// Reads the game-filtered map despite its name, and returns it sorted by ascending id.
			List<Achievement> rValue = new List<Achievement>(this.achievs.Count);
			rValue.AddRange(this.achievs.Values);
			rValue.Sort(new AchievementCompare());
			return rValue;
		}
	
		public virtual Dictionary<int, Achievement> getAchievements(int gameId) {
			Dictionary<int, Achievement> rValue = new Dictionary<int, Achievement>();
			// Scans the full map, so it finds achievements for any game, not only the running one.
			foreach (Achievement a in this.achievsAll.Values) {
				if (a.games.Get(gameId)) {
					rValue[a.id] = a;
				}
			}
			return rValue;
		}
		
		/// <summary>
		/// excludes must not be null; Contains on it matches by id through Achievement.Equals.
		/// </summary>
		public virtual List<Achievement> getAchievements(int category, int subcategory, List<Achievement> excludes) {
			List<Achievement> rValue = new List<Achievement>(30);
			// Whole seconds, the unit the visibility fields are compared in.
			long now = JavaSystem.currentTimeMillis() / 1000;
			// A category of 0 or more matches the category field; a negative one selects a game
			// instead.
			if (category >= 0) {
				foreach (Achievement achiev in this.achievsAll.Values) {
					if (achiev.category == category) {
						if (subcategory < 0 || achiev.subcategory == subcategory) {
							if (!excludes.Contains(achiev)) {
								// A bound of 0 is open; otherwise an achievement with visibleUntil
								// equal to now is already hidden.
								if (achiev.visibleFrom == 0 || achiev.visibleFrom < now) {
									if (achiev.visibleUntil == 0 || achiev.visibleUntil > now) {
										rValue.Add(achiev);
									}
								}
							}
						}
					}
				}
			} else {
				foreach (Achievement achiev in this.achievsAll.Values) {
					// Negative categories encode a game id: -5 selects achievements with games bit
					// 5.
					if (achiev.games.Get(-category)) {
						if (subcategory < 0 || achiev.subcategory == subcategory) {
							if (!excludes.Contains(achiev)) {
								if (achiev.visibleFrom == 0 || achiev.visibleFrom < now) {
									if (achiev.visibleUntil == 0 || achiev.visibleUntil > now) {
										rValue.Add(achiev);
									}
								}
							}
						}
					}
				}
			}
			rValue.Sort(new AchievementCompare());
			return rValue;
		}
		
		public virtual List<Achievement> getAchievements(int marketCategory, int marketSubcategory) {
			List<Achievement> rValue = new List<Achievement>(30);
			foreach (Achievement achiev in this.achievsAll.Values) {
				// The first test matches an exact market category; the second lets a negative
				// query also take every achievement whose marketCategory is 0 or more.
				if (achiev.marketCategory == marketCategory || (marketCategory < 0 && achiev.marketCategory >= 0)) {
					if (marketSubcategory < 0 || achiev.marketSubcategory == marketSubcategory) {
						rValue.Add(achiev);
					}
				}
			}
			rValue.Sort(new AchievementCompare());
			return rValue;
		}
	
		public virtual String getAchievName(Achievement achiev) {
			return getAchievName(achiev, 0);
		}
	
		private String getAchievName(Achievement achiev, int aid) {
			if (achiev != null) {
				// The int label number is appended to the LB_ prefix to form the lookup key.
				return Env.GetString(DefaultKeySet.LB_ + achiev.name);
			}
			// The public overload that takes an Achievement passes 0, so a null achievement there
			// yields "Unknown_0".
			return "Unknown_" + aid;
		}
	
		public virtual String getAchievName(int aid) {
			return getAchievName(achievsAll.Get(aid), aid);
		}
	
		public virtual String getAchievDesc(int aid) {
			return getAchievDesc(achievsAll.Get(aid), aid);
		}
	
		public virtual String getAchievDesc(Achievement achiev) {
			return getAchievDesc(achiev, 0);
		}
	
		private String getAchievDesc(Achievement achiev, int aid) {
			if (achiev != null) {
				return Env.GetString(DefaultKeySet.LB_ + achiev.description);
			}
			return "Unknown_" + aid;
		}
	
		public virtual Achievement getAchiev(int? aid) {
			// A null id returns null without touching the map.
			if (aid.HasValue) {
				return achievsAll.Get((int) aid);
			}
			return null;
		}
		
		public virtual Texture getAchievImage(int aid, DefaultKeySet.AchievSize size, bool locked = false) {
			// Locked or negative ids get a bundled empty-slot sprite; a size that is none of the
			// three gets the small one.
			if (locked || aid < 0) {
				Texture result;
				//default
				if (size == DefaultKeySet.AchievSize.SMALL_SIZE)
					result = SpriteManager.GetSprite("icon_achievement_empty_slot_small.png").texture;
				else if (size == DefaultKeySet.AchievSize.MEDIUM_SIZE)
					result = SpriteManager.GetSprite("icon_achievement_empty_slot_medium.png").texture;
				else if (size == DefaultKeySet.AchievSize.LARGE_SIZE)
					result = SpriteManager.GetSprite("icon_achievement_empty_slot_large.png").texture;
				else
					result = SpriteManager.GetSprite("icon_achievement_empty_slot_small.png").texture;
				return result;
			}
			
			Achievement achiev = achievsAll.Get(aid);
			if(achiev != null) {
				if (size == DefaultKeySet.AchievSize.SMALL_SIZE) {
					return getImage(achiev.imageSmall, size);
				}
				else if (size == DefaultKeySet.AchievSize.MEDIUM_SIZE) {
					return getImage(achiev.imageMedium, size);
				}
				else if (size == DefaultKeySet.AchievSize.LARGE_SIZE) {
					return getImage(achiev.imageLarge, size);
				}
			}
			
			// Reached when the id isn't cached or the size is none of the three; the achievement
			// id itself is then used as the image id.
			return getImage(aid, size);
		}

		private Texture getImage(int aid, DefaultKeySet.AchievSize size) {
			// The cache key joins the image id and the size's string form with "&", so each size
			// of an image is downloaded separately.
			String aidSize = aid + "&" + size;
			var texture = images.Get(aidSize);
			if(texture == null) {
				texture = new Texture2D(size.getWidth(), size.getHeight());
				// The texture is returned right away at the size's dimensions and filled when the
				// download ends. A failed download leaves it blank in the cache, and later calls
				// don't retry.
				Env.StartCoroutine(loadImage(texture, aid, size));
				images.Add(aidSize, texture);
			}
				
			return texture;
		}
		
		IEnumerator loadImage(Texture2D texture, int aid, DefaultKeySet.AchievSize size) {
			// The ACHIEVS_ICONS_PATH string is a template; its <size> and <name> placeholders are
			// replaced with the size and the image id.
			string path = Env.GetString(DefaultKeySet.ACHIEVS_ICONS_PATH).Replace("<size>", size.ToString());
			path = path.Replace("<name>", aid.ToString());

			var www = new WWW(path);
            // Suspends the coroutine until the request finishes.
            yield return www;
			
			// The image is copied into the texture that getImage already cached, so every caller
			// holding it sees the picture.
			if (string.IsNullOrEmpty(www.error)) {
                // assign the downloaded image to the texture
				www.LoadImageIntoTexture(texture);
            }
			else { 
			Logger.warn("Failed to download avatar icon. Path = " + path + ", error: " + www.error); }   
            www.Dispose();
        }
		
		public virtual void update(Achievement achiev) {
			// Only the full map is updated; achievs keeps the instance stored by set, and
			// getAllAchievements still returns it.
			achievsAll[achiev.id] = achiev;
		}
		
		class AchievementCompare : IComparer<Achievement> {
			public int Compare(Achievement x, Achievement y) {
				// Sorts by ascending id.
				return x.id - y.id;
			}
		}
	}

}
