/*
 * Builds one-use Facebook share dialogs from prefabs. Each static entry point checks whether the
 * user is a Facebook user and a config flag, plus portrait orientation for some screens. It then
 * creates a dialog and loads a content prefab into it. Title, subtitle, icon, text and avatar are
 * filled from localized strings. The share button sends a type code, an amount, optional opponent
 * names and the user's typed text to FacebookConnector, then hides the dialog. hide disposes it,
 * so each call builds a fresh instance.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using Plugins.Facebook;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.panels
{
    public class YAShareScreen : InternalDialog3D
    {
        public const int ROYAL_DICE_COLLECTED = 1;
        private const string BASE_PATH = "overlays/dialog_share/";
        [SerializeField] private Button button;
        [SerializeField] private Graphic buttonLbl;
        [SerializeField] private InputField textEdit;
        [SerializeField] private Button closeBtn;
        private RectTransform content;

        /// <summary>
        /// The click handler captures type, winnings and opponents from this call. A null opponents
        /// list is passed on as a null array.
        /// </summary>
        private static YAShareScreen Create(int type, long winnings = 0, List<string> opponents = null)
        {
            YAShareScreen peer = Env.GetPrefab2<YAShareScreen>(BASE_PATH + "dialog_share_portrait");
            peer.buttonLbl.SetText(Env.GetString(DefaultKeySet.LB_SHARE_ON_FACEBOOK_BTN));
            peer.button.onClick.AddListener(delegate
            {
                FacebookConnector.Instance.Share(type, winnings, opponents != null ? opponents.ToArray() : null,
                    peer.textEdit.text);
                peer.hide();
            });
            peer.closeBtn.onClick.AddListener(delegate { peer.hide(); });
            return peer;
        }

        private void setTitle(string text)
        {
            gameObject.GetChild<TextMeshProUGUI>("window/txt_title").text = text;
        }

        private void setSubTitle(string text)
        {
            gameObject.GetChild<TextMeshProUGUI>("window/txt_subtitle").text = text;
        }

        /// <summary>
        /// setText, setIcon and setAvatar look up children of content, so setContent must run
        /// before them.
        /// </summary>
        private void setText(string name, string text)
        {
            content.GetChild<TextMeshProUGUI>(name).text = text;
        }

        private void setContent(string name)
        {
            // Loads a fresh content prefab and attaches it under the window's image area. The
            // other setters that work on content depend on this step.
            content = Env.GetPrefab2<RectTransform>(BASE_PATH + name);
            gameObject.GetChild<RectTransform>("window/dialog_share_image").AddChild(content);
        }

        private void setIcon(string name, string sprName)
        {
            content.GetChild<DynamicMultiImage>(name).SetSpriteName(sprName);
        }

        private void setAvatar()
        {
            AvatarImageSquare avatar = content.GetChild<AvatarImageSquare>("avatar");
            // Content prefabs without an avatar child are skipped silently.
            if (avatar != null)
            {
                Env.GetClient().ApplyAvatar(avatar, Env.GetMe().Name);
            }
        }

        public void show()
        {
            Show();
        }

        public void hide()
        {
            HideAndDispose();
        }

        /// <summary>
        /// lastDice is passed to Share in the winnings slot.
        /// </summary>
        public static void shareRoyaldice(int lastDice)
        {
            if (Env.GetClient().IsPortrait && Env.GetFacebookRequestsManager().isFacebookUser() &&
                Env.GetBoolean("ENABLE_ROYALDICE_SHARE"))
            {
                YAShareScreen screen = Create(ROYAL_DICE_COLLECTED, lastDice);
                screen.setContent("dialog_shareroyal_portrait");
                screen.setTitle(Env.GetString("LB_ROYALDICE_SHARE_TITLE"));
                screen.setSubTitle(Env.GetString("LB_ROYALDICE_SHARE_SUBTITLE"));
                screen.show();
            }
        }


        public static void showCupScreen(bool tutorial, int itemId)
        {
            // Unlike the other entry points, this one does not require portrait orientation.
            if (Env.GetFacebookRequestsManager().isFacebookUser() &&
                Env.GetBoolean(DefaultKeySet.ENABLE_FB_EXPLICIT_SHARE))
            {
                // The type code depends on the tutorial flag, and itemId is passed in the winnings
                // slot.
                YAShareScreen screen = Create(!tutorial ? 51002 : 51001,
                    itemId);
                screen.setTitle(Env.GetString(DefaultKeySet.LB_CONGRATULATIONS));
                screen.setContent("dialog_unlockcup_portrait");
                if (tutorial)
                    screen.setIcon("cup_images", "explicit_share_tutorial");
                else
                {
                    // Pads to three digits for the sprite name, so 7 becomes "007", 42 becomes
                    // "042" and 123 stays as it is.
                    string num = itemId.ToString();
                    if (num.Length == 2)
                        num = "0" + num;
                    else if (num.Length == 1)
                        num = "00" + num;
                    screen.setIcon("cup_images", "explicit_share_" + num);
                }

                screen.setSubTitle(Env.GetString("LB_YOU_HAVE_CLAIMED_CUP"));
                screen.setAvatar();
                screen.show();
            }
        }

        public static void showDiceScreen(int itemId)
        {
            // No portrait check here either. The sprite uses the same three-digit padding as
            // showCupScreen.
            if (Env.GetFacebookRequestsManager().isFacebookUser() &&
                Env.GetBoolean(DefaultKeySet.ENABLE_FB_EXPLICIT_SHARE))
            {
                YAShareScreen screen = Create(51003, itemId);
                screen.setTitle(Env.GetString(DefaultKeySet.LB_CONGRATULATIONS));
                screen.setContent("dialog_unlockdice_portrait");
                string num = itemId.ToString();
                if (num.Length == 2)
                    num = "0" + num;
                else if (num.Length == 1)
                    num = "00" + num;
                screen.setIcon("dice_images", "explicit_share_" + num);
                screen.setSubTitle(Env.GetString("LB_YOU_HAVE_CLAIMED_DICE"));
                screen.show();
            }
        }

        public static void showLevelUpScreen(int level)
        {
            if (Env.GetClient().IsPortrait && Env.GetFacebookRequestsManager().isFacebookUser() &&
                Env.GetBoolean(DefaultKeySet.ENABLE_FB_EXPLICIT_SHARE))
            {
                YAShareScreen screen = Create(7, level);
                screen.setTitle(Env.GetString(DefaultKeySet.LB_CONGRATULATIONS));
                screen.setContent("dialog_levelup_portrait");
                screen.setSubTitle(Env.GetString(DefaultKeySet.LB_YOU_HAVE_REACHED_LEVEL_X)
                    .Replace("<level>", level.ToString()));
                // The level is substituted into both the subtitle and the level label inside the
                // content prefab.
                screen.setText("level/txt_level",
                    Env.GetString(DefaultKeySet.LB_LEVEL_X).Replace("<level>", level.ToString()));
                screen.show();
            }
        }

        public static void showVictoryScreen(long winnings, string opponent, List<string> opponents)
        {
            if (Env.GetClient().IsPortrait && Env.GetFacebookRequestsManager().isFacebookUser() &&
                Env.GetBoolean(DefaultKeySet.ENABLE_FB_EXPLICIT_SHARE))
            {
                // The single opponent goes into the subtitle, while the full opponents list goes
                // to Share.
                YAShareScreen screen = Create(3, winnings, opponents);
                screen.setTitle(Env.GetString(DefaultKeySet.LB_CONGRATULATIONS));
                screen.setContent("dialog_sharvictory_portrait");
                screen.setSubTitle(Env.GetString(DefaultKeySet.LB_YOU_BEAT_PLAYER_N).Replace("<name>", opponent));
                screen.show();
            }
        }

        public static void showJackpotScreen(long jackpot)
        {
            if (Env.GetClient().IsPortrait && Env.GetFacebookRequestsManager().isFacebookUser() &&
                Env.GetBoolean(DefaultKeySet.ENABLE_FB_EXPLICIT_SHARE))
            {
                // Share receives the default winnings of 0, and the jackpot amount reaches only
                // the subtitle text.
                YAShareScreen screen = Create(11);
                screen.setTitle(Env.GetString(DefaultKeySet.LB_CONGRATULATIONS));
                screen.setContent("dialog_jackpot_portrait");
                screen.setSubTitle(Env.GetString("LB__WON_JACKPOT")
                    .Replace("<jackpot>", UIUtils.moneyToString(jackpot)));
                screen.show();
            }
        }
    }
}
