/*
 * The base for the create-game tabs. The name given at construction is the key CreateGameScreen
 * uses in its dictionaries and in selectTab. Subclasses supply the view and the show and hide
 * behaviour.
 */
using com.selmeren.client.gui.ugui;


namespace com.selmeren.client.content.screens.main.game.creategame {

    public abstract class CreateGameScreenTabBasic {
        protected string tabName;
        protected CreateGameScreen dialog;
        public abstract UnityEngine.RectTransform getView();
        public abstract void setVisible(bool visible);

        protected CreateGameScreenTabBasic(string tabName, CreateGameScreen dialog) {
            this.tabName = tabName;
            this.dialog = dialog;
        }

        public string getTabName() {
            return tabName;
        }

    }
}
