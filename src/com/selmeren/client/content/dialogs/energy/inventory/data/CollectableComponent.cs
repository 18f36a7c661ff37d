/*
 * Public data holder for one collectable component. The parameterless constructor sets id, name
 * and price to -1, askFriends to false and fbObjectId to null.
 */
namespace com.selmeren.client.content.dialogs.energy.inventory.data{
    public class CollectableComponent {
        public int id;
        public int name;
        public int price;
        public bool askFriends;
        public string fbObjectId;

        public CollectableComponent() : this(-1, -1, -1, false, null) {
        }

        public CollectableComponent(int id, int name, int price, bool askFriends, string fbObjectId) {
            this.id = id;
            this.name = name;
            this.price = price;
            this.askFriends = askFriends;
            this.fbObjectId = fbObjectId;
        }
    }
}
