/*
 * Drives a party-mode round for the local player alone. The constructor picks a portrait or
 * landscape panel, and server messages for card init, synch, score, roll, hold and move become
 * card updates and calls on that panel. The rolls-left counter ties these messages together: a new
 * move or a synch sets it, and each roll passes one less to rollImpl. reset and init rebuild the
 * player table so it holds only the local player. The engine also listens to that player's items
 * so the balance display stays current.
 */
using com.selmeren.client;
using com.selmeren.client.data.list;
using com.selmeren.client.nio.cmd;
using com.selmeren.util.support;
using games.renranex.client.parts;
using games.renranex.common.cmd;

namespace games.renranex.client.engine
{
    public class YAEnginePartyMode : YAEngine, ItemListener
    {
        /// <summary>
        /// Same object as the inherited gamePanel, kept with the party-mode type for calls the base
        /// panel type lacks.
        /// </summary>
        private IYAGamePanelPartyMode gamePanelParty;
        /// <summary>
        /// Holds the last result passed to personalRoundResult until getPersonalRoundResultMsg asks
        /// for it; it is null before the first one arrives.
        /// </summary>
        private SPersonalRoundResultMsg personalRoundResultMsg;

        public YAEnginePartyMode(PDClient client) : base(client)
        {
            // Portrait clients get the hybrid portrait panel; all others get the panel from the
            // party-mode factory.
            if (Env.GetClient().IsPortrait)
                gamePanelParty = new hybrid.YAGamePanelPortraitPartyMode();
            else
                gamePanelParty = YAGamePanelPartyMode.CreatePartyMode();

            gamePanelParty.Init(this, client);
            // Registers for item changes so the balance display follows the local player; reset
            // registers this listener again.
            Env.GetMe().addListener(this);
            // Both fields point to the same panel, so calls the base engine makes through
            // gamePanel reach the party panel.
            gamePanel = gamePanelParty;
        }

        public IYAGamePanelPartyMode getGamePanel()
        {
            return gamePanelParty;
        }

        public void itemChanged(Item item)
        {
            gamePanelParty.updatePlayerBalance();
        }

        public void startRound()
        {
            gamePanelParty.startRound();
        }

        public void startTutorialRound()
        {
            // The local player is re-initialised with the current mode and zeros before the panel
            // starts the tutorial round.
            myPlayer.init(mode, 0, 0, 0);
            gamePanelParty.startTutorialRound();
        }

        public override void tutorialTop13(int myPlace)
        {
            // Builds a fake three-row top list for the tutorial, with the local player at myPlace
            // and numbered robots elsewhere. Each robot scores 10 points per place it stands above
            // the player. For myPlace 1 and score 50: row 0 is robot 1 with 60, row 1 is the
            // player with 50, and row 2 is robot 2 with 40. With myPlace outside 0 to 2, all three
            // rows are robots.
            int score = ((YAPlayer)Env.GetMe()).getCard().getTotalPoints();
            SYATop13Msg top = new SYATop13Msg();
            top.records = new YATop13Item[3];
            int botId = 1;
            for (int i = 0; i < 3; i++)
            {
                if (i == myPlace)
                    top.records[i] = new YATop13Item(Env.GetMe().getName(), score, 5);
                else
                {
                    // Robot numbers count only robot rows, so they run 1, 2 without a gap where
                    // the player sits.
                    top.records[i] = new YATop13Item($"{Env.GetString("LB_ROBOT")}{botId}", score + (10 * (myPlace - i)), 5);
                    botId++;
                }
            }
            top.currentRoundTime = 300;
            gamePanelParty.setTop13(top);
            // The score message marks a new move, so setScoreFromMsg also resets rollLeft to 3.
            setScoreFromMsg(new SYAScoreMsg(score, myPlace, true));
        }

        public override void initCardMsg(SYAInitCardMsg m)
        {
            // Only row 0 of m.card is read, for 19 slots. Values below -1 are skipped and leave
            // the existing slot unchanged; every other value is written into column 0 of the local
            // card before its total is recalculated.
            int num = 0;
            YAPlayer snoopedPlayer = myPlayer;
            for (int j = 0; j < 19; j++)
            {
                int num2 = m.card[num][j];
                if (num2 >= -1)
                    snoopedPlayer.getCard().setValueForSnooper(0, j, num2);
            }
            snoopedPlayer.getCard().calcTotal(0);
            gamePanel.updateCard();
        }

