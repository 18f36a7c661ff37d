/*
 * Acts as the client's central registry: the constructor stores itself in the static INSTANCE, and
 * the static capitalised methods forward to that instance's settings store, sound engine, overlay
 * manager, achievements, glass pane, player/buddy/suspect/game/room lists and collections.
 * Settings writes under the USER_CFG_ prefix are also sent to the server as CSetUserValue
 * messages. Notifications are kept in a locked list that sets their stacked positions near the
 * bottom-right of the client. Prefabs are loaded from Unity Resources through fallback chains
 * keyed by game id, layout and orientation. Locale maps language codes and the device language
 * onto eight fixed locales. Every static member reads INSTANCE, so an Env must be built before any
 * of them is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.client.content.chat;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.dialogs.energy;
using com.selmeren.client.content.dialogs.energy.inventory.data;
using com.selmeren.client.content.facebook;
using com.selmeren.client.content.notify;
using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.client.data;
using com.selmeren.client.data.achiev;
using com.selmeren.client.data.game;
using com.selmeren.client.data.list;
using com.selmeren.client.data.player;
using com.selmeren.client.data.room;
using com.selmeren.client.engine.sound;
using com.selmeren.client.gui;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using Color = com.selmeren.util.support.Color;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client
{
    /// <summary>
    /// Holds one client session's shared services; a later construction replaces INSTANCE but keeps
    /// the earlier glass pane.
    /// </summary>
    public sealed class Env
    {
        /// <summary>
        /// The version of the client application, the same as the game version it logs in with.
        /// </summary>
        public const string APP_VERSION = com.selmeren.client.nio.Protocol.GAME_VERSION;

        /// <summary>
        /// The most recently constructed Env. It is null until the first constructor call, and
        /// every static wrapper below dereferences it.
        /// </summary>
        public static Env INSTANCE;

        private readonly OverlayManager overlayManager;

        private readonly Client client;
        private readonly Defaults defaults;
        private readonly SoundEngine audioSystem;

        private readonly Achievements achievements;

        private readonly GlassPane glassPane;

        /// <summary>
        /// Backing value for the static MAX_COUNT_PLAYERS property, which reads and writes it
        /// through INSTANCE.
        /// </summary>
        public int _MAX_COUNT_PLAYERS;

        private BasicPlayer me;
        private BasicGame myGame;
        private readonly PlayerList<BasicPlayer> playerList;
        private readonly PlayerList<BasicPlayer> buddiesList;
        private readonly PlayerList<BasicPlayer> suspectsList;
        private readonly ItemsList<BasicGame> gamesList;
        private readonly RoomList roomList;

        private readonly GameCollections collections;

        private FacebookRequestsManager FacebookRequestsManager;
        /// <summary>
        /// Static, so the robot and leaved placeholders are created once and shared by every Env
        /// instance, not rebuilt per session.
        /// </summary>
        private static BasicPlayer robotPlayer;
        private static BasicPlayer leavedPlayer;

        private ChallengePopup challengePopup;

        /// <summary>
        /// Visible notifications in display order; the position of each entry in this list fixes
        /// its vertical placement in showNotify and hideNotify.
        /// </summary>
        private readonly LinkedList<Notify> notifies;

        /// <summary>
        /// Root transform that CreatePrefab attaches every instantiated prefab to, so new objects
        /// do not land at the scene root.
        /// </summary>
        private readonly Transform parentless;

        /// <summary>
        /// Maps client.game_id to the folder name used by GetPrefab2. C# has no octal literals, so
        /// a key such as 020 is the decimal value 20. An id missing from this table makes
        /// GetPrefab2 throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<int, string> games = new Dictionary<int, string>
        {
            {020, "Bingo"},
            {042, "BingoTournament"},
            {041, "Slots"},
            {034, "CardParty"},
            {033, "RenraNex"},
            {024, "WordTornado"}
        };

        public Env(Client client)
        {
            // Built first and moved to the front of the root objects, so prefabs created during
            // later construction steps already have a parent.
            parentless = new GameObject("_Parentless").transform;
            parentless.SetAsFirstSibling();

            this.client = client;
            // Read before INSTANCE is overwritten on the next step; doing it afterwards would find
            // this new, unfinished Env and lose the earlier glass pane.
            var _glassPane = INSTANCE?.glassPane;

            INSTANCE = this;

            // Without a client there is no glass pane, so the dialog methods and showNotify, which
            // call glassPane directly, need an Env built with a non-null client.
            if (client != null)
            {
                defaults = new Defaults();

                // Reuses the previous Env's glass pane when one exists, so already shown dialogs
                // survive a re-created Env; otherwise a new one is built for this client.
                glassPane = _glassPane ?? new GlassPane(client);
            }
            else
            {
                defaults = new Defaults();
                glassPane = null;
            }

            audioSystem = new SoundEngine();

            overlayManager = new OverlayManager();
            achievements = new Achievements();

            playerList = new PlayerList<BasicPlayer>();
            buddiesList = new PlayerList<BasicPlayer>();
            suspectsList = new PlayerList<BasicPlayer>();
            gamesList = new ItemsList<BasicGame>();
            roomList = new RoomList();

            collections = new GameCollections();

            notifies = new LinkedList<Notify>();
        }

        /// <summary>
        /// Static shortcut to the current instance's _MAX_COUNT_PLAYERS; the setter changes the
        /// value only on the Env that is INSTANCE at that moment.
        /// </summary>
        public static int MAX_COUNT_PLAYERS
        {
            get { return INSTANCE._MAX_COUNT_PLAYERS; }
            set { INSTANCE._MAX_COUNT_PLAYERS = value; }
        }

        /// <summary>
        /// Layout comes from the client each time, so it follows any change the client makes;
        /// GetPrefab2 uses it to choose between tablet and phone folders.
        /// </summary>
        public static LayoutType LayoutType => GetClient().LayoutType;

        public void setMe(BasicPlayer me)
        {
            this.me = me;
        }

        /// <summary>
        /// Moves the client's listener from the old game to the new one. Removing first means the
        /// old game stops sending events, and null is accepted on either side, which leaves no game
        /// attached.
        /// </summary>
        public void setMyGame(BasicGame myGame)
        {
            if (this.myGame != null)
            {
                this.myGame.removeListener(client.listener);
            }
            this.myGame = myGame;
            if (this.myGame != null)
            {
                this.myGame.addListener(client.listener);
            }
        }

        public static object SetUserValue(object key, object value)
        {
            return INSTANCE.setUserValue(key, value, false);
        }

        public object setUserValue(object key, object value, bool force)
        {
            return setUserValue(key, value, force, false);
        }

        /// <summary>
        /// Only string keys starting with USER_CFG_ are accepted; anything else throws
        /// ArgumentException with key and value in the message. A write happens when force is set,
        /// the key is absent, or the stored value differs. The server message carries the stored
        /// value in its string form from defaults.getString. The return is the previous value from
        /// put on a write, or the passed value itself when nothing changed.
        /// </summary>
        public object setUserValue(object key, object value, bool force, bool common)
        {
            if (key is string && ((string)key).StartsWith("USER_CFG_"))
            {
                if (force || !defaults.exists(key) || !defaults.get(key).Equals(value))
                {
                    object lastValue = defaults.put(key, value);
                    // The message is sent only if the key is still present after put, so a put
                    // that leaves no entry sends nothing to the server.
                    if (defaults.exists(key))
                    {
                        client.addMsg(new CSetUserValue((string)key, defaults.getString(key), common));
                    }
                    return lastValue;
                }
                return value;
            }
            throw new ArgumentException(key + " & " + value);
        }

        public static object SetUserValue(object key, object value, bool force, bool common)
        {
            return INSTANCE.setUserValue(key, value, force, common);
        }

        public T getBuddy<T>(string name) where T : BasicPlayer
        {
            return (T)buddiesList.get(name);
        }

        public static T GetBuddy<T>(string name) where T : BasicPlayer { return INSTANCE.getBuddy<T>(name); }
        public static BasicPlayer GetBuddy(string name) { return INSTANCE.getBuddy<BasicPlayer>(name); }

        public T getBuddy<T>(int uid) where T : BasicPlayer
        {
            return (T)buddiesList.get(uid);
        }

        public static T GetBuddy<T>(int uid) where T : BasicPlayer { return INSTANCE.getBuddy<T>(uid); }
        public static BasicPlayer GetBuddy(int uid) { return INSTANCE.getBuddy<BasicPlayer>(uid); }

        public static BasicPlayer GetPlayer(int id)
        {
            return INSTANCE.getPlayer<BasicPlayer>(id);
        }

        public T getPlayer<T>(int id) where T : BasicPlayer
        {
            return (T)playerList.get(id);
        }

        /// <summary>
        /// Resolves ids that may not be in playerList: -1234567 yields the shared robot placeholder
        /// and -2 the shared leaved placeholder; any other id is looked up in playerList.
        /// </summary>
        public BasicPlayer getPlayerForSure(int id)
        {
            switch (id)
            {
                case -1234567: return getRobotPlayerInstance();
                case -2: return getLeavedPlayerInstance();
                default: return getPlayer<BasicPlayer>(id);
            }
        }

        public static BasicPlayer GetPlayerForSure(int id) { return INSTANCE.getPlayerForSure(id); }

        /// <summary>
        /// Created lazily on first use with id -1234567 and the configured robot name; later calls
        /// return the same object.
        /// </summary>
        public BasicPlayer getRobotPlayerInstance()
        {
            if (robotPlayer == null)
            {
                robotPlayer = new BasicPlayer(-1234567);
                robotPlayer.setName(DefaultValues.ROBOT_NAME);
            }
            return robotPlayer;
        }

        /// <summary>
        /// Created lazily on first use with id -2 and the display name "..."; getPlayerForSure
        /// hands it out for id -2.
        /// </summary>
        public BasicPlayer getLeavedPlayerInstance()
        {
            if (leavedPlayer == null)
            {
                leavedPlayer = new BasicPlayer(-2);
                leavedPlayer.setName("...");
            }
            return leavedPlayer;
        }

        public static BasicPlayer GetLeavedPlayerInstance() { return INSTANCE.getLeavedPlayerInstance(); }

        public T getMe<T>() where T : BasicPlayer
        {
            return (T)me;
        }

        public static T GetMe<T>() where T : BasicPlayer { return INSTANCE.getMe<T>(); }

        public T getPlayer<T>(string name) where T : BasicPlayer
        {
            return (T)playerList.get(name);
        }

        public static BasicPlayer GetPlayer(string name)
        {
            return INSTANCE.getPlayer<BasicPlayer>(name);
        }

        public BasicPlayer getMe() { return me; }

        public static BasicPlayer GetMe() { return INSTANCE.getMe(); }

        public T getMyGame<T>() where T : BasicGame
        {
            return (T)myGame;
        }

        public static T GetMyGame<T>() where T : BasicGame { return INSTANCE.getMyGame<T>(); }
        public BasicGame getMyGame() { return getMyGame<BasicGame>(); }

        public static BasicGame GetMyGame() { return INSTANCE.getMyGame(); }

        public static SoundEngine GetAudioSystem()
        {
            return INSTANCE.audioSystem;
        }

        public static OverlayManager GetOverlayManager()
        {
            return INSTANCE.overlayManager;
        }

        public T getClient<T>() where T : Client
        {
            return (T)client;
        }

        public static Client GetClient() { return INSTANCE.getClient<Client>(); }
        public static T GetClient<T>() where T : Client { return INSTANCE.getClient<T>(); }
        public Client getClient() { return client; }

        public Defaults getDefaults()
        {
            return defaults;
        }

        public static Defaults GetDefaults()
        {
            return INSTANCE.getDefaults();
        }

        public static GlassPane GetGlassPane()
        {
            return INSTANCE.glassPane;
        }

        /// <summary>
        /// Reached through the client's content pane, so it needs a non-null client.
        /// </summary>
        public Chat getChat()
        {
            return client.contentPane.chat;
        }

        public static Chat GetChat()
        {
            return INSTANCE.getChat();
        }

        /// <summary>
        /// Created on first request and kept on the current INSTANCE; a new Env starts without one
        /// and creates its own.
        /// </summary>
        public static FacebookRequestsManager GetFacebookRequestsManager()
        {
            if (INSTANCE.FacebookRequestsManager == null)
            {
                INSTANCE.FacebookRequestsManager = new FacebookRequestsManager();
            }
            return INSTANCE.FacebookRequestsManager;
        }

        public PlayerList<BasicPlayer> getPlayerList()
        {
            return playerList;
        }

        public static PlayerList<BasicPlayer> GetPlayerList()
        {
            return INSTANCE.getPlayerList();
        }

        public static PlayerList<BasicPlayer> GetBuddiesList()
        {
            return INSTANCE.buddiesList;
        }

        public static RoomList GetRoomList()
        {
            return INSTANCE.roomList;
        }

        public T getSuspect<T>(string name) where T : BasicPlayer
        {
            return (T)suspectsList.get(name);
        }

        public static T GetSuspect<T>(string name) where T : BasicPlayer { return INSTANCE.getSuspect<T>(name); }
        public BasicPlayer getSuspect(string name) { return getSuspect<BasicPlayer>(name); }

        public static BasicPlayer GetSuspect(string name) { return INSTANCE.getSuspect(name); }

        public T getSuspect<T>(int uid) where T : BasicPlayer
        {
            return (T)suspectsList.get(uid);
        }

        public static T GetSuspect<T>(int uid) where T : BasicPlayer { return INSTANCE.getSuspect<T>(uid); }

        public BasicPlayer getSuspect(int uid) { return getSuspect<BasicPlayer>(uid); }

        public static BasicPlayer GetSuspect(int uid) { return INSTANCE.getSuspect(uid); }

        public PlayerList<BasicPlayer> getSuspectsList()
        {
            return suspectsList;
        }

        public static PlayerList<BasicPlayer> GetSuspectsList()
        {
            return INSTANCE.getSuspectsList();
        }

        public T getGame<T>(int id) where T : BasicGame
        {
            return (T)gamesList.get(id);
        }

        public static BasicGame GetGame(int id)
        {
            return INSTANCE.getGame<BasicGame>(id);
        }

        public ItemsList<BasicGame> getGamesList()
        {
            return gamesList;
        }

        public static ItemsList<BasicGame> GetGamesList()
        {
            return INSTANCE.getGamesList();
        }

        /// <summary>
        /// Writes straight into defaults with no prefix check and no server message, unlike
        /// setUserValue.
        /// </summary>
        public object put(object key, object value)
        {
            return defaults.put(key, value);
        }

        public static object Put(object key, object value)
        {
            return INSTANCE.put(key, value);
        }

        public static string GetString(object key) { return INSTANCE.getString(key); }

        public string getString(object key)
        {
            return defaults.getString(key);
        }

        public static string GetString(object key, string aDefault) { return INSTANCE.getString(key, aDefault); }

        public string getString(object key, string aDefault)
        {
            return defaults.getString(key, aDefault);
        }

        public bool exists(object key)
        {
            return defaults.exists(key);
        }

        public static bool Exists(object key) { return INSTANCE.exists(key); }

        /// <summary>
        /// A missing key reads as 0 here, because this overload passes 0 as the default.
        /// </summary>
        public int getInt(object key)
        {
            return defaults.getInt(key, 0);
        }

        public static int GetInt(object key) { return INSTANCE.getInt(key); }

        public int getInt(object key, int aDefault)
        {
            return defaults.getInt(key, aDefault);
        }

        public static int GetInt(object key, int aDefault) { return INSTANCE.getInt(key, aDefault); }

        public long getLong(object key)
        {
            return defaults.getLong(key);
        }

        public static long GetLong(object key) { return INSTANCE.getLong(key); }

        public long getLong(object key, long aDefault)
        {
            return defaults.getLong(key, aDefault);
        }

        public static long GetLong(object key, long aDefault) { return INSTANCE.getLong(key, aDefault); }

        public double getDouble(object key)
        {
            return defaults.getDouble(key);
        }

        public static double GetDouble(object key) { return INSTANCE.getDouble(key); }

        public double getDouble(object key, double aDefault)
        {
            return defaults.getDouble(key, aDefault);
        }

        public static double GetDouble(object key, double aDefault) { return INSTANCE.getDouble(key, aDefault); }

        public bool getBoolean(object key, bool aDefault = false, bool suppressWarning = false)
        {
            return defaults.getBoolean(key, aDefault, suppressWarning);
        }

        /// <summary>
        /// Always uses false as the default value; only the warning suppression flag is passed
        /// through.
        /// </summary>
        public static bool GetBoolean(object key, bool suppressWarning = false) { return INSTANCE.getBoolean(key, suppressWarning: suppressWarning); }

        public Color getColor(object key)
        {
            return defaults.getColor(key);
        }

        public static Color GetColor(object key) { return INSTANCE.getColor(key); }

        public bool isVisibleDialog(IInternalDialog dialog)
        {
            return glassPane.isVisibleDialog(dialog);
        }

        /// <summary>
        /// Unlike the instance method, a null dialog returns false here without touching the glass
        /// pane.
        /// </summary>
        public static bool IsVisibleDialog(IInternalDialog dialog)
        {
            return dialog != null && INSTANCE.isVisibleDialog(dialog);
        }

        public void forceShowDialog(IInternalDialog dialog)
        {
            glassPane.forceShowDialog(dialog);
        }

        /// <summary>
        /// Hides the waiting dialog first so it does not stay over the dialog being forced; the
        /// instance method skips this step.
        /// </summary>
        public static void ForceShowDialog(IInternalDialog dialog)
        {
            WaitingDialog.Hide();
            INSTANCE.forceShowDialog(dialog);
        }

        public void showDialog(IInternalDialog dialog)
        {
            Logger.debug("showDialog: " + dialog.GetType().Name);
            glassPane.showDialog(dialog);
        }

        public void showDialogOnTop(IInternalDialog dialog)
        {
            Logger.debug("showDialogOnTop: " + dialog.GetType().Name);
            glassPane.ShowDialogOnTop(dialog);
        }

        public static void ShowDialog(IInternalDialog dialog) { INSTANCE.showDialog(dialog); }

        public static void ShowDialogOnTop(IInternalDialog dialog) { INSTANCE.showDialogOnTop(dialog); }

        public void hideDialog(IInternalDialog dialog)
        {
            glassPane.hideDialog(dialog);
        }

        public static void HideDialog(IInternalDialog dialog) { INSTANCE.hideDialog(dialog); }

        /// <summary>
        /// True resumes every queued notification's auto-hide and false suspends it, so the caller
        /// can keep notifications open while something covers them.
        /// </summary>
        public void setEnableNotifyAutohide(bool b)
        {
            foreach (Notify notify in notifies)
            {
                if (b)
                {
                    notify.resume();
                }
                else
                {
                    notify.suspend();
                }
            }
        }

        /// <summary>
        /// Appends the notification, then places it from the total height of all queued
        /// notifications, itself included. Example: client 800x600, new notify 200 wide, three
        /// queued each 50 high: x = 800 - 200 - 2 = 598, y = 600 - 150 + 9 * 2 = 468. The +9 per
        /// earlier entry makes neighbours overlap by 9 pixels. It is suspended right away if the
        /// glass pane is visible, so it cannot auto-hide behind a dialog.
        /// </summary>
        public void showNotify(Notify notify)
        {
            lock (notifies)
            {
                notifies.AddLast(notify);
                int y = 0;
                foreach (Notify n in notifies)
                {
                    y += n.getHeight();
                }
                notify.setLocation(getClient().getWidth() - notify.getWidth() - 2, getClient().getHeight() - y + 9 * (notifies.Count - 1));
                client.contentPane.addNotidy(notify);
                if (glassPane.IsVisible)
                {
                    notify.suspend();
                }
            }
        }

        public static void ShowNotify(Notify notify) { INSTANCE.showNotify(notify); }

        /// <summary>
        /// Removes and disposes the notification, then re-lays out the rest in list order. Entry i
        /// gets y = height - (sum of heights of entries 0..i) + 9 * i. Example with height 600 and
        /// two remaining 50-high entries: entry 0 goes to 550, entry 1 to 600 - 100 + 9 = 509.
        /// </summary>
        public void hideNotify(Notify notify)
        {
            lock (notifies)
            {
                notifies.Remove(notify);
                client.contentPane.removeNotify(notify);
                notify.Dispose();
                int y = 0;
                for (int i = 0; i < notifies.Count; ++i)
                {
                    notify = notifies.Get(i);
                    y += notify.getHeight();
                    notify.setLocation(getClient().getWidth() - notify.getWidth() - 2, getClient().getHeight() - y + 9 * i);
                }
            }
        }

        public static void HideNotify(Notify notify) { INSTANCE.hideNotify(notify); }

        /// <summary>
        /// Values that start with "/" are treated as relative and prefixed with the GAME_SERVER
        /// setting; a stored "/help" with server value S becomes S + "/help". Other values come
        /// back unchanged.
        /// </summary>
        public static string GetURL(object key)
        {
            string url = GetString(key);
            if (url.StartsWith("/"))
            {
                url = GetString(DefaultKeySet.GAME_SERVER) + url;
            }
            return url;
        }

        public static string GetContentFolder()
        {
            return INSTANCE.client.GetContentFolder();
        }

        /// <summary>
        /// Tries four resource paths from most to least specific. For path "prefabs/Bar" and
        /// game_id 41 the order is "prefabs/Bar_41_ipad", "prefabs/Bar_ipad", "prefabs/Bar_41",
        /// "prefabs/Bar". Because ?? stops at the first non-null result, only the first match is
        /// instantiated.
        /// </summary>
        private static GameObject GetPrefabImpl(string path)
        {
            return CreatePrefab(path + "_" + INSTANCE.client.game_id + "_ipad") ?? CreatePrefab(path + "_ipad") ?? CreatePrefab(path + "_" + INSTANCE.client.game_id) ?? CreatePrefab(path);
        }

        /// <summary>
        /// все запросы от программы идут в папку resources,
        /// все пути отсчитываются от нее, например "prefabs/GameStatusBar"
        /// </summary>
        public static GameObject GetPrefab(string path, string path2 = null)
        {
            // The fallback path is tried only when nothing at all was found for the first path;
            // the log line names only the first path in both cases.
            GameObject prefab = GetPrefabImpl(path);
            if (prefab == null && path2 != null)
            {
                prefab = GetPrefabImpl(path2);
            }

            if (prefab == null)
            {
                Logger.debug("prefab loading failed: " + path);
            }
            else
            {
                Logger.debug("prefab loaded successfully: " + path);
            }

            return prefab;
        }

        /// <summary>
        /// Builds the resource path from the type's full name with dots turned into slashes, so T =
        /// com.selmeren.client.gui.GlassPane with name "Panel" gives
        /// "com/selmeren/client/gui/GlassPane/Panel". Nested types keep the '+' that FullName uses
        /// for them.
        /// </summary>
        public static GameObject GetPrefab<T>(string name)
        {
            string path = typeof(T).FullName.Replace('.', '/') + "/" + name;
            return GetPrefab(path);
        }

        /// <summary>
        /// Returns null when no prefab is found. Otherwise it returns whatever GetComponent gives
        /// for S on the new instance.
        /// </summary>
        public static S GetPrefab<T, S>(string name) where S : Component
        {
            var prefab = GetPrefab<T>(name);
            return prefab == null ? null : prefab.GetComponent<S>();
        }

        /// <summary>
        /// Loads the asset from Resources. With onlyLoad it returns the asset itself, or null,
        /// without creating anything in the scene. Otherwise it instantiates the asset, copies the
        /// UI layout values and parents the copy under the parentless root; a missing asset returns
        /// null.
        /// </summary>
        public static GameObject CreatePrefab(string path, bool onlyLoad = false)
        {
            GameObject original_go = Resources.Load<GameObject>(path);
            if (onlyLoad)
            {
                return original_go;
            }
            if (original_go != null)
            {
                GameObject result_go = UnityEngine.Object.Instantiate(original_go);

                // Only UI objects have a RectTransform; for these the copy gets the asset's pivot,
                // anchors, anchored position and size set explicitly before it is reparented.
                RectTransform original_rt = original_go.transform as RectTransform;
                if (original_rt != null)
                {
                    RectTransform result_rt = result_go.transform as RectTransform;
                    result_rt.pivot = original_rt.pivot;
                    result_rt.anchorMin = original_rt.anchorMin;
                    result_rt.anchorMax = original_rt.anchorMax;
                    result_rt.anchoredPosition = original_rt.anchoredPosition;
                    result_rt.sizeDelta = original_rt.sizeDelta;
                }

                result_go.transform.SetParent(INSTANCE.parentless);
                return result_go;
            }

            return null;
        }

        public Achievements getAchievements()
        {
            return achievements;
        }

        public static Achievements GetAchievements()
        {
            return INSTANCE.getAchievements();
        }

        public void invokeLaterJSFunction(string function)
        {
            Logger.info("callJSFunction: " + function);
        }

        public static void InvokeLaterJSFunction(string function)
        {
            INSTANCE.invokeLaterJSFunction(function);
        }

        public void exportToClipboard(string text)
        {
            Logger.debug("exportToClipboard: " + text);
        }

        /// <summary>
        /// Runs on the client's parent MonoBehaviour, so these coroutines follow that component's
        /// lifetime under Unity's rules, not the lifetime of the caller.
        /// </summary>
        public static Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return INSTANCE.client.parentBehaviour.StartCoroutine(routine);
        }

        public static void StopCoroutine(Coroutine routine)
        {
            INSTANCE.client.parentBehaviour.StopCoroutine(routine);
        }

        public static void ShowUpdateDialog(string header, string title, string body, bool isForceUpdate)
        {
            UpdateDialog.Show(header, title, body, isForceUpdate);
        }

        public static void HideUpdateDialog()
        {
            UpdateDialog.Hide();
        }

        public static void ShowAddEnergyDialog(bool outOfEnergy = false)
        {
        }

        public static void GetAddFundsDialog()
        {
        }

        /// <summary>
        /// Keeps one popup on the current Env, created on the first show and reused afterwards.
        /// </summary>
        public static void ShowChallengePopup()
        {
            if (INSTANCE.challengePopup == null)
            {
                INSTANCE.challengePopup = new ChallengePopup();
            }
            INSTANCE.challengePopup.Show();
        }

        /// <summary>
        /// Does nothing if no popup has been shown yet on this Env.
        /// </summary>
        public static void HideChallengePopup()
        {
            if (INSTANCE.challengePopup != null)
            {
                INSTANCE.challengePopup.Hide();
            }
        }

        /// <summary>
        /// Looks for the name under "Main Canvas" in this order: its "Prefabs" child, a direct
        /// child, the "JRootPane" child. Only then does it search the whole scene by name. A canvas
        /// named "Main Canvas" must exist, or the first line throws.
        /// </summary>
        public static GameObject FindPrefab(string name)
        {
            Canvas mainCanvas = GameObject.Find("Main Canvas").GetComponent<Canvas>();
            if (mainCanvas.transform.Find("Prefabs/" + name) != null)
            {
                return mainCanvas.transform.Find("Prefabs/" + name).gameObject;
            }
            if (mainCanvas.transform.Find(name) != null)
            {
                return mainCanvas.transform.Find(name).gameObject;
            }
            if (mainCanvas.transform.Find("JRootPane/" + name) != null)
            {
                return mainCanvas.transform.Find("JRootPane/" + name).gameObject;
            }
            return GameObject.Find(name).gameObject;
        }

        /// <summary>
        /// Chooses resource folders from the game's folder name, the layout and the orientation,
        /// and returns the first hit. onlyLoad is passed to every attempt, so LoadPrefab gets an
        /// asset while the other callers get a new instance.
        /// </summary>
        public static GameObject GetPrefab2(string name, bool onlyLoad = false)
        {
            const string prefabsFolder = "Prefabs/";
            string gameFolder = games[GetClient().game_id];

            // Tablet order: game/tablet, game/common, game root, then Common/tablet, then Common.
            // Game-specific folders always win over shared ones.
            if (LayoutType == LayoutType.TABLET) // tablet formfactor
            {
                return
                    CreatePrefab(prefabsFolder + gameFolder + "/tablet/" + name, onlyLoad) ??
                    CreatePrefab(prefabsFolder + gameFolder + "/common/" + name, onlyLoad) ??
                    CreatePrefab(prefabsFolder + gameFolder + "/" + name, onlyLoad) ??
                    CreatePrefab(prefabsFolder + "Common/tablet/" + name, onlyLoad) ??
                    CreatePrefab(prefabsFolder + "Common/" + name, onlyLoad);
            }
            else // phone formfactor
            {
                GameObject result = null;

                // In portrait on a phone, the fixed BingoTournament folder and the
                // RoyalDiceHybrid_Temp folder ("_portrait" name first) are tried before any
                // game-specific path, whatever the current game.
                if (GetClient().IsPortrait)
                {
                    result =
                        CreatePrefab(prefabsFolder + "BingoTournament/" + name, onlyLoad) ??
                        CreatePrefab(prefabsFolder + "RoyalDiceHybrid_Temp/" + name + "_portrait", onlyLoad) ??
                        CreatePrefab(prefabsFolder + "RoyalDiceHybrid_Temp/" + name, onlyLoad);
                }

                // Phone order if portrait found nothing, or in landscape. Example: game_id 41 maps
                // to "Slots", so name "Lobby" tries Prefabs/Slots/phone/Lobby,
                // Prefabs/Slots/common/Lobby, Prefabs/Slots/Lobby, Prefabs/Common/phone/Lobby,
                // then Prefabs/Common/Lobby.
                if (result == null)
                {
                    result =
                        CreatePrefab(prefabsFolder + gameFolder + "/phone/" + name, onlyLoad) ??
                        CreatePrefab(prefabsFolder + gameFolder + "/common/" + name, onlyLoad) ??
                        CreatePrefab(prefabsFolder + gameFolder + "/" + name, onlyLoad) ??
                        CreatePrefab(prefabsFolder + "Common/phone/" + name, onlyLoad) ??
                        CreatePrefab(prefabsFolder + "Common/" + name, onlyLoad);
                }

                return result;
            }
        }

        /// <summary>
        /// Always instantiates (onlyLoad false) and returns the component of type T from the new
        /// object, or null when no prefab was found.
        /// </summary>
        public static T GetPrefab2<T>(string name) where T : Component
        {
            var prefab = GetPrefab2(name, false);

            return (prefab == null) ? null : prefab.GetComponent<T>();
        }

        /// <summary>
        /// загружает префаб, НЕ создавая его в игре
        /// </summary>
        /// <param name="name">имя префаба без указания директорий</param>
        /// <returns>загруженный префаб (не создает в игре) либо null</returns>
        public static GameObject LoadPrefab(string name)
        {
            return GetPrefab2(name, true);
        }

        public static RectTransform GetMainCanvasRectTransform()
        {
            return GameObject.Find("Main Canvas").GetComponent<Canvas>().GetComponent<RectTransform>();
        }

        public static Transform ParentlessRoot => INSTANCE.parentless;

        public static GameCollections GetCollections()
        {
            return INSTANCE.collections;
        }

        /// <summary>
        /// Resolves the host through DNS, which blocks the caller. Returns true as soon as any
        /// resolved address is IPv4 and false if none is; resolution errors propagate as
        /// exceptions.
        /// </summary>
        public static bool IPv4NetworkSupported(string host)
        {
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostAddresses(host))
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsReconnecting()
        {
            // Reconnection is judged only by whether the client's network monitor currently has a
            // dialog open.
            return (GetClient().networkMonitor.Dialog != null);
        }
    }

    /// <summary>
    /// Small locale value for the eight supported languages, holding ISO 639-2 code, English name
    /// and two-letter code.
    /// </summary>
    public class Locale
    {
        private string displayLanguage;
        private string iso3Language;

        private string language;

        public Locale(string iso3Language, string displayLanguage, string language)
        {
            this.iso3Language = iso3Language;
            this.displayLanguage = displayLanguage;
            this.language = language;
        }

        public static readonly Locale ENGLISH = new Locale("eng", "English", "en");
        public static readonly Locale FRENCH = new Locale("fra", "French", "fr");
        public static readonly Locale SPANISH = new Locale("spa", "Spanish", "es");
        public static readonly Locale ITALIAN = new Locale("ita", "Italian", "it");
        public static readonly Locale DUTCH = new Locale("nld", "Dutch", "nl");
        public static readonly Locale GERMAN = new Locale("deu", "German", "de");
        public static readonly Locale PORTUGUESE = new Locale("por", "Portuguese", "pt");
        public static readonly Locale TURKISH = new Locale("tur", "Turkish", "tr");

        /// <summary>
        /// Accepts only the eight two-letter codes below; any other string, including upper-case
        /// forms such as "EN", returns null.
        /// </summary>
        public static Locale GetInstance(string language)
        {
            switch (language)
            {
                case "en":
                    return ENGLISH;
                case "fr":
                    return FRENCH;
                case "es":
                    return SPANISH;
                case "it":
                    return ITALIAN;
                case "nl":
                    return DUTCH;
                case "de":
                    return GERMAN;
                case "pt":
                    return PORTUGUESE;
                case "tr":
                    return TURKISH;
                default:
                    return null;
            }
        }

        private void copy(Locale locale)
        {
            iso3Language = locale.getISO3Language();
            displayLanguage = locale.getDisplayLanguage();
            language = locale.getLanguage();
        }

        public string getISO3Language()
        {
            return iso3Language;
        }

        /// <summary>
        /// When an Env exists, the name comes from the localized label "LB_" plus the upper-cased
        /// code, for example "LB_FR" for French. The stored English name is used only before any
        /// Env has been built.
        /// </summary>
        public string getDisplayLanguage()
        {
            return Env.INSTANCE == null ? displayLanguage : Env.GetString("LB_" + language.ToUpper());
        }

        public string getLanguage()
        {
            return language;
        }

        public static Locale GetDefault()
        {
            return SystemLanguageToSupportedLocale();
        }

        /// <summary>
        /// Maps the device language to a supported locale. Every unlisted language falls back to
        /// English, including Turkish, even though TURKISH exists and GetInstance("tr") returns it.
        /// </summary>
        public static Locale SystemLanguageToSupportedLocale()
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    return ENGLISH;
                case SystemLanguage.Spanish:
                    return SPANISH;
                case SystemLanguage.German:
                    return GERMAN;
                case SystemLanguage.French:
                    return FRENCH;
                case SystemLanguage.Italian:
                    return ITALIAN;
                case SystemLanguage.Dutch:
                    return DUTCH;
                case SystemLanguage.Portuguese:
                    return PORTUGUESE;
                default:
                    return ENGLISH;
            }
        }

        public static LayoutType ClientLayoutType { get; set; }
    }
}
