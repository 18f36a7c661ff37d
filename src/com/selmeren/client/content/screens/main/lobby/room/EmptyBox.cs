/*
 * Placeholder tile in the room grid whose click asks the enclosing RoomScreen to start creating a
 * game.
 */
namespace com.selmeren.client.content.screens.main.lobby.room
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using com.selmeren.client.data.game;

    public class EmptyBox : RoomScreen.AbstractGameTile, IPointerClickHandler
    {
        RoomScreen enclosing;

        public static EmptyBox Create(RoomScreen enclosing, Vector2 size)
        {
            EmptyBox box = Env.GetPrefab2<EmptyBox>("lobby/EmptyBox");
            box.RectTransform.sizeDelta = size;
            box.SetGame(null, enclosing);
            return box;
        }

        /// <summary>
        /// The game argument is ignored and only the enclosing screen is kept, which OnPointerClick
        /// needs.
        /// </summary>
        public override void SetGame(BasicGame game, RoomScreen enclosing)
        {
            this.enclosing = enclosing;
        }

        public override void Destroy()
        {
            GameObject.Destroy(gameObject);
        }


        public void OnPointerClick(PointerEventData eventData)
        {
            enclosing.OnCreateGame();
        }

    }
}
