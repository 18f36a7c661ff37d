using System;
using System.Collections.Generic;
using System.Linq;
using com.selmeren.client.content.dialogs.energy.inventory;
using com.selmeren.client.content.dialogs.energy.inventory.data.view;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.dialogs.energy.inventory.data
{
    //Для хранения информации о коллекциях

    public class GameCollections
    {
        /// <summary>
        /// Maps an item id to the id of the collection that unlocks it; filled only from
        /// collections of type item in setData.
        /// </summary>
        private readonly Dictionary<int, int> itemsInCollections = new Dictionary<int, int>();
        /// <summary>
        /// Maps a collection id to the theme it belongs to, built from every theme bundle in
        /// setData.
        /// </summary>
        private readonly Dictionary<int, int> collectionsInThemes = new Dictionary<int, int>();
        /// <summary>
        /// Holds, per theme, the collection with the highest order key; key and value are the same
        /// id, so only the keys matter.
        /// </summary>
        private readonly Dictionary<int, int> infiniteCollections = new Dictionary<int, int>();
        /// <summary>
        /// Owned game items: item id to unlock time in seconds, which may be zero or less for items
        /// not unlocked by time.
        /// </summary>
        private readonly Dictionary<int, int> gameItems = new Dictionary<int, int>();
        /// <summary>
        /// Owned component counts; addCollectableComponent overwrites the count rather than adding
        /// to it.
        /// </summary>
        private readonly Dictionary<int, int> collectableComponents = new Dictionary<int, int>();
        /// <summary>
        /// Owned collection ids; key and value are the same, so only ContainsKey is used.
        /// </summary>
        private readonly Dictionary<int, int> collections = new Dictionary<int, int>();

        //Данные всех ресурсов коллекции из messageExchange
        private Dictionary<int, CollectableComponent> componentsAll;
        private Dictionary<int, GameItem> gameItemsAll;
        private Dictionary<int, ComponentCollection> collectionsAll;
        private Dictionary<int, Dictionary<int, int>> collectionBundlesAll;
        private Dictionary<GameItem.Type, int> activeItems;

        // Событие, происходящее после активации товара одного из типов
        private Action<int> activeItemChanged;
        // Событие, происходящее после обновления данных
        private Action dataUpdated;
        // Событие, происходящее после установки инвентаря
        private Action inventorySet;
        // Событие, происходящее после добавления компонента
        private Action<int> componentAdded;
        // Событие, происходящее после добавления товара
        private Action<int> gameItemAdded;
        // Событие, происходящее после добавления коллекции
        private Action<int> collectionAdded;

        public GameCollections()
        {
            componentsAll = new Dictionary<int, CollectableComponent>();
            gameItemsAll = new Dictionary<int, GameItem>();
            collectionsAll = new Dictionary<int, ComponentCollection>();
            collectionBundlesAll = new Dictionary<int, Dictionary<int, int>>();
            activeItems = new Dictionary<GameItem.Type, int>();
        }

        public event Action<int> activeItemChangeEvent
        {
            add { activeItemChanged += value; }
            remove { activeItemChanged -= value; }
        }

        public event Action updateEvent
        {
            add { dataUpdated += value; }
            remove { dataUpdated -= value; }
        }

        public event Action inventorySetEvent
        {
            add { inventorySet += value; }
            remove { inventorySet -= value; }
        }

        public event Action<int> collectableComponentAddedEvent
        {
            add { componentAdded += value; }
            remove { componentAdded -= value; }
        }

        public event Action<int> gameItemAddedEvent
        {
            add { gameItemAdded += value; }
            remove { gameItemAdded -= value; }
        }

        public event Action<int> collectionAddedEvent
        {
            add { collectionAdded += value; }
            remove { collectionAdded -= value; }
        }

        //Выдает предмет по типу
        public List<GameItem> getItemsByType(GameItem.Type type)
        {
            List<GameItem> itemsByType = new List<GameItem>();
            foreach (GameItem value in gameItemsAll.Values)
                if (value.type == type)
                    itemsByType.Add(value);
            return itemsByType;
        }

        //Проверяет является ли предмет активным по id
        public bool isItemActive(int id)
        {
            GameItem gameItem = gameItemsAll.Get(id);
            // An unknown id gives false without reading activeItems, so a missing item never
            // matches an active slot.
            return gameItem != null && activeItems.Get(gameItem.type) == id;
        }

        //Выдает id активного предмета по типу
        public int getActiveItemId(GameItem.Type type)
        {
            if (activeItems.ContainsKey(type))
                return activeItems.Get(type);
            // -1 means no active item of this type was received from the inventory or set by
            // activateItem.
            return -1;
        }

        //Делает активным товар заданного типа
        public void activateItem(int id)
        {
            GameItem gameItem = gameItemsAll.Get(id);
            // An unknown id leaves activeItems unchanged, yet the change event below still fires
            // with that id.
            if (gameItem != null) activeItems.Put(gameItem.type, id);
            if (activeItemChanged != null) activeItemChanged(id);
        }

        //Выдает id коллекции заданного предмета по id предмета
        public int getItemCollectionId(int itemId)
        {
            if (itemsInCollections.ContainsKey(itemId))
                return itemsInCollections.Get(itemId);
            return -1;
        }

        //Выдает список коллекций темы по порядку
        public List<ComponentCollection> getThemeBundle(int themeId)
        {
            List<ComponentCollection> themeBundle = new List<ComponentCollection>();
            Dictionary<int, int> bundle = collectionBundlesAll.Get(themeId);
            if (bundle != null)
            {
                // Keys are order positions, so sorting them gives display order, e.g. keys 3, 1, 2
                // give the collections for 1, 2, 3.
                List<int> orders = bundle.Keys.ToList();
                orders.Sort();
                foreach (int key in orders)
                {
                    // A collection id missing from collectionsAll adds whatever Get returns for a
                    // missing key, so the list may hold such entries.
                    themeBundle.Add(collectionsAll.Get(bundle.Get(key)));
                }
            }
            return themeBundle;
        }

        //Выдает id темы коллекции, по id коллекции
        public int getCollectionThemeId(int collectionId)
        {
            if (collectionsInThemes.ContainsKey(collectionId))
                return collectionsInThemes.Get(collectionId);
            return -1;
        }

        /**
* Get collection by id
* @param collectionId
* @return collection
*/
        public ComponentCollection getCollection(int collectionId)
        {
            return collectionsAll.Get(collectionId);
        }

        /**
* Get component by id
* @param componentId
* @return component
*/
        public CollectableComponent getComponent(int componentId)
        {
            return componentsAll.Get(componentId);
        }

        /**
Get time when game item was unlock in seconds
@param id - game item id
@return -1 if game item was unlock by level or time
*/
        public int getItemUnlockTime(int id)
        {
            if (gameItems.ContainsKey(id))
                return gameItems.Get(id);
            return -1;
        }

        /**
Check if you have component collection with given id
@param id - collection id
@return
*/
        public bool hasCollection(int id)
        {
            return collections.ContainsKey(id);
        }

        public bool isCollectionVisible(int id)
        {
            // Visible when not yet owned, or when it is its theme's last collection, which stays
            // visible after it is owned.
            return !hasCollection(id) || infiniteCollections.ContainsKey(id);
        }

            /**
Get component count by id
@param componentId
@return
*/
            public int getComponentCount(int id)
        {
            if (collectableComponents.ContainsKey(id))
                return collectableComponents.Get(id);
            return 0;
        }

        /**
Returns amount of collection progress
@param id - collection id
*/
        public int getCollectionProgress(int id)
        {
            // Looks the collection up through Env rather than through this instance.
            ComponentCollection col = Env.GetCollections().getCollection(id);
            if (col != null)
            {
                int total = 0;
                int count = 0;
                foreach (CollectionCondition con in col.components.Values)
                {
                    total += con.count;
                    // Capping at con.count keeps surplus components from counting, e.g. 5 owned of
                    // 3 needed adds 3.
                    count += Math.Min(con.count, getComponentCount(con.componentId));
                }
                // Integer percent rounded down, e.g. 2 of 3 gives 66; a collection whose counts
                // total zero divides by zero here.
                return count * 100 / total;
            }
            return 0;
        }

        /**
Returns themeBundle total collections count
@return collection count
*/
        public int geTotalCollectionsCount(int themeId)
        {
            Dictionary<int, int> bundle = collectionBundlesAll.Get(themeId);
            if (bundle != null)
                return bundle.Count;
            return 0;
        }

        /**
Returns themeBundle unlocked collections count
@param themeId
@return collection count
*/
        public int getUnlockedCollectionsCount(int themeId)
        {
            Dictionary<int, int> bundle = collectionBundlesAll.Get(themeId);
            int count = 0;
            if (bundle != null)
            {
                // Counts the theme's collections that the player owns; bundle keys are orders, the
                // values are collection ids.
                foreach (int key in bundle.Values)
                {
                    if (collections.ContainsKey(key))
                        count++;
                }
            }
            return count;
        }

        /**
* Returns game item by id
* @param GameItem id
* @return game item
*/
        public GameItem getItem(int id)
        {
            return gameItemsAll.Get(id);
        }

        /**
Get full component name
@param componentId
@return
*/
        public string getComponentNameById(int componentId)
        {
            CollectableComponent component = componentsAll.Get(componentId);
            if (component != null)
                return getComponentName(component);
            return componentId.ToString();
        }

        /**
Get component name by component id
@param componentId
@return
*/
        public string getComponentName(CollectableComponent component)
        {
            // The name is a localisation key made by prefixing LB_ to the component name.
            return Env.GetString(DefaultKeySet.LB_ + component.name);
        }

        public void getComponentImage(int componentId)
        {
            CollectableComponent component = componentsAll.Get(componentId);
            if (component != null)
            {
            }
        }

        /**
Set initial data about what collection/items game have
@param msg
*/
        public void setData(SCollectionInfoPack m)
        {
            // Entries are added or replaced and never removed, so calling this again merges with
            // the earlier data.
            foreach (CollectableComponent component in m.componentsAll)
                componentsAll.Put(component.id, component);
            foreach (GameItem item in m.gameItemsAll)
                gameItemsAll.Put(item.id, item);
            foreach (ComponentCollection com in m.collectionsAll)
            {
                collectionsAll.Put(com.id, com);
                if (com.type == ComponentCollection.Type.item)
                    itemsInCollections.Put(com.value, com.id);
            }
            foreach (ThemeBundle themeBundle in m.collectionBundlesAll)
            {
                collectionBundlesAll.Put(themeBundle.themeId, themeBundle.collections);
                // Tracks the highest order in the bundle; the collection at that order is recorded
                // as the theme's infinite collection.
                int maxOrder = -1;
                int infinityId = -1;
                foreach (int order in themeBundle.collections.Keys)
                {
                    int collectionId = themeBundle.collections.Get(order);
                    collectionsInThemes.Put(collectionId, themeBundle.themeId);
                    if (order > maxOrder)
                    {
                        maxOrder = order;
                        infinityId = collectionId;
                    }
                }
                // An empty bundle leaves infinityId at -1, so no infinite collection is recorded
                // for that theme.
                if (infinityId != -1)
                    infiniteCollections.Put(infinityId, infinityId);
            }
            // Fires once, after every table is filled, so listeners see a complete data set.
            if (dataUpdated != null) dataUpdated();
        }

        /**
Set initial data about inventory (what user have)
@param msg
*/
        public void setInventory(SInventory msg)
        {
            // Like setData this only adds or replaces, so ids absent from a later message stay in
            // place.
            foreach (int key in msg.items.Keys)
                gameItems.Put(key, msg.items.Get(key));
            foreach (int id in msg.collections)
                collections.Put(id, id);
            foreach (int key in msg.components.Keys)
                collectableComponents.Put(key, msg.components.Get(key));
            foreach (GameItem.Type key in msg.activeItems.Keys)
                activeItems.Put(key, msg.activeItems.Get(key));
            // Fires after all four tables are filled so listeners read a consistent inventory.
            if (inventorySet != null) inventorySet();
        }

        /**
Add collectable component to inventory
@param msg
*/
        public void addCollectableComponent(SAddCollectableComponent msg)
        {
            collectableComponents.Put(msg.componentId, msg.count);
            if (componentAdded != null) componentAdded(msg.componentId);
        }

        /**
Add game item to inventory
@param msg
*/
        public void addGameItem(SAddGameItem msg)
        {
            gameItems.Put(msg.itemId, msg.unlockTime);
            if (gameItemAdded != null) gameItemAdded(msg.itemId);
        }

        /**
Add component collection to inventory
@param id
*/
        public void addCollection(int id)
        {
            collections.Put(id, id);
            if (collectionAdded != null) collectionAdded(id);
        }

        // Очистка активных товаров
        public void ClearActiveItems()
        {
            activeItems.Clear();
        }
    }

    // Класс для хранения информации о товаре

    public class GameItem
    {
        /// <summary>
        /// Powers of two, so the values can be combined as bit flags.
        /// </summary>
        public const int TYPE_VIP_ONLY = 1;
        public const int TYPE_SVIP_ONLY = 2;
        public const int TYPE_EVENT = 4;
        public const int TYPE_SALE = 8;

        public int id;
        public GameItem.Type type;
        public int name;
        public int price;
        public int reqLvl;
        public int accountRequirement;
        public int priority;

        /// <summary>
        /// -1 and Type.NULL mark an item with no data set.
        /// </summary>
        public GameItem() : this(-1, GameItem.Type.NULL, -1, -1, -1, -1, -1)
        {
        }

        public GameItem(int id, GameItem.Type type, int name, int price, int reqLvl, int accountRequirement, int priority)
        {
            this.id = id;
            this.type = type;
            this.name = name;
            this.price = price;
            this.reqLvl = reqLvl;
            this.accountRequirement = accountRequirement;
            this.priority = priority;
        }

        public enum Type
        {
            NULL,
            wtTile,
            bingoDauber,
            renranexCup,
            royaldiceDice
        }
    }

    // Класс для хранения информации о наборе коллекций темы

    public class ThemeBundle
    {
        public int themeId;
        public Dictionary<int, int> collections;

        /// <summary>
        /// Leaves collections null; getThemeBundle and the other lookups expect a real dictionary
        /// once this is stored.
        /// </summary>
        public ThemeBundle() : this(-1, null)
        {
        }

        public ThemeBundle(int themeId, Dictionary<int, int> collections)
        {
            this.themeId = themeId;
            this.collections = collections;
        }
    }
}
