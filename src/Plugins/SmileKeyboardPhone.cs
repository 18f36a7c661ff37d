/*
 * Builds the phone smile keyboard: a singleton panel, created on demand, whose buttons come from
 * the client's smile bundle. The buttons are grouped into one scrollable page per category, with a
 * tab toggle for each page. GetInstance creates the panel from a prefab and registers it with
 * KeyboardListener, which later shows and hides it. Init then fills the panel once through
 * readSmiles, which ends by calling CreateCategories. Clicking a button inserts its smile id,
 * except that VIP smiles, for users who are neither VIP nor admin, close the keyboard and show a
 * notice instead. The smiles dictionary is static, so all instances share it.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using UGUIButton = UnityEngine.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Plugins
{
    public class SmileKeyboardPhone : MonoBehaviour
    {
        [SerializeField]
        RectTransform scroll;
        [SerializeField]
        RectTransform categoryButtons;
        [SerializeField]
        RectTransform container;
        [SerializeField]
        Toggle categoryButton;
        [SerializeField]
        GameObject smileItem;

        /// <summary>
        /// Smiles fill a grid two rows high. Each cell is one seventh of the screen width wide and
        /// half of CONTENT_HEIGHT tall.
        /// </summary>
        private const int ROW_COUNT = 2;
        private const int COLUMN_COUNT = 7;
        private const int CONTENT_HEIGHT = 220;

        private static SmileKeyboardPhone Instance;

        public SmileKeyboardPhone()
        {
        }

        public enum Category
        {
            NORMAL,
            VIP,
            SPECIAL,
            EVENT,
            MORE
        }

        public static readonly Dictionary<Category, List<UGUIButton>> smiles = new Dictionary<Category, List<UGUIButton>>();

        /// <summary>
        /// Makes readSmiles run only once per panel, since that pass uses up the smileItem and
        /// template objects.
        /// </summary>
        private bool inited;
        public void Init()
        {
            if (!inited)
            {
                this.readSmiles(Env.GetClient().smiles);
                inited = true;
            }
        }

        private static SmileKeyboardPhone Create()
        {
            string prefabName = "SmilesKeyboardAndroid";
            // The portrait layout uses a separate prefab whose name ends in "_portrait".
            if (Env.GetClient().IsPortrait)
            {
                prefabName += "_portrait";
            }
            var temp = Env.GetPrefab2(prefabName).GetComponent<SmileKeyboardPhone>();
            var root = (RectTransform)temp.transform;
            // KeyboardListener.Create must have run before this, because its instance receives
            // this panel for ShowSmiles and HideSmiles.
            KeyboardListener.GetInstance().SetKeyboard(temp.gameObject);
            ((RectTransform)GameObject.Find("Main Canvas").transform).AddChildAndReset(root, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
            // The panel's own Canvas, with overrideSorting and sortingOrder 4000, draws it over
            // canvases with a lower order. The GraphicRaycaster lets its buttons receive clicks.
            var c = temp.gameObject.AddComponent<Canvas>();
            temp.gameObject.AddComponent<GraphicRaycaster>();
            c.overrideSorting = true;
            c.sortingOrder = 4000;
            // The panel starts hidden. KeyboardListener.ShowSmiles activates it and moves it to
            // the last sibling.
            temp.gameObject.SetActive(false);
            return temp;
        }

        public static SmileKeyboardPhone GetInstance()
        {
            // Creates the panel when it was never made, or when its object has been destroyed.
            if (Instance.IsNullOrDestroyed())
            {
                Instance = Create();
            }
            return Instance;
        }

        private string getSmilesString(Category category)
        {
            switch (category)
            {
                case Category.NORMAL:
                    return Env.GetString(DefaultKeySet.SMILES_POPUP_SMILES_N);
                case Category.VIP:
                    return Env.GetString(DefaultKeySet.SMILES_POPUP_SMILES_V);
                case Category.SPECIAL:
                    return Env.GetString(DefaultKeySet.SMILES_POPUP_SMILES_S);
                case Category.EVENT:
                    return Env.GetString(DefaultKeySet.SMILES_POPUP_SMILES_E);
                // MORE has no smile string, so its category stays empty.
                default:
                    return string.Empty;
            }
        }

        private string getCategoryName(Category category)
        {
            switch (category)
            {
                case Category.NORMAL:
                    return Env.GetString(DefaultKeySet.LB_SMILES_POPUP_NORMAL);
                case Category.VIP:
                    return Env.GetString(DefaultKeySet.LB_SMILES_POPUP_VIP);
                case Category.SPECIAL:
                    return Env.GetString(DefaultKeySet.LB_SMILES_POPUP_SPECIAL);
                case Category.EVENT:
                    return Env.GetString(DefaultKeySet.LB_SMILES_POPUP_EVENT);
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns an index into the tab icon's MultiImage sprites. EVENT and MORE share icon 0
        /// with NORMAL.
        /// </summary>
        private int getCategoryIconNum(Category category)
        {
            switch (category)
            {
                case Category.NORMAL:
                    return 0;
                case Category.VIP:
                    return 1;
                case Category.SPECIAL:
                    return 2;
                case Category.EVENT:
                    return 0;
                default:
                    return 0;
            }
        }

        void readSmiles(com.selmeren.client.content.chat.smiles.SmilesBundle smilesBundle)
        {
            foreach (Category category in System.Enum.GetValues(typeof(Category)))
            {
                // Each category gets a fresh list before its tokens are read, even when its string
                // is empty.
                smiles.Put(category, new List<UGUIButton>());
                // Ids are separated by spaces or commas. A token x becomes the smile id "<x>".
                var tokenizer = new StringTokenizer(getSmilesString(category), " ,");
                bool vip = category == Category.VIP;
                if (tokenizer.countTokens() > 0)
                {
                    while (tokenizer.hasMoreTokens())
                    {
                        var id = '<' + tokenizer.nextToken() + '>';
                        if (vip)
                        {
                            // Every listed VIP id is marked VIP-only in the bundle, even one that
                            // has no icon and so gets no button.
                            smilesBundle.setVIPsOnly(id, true);
                        }
                        if (smilesBundle.getSmileIcon(id) != null)
                        {
                            var button = Instantiate(smileItem).GetComponent<UGUIButton>();
                            var image = button.gameObject.GetChild<Image>("Image");
                            image.sprite = (Sprite) smilesBundle.getSmileIcon(id);
                            image.SetNativeSize();
                            button.name = id;
                            button.onClick.AddListener(() =>
                            {
                                // vip and id are captured for each token, so every button checks
                                // its own category and inserts its own id.
                                if (!vip || Env.GetMe().isVip() || Env.GetMe().isAdmin())
                                {
                                    KeyboardListener.GetInstance().SetText(id);
                                }
                                else
                                {
                                    KeyboardListener.GetInstance().HideKeyboard();
                                    new OverlayPanel(string.Empty, Env.GetString(DefaultKeySet.LB_VIP_ONLY_SMILES), new string[] {Env.GetString(DefaultKeySet.LB_OK)}, null, 300, null, null).showPanel();
                                }
                            }
                            );
                            smiles[category].Add(button);
                        }
                    }
                }
            }

            CreateCategories();
        }

        void CreateCategories()
        {
            // All buttons have been cloned by this point, so the template item can be removed.
            DestroyImmediate(smileItem);
            var group = GameObjectUtils.CreateWithComponent<ToggleGroup>();
            group.name = "smilesToggleGroup";
            group.transform.SetParent(scroll.transform, false);
            var isOn = true;
            // Pages are built in the dictionary's key order. The first empty category stops the
            // loop, so no later category gets a page or a tab.
            foreach (var category in smiles.Keys)
            {
                if (smiles[category].Count == 0)
                {
                    break;
                }

                int width = 0;
                width = MyCanvasScaler.ScreenWidth();
                var container = (RectTransform)Instantiate(this.container.gameObject).transform; 
                scroll.AddChildAndReset(container, AnchorVertical.Top, AnchorHorizontal.Left);
                // Page width is one column width times the number of two-row columns, but never
                // less than the screen width. With width 1080 and 15 smiles, 154 × 8 = 1232. With
                // 5 smiles, 154 × 3 = 462, which is raised to 1080.
                int width2 = (width / COLUMN_COUNT) * ((smiles[category].Count + ROW_COUNT - 1) / ROW_COUNT);
                width2 = width2 > width ? width2 : width;
                container.sizeDelta = new Vector2(width2, CONTENT_HEIGHT);
                container.GetComponent<GridLayoutGroup>().cellSize = new Vector2(width / COLUMN_COUNT, CONTENT_HEIGHT / 2);
                container.SetVisible(isOn);
                foreach (var smile in smiles[category])
                {
                    container.AddChildAndReset((RectTransform)smile.gameObject.transform, AnchorVertical.Top, AnchorHorizontal.Left);
                }

                var t = Instantiate(categoryButton.gameObject).GetComponent<Toggle>();
                var img = t.gameObject.GetChild<MultiImage>("icon");
                img.SetSpriteIndex(getCategoryIconNum(category));
                img.SetNativeSize();
                // The toggle captures this iteration's page, so switching tabs shows that page and
                // makes it the ScrollRect content.
                t.onValueChanged.AddListener((bool b) =>
                {
                    container.SetVisible(b);
                    if (b)
                    {
                        scroll.GetComponent<ScrollRect>().content = (RectTransform)container.transform;
                    }
                });

                categoryButtons.AddChildAndReset((RectTransform)t.transform, AnchorVertical.Top, AnchorHorizontal.Left);
                // Only the first tab built starts on, which matches its page being the only one
                // made visible.
                t.isOn = isOn;
                t.group = group;
                isOn = false;
            }

            // This is the serialized template container, not a page: the loop's local variable of
            // the same name is out of scope here.
            Destroy(container.gameObject);
            Destroy(categoryButton.gameObject);
        }
    }
}
