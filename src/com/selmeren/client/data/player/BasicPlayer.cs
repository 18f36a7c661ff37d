/*
 * Keeps what the client knows about one player: profile flags, rating, balance, experience and
 * level, status text, showcase, statistics and unlocked achievements, plus the online, room and
 * server fields used for buddy-list entries. Almost every setter compares the new value with the
 * stored one and calls fireOnChange only on a real change, so listeners hear about actual updates.
 * Between lockUpdates and unlockUpdates those notifications are held back and sent as a single
 * event. A separate balance lock makes setBalance park the value until unlockBalance applies it.
 * Statistics and achievements are pulled lazily: getStat, getStatOld and the achievement getters
 * call reqStats to send a request, and the server's answer comes back through setStat and
 * addAchievs.
 */
using System;
using System.Text;
using System.Collections.Generic;

using com.selmeren.util;
using com.selmeren.util.support;

using com.selmeren.client.data.list;
using com.selmeren.client.data.achiev;
using com.selmeren.client.data.game;

using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.data.player
{
    //
    // Клаcс для запоминания минимальных сведений об игроках: "имя", "рейтинг", "статус", "онлайн" и т.д.
    // тут же находятся сведения о игроке из списка друзей (player.isBuddy() == true)
    //
    public class BasicPlayer : Item
    {
        //Lock updates
        private bool locked;
        /// <summary>
        /// Set by fireOnChange while updates are locked, so that unlockUpdates knows whether it
        /// owes listeners one event.
        /// </summary>
        private bool changed;

        /// <summary>
        /// Holds zero, one or several listeners combined through ItemEventMulticaster; null means
        /// nobody is notified.
        /// </summary>
        protected ItemListener listener;

        // Блокировка для синхронизации обновлений полей игрока.
        protected readonly object mutex = new Object();

        //
        // Basic player data
        //
        protected int id;
        /// <summary>
        /// Starts at -1 in the id constructor; setGameId raises _isNew whenever this value actually
        /// changes.
        /// </summary>
        protected int gameId;
        protected String name;
        protected String iconName;
        protected long rating;
        protected long balance;
        protected long balanceSavings;
        protected bool balanceLocked;
        /// <summary>
        /// -1 means no deferred balance. While balanceLocked is set, setBalance writes here instead
        /// of to balance, and each call overwrites the previous pending value.
        /// </summary>
        protected long balancePending = -1;
        protected long experience;
        protected int status;
        protected int personalStatus;
        protected String statusMsg;
        /// <summary>
        /// Built by setShowcase from the comma-separated showcase string, or six -1 entries when
        /// that string is null or empty; readonly, so it is cleared and refilled rather than
        /// replaced.
        /// </summary>
        protected readonly LinkedList<int> showcaseList;
        protected String showcase = String.Empty;
        protected int joinStatus;//for being asked to, for inviting and had inviting
        protected bool vip;
        protected bool svip;
        protected bool admin;
        protected bool employee;
        protected bool guest;
        /// <summary>
        /// Bit mask: zero means not ignoring at all, and isIgnoring(int) checks that every
        /// requested bit is set.
        /// </summary>
        protected int ignoringAttributes = 0;
        protected int avatarVersion;//set during avatar loading or by hand

        /// <summary>
        /// Both start true. A stat that is already known is re-requested while statsOutOfDate is
        /// true, and a missing stat is requested only while needToMakeRequest is true; reqStats
        /// clears both.
        /// </summary>
        protected bool statsOutOfDate = true;
        protected bool needToMakeRequest = true;
        protected String maxRating; //игрок указывает сам
        protected String playedTime; //игрок указывает сам
        protected String playedRounds;
        protected String snoopedRounds;
        protected String snoopedTime;
        protected String wonRounds;
        protected String drawnRounds;
        protected String lostRounds;
        protected String unfinishedRounds;
        protected String streaks;
        protected String maxStreaks;

        /// <summary>
        /// Starts true and becomes true again when setGameId changes the game; in this class only
        /// the isNew setter turns it back to false.
        /// </summary>
        private bool _isNew = true;

        // Хранит статистику игрока
        protected readonly Dictionary<VKey<int>, String> stats = new Dictionary<VKey<int>, String>();
        /// <summary>
        /// A separate table written only by setStatOld and read only by getStatOld; hasOldStatistic
        /// reports whether it has any entry.
        /// </summary>
        protected readonly Dictionary<VKey<int>, String> statsOld = new Dictionary<VKey<int>, String>();

        // список полученных достижений (id, время получения)
        protected readonly List<Achiev> achievs = new List<Achiev>();

        // мапим ачивки по идентификаторам
        protected readonly Dictionary<VKey<int>, Achiev> achievsMap = new Dictionary<VKey<int>, Achiev>();

        // Список последних разблокированных ачивок: последняя разблокированная - первая
        protected readonly LinkedList<int> recentlyUnlockedAchievs = new LinkedList<int>();

        //данные о прогрессе ачивкоа пользователя <aid, Achievement.Progress>
        protected Dictionary<VKey<int>, Achievement.Progress> achievProgress = new Dictionary<VKey<int>, Achievement.Progress>();

        // what to do with the entry
        protected bool buddy = false;
        /// <summary>
        /// Set to true by the buddy set overload and never cleared in this class.
        /// </summary>
        protected bool buddyUpdated = false;
        // friend lists
        protected bool online;
        protected String room;
        protected int serverId;
        protected int port;
        protected int buddyAttributes;//LIST_*
        //
        protected String altName;
        protected bool suspect;
        protected String inetAddress;
        protected long onlineSince;

        /// <summary>
        /// Shared by every instance; all level and level-experience calculations in this class go
        /// through it.
        /// </summary>
        protected static ExperienceCalculator expCalculator;

        protected bool temporary;//for being temporary buddy
        //
        //static initializer
        //
        static BasicPlayer()
        {
            // Runs before the first instance is created or any static member is used, so the
            // static level helpers always find a calculator.
            expCalculator = new BasicExperienceCalculator();
        }

        //
        // Empty player constructor
        //
        public BasicPlayer(int id)
        {
            // Starts a non-buddy player with no name or icon, game -1 and every flag false.
            this.id = id;
            this.gameId = -1;
            this.name = null;
            this.iconName = null;
            this.rating = 0;
            this.status = 0;
            this.vip = false;
            this.svip = false;
            this.admin = false;
            this.employee = false;
            this.guest = false;
            this.ignoringAttributes = 0;
            buddy = false;
            // showcaseList is readonly, so it can only be created in a constructor; the name
            // constructor chains here and gets it too.
            showcaseList = new LinkedList<int>();
        }

        /// <summary>
        /// Creates a buddy-list entry known only by name: id -1, offline, empty room, server -1 and
        /// buddy set to true.
        /// </summary>
        public BasicPlayer(String name)
            : this(-1)
        {
            this.name = name;
            online = false;
            room = String.Empty;
            serverId = -1;
            buddy = true;
        }

        public void addListener(ItemListener l)
        {
            // Ignores null and listeners that are already registered, so one listener is never
            // called twice for the same change.
            if (l != null)
                if (listener == null || !ItemEventMulticaster.contains(listener, l))
                    listener = ItemEventMulticaster.add(listener, l);
        }

        // Removes the specified item from this listener.
        public void removeListener(ItemListener l)
        {
            // The multicaster returns the new combination, which replaces the field; removing the
            // last listener leaves whatever remove returns for an empty set.
            listener = ItemEventMulticaster.remove(listener, l);
        }

        public void fireOnChange()
        {
            // Listeners are called while mutex is held. C# locks are re-entrant, so unlockUpdates
            // can call this method from inside its own lock.
            lock (mutex)
            {
                if (!locked)
                {
                    // fire Items change event
                    if (listener != null)
                        listener.itemChanged(this);
                }
                else
                    changed = true;

            }
        }

        public virtual void lockUpdates()
        {
            lock (mutex)
            {
                // changed is reset so that only changes made after this call count toward the
                // event sent on unlock.
                locked = true;
                changed = false;
            }
        }

        public virtual void unlockUpdates()
        {
            lock (mutex)
            {
                // locked must be cleared before calling fireOnChange; otherwise the call would
                // only set changed again and no event would go out. Example: lock, then setName
                // and setRating, gives no events; unlock then sends one event.
                locked = false;
                if (changed)
                    fireOnChange();
                changed = false;
            }
        }

        /// <summary>
        /// Assigns every field without comparing and fires once. It writes balance and experience
        /// directly, so it skips the balance lock, the spent-credits tracking and the level-up
        /// tracking done by setBalance and setExperience.
        /// </summary>
        public virtual void set(String name, int status, long rating, long balance, bool vip, bool admin, bool employee, bool svip, String icon, bool guest, int gameId, long experience)
        {
            this.name = name;
            this.status = status;
            this.rating = rating;
            this.balance = balance;
            this.vip = vip;
            this.admin = admin;
            this.employee = employee;
            this.svip = svip;
            this.guest = guest;
            this.gameId = gameId;
            this.experience = experience;
            iconName = icon;
            fireOnChange();
        }

        public int getId()
        {
            return this.id;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public int getGameId()
        {
            return gameId;
        }

        public void setGameId(int gameId)
        {
            // A game change marks the player as new again, in addition to notifying listeners.
            if (this.gameId != gameId)
            {
                this.gameId = gameId;
                _isNew = true;
                fireOnChange();
            }
        }

        public String getName()
        {
            return name;
        }

        public void setName(String value)
        {
            // value must not be null, because Equals is called on it; an equal name fires no
            // event.
            if (!value.Equals(name))
            {
                name = value;
                fireOnChange();
            }
        }

        /// <summary>
        /// Property access goes through the get and set methods, so assigning Name also fires a
        /// change event.
        /// </summary>
        public String Name
        {
            get { return getName(); }
            set { setName(value); }
        }

        public String getIconName()
        {
            return iconName;
        }

        public void setIconName(System.String iconName)
        {
            // iconName must not be null, because Equals is called on it.
            if (!(iconName.Equals(this.iconName)))
            {
                this.iconName = iconName;
                fireOnChange();
            }
        }

        public void ApplyIcon(SpecIconImage iconImage)
        {
            // Uses the size stored on the icon image itself to pick the sprite variant.
            ApplyIcon(iconImage, iconImage.Size);
        }

        private void ApplyIcon(UnityEngine.UI.Image image, DefaultKeySet.SpecIconSize size)
        {
            // The sprite key is "icon_" + iconName + "_" + size; a null iconName gives "icon__" +
            // size. When no sprite is found and the player is an admin, the admin icon is used
            // instead, and the image is hidden whenever no sprite was found.
            image.sprite = SpriteManager.GetSpecIcon("icon_" + this.iconName + "_" + size);
            if(image.sprite == null && admin)
            {
                image.sprite = SpriteManager.GetSpecIcon("icon_admin_" + size);
            }
            image.gameObject.SetActive(image.sprite != null);
        }

        public long getRating()
        {
            return rating;
        }

        public long getBalance()
        {
            return balance;
        }

        public long getBalancePending()
        {
            return balancePending;
        }

        public void setBalance(long balance)
        {
            // While locked, only the latest value is kept: setBalance(100) and then setBalance(80)
            // leave 80 pending, and nothing is notified until unlockBalance.
            if(balanceLocked)
            {
                balancePending = balance;
            }
            else
            {
                if (this.balance != balance)
                {
                    // Only a decrease of the local player's own balance is reported, as the
                    // difference: going from 500 to 320 reports 180.
                    if(this == Env.GetMe() && balance < this.balance)
                    {
                        Plugins.Facebook.FacebookConnector.TrackSpentCreditsEvent(this.balance - balance);
                    }

                    this.balance = balance;
                    // A non-buddy is marked stale so the next getStat asks the server again; for a
                    // buddy the stale flag is cleared instead.
                    setStatsOutOfDate(!buddy);
                    fireOnChange();
                }
            }         
        }

        public void lockBalance()
        {
            balanceLocked = true;
        }

        /// <summary>
        /// The lock is cleared first so that the setBalance call below really applies the value
        /// instead of parking it again; the pending slot is reset to -1 afterwards.
        /// </summary>
        public void unlockBalance()
        {
            balanceLocked = false;
            if (balancePending != -1)
            {
                setBalance(balancePending);
                balancePending = -1;
            }              
        }

        public void setSavingsBalance(long balance)
        {
            // Stored without comparison and without a change event.
            this.balanceSavings = balance;
        }

        public long getSavingsBalance()
        {
            return balanceSavings;
        }

        public void setRating(long rating)
        {
            if (this.rating != rating)
            {
                this.rating = rating;
                // Same stale marking as in setBalance: stale for non-buddies, cleared for buddies.
                setStatsOutOfDate(!buddy);
                fireOnChange();
            }
        }

        public long getExperience()
        {
            return experience;
        }

        public virtual void setExperience(long experience)
        {
            if (this.experience != experience)
            {
                // The level-up check runs only for the local player and compares the level at the
                // new experience with the level at the old one. Example: going from 900 to 1100
                // tracks a level-up only if getLevel(1100) > getLevel(900).
                if(this == Env.GetMe() && isLevelUp(experience, experience - this.experience))
                {
                    tracking.Tracker.globalLevelUp(getLevel(experience));
                    Plugins.AppsFlyerManager.TrackLevelAchievedEvent(getLevel(experience));
                    Plugins.Facebook.FacebookConnector.TrackLevelAchievedEvent(getLevel(experience));
                }

                this.experience = experience;
                setStatsOutOfDate(!buddy);
                fireOnChange();
            }
        }

        public int getStatus()
        {
            return status;
        }

        public int getPersonalStatus()
        {
            return personalStatus;
        }

        /// <summary>
        /// True only for status codes 0, 5, 6 and 7; isInviteAllowed requires one of these.
        /// </summary>
        public bool isInviteableStatus()
        {
            return status == 0 || status == 5 || status == 6 || status == 7;
        }

        public virtual void setStatus(int status)
        {
            if (this.status != status)
            {
                this.status = status;
                fireOnChange();
            }
        }

        public virtual void setPersonalStatus(int personalStatus)
        {
            if (this.personalStatus != personalStatus)
            {
                this.personalStatus = personalStatus;
                fireOnChange();
            }
        }

        public virtual void setStatusMsg(String statusMsg)
        {
            // A null-aware comparison: it fires for null to text, text to null and text to
            // different text, and not when both are null.
            if ((statusMsg == null && this.statusMsg != null) || (statusMsg != null && !statusMsg.Equals(this.statusMsg)))
            {
                this.statusMsg = statusMsg;
                fireOnChange();
            }
        }

        /// <summary>
        /// When no message is set, returns a localized placeholder, one text for the local player
        /// and another for everyone else, so callers never get null here.
        /// </summary>
        private string getStatusMsg()
        {
            if (statusMsg == null)
            {
                if (this == Env.GetMe())
                {
                    return Env.GetString(DefaultKeySet.LB_INSERT_PERSONAL_MSG);
                }
                else
                {
                    return Env.GetString(DefaultKeySet.LB_DEFAULT_PERSONAL_MSG);
                }
            }
            return statusMsg;
        }

        public static bool setMyStatusMsg(UnityEngine.UI.Text source)
        {
            return setMyStatusMsg(source.text);
        }

        /// <summary>
        /// The text is HTML-escaped before the comparison. An empty result is sent as null, and the
        /// local statusMsg field is not changed here. Returns true only when a message was queued;
        /// text equal to the currently shown message, placeholder included, sends nothing.
        /// </summary>
        private static bool setMyStatusMsg(String source)
        {
            String value = HTMLEntities.htmlspecialchars(source);
            if (!Env.GetMe().getStatusMsg().Equals(value) )
            {
                if (value.Length == 0)
                    value = null;
                Env.GetClient().addMsg(new com.selmeren.nio.Msg.Str((short)305, value));
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Copies the displayed text, so when source has no message of its own, dest receives the
        /// placeholder text as a real status message.
        /// </summary>
        public static void setStatusMsg(BasicPlayer source, BasicPlayer dest)
        {
            dest.setStatusMsg(source.getStatusMsg());
        }

        public static void setStatusMsg(BasicPlayer source, UnityEngine.UI.Text dest)
        {
            // The stored text is decoded from HTML entities before display, the reverse of the
            // escaping done in setMyStatusMsg.
            dest.text = HTMLEntities.htmlspecialchars_decode(source.getStatusMsg());
        }

        public static void setStatusMsg(BasicPlayer source, TMPro.TextMeshProUGUI dest)
        {
            dest.text = HTMLEntities.htmlspecialchars_decode(source.getStatusMsg());
        }

        public virtual int getJoinStatus()
        {
            return joinStatus;
        }

        public virtual void setJoinStatus(int joinStatus)
        {
            if (this.joinStatus != joinStatus)
            {
                this.joinStatus = joinStatus;
                fireOnChange();
            }
        }

        /// <summary>
        /// Admins count as having VIP options even without the vip flag.
        /// </summary>
        public virtual bool hasVipOptions()
        {
            return isVip() || isAdmin();
        }

        public bool isVip()
        {
            return vip;
        }

        public void setVip(bool vip)
        {
            if (this.vip != vip)
            {
                this.vip = vip;
                fireOnChange();
            }
        }

        public bool isSVip()
        {
            return svip;
        }

        public void setSVip(bool svip)
        {
            if (this.svip != svip)
            {
                this.svip = svip;
                fireOnChange();
            }
        }

        public bool isAdmin()
        {
            return admin;
        }

        public void setAdmin(bool admin)
        {
            if (this.admin != admin)
            {
                this.admin = admin;
                fireOnChange();
            }
        }

        public bool isEmployee()
        {
            return employee;
        }

        public void setEmployee(bool employee)
        {
            if (this.employee != employee)
            {
                this.employee = employee;
                fireOnChange();
            }
        }

        public bool isGuest()
        {
            return guest;
        }

        public void setGuest(bool guest)
        {
            if (this.guest != guest)
            {
                this.guest = guest;
                fireOnChange();
            }
        }

        public LinkedList<int> getShowcase()
        {
            return showcaseList;
        }

        public void setShowcase(String showcase, bool enableFireOnChange = true)
        {
            // A null-aware comparison, as in setStatusMsg. Otherwise the list is rebuilt from
            // scratch: "12, 7,-1" becomes [12, 7, -1]. Each item must parse as an int, so an empty
            // item such as one from a trailing comma makes int.Parse throw.
            if (null == showcase && null != this.showcase || null != showcase && !showcase.Equals(this.showcase))
            {
                this.showcase = showcase;
                showcaseList.Clear();
                
                if(false == String.IsNullOrEmpty(showcase))
                {
                    //parse lids
                    String[] lids = showcase.Split(new[] { "," }, StringSplitOptions.None);
                    foreach (String lid in lids)
                        showcaseList.AddLast(int.Parse(lid.Trim()));
                }
                else
                {
                    // When no showcase is given, six -1 entries are added; getLastNAchievs passes
                    // these on as unachieved slots.
                    for(int i = 0; i < 6; ++i)
                    {
                        showcaseList.AddLast(-1);
                    }
                }

                // The buddy set overload passes false so that it can send one event of its own at
                // the end.
                if(true == enableFireOnChange)
                    fireOnChange();
            }
        }

        public bool isIgnoring()
        {
            // True when any ignore bit is set.
            return ignoringAttributes != 0;
        }

        public bool isIgnoring(int attributes)
        {
            // Every requested bit must be set: with attributes 0b0110, isIgnoring(0b0010) is true
            // but isIgnoring(0b0011) is false.
            return ((ignoringAttributes & attributes) == attributes);
        }

        public void setIgnoring(int ignoringAttributes)
        {
            if (this.ignoringAttributes != ignoringAttributes)
            {
                this.ignoringAttributes = ignoringAttributes;
                fireOnChange();
            }
        }

        public bool isAspirant()
        {
            // True only for the icon names "avip" and "asvip"; a null icon gives false.
            return (iconName != null && (iconName.Equals("avip") || iconName.Equals("asvip")));
        }

        public virtual bool isBuddy()
        {
            return buddy;
        }

        public void ApplyAvatar(AvatarImageSquare image)
        {
            // Passes the name and the current avatar version to the client, which does the
            // loading.
            Env.GetClient().ApplyAvatar(image, name, getAvatarVersion());
        }

        public virtual int getLevel()
        {
            return getLevel(experience);
        }

        public static int getLevel(long exp)
        {
            return expCalculator.getLevel(exp);
        }

        public virtual int getPercentToNextLevel()
        {
            return getPercentToNextLevel(experience);
        }

        /// <summary>
        /// Works out the percentage of the way from the start of the current level to the start of
        /// the next one, rounded down. Example: level start 1000, next 1500 and exp 1200 give
        /// floor(200 * 100 / 500) = 40. A delta of zero or less returns 0 and avoids dividing by
        /// zero.
        /// </summary>
        public static int getPercentToNextLevel(long exp)
        {
            int currentLevel = getLevel(exp);
            long levelExp = getLevelExp(currentLevel);
            long nextLevelExp = getLevelExp(currentLevel + 1);
            long delta = nextLevelExp - levelExp;
            if (delta <= 0)
                return 0;

            return (int)Math.Floor((exp - levelExp) * 100.0 / delta);
        }
        // Experience until next level
        public virtual long getExpToNextLevel()
        {
            return getExpToNextLevel(experience);
        }

        /// <summary>
        /// Clamped at 0, so it never returns a negative amount.
        /// </summary>
        public static long getExpToNextLevel(long exp)
        {
            int currentLevel = getLevel(exp);
            long nextLevelExp = getLevelExp(currentLevel + 1);
            return Math.Max(0, nextLevelExp - exp);
        }

        // Experience gained until level
        public long getCurrentLevelExp()
        {
            return getLevelExp(getLevel());
        }

        public long getNextLevelExp()
        {
            return getLevelExp(getLevel() + 1);
        }

        public static long getLevelExp(int level)
        {
            return expCalculator.getLevelExp(level);
        }

        /// <summary>
        /// Only positive gains count. Example: exp 1100 with gain 200 compares getLevel(1100) with
        /// getLevel(900).
        /// </summary>
        public static bool isLevelUp(long exp, long gain)
        {
            if(gain > 0)
            {
                int level = getLevel(exp);
                int levelBeforeGain = getLevel(exp - gain);
                return level > levelBeforeGain;
            }

            return false;
        }

        public virtual bool isInviteAllowed()
        {
            return isInviteAllowed(this);
        }

        public static bool isInviteAllowed(BasicPlayer player)
        {
            // A buddy entry is swapped for the player object looked up by name; when that lookup
            // finds nothing, player is null and the invite is refused.
            if (player.isBuddy())
                player = Env.GetPlayer(player.getName()); //hack

            int player_state = Env.GetClient().listener.getPlayerState();
            BasicGame game = Env.GetMyGame(); //via Env to handle null
            BasicPlayer me = Env.GetMe();
            // The target must exist, must not be the local player, must have an inviteable status
            // and must not have all bits of 27 set in its ignore mask. The local player must also
            // be in state 1, or in state 3 as creator of a game that is visible to all and has an
            // empty place. After that, admins, a null game, or a game whose VIP or super-VIP
            // restriction the target meets (or that has no restriction) let the invite through.
            bool allowInvite =
            (
                     player != null &&
                     me != player &&
                     player.isInviteableStatus() &&
                     !player.isIgnoring(27) &&
                     (
                         (player_state == 3 && game != null && game.getCreator().Equals(me.Name) && game.hasEmptyPlace() && game.isVisibleToAll()) ||
                         (player_state == 1)
                     )
            );

            // resolve 'vip' based filters
            return allowInvite && (
                    Env.GetMe().isAdmin() || game == null ||
                    (game.isVipsOnly() && player.hasVipOptions()) ||
                    (game.isSuperVipsOnly() && (player.isSVip() || player.isAdmin())) ||
                    (!game.isVipsOnly() && !game.isSuperVipsOnly())
            );
        }

        public int getAvatarVersion()
        {
            return avatarVersion;
        }

        public void setAvatarVersion(int avatarVersion)
        {
            if(this.avatarVersion != avatarVersion)
            {
                // The version is stored before UpdateAvatar is called, so the update sees the new
                // value; listeners are notified even when the update call is skipped.
                this.avatarVersion = avatarVersion;
                
                //обновляем только если мы не список друзей, что бы в списке друзей исключить 
                //ситуацию, когда дирижер обновляет аву, а мы пытаемся ее запросить
                if(!buddy || Env.GetPlayer(id) == null)
                {
                    Env.GetClient().UpdateAvatar(this);
                }
                fireOnChange();
            }
        }

        public int getEnergy()
        {
            // Returns the constant -1; GetEnergy further down returns the constant 0.
            return -1;
        }

        //
        //buddy options
        //
        public void set(String name, String altName, bool online, bool vip, String icon, int serverId, String room, bool admin, bool employee, long rating,
                        long experience, int status, String statusMsg, String showcase, String inetAddress, long onlineSince, int port, int avatarVersion)
        {
            // Fills a buddy entry in one pass. vip also becomes true when the icon is "vip",
            // "svip" or "supervip", and svip is true for "svip" or "supervip", so icon "supervip"
            // sets both. setShowcase is told not to fire, but setAvatarVersion fires on its own
            // when the version changes, so listeners can receive two events from one call.
            this.name = name;
            this.altName = altName;
            this.rating = rating;
            this.experience = experience;
            this.room = room;
            this.admin = admin;
            this.employee = employee;
            this.online = online;
            this.serverId = serverId;
            this.port = port;
            iconName = icon;
            this.vip = vip || (icon != null && (icon.Equals("vip") || icon.Equals("svip") || icon.Equals("supervip")));
            this.svip = icon != null && (icon.Equals("svip") || icon.Equals("supervip"));
            this.status = status;
            this.statusMsg = statusMsg;
            setShowcase(showcase, false);//false - exclude fireOnChange call
            this.inetAddress = inetAddress;
            this.onlineSince = onlineSince;
            iconName = icon;
            setAvatarVersion(avatarVersion);
            // Marks that server data has been written into this entry; isBuddyUpdated reports it.
            buddyUpdated = true;
            fireOnChange();
        }

        public virtual bool isBuddyUpdated()
        {
            return buddyUpdated;
        }

        public bool isOnline()
        {
            return online;
        }

        public void setOnline(bool online)
        {
            if (this.online != online)
            {
                this.online = online;
                fireOnChange();
            }
        }

        public String getRoom()
        {
            return this.room;
        }

        public void setRoom(String room)
        {
            // room must not be null, because Equals is called on it.
            if (!(room.Equals(this.room)))
            {
                this.room = room;
                fireOnChange();
            }
        }

        public int getServerId()
        {
            return serverId;
        }

        public void setServerId(int serverId)
        {
            if (this.serverId != serverId)
            {
                this.serverId = serverId;
                fireOnChange();
            }
        }

        public virtual String getAltName()
        {
            return altName;
        }

        public virtual int getPort()
        {
            return port;
        }

        public virtual void setPort(int port)
        {
            if (this.port != port)
            {
                this.port = port;
                fireOnChange();
            }
        }

        public virtual int getBuddyAttributes()
        {
            return buddyAttributes;
        }

        public virtual void setBuddyAttributes(int buddyAttributes)
        {
            if (this.buddyAttributes != buddyAttributes)
            {
                this.buddyAttributes = buddyAttributes;
                fireOnChange();
            }
        }

        public virtual bool isSuspect()
        {
            return suspect;
        }

        public virtual String getInetAddress()
        {
            return inetAddress;
        }

        public virtual long getOnlineSince()
        {
            return onlineSince;
        }

        public virtual void markAsSuspect()
        {
            // One-way: nothing in this class clears the flag, and no change event is sent.
            suspect = true;
        }

        public virtual void setTemporary(bool temporary)
        {
            this.temporary = temporary;
        }

        public virtual bool isTemporary()
        {
            return this.temporary;
        }

        // statistics
        public virtual void reqStats()
        {
            // Both flags are cleared before the request is queued, so repeated getStat calls send
            // nothing more until something marks the stats stale again. Buddies and other players
            // use different message codes, 313 and 304.
            needToMakeRequest = false;
            setStatsOutOfDate(false);
            if (isBuddy())
            {
                Env.GetClient().addMsg(new com.selmeren.nio.Msg.Int((short)313, getId()));
            }
            else
            {
                Env.GetClient().addMsg(new com.selmeren.nio.Msg.Int((short)304, getId()));
            }
        }

        // could use statsArray after receiving data from server---
        public virtual void setStat(int key, String value)
        {
            // Known keys go to their typed setters; rating and balance are parsed as long and
            // throw on text that is not a number. Keys 9, 10, 14 and 72 are dropped, and any other
            // key is kept in stats. Example: key 0 with "1520" calls setRating(1520), which also
            // marks a non-buddy's stats stale.
            switch (key)
            {
                case 0:
                    setRating(Convert.ToInt64(value));
                    break;
                case 15:
                    setBalance(Convert.ToInt64(value));
                    break;
                case 12:
                    setMaxRating(value);
                    break;
                case 3:
                    setPlayedTime(value);
                    break;
                case 5:
                    setSnoopedTime(value);
                    break;
                case 4:
                    setSnoopedRounds(value);
                    break;
                case 101:
                    setUnfinishedRounds(value);
                    break;
                case 2:
                    setPlayedRounds(value);
                    break;
                case 6:
                    setWonRounds(value);
                    break;
                case 8:
                    setLostRounds(value);
                    break;
                case 7:
                    setDrawnRounds(value);
                    break;
                case 11:
                    setStreaks(value);
                    break;
                case 13:
                    setMaxStreaks(value);
                    break;
                case 1:
                    setExperience(Int64.Parse(value));
                    break;
                case 9:
                case 10:
                case 14:
                case 72:
                    // ignore read-only statistics
                    break;
                default:
                    // Fires only when the stored text differs; a key seen for the first time
                    // compares against null and is always stored. value must not be null, because
                    // Equals is called on it.
                    VKey<int> vk = new VKey<int>(key);
                    // special (dirty) hack to catch stats change
                    String tmp = !stats.ContainsKey(vk) ? null : stats[vk];
                    if (!value.Equals(tmp))
                    {
                        stats[vk] = value;
                        fireOnChange();
                    }
                    break;
            }
        }

        //statistics
        public virtual void setStatOld(int key, String value)
        {
            // Stores the value and fires only when it differs from the stored one; value must not
            // be null.
            VKey<int> vk = new VKey<int>(key);
            String tmp = statsOld.Get(vk);
            if (!value.Equals(tmp))
            {
                statsOld[vk] = value;
                fireOnChange();
            }
        }

        public virtual bool hasOldStatistic()
        {
            return statsOld.Count != 0;
        }

        /// <summary>
        /// When the key is missing, shows the localized reading text and asks the server once. When
        /// it is present, asks again only if the stats are marked stale. A key that stays missing
        /// after the first request gets no further requests until needToMakeRequest becomes true
        /// again.
        /// </summary>
        public virtual String getStatOld(int key)
        {
            String value = statsOld.Get(new VKey<int>(key));
            if (value == null) //if there is no stat for the id - request them
            {
                value = Env.GetString("LB_READING");
                if (needToMakeRequest)
                    reqStats();
            }
            else
            {
                if (isStatsOutOfDate())
                    reqStats();
            }

            return value;
        }

        /// <summary>
        /// Same lazy-request rules as getStatOld, but it reads the current values through
        /// getStatValue.
        /// </summary>
        public virtual String getStat(int key)
        {
            String value = getStatValue(key);
            if (value == null) //if there is no stat for the id - request them
            {
                value = Env.GetString("LB_READING");
                if (needToMakeRequest)
                    reqStats();
            }
            else
            {
                if (isStatsOutOfDate())
                    reqStats();
            }
            return value;
        }

        /// <summary>
        /// Key 15 is the balance formatted as money, key 14 is the level worked out from
        /// experience, and keys 0 and 1 are number strings. Named string fields are null until the
        /// server sets them, which makes getStat show the reading text and request the stats.
        /// </summary>
        public virtual String getStatValue(int key)
        {
            VKey<int> vk;
            switch (key)
            {
                case 15:
                    return UIUtils.moneyToString(getBalance(), false);
                case 0:
                    return Convert.ToString(getRating());
                case 12:
                    return getMaxRating();
                case 3:
                    return getPlayedTime();
                case 5:
                    return getSnoopedTime();
                case 4:
                    return getSnoopedRounds();
                case 101:
                    return getUnfinishedRounds();
                case 2:
                    return getPlayedRounds();
                case 6:
                    return getWonRounds();
                case 8:
                    return getLostRounds();
                case 7:
                    return getDrawnRounds();
                case 11:
                    return getStreaks();
                case 13:
                    return getMaxStreaks();
                case 1:
                    return Convert.ToString(getExperience());
                case 14:
                    return Convert.ToString(getLevel());
                default:
                {
                    vk = new VKey<int>(key);
                    return !stats.ContainsKey(vk) ? null : stats[vk];
                }
            }
        }

        public bool isStatsOutOfDate()
        {
            return statsOutOfDate;
        }

        public void setStatsOutOfDate(bool statsOutOfDate)
        {
            this.statsOutOfDate = statsOutOfDate;
        }

        public String getMaxRating()
        {
            return maxRating;
        }

        /// <summary>
        /// As with every string stat setter below, a null argument throws because Equals is called
        /// on it, and an equal value fires no event.
        /// </summary>
        public void setMaxRating(String maxRating)
        {
            if (!(maxRating.Equals(this.maxRating)))
            {
                this.maxRating = maxRating;
                fireOnChange();
            }
        }

        public String getPlayedTime()
        {
            return playedTime;
        }

        public void setPlayedTime(String playedTime)
        {
            if (!(playedTime.Equals(this.playedTime)))
            {
                this.playedTime = playedTime;
                fireOnChange();
            }
        }

        public String getPlayedRounds()
        {
            return playedRounds;
        }

        public void setPlayedRounds(String playedRounds)
        {
            if (!(playedRounds.Equals(this.playedRounds)))
            {
                this.playedRounds = playedRounds;
                fireOnChange();
            }
        }

        public String getSnoopedRounds()
        {
            return snoopedRounds;
        }

        public void setSnoopedRounds(String snoopedRounds)
        {
            if (!(snoopedRounds.Equals(this.snoopedRounds)))
            {
                this.snoopedRounds = snoopedRounds;
                fireOnChange();
            }
        }

        public virtual String getSnoopedTime()
        {
            return snoopedTime;
        }

        public virtual void setSnoopedTime(String snoopedTime)
        {
            if (!(snoopedTime.Equals(this.snoopedTime)))
            {
                this.snoopedTime = snoopedTime;
                fireOnChange();
            }
        }

        public String getWonRounds()
        {
            return wonRounds;
        }

        public void setWonRounds(String wonRounds)
        {
            if (!(wonRounds.Equals(this.wonRounds)))
            {
                this.wonRounds = wonRounds;
                fireOnChange();
            }
        }

        public String getDrawnRounds()
        {
            return drawnRounds;
        }

        public void setDrawnRounds(String drawnRounds)
        {
            if (!(drawnRounds.Equals(this.drawnRounds)))
            {
                this.drawnRounds = drawnRounds;
                fireOnChange();
            }
        }

        public String getLostRounds()
        {
            return lostRounds;
        }

        public void setLostRounds(String lostRounds)
        {
            if (!(lostRounds.Equals(this.lostRounds)))
            {
                this.lostRounds = lostRounds;
                fireOnChange();
            }
        }

        public String getUnfinishedRounds()
        {
            return unfinishedRounds;
        }

        public void setUnfinishedRounds(String unfinishedRounds)
        {
            if (!(unfinishedRounds.Equals(this.unfinishedRounds)))
            {
                this.unfinishedRounds = unfinishedRounds;
                fireOnChange();
            }
        }

        public String getStreaks()
        {
            return streaks;
        }

        public void setStreaks(String streaks)
        {
            if (!(streaks.Equals(this.streaks)))
            {
                this.streaks = streaks;
                fireOnChange();
            }
        }

        public String getMaxStreaks()
        {
            return maxStreaks;
        }

        public void setMaxStreaks(String maxStreaks)
        {
            if (!(maxStreaks.Equals(this.maxStreaks)))
            {
                this.maxStreaks = maxStreaks;
                fireOnChange();
            }
        }

        /// <summary>
        /// Contains uses Achiev.Equals, so the same id with a different time is added as a second
        /// entry while achievsMap keeps only the latest one for that id. The list is then sorted
        /// newest first by time.
        /// </summary>
        public void addAchievs(Dictionary<VKey<int>, int> achievs)
        {
            bool added = false;
            foreach (VKey<int> aid in achievs.Keys)
            {
                int id = aid.value;
                Achiev achiev = new Achiev(id, achievs[aid]);
                if (!this.achievs.Contains(achiev))
                {
                    this.achievs.Add(achiev);
                    achievsMap[aid] = achiev;
                    added = true;
                }
            }
            this.achievs.Sort();
            if (added)
                fireOnChange();
        }

        // Возвращает последние count добавленных ачивок.
        //
        public List<int> getLastNAchievs(int count)
        {
            // Reads the showcase slots, not the achievement list, so -1 placeholders come through
            // too: count 3 with [5, -1, -1, -1, -1, -1] gives [5, -1, -1]. int.MaxValue means no
            // limit and only sets a starting capacity of 10.
            lock (achievs)
            {
                List<int> res = new List<int>(count == int.MaxValue ? 10 : count);
                foreach (int aid in showcaseList)
                {
                    //unachieved (-1) can be included too
                    res.Add(aid);
                    if (res.Count >= count)
                        break;
                }

                return res;
            }
        }

        public virtual void addAchievs(com.selmeren.client.nio.cmd.SAchievUnlocked m)
        {
            addAchievs(m, false);
        }

        // Добавляет аппликации все ачивки переданные в контейнере "m".
        public virtual void addAchievs(com.selmeren.client.nio.cmd.SAchievUnlocked m, bool force)
        {
            addAchievs(m.aid, m.index, force);
        }

        public virtual void addAchievs(int[] aid, int[] index, bool force = false)
        {
            // Cleared first, so the recent list holds only this batch.
            recentlyUnlockedAchievs.Clear();
            bool added = false;
            // index must be at least as long as aid. Each new item is inserted at the front
            // without sorting, so aid [a, b] leaves the list starting [b, a], while the recent
            // list holds [a, b]. force adds the entry even when an equal one is already present.
            for (int i = 0; i < aid.Length; i++)
            {
                Achiev achiev = new Achiev(aid[i], index[i]);
                if (!this.achievs.Contains(achiev) || force)
                {
                    this.achievs.Insert(0, achiev);
                    achievsMap[new VKey<int>(achiev.id)] = achiev;
                    recentlyUnlockedAchievs.AddLast(aid[i]);
                    added = true;

                    // Only the local player's own unlocks show a notification and are tracked,
                    // once per achievement added.
                    if (this == Env.GetMe())
                    {
                        Env.ShowNotify(new com.selmeren.client.content.notify.AchievNotify(null, aid[i]));
                        tracking.Tracker.globalGetAchievement(aid[i]);
                    }
                }
            }
            if (added)
                fireOnChange();
        }

        // Возвращает список полученных ачивок начиная с последней полученной до первой полученной.
        public virtual LinkedList<int> getRecentlyUnlockedAchievs()
        {
            // Returns the field itself rather than a copy, so the next array-based addAchievs call
            // clears and refills what the caller holds.
            lock (achievs)
            {
                return recentlyUnlockedAchievs;
            }
        }

        public virtual LinkedList<Achievement> getAchievs()
        {
            // Asks the server once if stats were never requested, then returns what is known now.
            // Ids that the achievement catalog does not know are skipped.
            if (needToMakeRequest)
                reqStats();
            lock (achievs)
            {
                LinkedList<Achievement> res = new LinkedList<Achievement>();
                Achievements ac = Env.GetAchievements();
                foreach (Achiev a in achievs)
                {
                    Achievement ach = ac.getAchiev(a.id); // получаем ачивку по id
                    if (ach != null)
                        res.AddLast(ach);
                }
                return res;
            }
        }

        // Т.к. сразу получить все полученные ачивки - это дорого с точки зрения памяти,
        // хотим получить список требуемых ачивок в контексте категории "category,  subcategory".
        // Если category > 0, тогда получаем ачивки именно эти категории, при category < 0,
        // получаем ачивки относящиеся к игре category (id игры получается как -category).
        public virtual List<Achievement> getAchievs(int category, int subcategory)
        {
            if (needToMakeRequest)
                reqStats();
            lock (achievs)
            {
                List<Achievement> res = new List<Achievement>(10);
                Achievements ac = Env.GetAchievements();
                // A subcategory below zero matches every subcategory.
                if (category >= 0)
                {
                    foreach (Achiev a in achievs)
                    {
                        Achievement ach = ac.getAchiev(a.id);
                        if (ach != null && ach.category == category)
                        {
                            if (subcategory < 0 || ach.subcategory == subcategory)
                                res.Add(ach);
                        }
                    }
                }
                else
                {
                    foreach (Achiev a in achievs)
                    {
                        Achievement ach = ac.getAchiev(a.id);
                        if (ach != null && ach.games.Get(-category))
                        {
                            if (subcategory < 0 || ach.subcategory == subcategory)
                                res.Add(ach);
                        }
                    }
                }
                return res;
            }
        }

        public virtual bool hasAchievs(int category, int subcategory)
        {
            if (needToMakeRequest)
                reqStats();
            // Uses the same category, game and subcategory filter as getAchievs, but returns as
            // soon as one match is found.
            lock (achievs)
            {
                Achievements ac = Env.GetAchievements();
                if (category >= 0)
                {
                    foreach (Achiev a in achievs)
                    {
                        Achievement ach = ac.getAchiev(a.id);
                        if (ach != null && ach.category == category)
                        {
                            if (subcategory < 0 || ach.subcategory == subcategory)
                                return true;
                        }
                    }
                }
                else
                {
                    foreach (Achiev a in achievs)
                    {
                        Achievement ach = ac.getAchiev(a.id);
                        if (ach != null && ach.games.Get(-category))
                        {
                            if (subcategory < 0 || ach.subcategory == subcategory)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        // Возвращает count аппликаций начиная с последней до первой. Последним
        // элемент массива идет количество полученных ачивок.
        public virtual List<int> getAchievs(int category, int subcategory, int count)
        {
            if (needToMakeRequest)
                reqStats();
            // Unlike the other overloads, subcategory must match exactly and a negative value gets
            // no wildcard meaning. Example: count 4 with 2 matches gives [id1, id2, -1, -1, 2].
            // With int.MaxValue there is no padding and no trailing count.
            lock (achievs)
            {
                List<int> res = new List<int>(count == int.MaxValue ? 10 : count);
                Achievements ac = Env.GetAchievements();
                int achievCount = 0;
                if (category >= 0)
                {
                    foreach (Achiev a in achievs)
                    {
                        Achievement ach = ac.getAchiev(a.id);
                        if (ach != null && ach.category == category && ach.subcategory == subcategory)
                        {
                            ++achievCount;
                            if (res.Count < count)
                                res.Add(a.id);
                        }
                    }
                }
                else
                {
                    foreach (Achiev a in achievs)
                    {
                        Achievement ach = ac.getAchiev(a.id);
                        if (ach != null && ach.games.Get(-category) && ach.subcategory == subcategory)
                        {
                            ++achievCount;
                            if (res.Count < count)
                                res.Add(a.id);
                        }
                    }
                }
                if (count != int.MaxValue && res.Count < count)// дополняем массив до count значений
                    while (res.Count < count)
                        res.Add(-1);
                if (count != int.MaxValue)
                    res.Add(achievCount); // в качестве последнего элемента массива добавляем количество полученных ачивок
                return res;
            }
        }

        // Возвращает время, когда была получена ачивка.
        public virtual int? hasAchievemet(Achievement achiev)
        {
            // The lookup goes by id only through achievsMap, so when one id was added with several
            // times, the most recently stored time is returned; null means not unlocked.
            if (achiev == null)
                return null;
            Achiev a = achievsMap.Get(new VKey<int>(achiev.id));
            if (a != null)
                return a.time;
            return null;
        }

        public virtual void setAchievProgress(Dictionary<VKey<int>, Achievement.Progress> data)
        {

            // When there is no dictionary yet, the passed one is adopted as it is; otherwise its
            // entries are written over the existing ones and other keys are kept. The event fires
            // even when nothing changed.
            if(achievProgress == null)
            {
                achievProgress = data;
            }
            else
            {
                foreach(var entry in data)
                {
                    achievProgress.Put(entry.Key, entry.Value);
                }
            }

            fireOnChange();
        }

        public virtual Achievement.Progress getAchievProgress(int id)
        {           
            return achievProgress.Get(new VKey<int>(id));
        }

        public bool isNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }

        public int GetEnergy()
        {
            return 0;
        }

        /// <summary>
        /// Two entries are equal only when both id and time match, while the hash uses id alone,
        /// which equal entries still share. CompareTo puts larger times first: times 100 and 250
        /// sort as 250, then 100.
        /// </summary>
        protected class Achiev : IComparable
        {
            public readonly int id;
            public readonly int time;

            public Achiev(int id, int time)
            {
                this.id = id;
                this.time = time;
            }
            public override bool Equals(Object obj)
            {

                if (obj is Achiev)
                {
                    Achiev a = (Achiev)obj;
                    return a.id == id && a.time == time;
                }
                else
                    return false;

            }
            public override int GetHashCode()
            {
                return id;
            }

            public int CompareTo(System.Object _a)
            {
                Achiev a = (Achiev)_a;
                return a.time - time; //we need descending order
            }
        }

        /// <summary>
        /// Empties the achievement list, id map, recent list and progress table; the showcase and
        /// statistics stay, and no change event is sent.
        /// </summary>
        public void clearAchievs()
        {
            this.achievs.Clear();
            this.achievsMap.Clear();
            this.recentlyUnlockedAchievs.Clear();
            this.achievProgress.Clear();
        }
    }
}
