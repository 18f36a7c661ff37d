/*
 * Carries the whole collection catalog in one server message: collectable components, game items,
 * component collections with their conditions, and theme bundles. readImpl fills the four lists
 * from the stream in a fixed order. Each list starts with an Int32 count, and a negative count
 * yields null instead of an empty list. After the four lists come extra per-item game-item fields
 * in trailing passes, which run depending on version. toStringImpl renders the same lists for
 * logging and prints "null" for an absent list.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using com.selmeren.client.content.dialogs.energy.inventory.data;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.nio.cmd
{

	public class SCollectionInfoPack : Msg
	{

		/// <summary>
		/// readImpl fills this list. It is null when the stream sent a negative count and empty
		/// when it sent zero.
		/// </summary>
		public List<CollectableComponent> componentsAll;

		/// <summary>
		/// Built in one pass, then updated in place by the version-gated passes that set
		/// accountRequirement and priority on the items by index.
		/// </summary>
		public List<GameItem> gameItemsAll;

		/// <summary>
		/// Each collection maps an Int32 key read from the stream to a CollectionCondition. The key
		/// is stored apart from the condition's own componentId.
		/// </summary>
		public List<ComponentCollection> collectionsAll;

		/// <summary>
		/// Each bundle maps Int32 keys to Int32 values, read as count-prefixed pairs.
		/// </summary>
		public List<ThemeBundle> collectionBundlesAll;

		/// <summary>
		/// Parameterless form used before readImpl, so all four lists start null.
		/// </summary>
		public SCollectionInfoPack() : this(null, null, null, null)
		{
		}

		public SCollectionInfoPack(List<CollectableComponent> componentsAll, List<GameItem> gameItemsAll, List<ComponentCollection> collectionsAll, List<ThemeBundle> collectionBundlesAll) : base(264)
		{
			// With the version set here, readImpl runs the accountRequirement pass (version > 0)
			// but not the priority pass (version > 1).
			version = 1;
			this.componentsAll = componentsAll;
			this.gameItemsAll = gameItemsAll;
			this.collectionsAll = collectionsAll;
			this.collectionBundlesAll = collectionBundlesAll;
		}


		/// <summary>
		/// Every field begins with a comma so it can follow other fields. Each list becomes
		/// {[...],[...]}, or "null" when the list is absent.
		/// </summary>
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",componentsAll=");
			if (componentsAll == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				// count is cached once, and i + 1 < count puts separators only between elements,
				// so three items give [a],[b],[c].
				for (int i = 0, count = componentsAll.Count; i < count; i++)
				{
					@out.Append('[');
					@out.Append("id=");
					@out.Append(componentsAll[i].id);
					@out.Append(",name=");
					@out.Append(componentsAll[i].name);
					@out.Append(",price=");
					@out.Append(componentsAll[i].price);
                    @out.Append(",askFriends=");
					@out.Append(componentsAll[i].askFriends);
					@out.Append(']');
					if (i + 1 < count)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",gameItemsAll=");
			if (gameItemsAll == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				for (int i = 0, count = gameItemsAll.Count; i < count; i++)
				{
					@out.Append('[');
					@out.Append("id=");
					@out.Append(gameItemsAll[i].id);
					@out.Append(",type=");
					// The enum is printed by name, the same ASCII form that readImpl parses.
					@out.Append(gameItemsAll[i].type.ToString());
					@out.Append(",name=");
					@out.Append(gameItemsAll[i].name);
					@out.Append(",price=");
					@out.Append(gameItemsAll[i].price);
					@out.Append(",reqLvl=");
					@out.Append(gameItemsAll[i].reqLvl);
					@out.Append(",accountRequirement=");
					@out.Append(gameItemsAll[i].accountRequirement);
					@out.Append(",priority=");
					@out.Append(gameItemsAll[i].priority);
					@out.Append(']');
					if (i + 1 < count)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",collectionsAll=");
			if (collectionsAll == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				for (int i = 0, count = collectionsAll.Count; i < count; i++)
				{
					@out.Append('[');
					@out.Append("id=");
					@out.Append(collectionsAll[i].id);
					@out.Append(",type=");
					@out.Append(collectionsAll[i].type.ToString());
					@out.Append(",components=");
					if (collectionsAll[i].components == null)
					{
						@out.Append("null");
					}
					else
					{
						@out.Append('{');
                        // Unlike the outer lists, every dictionary entry is followed by a comma,
                        // so one condition under key 5 prints as {5:[componentId=7,count=2],}.
                        foreach (int key in collectionsAll[i].components.Keys)
                        {
                            CollectionCondition cond = collectionsAll[i].components.Get(key);
                            @out.Append(key);
                            @out.Append(':');
                            @out.Append('[');
                            @out.Append("componentId=");
                            @out.Append(cond.componentId);
                            @out.Append(",count=");
                            @out.Append(cond.count);
                            @out.Append(']');
                            @out.Append(',');
                        }
						@out.Append('}');
					}
					@out.Append(",value=");
					@out.Append(collectionsAll[i].value);
					@out.Append(']');
					if (i + 1 < count)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
			@out.Append(",collectionBundlesAll=");
			if (collectionBundlesAll == null)
			{
				@out.Append("null");
			}
			else
			{
				@out.Append('{');
				for (int i = 0, count = collectionBundlesAll.Count; i < count; i++)
				{
					@out.Append('[');
					@out.Append("themeId=");
					@out.Append(collectionBundlesAll[i].themeId);
					@out.Append(",collections=");
					if (collectionBundlesAll[i].collections == null)
					{
						@out.Append("null");
					}
					else
					{
						@out.Append('{');
                        foreach (int key in collectionBundlesAll[i].collections.Keys)
                        {
                            int value = collectionBundlesAll[i].collections.Get(key);
                            @out.Append(key);
                            @out.Append(':');
                            @out.Append(value);
                            @out.Append(',');
                        }
						@out.Append('}');
					}
					@out.Append(']');
					if (i + 1 < count)
					{
						@out.Append(',');
					}
				}
				@out.Append('}');
			}
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			// Each section begins with an Int32 count. A negative count means null, so the sender
			// can mark a list as absent rather than empty.
			int componentCount = @in.ReadInt32();
			if (componentCount < 0)
			{
				componentsAll = null;
			}
			else
			{
				componentsAll = new List<CollectableComponent>();
				for (int i = 0; i < componentCount; i++)
				{
					CollectableComponent component = new CollectableComponent();
					component.id = @in.ReadInt32();
					component.name = @in.ReadInt32();
					component.price = @in.ReadInt32();
					// The boolean and string fields use Msg helpers. These five reads must stay in
					// the sender's order, or every later field is misread.
					component.askFriends = readBoolean(@in);
					component.fbObjectId = readString(@in);
					componentsAll.Add(component);
				}
			}
			int gameItemCount = @in.ReadInt32();
			if (gameItemCount < 0)
			{
				gameItemsAll = null;
			}
			else
			{
				gameItemsAll = new List<GameItem>();
				for (int i = 0; i < gameItemCount; i++)
				{
					GameItem gameItem = new GameItem();
					gameItem.id = @in.ReadInt32();
					// The type arrives as an ASCII name and is parsed into the enum. Enum.Parse
					// throws ArgumentException for a name that is not a member, and this method
					// does not catch it.
					gameItem.type = (GameItem.Type)Enum.Parse(typeof(GameItem.Type), readStringASCII(@in));
					gameItem.name = @in.ReadInt32();
					gameItem.price = @in.ReadInt32();
					gameItem.reqLvl = @in.ReadInt32();
					gameItemsAll.Add(gameItem);
				}
			}
			int collectionCount = @in.ReadInt32();
			if (collectionCount < 0)
			{
				collectionsAll = null;
			}
			else
			{
				collectionsAll = new List<ComponentCollection>();
				for (int i = 0; i < collectionCount; i++)
				{
					ComponentCollection collection = new ComponentCollection();
					collection.id = @in.ReadInt32();
					collection.type = (ComponentCollection.Type)Enum.Parse(typeof(ComponentCollection.Type), readStringASCII(@in));
					// Conditions arrive as triples of key, componentId and count, and each one is
					// stored under its leading key.
					int conditionsCount = @in.ReadInt32();
					if (conditionsCount < 0)
					{
						collection.components = null;
					}
					else
					{
						collection.components = new Dictionary<int, CollectionCondition>();
						for (int j = 0; j < conditionsCount; j++)
						{
							int componentId = @in.ReadInt32();
							CollectionCondition cc = new CollectionCondition();
							cc.componentId = @in.ReadInt32();
							cc.count = @in.ReadInt32();
							collection.components.Put(componentId, cc);
						}
					}
					// value comes after the conditions, so it is read only once all of them are
					// consumed.
					collection.value = @in.ReadInt32();
					collectionsAll.Add(collection);
				}
			}
			int bundleCount = @in.ReadInt32();
			if (bundleCount < 0)
			{
				collectionBundlesAll = null;
			}
			else
			{
				collectionBundlesAll = new List<ThemeBundle>();
				for (int i = 0; i < bundleCount; i++)
				{
					ThemeBundle t = new ThemeBundle();
					// Each bundle is a themeId followed by a count and that many Int32 key/value
					// pairs.
					t.themeId = @in.ReadInt32();
					int colCount = @in.ReadInt32();
					if (colCount < 0)
					{
						t.collections = null;
					}
					else
					{
						t.collections = new Dictionary<int, int>();
						for (int j = 0; j < colCount; j++)
						{
							int key = @in.ReadInt32();
							int value = @in.ReadInt32();
							t.collections.Put(key, value);
						}
					}
					collectionBundlesAll.Add(t);
				}
			}
			// The trailing passes extend game items without changing the earlier layout. Each
			// sends its own count and one Int32 per item, applied by index to the items read
			// above, so count 2 sets accountRequirement on gameItemsAll[0] and gameItemsAll[1].
			if (version > 0)
			{
				int gameItemCount2 = @in.ReadInt32();
				if (gameItemCount2 < 0)
				{
					// A negative count here discards the game items already read and leaves the
					// list null.
					gameItemsAll = null;
				}
				else
				{
					for (int i = 0; i < gameItemCount2; i++)
					{
						GameItem gameItem = gameItemsAll[i];
						gameItem.accountRequirement = @in.ReadInt32();
					}
				}
			}
			// The priority pass has the same shape and runs only when version is above 1.
			if (version > 1)
			{
				int gameItemCount2 = @in.ReadInt32();
				if (gameItemCount2 < 0)
				{
					gameItemsAll = null;
				}
				else
				{
					for (int i = 0; i < gameItemCount2; i++)
					{
						GameItem gameItem = gameItemsAll[i];
						gameItem.priority = @in.ReadInt32();
					}
				}
			}
		}
	}
}
