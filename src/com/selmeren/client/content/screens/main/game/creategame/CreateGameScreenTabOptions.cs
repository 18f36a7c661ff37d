/*
 * Builds the game-options tab: a row of mode buttons in one toggle group, and for each mode a
 * panel of combo boxes plus optional extra-option toggles, with only the selected mode's panel
 * visible. The base init leaves every definition list empty, so a subclass fills the name, icon,
 * value and extra-option lists in its own init, which the constructor calls before building
 * anything. Each combo box change is copied into modeOptionSelectedIndex, so subclasses read
 * choices back by mode and position. reset reapplies VIP gating on the extra options and returns
 * to mode 0. apply sends message 382 carrying the VIP and join strings collected through the
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.selmeren.client.data.game;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.content.screens.main.game.creategame.view;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio;
using com.selmeren.client.data.player;
using com.selmeren.util;
using com.selmeren.client.gui;
using com.selmeren.client.data;

namespace com.selmeren.client.content.screens.main.game.creategame
{
    public class CreateGameScreenTabOptions : CreateGameScreenTabBasic
    {
        protected BasicGame current;

        protected List<string> modeButtonNameKey;
        protected List<string> modeButtonIcon;

        private readonly List<ModeButton> modeButton;

        /// <summary>
        /// Indexed [mode][combo][item] and holding string keys for Env.GetString; the icon list has
        /// the same shape with sprite names. Combo counts come from the values and item counts come
        /// from the icons, so an icon list must not be longer than its value list.
        /// </summary>
        protected List<List<List<string>>> modeOptionValues;
        protected List<List<List<string>>> modeOptionValueIcon;

        /// <summary>
        /// Indexed [mode][option]. A null outer list or a null entry for a mode hides that mode's
        /// rebuy panel. The VIP-only flags must match this shape wherever they are set, because
        /// reset indexes both lists together.
        /// </summary>
        protected List<List<string>> modeExtraOptionName;
        protected List<List<bool>> modeExtraOptionVipOnly;

        protected List<List<BlueComboBox>> modeOptionButton;
        protected readonly List<List<ModeExtraOption>> modeExtraOption;

        /// <summary>
        /// Mirrors each combo's SelectedIndex. changeOption keeps it current, and getSelectedOption
        /// reads from here rather than from the combo.
        /// </summary>
        protected List<List<int>> modeOptionSelectedIndex;

        private readonly List<ModeOptionPanel> modeOptionPanel;
        /// <summary>
        /// The panel is added once per extra option, so a mode with three extra options puts its
        /// panel here three times.
        /// </summary>
        protected List<ModeOptionPanel> modeExtraOptionPanels;


        private readonly CreateGameScreenTabOptionsView peer;

        public CreateGameScreenTabOptions(CreateGameScreen dialog) : base(Env.GetString(DefaultKeySet.LB_GAME_OPTIONS), dialog)
        {
            this.peer = Env.GetPrefab2<CreateGameScreenTabOptionsView>("creategame/tabOptions");
            // Runs before any definition list is read, so overrides must fill them here.
            init();
            peer.Icon.sprite = SpriteManager.GetSprite("icon_gameoptions");
            peer.Title.text = Env.GetString(DefaultKeySet.LB_GAME_OPTIONS); 
            // Building game mode buttons

            modeButton = new List<ModeButton>();

            for (int i = 0; i < this.modeButtonNameKey.Count; i++)
            {
                // Only the first mode button starts selected.
                this.modeButton.Add(this.AddButton(Env.GetString(this.modeButtonNameKey[i]), this.peer.ButtonPanel, this.modeButtonIcon[i], i == 0));
            }

            modeOptionButton = new List<List<BlueComboBox>>();
            modeOptionPanel = new List<ModeOptionPanel>();
            modeExtraOptionPanels = new List<ModeOptionPanel>();
            modeOptionSelectedIndex = new List<List<int>>();
            modeExtraOption = new List<List<ModeExtraOption>>();

            // Modes are built in order and each call inserts at an index equal to the current
            // count, so every per-mode list stays aligned with the mode index.
            for (int i = 0; i < modeButtonNameKey.Count; i++)
            {
                createOptionPanel(i);
            }
        }

        /// <summary>
        /// Creates one panel for the mode at index: one combo per option list, filled with
        /// localized names and icons, and then one toggle per extra option. The panel is added to
        /// the view and to modeOptionPanel.
        /// </summary>
        public virtual void createOptionPanel(int index)
        {
            ModeOptionPanel panel = Env.GetPrefab2<ModeOptionPanel>("creategame/modeOptionPanel");
            modeOptionButton.Insert(index, new List<BlueComboBox>());
            modeOptionSelectedIndex.Insert(index, new List<int>());
            for (int i = 0; i < modeOptionValues[index].Count; i++)
            {
                modeOptionButton[index].Insert(i, BlueComboBox.Create());
                for (int j = 0; j < modeOptionValueIcon[index][i].Count; j++)
                {
                    Sprite icon = SpriteManager.GetSprite(modeOptionValueIcon[index][i][j]);
                    string name = Env.GetString(modeOptionValues[index][i][j]);
                    modeOptionButton[index][i].AddItem(name, icon);
                }

                // The for loop shares one i across all iterations, so the lambda needs this copy;
                // without it every listener would read the final value of i.
                var i1 = i;
                modeOptionButton[index][i].AddListener((value) => changeOption(modeOptionButton[index][i1]));
                // Every combo and its mirrored index start at item 0.
                modeOptionButton[index][i].SelectedIndex = 0;
                modeOptionSelectedIndex[index].Insert(i, 0);

                panel.SelectPanel.AddChildAndReset(modeOptionButton[index][i].RectTransform);
            }



            modeExtraOption.Insert(index, new List<ModeExtraOption>());
            if (modeExtraOptionName != null && modeExtraOptionName[index] != null)
            {
                for (int i = 0; i < modeExtraOptionName[index].Count; i++)
                {
                    ModeExtraOption option = ModeExtraOption.Create();
                    option.Text.text = Env.GetString(modeExtraOptionName[index][i]);
                    panel.RebuyPanel.AddChildAndReset(option.RectTransform);
                    option.Text.ForceMeshUpdate();

                    modeExtraOption[index].Add(option);
                    this.modeExtraOptionPanels.Add(panel);

                }

            }
            else
            {
                panel.HideRebuyPanel();
            }

            // Only mode 0's panel starts visible, matching the first mode button, which starts
            // selected.
            panel.SetVisible(index == 0);

            modeOptionPanel.Add(panel);
            peer.OptionPanel.AddChildAndReset(panel.RectTransform);
        }
        /// <summary>
        /// Stores the current game, then queues message 382 with the VIP string first and the join
        /// string second. It always returns true.
        /// </summary>
        public virtual bool apply()
        {
            current = Env.GetMyGame();
            var msg = new Message(382);
            msg.addData(dialog.getVipOptions());
            msg.addData(dialog.getJoinOptions());

            Env.GetClient().addMsg(msg);
            return true;
        }
        /// <summary>
        /// Empty lists here mean the base class builds no buttons or panels.
        /// </summary>
        protected virtual void init()
        {
            modeButtonNameKey = new List<string>();
            modeButtonIcon = new List<string>();

        }

        public void reinit()
        {
            init();
            // reset runs after init so the VIP labels and the mode 0 selection are applied again.
            reset();
        }
        /// <summary>
        /// Sprite names are built from buttonPrefix, for example "icon_x" becomes "icon_x_normal"
        /// or "icon_x_pressed" as the toggle changes. The listener runs both when the toggle turns
        /// on and when it turns off, swapping the sprite and calling changeMode each time.
        /// </summary>
        private ModeButton AddButton(string name, RectTransform buttonPanel, string buttonPrefix, bool selected)
        {
            ModeButton modeButton = Env.GetPrefab2<ModeButton>("creategame/modeButton");
            modeButton.Text.text = name;
            modeButton.Image.sprite = SpriteManager.GetSprite(buttonPrefix + "_normal");
            modeButton.Toggle.group = this.peer.ButtonGroup;
            this.peer.ButtonGroup.RegisterToggle(modeButton.Toggle);

            if (selected)
            {
                this.peer.ButtonGroup.NotifyToggleOn(modeButton.Toggle);
            }

            modeButton.Toggle.onValueChanged.AddListener((bool value) =>
            {
                modeButton.Image.sprite = SpriteManager.GetSprite(buttonPrefix + (value ? "_pressed" : "_normal"));
                changeMode(modeButton);
            });

            buttonPanel.AddChildAndReset(modeButton.RectTransform);
            return modeButton;
        }

        public int getActiveMode()
        {
            // Returns the index of the first toggle that is on, or -1 if none is on.
            // getSelectedMode does the same.
            for (int i = 0; i < modeButton.Count; i++)
            {
                if (modeButton[i].Toggle.isOn)
                {
                    return i;
                }
            }
            return -1;
        }

        public int getModeCount()
        {
            return modeButton.Count;
        }

        /// <summary>
        /// Shows only the panel at index and sets only that toggle on; an out-of-range index hides
        /// every panel and turns every toggle off. Setting isOn fires a toggle's listener when its
        /// value changes, so changeMode and the sound can run as well.
        /// </summary>
        public void setMode(int index)
        {

            for (int i = 0; i < modeButton.Count; i++)
            {
                modeOptionPanel[i].SetVisible(index == i);
                modeButton[i].Toggle.isOn = index == i;
            }
        }

        private void changeMode(ModeButton mode)
        {

            // The sound plays only for the toggle being turned on, not for the one turned off.
            if (mode.Toggle.isOn)
            {
                Env.GetAudioSystem().play(DefaultKeySet.SF_SELECT_GAMEOPTION);
            }

            // Visibility follows the mode that was passed in, regardless of whether it was turned
            // on or off.
            for (int i = 0; i < modeButton.Count; i++)
            {
                modeOptionPanel[i].SetVisible(mode == modeButton[i]);
            }

        }

        /// <summary>
        /// Finds the changed combo by reference across all modes and copies its SelectedIndex into
        /// the mirror. The break leaves only the inner loop, so the outer loop keeps scanning the
        /// remaining modes.
        /// </summary>
        public void changeOption(BlueComboBox target)
        {
            Env.GetAudioSystem().play(DefaultKeySet.SF_SELECT_GAMEOPTION);
            for (int i = 0; i < modeOptionButton.Count; i++)
            {
                for (int j = 0; j < modeOptionButton[i].Count; j++)
                {
                    if (modeOptionButton[i][j] == target)
                    {
                        modeOptionSelectedIndex[i][j] = modeOptionButton[i][j].SelectedIndex;
                        break;
                    }
                }
            }
        }

        public int getSelectedMode()
        {
            for (int i = 0; i < modeButton.Count; i++)
            {
                if (modeButton[i].Toggle.isOn)
                {
                    return i;
                }
            }
            return -1;
        }

        protected int getSelectedOption(int mode, int index)
        {
            // Neither argument is range-checked; a bad mode or index throws.
            return modeOptionSelectedIndex[mode][index];
        }

        protected string getSelectedOptionValue(int mode, int index)
        {
            // If combo 1 of mode 0 has item 2 selected, this returns modeOptionValues[0][1][2],
            // which is the string key and not the localized text.
            return modeOptionValues[mode][index][getSelectedOption(mode, index)];
        }
        public bool isExtraOptionSelected(int mode, int index)
        {
            // Reads the toggle directly, because extra options have no mirror list.
            return modeExtraOption[mode][index].Toggle.isOn;
        }

        public override RectTransform getView()
        {
            return peer.RectTransform;
        }

        public override void setVisible(bool visible)
        {
            peer.SetVisible(visible);
        }

        public virtual void reset()
        {
            // For each VIP-only extra option, a player without VIP options gets a disabled toggle
            // whose label ends with the VIP-only text; otherwise the toggle is enabled and shows
            // the plain name. Options not flagged VIP-only are left untouched.
            for (int i = 0; i < modeExtraOption.Count; i++)
            {
                for (int j = 0; j < modeExtraOption[i].Count; j++)
                {
                    if (modeExtraOptionVipOnly != null && modeExtraOptionVipOnly[i][j])
                    {
                        if (!Env.GetMe().hasVipOptions())
                        {
                            modeExtraOption[i][j].Toggle.interactable = false;
                            modeExtraOption[i][j].Text.text = Env.GetString(modeExtraOptionName[i][j]) + " " + Env.GetString(DefaultKeySet.LB_VIP_ONLY);
                        }
                        else
                        {
                            modeExtraOption[i][j].Toggle.interactable = true;
                            modeExtraOption[i][j].Text.text = Env.GetString(modeExtraOptionName[i][j]);
                        }
                    }
                }
            }
            setMode(0);
        }
    }
}
