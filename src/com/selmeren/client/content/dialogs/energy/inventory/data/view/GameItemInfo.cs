/*
 * Builds display state for a game item from the shared collections store and the player's level,
 * and supplies two comparators for ordering lists of that state. getGameItemInfo puts each item
 * into one state: active or owned; locked as a collection reward, tagged with its theme; or open,
 * locked or buyable by level and price. defaultSorting orders these states for display, and
 * prioritySorting orders items by their priority alone.
 */
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.dialogs.energy.inventory.data.view
{
    /// <summary>
    ///     Информация для формирования коллекции предметов
    /// </summary>
    public class GameItemInfo
    {
        public GameItem gameItem;
        public bool active;
        public bool locked;
        /// <summary>
        /// Theme of the collection that awards the item, or -1 when the item is active, owned or
        /// not a collection reward.
        /// </summary>
        public int themeId;
        /// <summary>
        /// True only when the item is unowned, not a collection reward, and the player's level is
        /// below reqLvl.
        /// </summary>
        public bool levelReq;
        public bool needToBuy;
        public bool showNotify;

        public GameItemInfo(GameItem gameItem, bool active, bool locked, int themeId, bool levelReq, bool needToBuy, bool showNotify)
        {
            this.gameItem = gameItem;
            this.active = active;
            this.locked = locked;
            this.themeId = themeId;
            this.levelReq = levelReq;
            this.needToBuy = needToBuy;
            this.showNotify = showNotify;
        }

        public static GameItemInfo getGameItemInfo(GameItem gameItem)
        {
            bool active = Env.GetCollections().isItemActive(gameItem.id);
            bool locked;
            int themeId;
            bool levelReq, needToBuy, showNotify;

            int unlockTime = Env.GetCollections().getItemUnlockTime(gameItem.id);
            // A positive unlock time from getItemUnlockTime marks the item as owned; items never
            // added get -1.
            if (active || unlockTime > 0)
            {//Если активен или уже открыт
                locked = false;
                themeId = -1;
                levelReq = false;
                needToBuy = false;
                // Elapsed seconds come from milliseconds divided by 1000; an item unlocked an hour
                // ago gives 3600, which is under the limit, so the notice shows.
                showNotify = unlockTime > 0 &&
                              (JavaSystem.currentTimeMillis() / 1000 - unlockTime < 172800); //оповещение в течение двух суток после открытия
            }
            else
            {
                int collectionId = Env.GetCollections().getItemCollectionId(gameItem.id);
                // -1 means no collection awards this item, so only the player's level can lock it.
                // Example: at level 5 with reqLvl 10, levelReq and locked are true and needToBuy
                // is false.
                if (collectionId == -1)
                {
                    levelReq = Env.GetMe().getLevel() < gameItem.reqLvl;
                    locked = levelReq;
                    themeId = -1;
                }
                else
                {
                    locked = true;
                    levelReq = false;
                    themeId = Env.GetCollections().getCollectionThemeId(collectionId);
                }
                needToBuy = !locked && gameItem.price > 0;
                showNotify = false;
            }
            return new GameItemInfo(gameItem, active, locked, themeId, levelReq, needToBuy, showNotify);
        }

        /// <summary>
        /// Active items come first, then open ones: owned items newest unlock first, free unowned
        /// items last among them (their unlock time is -1), then buyable items by level, price and
        /// id. Collection-locked items follow by theme id, and level-locked items come last by
        /// level and id.
        /// </summary>
        public static int defaultSorting(GameItemInfo g1, GameItemInfo g2)
        {
            if (g1.active && g2.active) return 0;
            if (g1.active) return -1;
            if (g2.active) return 1;

            if (!g1.locked && !g2.locked)
            {
                if (!g1.needToBuy && !g2.needToBuy)
                {
                    return Env.GetCollections().getItemUnlockTime(g2.gameItem.id) -
                           Env.GetCollections().getItemUnlockTime(g1.gameItem.id);
                }
                if (g1.needToBuy && g2.needToBuy)
                {
                    if (g1.gameItem.reqLvl != g2.gameItem.reqLvl)
                        return g1.gameItem.reqLvl - g2.gameItem.reqLvl;
                    if (g1.gameItem.price != g2.gameItem.price)
                        return g1.gameItem.price - g2.gameItem.price;
                    return g1.gameItem.id - g2.gameItem.id;
                }
                if (g1.needToBuy) return 1;
                return -1;
            }

            if (g1.locked && g2.locked)
            {
                if (!g1.levelReq && !g2.levelReq) return g1.themeId - g2.themeId;
                if (g1.levelReq && g2.levelReq)
                {
                    if (g1.gameItem.reqLvl != g2.gameItem.reqLvl)
                        return g1.gameItem.reqLvl - g2.gameItem.reqLvl;
                    return g1.gameItem.id - g2.gameItem.id;
                }
                if (g1.levelReq) return 1;
                return -1;
            }

            if (g1.locked) return 1;
            return -1;
        }

        /// <summary>
        /// Sorts by descending priority: an item with priority 5 comes before one with 2.
        /// </summary>
        public static int prioritySorting(GameItemInfo g1, GameItemInfo g2)
        {
            return g2.gameItem.priority - g1.gameItem.priority;
        }
    }
}
