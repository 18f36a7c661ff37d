/*
 * Drives one shop item card: it shows exactly one action button and one border frame at a time,
 * and places the item's icon. Each mode method passes through swichMode, which hides the previous
 * mode's button and detaches its click listener before showing the new one and attaching the
 * matching ShopItem handler. The border methods use switchBorder in the same way. init must run
 * before any mode that wires listeners (select, buy, VIP), because those handlers are read from
 * controller. setIcon either picks a sprite already in the MultiImage or instantiates a named
 * prefab inside it.
 */
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.util;

using System;
using System.Linq;
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

using Object = UnityEngine.Object;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.dialogs.gameitem
{
    public class ShopItemView:RectTransformPanel
    {
        /// <summary>
        /// Selects which entry of buttons is visible: ACTIVE 0, SELECT 1, BUY 2, VIP 3, LOCKED 4.
        /// NULL matches no case in swichMode(Mode, bool), so leaving it hides nothing.
        /// </summary>
        private enum Mode{
            ACTIVE,
            SELECT,
            BUY,
            VIP,
            LOCKED,
            NULL
        }

        /// <summary>
        /// Selects which entry of borders is visible: NORMAL 0, VIP 1, EVENT 2, SALE 3. NULL
        /// matches no case, so the first switch hides nothing.
        /// </summary>
        private enum Border{
            NORMAL,
            VIP,
            EVENT,
            SALE,
            NULL
        }

        [SerializeField]
        private TextMeshProUGUI title;
        
        /// <summary>
        /// Read by index, so it needs at least five buttons in the Mode order, each with a "label"
        /// child; the select button also needs "iconVip" and "iconSVip".
        /// </summary>
        [SerializeField]
        private Button[] buttons;
        
        /// <summary>
        /// Needs at least four frames in the Border order; the VIP and EVENT frames are read
        /// through a "label" child.
        /// </summary>
        [SerializeField]
        private Transform[] borders;
        
        [SerializeField]
        private Image backlight;
        
        [SerializeField]
        private Image darken;

        [SerializeField] 
        private MultiImage container;
        
        /// <summary>
        /// The same method groups on this object are added as listeners and later removed, so it
        /// should not change while a listener mode is active.
        /// </summary>
        private ShopItem controller;

        /// <summary>
        /// Starts at NULL so that the first mode call always takes effect.
        /// </summary>
        private Mode mode = Mode.NULL;
        
        private Border border = Border.NULL;

        /// <summary>
        /// Forms the start of the sprite or prefab name that setIcon looks up.
        /// </summary>
        private string iconPrefix;
        
        public ShopItemView(){}
        
        /// <summary>
        /// Loads the card from the "Shop/ShopItemView" prefab and returns it as T.
        /// </summary>
        public static ShopItemView Create<T> (GameItem.Type type) where T: ShopItemView
        {
            T view = Env.GetPrefab2<T>("Shop/ShopItemView");
            return view;
        }

        public void init(ShopItem controller, string iconPrefix){
            this.iconPrefix = iconPrefix;
            this.controller = controller;
        }
        
        public void setName(string name){
            title.text = name;
        }

        /// <summary>
        /// Shows the buy button, with the price rendered by UIUtils.moneyToString as its label.
        /// </summary>
        public void buyMode (long price, bool sale)
        {
            swichMode(Mode.BUY);
            buttons[2].GetChild<TextMeshProUGUI>("label").text = UIUtils.moneyToString(price, false);
        }
        
        /// <summary>
        /// accountRequirement is read as bit flags. Value 1 shows the VIP icon, and it wins when
        /// both bits are set. Value 2 shows the SVIP icon. With neither bit set, the label's left
        /// offset is set to 0 so the text fills the space the icon would take. For example, 3 shows
        /// only the VIP icon, and 0 shows no icon and a widened label.
        /// </summary>
        public void selectMode(int accountRequirement){
            swichMode(Mode.SELECT);
            if ((accountRequirement & 1) != 0){
               buttons[1].GetChild<Image>("iconVip").SetVisible(true); 
            } else if ((accountRequirement & 2) != 0){
               buttons[1].GetChild<Image>("iconSVip").SetVisible(true); 
            } else{
                RectTransform rect = buttons[1].GetChild<TextMeshProUGUI>("label").GetComponent<RectTransform>();
                rect.offsetMin = new Vector2(0, rect.offsetMin.y); 
            }
            buttons[1].GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_SELECT);
        }

        public void activeMode(){
            swichMode(Mode.ACTIVE);
            buttons[0].GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_ACTIVE);
        }

        public void vipOnlyMode(){
            swichMode(Mode.VIP);
            buttons[3].GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_MEMBERS_ONLY);
        }
        
        public void lockedMode(){
            swichMode(Mode.LOCKED);
            buttons[4].GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_LOCKED);
        }
        
        /// <summary>
        /// Clears the darkening and lights the card only when active. It then shows the VIP frame,
        /// captioned SVIP or VIP, or the plain frame.
        /// </summary>
        public void showNormaBorder(bool active, bool vip, bool svip){
            darken.SetVisible(false);
            backlight.SetVisible(active);
            if (vip){
                switchBorder(Border.VIP);
                borders[1].GetChild<TextMeshProUGUI>("label").text = Env.GetString(svip ? DefaultKeySet.LB_SVIP : DefaultKeySet.LB_VIP); 
            } else{
                switchBorder(Border.NORMAL);
            }
        }

        /// <summary>
        /// Darkens the card behind the VIP frame and leaves the backlight as it was.
        /// </summary>
        public void showVIPBorder(bool svip){
            darken.SetVisible(true);
            switchBorder(Border.VIP);
            borders[1].GetChild<TextMeshProUGUI>("label").text = Env.GetString(svip ? DefaultKeySet.LB_SVIP : DefaultKeySet.LB_VIP);    
        }
        
        public void showEventBorder(bool active){
            darken.SetVisible(false);
            backlight.SetVisible(active);
            switchBorder(Border.EVENT);
            borders[2].GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_EVENT);    
        }
        
        public void showSaleBorder(bool active){}

        /// <summary>
        /// Acts only on a real change. Repeating the current mode therefore never attaches a second
        /// click listener.
        /// </summary>
        private void swichMode(Mode mode){
            if (this.mode != mode){
                swichMode(this.mode, false);
                swichMode(mode, true);
                this.mode = mode;
            }
        }
        
        /// <summary>
        /// activate false hides the button and removes the same controller handler that activate
        /// true added. The ACTIVE and LOCKED buttons only change visibility and get no handler.
        /// </summary>
        private void swichMode(Mode mode, bool activate){
            switch (mode){
                case Mode.ACTIVE:
                    buttons[0].SetVisible(activate);
                    break;
                case Mode.SELECT:
                    buttons[1].SetVisible(activate);
                    if (activate){
                        buttons[1].onClick.AddListener(controller.select);
                    } else{
                        buttons[1].onClick.RemoveListener(controller.select);
                    }
                    break;
                case Mode.BUY:
                    buttons[2].SetVisible(activate);
                    if (activate){
                        buttons[2].onClick.AddListener(controller.buy);
                    } else{
                        buttons[2].onClick.RemoveListener(controller.buy);
                    }
                    break;
                case Mode.VIP:
                    buttons[3].SetVisible(activate);
                    if (activate){
                        buttons[3].onClick.AddListener(controller.buyVIP);
                    } else{
                        buttons[3].onClick.RemoveListener(controller.buyVIP);
                    }
                    break;
                case Mode.LOCKED:
                    buttons[4].SetVisible(activate);
                    break;
            }
        }

        /// <summary>
        /// Uses the same change-only pattern as swichMode, here for the frames.
        /// </summary>
        private void switchBorder(Border border){
            if (this.border != border){
                switchBorder(this.border, false);
                switchBorder(border, true);
                this.border = border;
            }
        }

        private void switchBorder(Border mode, bool activate){
            switch (mode){
                case Border.NORMAL:
                    borders[0].SetVisible(activate);
                    break;
                case Border.VIP:
                    borders[1].SetVisible(activate);
                    break;
                case Border.EVENT:
                    borders[2].SetVisible(activate);
                    break;
                case Border.SALE:
                    borders[3].SetVisible(activate);
                    break;
            }
        }

        public void setVisible(bool b)
        {
            this.RectTransform.SetVisible(b);
        }

        /// <summary>
        /// The name is iconPrefix followed by the id as formatted by Utilities.append. A sprite
        /// with that name in the container is used directly. Otherwise the prefab
        /// "Shop/&lt;name&gt;" is loaded, and the method logs a warning and returns if none exists.
        /// An "avatar" child, if present, is filled from the player.
        /// </summary>
        public void setIcon(int id, BasicPlayer player)
        {
            string iconName = iconPrefix + Utilities.append(id, 3, '0');
            if (container.GetSpritesNames().Contains(iconName))
            {
                container.SetSpriteName(iconName);
            } else
            {
                var icon = Env.GetPrefab2<RectTransform>("Shop/" + iconName);
                if (icon == null)
                {
                    Logger.warn("There is no prefab for this item " + iconName);
                    return;
                }
                var avatar = icon.GetChild<AvatarImageSquare>("avatar");
                if (avatar != null)
                {
                    player.ApplyAvatar(avatar);
                }
                // Passing false keeps the icon's local layout relative to the container rather
                // than its world position.
                icon.SetParent(container.transform, false);   
            }
        }

        
    }
}
