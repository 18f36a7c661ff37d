/*
 * Phone view of an overlay dialog driven by an OverlayPanel presenter. Create takes this component
 * from the OverlayPanel prefab and attaches the presenter. SetData writes the content text and
 * maps the given labels onto the view's fixed set of buttons. Each click reports the button's
 * index to the presenter.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.view
{
    [RequireComponent(typeof(RectTransform))]
    public class OverlayPanelViewPhone : InternalDialog3D, IOverlayPanelView
    {
        [SerializeField] private Text contentLabel;
        [SerializeField] private Button[] buttons;

        private OverlayPanel presenter;

        public static OverlayPanelViewPhone Create(OverlayPanel presenter)
        {
            GameObject child = Env.GetPrefab2("OverlayPanel");
            var panel = child.GetComponent<OverlayPanelViewPhone>();
            panel.presenter = presenter;

            return panel;
        }

        /// <summary>
        /// Labels fill the view's buttons in order. Buttons beyond the label count are hidden, and
        /// labels beyond the view's button count are dropped. With three buttons and labels for OK
        /// and Cancel, the third button is hidden.
        /// </summary>
        public void SetData(string title, string content, string[] buttons, int widthIsIgnored, int[] buttonsColors)
        {
            contentLabel.text = content;

            for (int i = 0; i < this.buttons.Length; i++)
            {
                if (i < buttons.Length)
                {
                    this.buttons[i].SetText(buttons[i]);
                    this.buttons[i].SetVisible(true);

                    // This copy of the loop index makes each listener report its own button rather
                    // than the final value of i.
                    int id = i;
                    this.buttons[i].onClick.AddListener(() => presenter.ButtonClick(id));

                    // Without explicit colors, the sprite index comes from comparing the label
                    // with localized strings. OK, Yes and Accept use 0, while Cancel, No, Decline
                    // and the withdraw label use 1. Any other label uses 2. With buttonsColors,
                    // entry i is used directly, so the array needs an entry for every label shown.
                    if (buttonsColors == null)
                    {
                        if (buttons[i] == Env.GetString(DefaultKeySet.LB_OK) ||
                            buttons[i] == Env.GetString(DefaultKeySet.LB_YES) ||
                            buttons[i] == Env.GetString(DefaultKeySet.LB_ACCEPT))
                        {
                            this.buttons[i].GetComponent<MultiImage>().SetSpriteIndex(0);
                        }
                        else if (buttons[i] == Env.GetString(DefaultKeySet.LB_CANCEL) ||
                                 buttons[i] == Env.GetString(DefaultKeySet.LB_NO) ||
                                 buttons[i] == Env.GetString(DefaultKeySet.LB_DECLINE) ||
                                 buttons[i] == Env.GetString("LB_WITHDRAW"))
                        {
                            this.buttons[i].GetComponent<MultiImage>().SetSpriteIndex(1);
                        }
                        else
                        {
                            this.buttons[i].GetComponent<MultiImage>().SetSpriteIndex(2);
                        }
                    }
                    else
                    {
                        this.buttons[i].GetComponent<MultiImage>().SetSpriteIndex(buttonsColors[i]);
                    }
                }
                else
                {
                    this.buttons[i].SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Declared with new, so a call through a base-type reference runs the base Show instead of
        /// this one.
        /// </summary>
        public new void Show(bool onTop = false)
        {
            if (onTop)
            {
                ShowOnTop();
            }
            else
            {
                base.Show();
            }
        }
    }
}