        public void lockCards()
        {
            gamePanelParty.lockCards();
        }

        public void synch(SYASynchMsg m)
        {
            reset();
            // reset runs first and the roll count is set afterwards, so the message's count is
            // what remains; for example, throwCount 1 leaves 2 rolls.
            rollLeft = 3 - m.throwCount;
            gamePanelParty.synch(m);
        }

        public void unlockCards()
        {
            gamePanelParty.unlockCards();   
        }

        public void setGsid(long num)
        {
            gamePanelParty.setGsid(num);
        }

        public void setScoreFromMsg(SYAScoreMsg m)
        {
            // A new move restores the full three rolls; other score messages leave rollLeft as it
            // is.
            if (m.newMove)
                rollLeft = 3;

            gamePanelParty.setScoreMsg(m);
        }

        public void personalRoundResult(SPersonalRoundResultMsg m)
        {
            personalRoundResultMsg = m;
        }

        public SPersonalRoundResultMsg getPersonalRoundResultMsg()
        {
            return personalRoundResultMsg;
        }

        public override void move(SYAMoveMsg m)
        {
            // The card writes the move at m.col, m.row. The panel then clears the tutorial arrow,
            // redraws the card, hides the cup and resets the dice before the write sound plays.
            int pts = myPlayer.getCard().move(m.col, m.row, false);
            gamePanel.hideTutorialArrow();
            gamePanel.updateCard();
            gamePanel.afterCardFill(myPlayer);
            hideCup(myPlayer.getId());
            gamePanel.resetDice();
            Env.GetAudioSystem().play(Env.GetString("SD_WRITE_SCORE"), 1f, -1, 1, false, 3);
            checkAllDiceHolded();
        }

        public override void hold(SYAHoldMsg m)
        {
            // Holding a die also rechecks whether all dice are held. Releasing one passes flags
            // that depend on whether the local player is current, with the dice-helper perk and
            // the non-snoop state narrowing two of them.
            if (m.hold)
            {
                gamePanel.hold(m.dieIndex, -1);
                checkAllDiceHolded();
            }
            else
                gamePanel.unhold(m.dieIndex, perkDiceHelper && currentPlayer == myPlayer, currentPlayer == myPlayer && !snoop, currentPlayer == myPlayer);
        }

        public override void roll(SYARollMsg m)
        {
            // Three rolls left means this is the first roll of a move, so dice from the previous
            // move are cleared first.
            if (rollLeft == 3)
                gamePanel.resetDice();
            gamePanel.setDiceSkin(myPlayer.getDieId());
            myPlayer.getCard().initDies(m.dice);
            // rollImpl gets the count after this roll; for example, 3 left becomes 2.
            rollImpl(m.dice, rollLeft - 1, myPlayer.getId());
        }

        /// <summary>
        /// Rebuilds the engine around the local player alone. The listener registered in the
        /// constructor is registered again here.
        /// </summary>
        public override void reset()
        {
            // Removing first and re-adding at the end pairs each reset's add with one remove.
            Env.GetMe().removeListener(this);
            long num = 0L;
            // The engine is rebuilt around the current local player with round id 0, no snoop, no
            // tutorial and no game object.
            myPlayer = (YAPlayer)Env.GetMe();
            myPlayer.init(mode, 0, 0, 0);
            var dictionary = new System.Collections.Generic.Dictionary<int, YAPlayer>();
            CollectionsExtensions.Put(dictionary, myPlayer.getId(), myPlayer);
            init(false, 0, num, false, null, myPlayer);
            gamePanel.updateCard();
            gamePanelParty.reset();
            Env.GetMe().addListener(this);
        }

        public override void init(bool snoop, int mode, long roundId, bool isTutorial, YAGame game, YAPlayer myPlayer)
        {
            base.init(snoop, mode, roundId, isTutorial, game, myPlayer);
            // After the base init, the current player and the player table are narrowed to the
            // local player, so the table holds exactly one entry.
            currentPlayer = myPlayer;
            playerHash.Clear();
            CollectionsExtensions.Put(playerHash, myPlayer.getId(), myPlayer);
        }

        public override void initCard(YAPlayer[] array)
        {
            // The array is ignored; the party panel builds the card from the local player only.
            gamePanelParty.initCardPartyMode(myPlayer);
        }

        public void updateBalances(SYAUpdateBalancesMsg updateBalances)
        {
            gamePanelParty.updateBalances(updateBalances);
        }
    }
}
