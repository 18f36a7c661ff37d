/*
 * Builds a scripted dice-game tutorial by queuing, in order, messages to show the player and
 * matchers that wait for the player's own messages. initTutorialScenario chooses the party or the
 * normal script from the PARTYMODE setting. Each step goes through addAction with a message, a
 * matcher, or both, and helpers such as addDiceAction, addPause and addConfirmAction build the
 * recurring steps. A typical turn shows a hint, waits for a roll, plays fixed dice, pauses, waits
 * for the required holds through HoldMatcher, then sends ROUND_FORCE_END for one card row and
 * waits for a matching move through MoveMatcher. trueAction and falseAction answer player messages
 * through the shared listener, and synch queues a snapshot of the current card.
 */
using System;
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.client.tutorial;
using com.selmeren.nio;
using com.selmeren.util.geom;
using games.renranex.client;
using games.renranex.common;
using games.renranex.common.cmd;

public class YATutorialEngine : AbstractTutorialEngine {
    /// <summary>
    /// Hint positions are x/y pairs passed straight to TutorialHint. Several calls below use
    /// literal coordinates instead of these constants, so changing a constant moves only the hints
    /// that name it.
    /// </summary>
    private const int DEF_HINT_X = 320;
    private const int DEF_HINT_Y = -200;
    private const int POT_HINT_X = 340;
    private const int POT_HINT_Y = -105;
    private const int TOP3_HINT_X = 400;
    private const int TOP3_HINT_Y = -150;
    private const int WINNINGS_HINT_X = 275;
    private const int WINNINGS_HINT_Y = -150;
    private const int TIMER_HINT_X = 670;
    private const int TIMER_HINT_Y = -660;
    private const int POINTS_HINT_X = 420;
    private const int POINTS_HINT_Y = -600;
    private const int TOP_HINT_X = 340;
    private const int TOP_HINT_Y = -50;
    private const int THROW_HINT_X = 470;
    private const int THROW_HINT_Y = -610;
    /// <summary>
    /// Passed to addPause right after every scripted player roll and before the hint that follows
    /// it. Robot turns use a literal 3000 instead.
    /// </summary>
    private const int DELAY_AFTER_THROW = 2200;
    private const int RIGHT_HINT_X = 300;
    private const int RIGHT_HINT_Y = 250;

    /// <summary>
    /// Expected column and row of a move, compared by MoveMatcher. Both scripts always use column
    /// 0, with a row equal to the one in the preceding ROUND_FORCE_END and the following
    /// SYAMoveMsg.
    /// </summary>
    [com.selmeren.nio.Serializable]
    public class MoveInfo {
        public int col;
        public int row;
        public MoveInfo(int col, int row) {
            this.col = col;
            this.row = row;
        }
    }

    /// <summary>
    /// Message carrying an arrow position under the UI_TUTORIAL_ARROW id. The constructor sets only
    /// x and y, so location stays null until something assigns it, and location is marked to be
    /// left out of serialization.
    /// </summary>
    [Ignore]
    public class UITutorialArrow : Msg {
        public int x;
        public int y;
        [NonSerialized]
        public Point location;
        public UITutorialArrow(int x, int y) : base(RMS.UI_TUTORIAL_ARROW) {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Read only by synch, which copies these values into the snapshot message. Nothing in this
    /// class assigns them, so they keep their default of zero.
    /// </summary>
    private int position;
    private int moveCount;
    private int dropsCount;
    private int winst;

    public YATutorialEngine() { }

    /// <summary>
    /// Chooses one of the two scripts. GetBoolean is called with false as the fallback value, so
    /// the normal script is chosen unless PARTYMODE reads as true.
    /// </summary>
    protected override void initTutorialScenario() {
        if(Env.GetBoolean("PARTYMODE", false)) {
            initPartyTutorial();
        } else {
            initNormalTutorial();
        }
    }

    /// <summary>
    /// Starts a two-player round with cards, then shows objective and card hints, then plays three
    /// player turns, each followed by one robot turn: addMoveAction4 and 5, then 9, 10 and 11, then
    /// 15 and 16, with addOppMove1, 4 and 6 in between. Keep this order, because each roll's zeros
    /// line up with the holds required in the step before it.
    /// </summary>
    private void initNormalTutorial() {
        addNewRoundAction();
        addInitCardAction();
        addPause(RIGHT_HINT_X);
        addObjectiveAction();

        addCardExplanationAction();

        addMoveAction4();
        addMoveAction5();

        addOppMove1();

        addMoveAction9();
        addMoveAction10();
        addMoveAction11();
        addOppMove4();

        addMoveAction15();
        addMoveAction16();
        addOppMove6();

        addDefaultCongratulationMessageAction(POT_HINT_X, -430);

    }

    /// <summary>
    /// Single-player script: PRIVATE_START, one card, then six player turns with no robot moves,
    /// forcing rows 11, 13, 15, 3, 12 and 14. Each turn has a throw hint, a CYA_ROLL wait, fixed
    /// dice, a pause and a hint, plus one HoldMatcher per value in a. It ends after two or three
    /// rolls with ROUND_FORCE_END, a MoveMatcher and an SYAMoveMsg, all on the same row.
    /// </summary>
    private void initPartyTutorial() {
        addAction(new Msg(RMS.PRIVATE_START), null);
        addInitCardPartyAction();

        // Every addConfirmAction hint passes true as its last argument. Every hint queued through
        // addAction passes false, and those hints are followed by a matcher or by further scripted
        // messages.
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_1", DEF_HINT_X, DEF_HINT_Y, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_2_1", 210, -360, SwingConstants.LEFT, 45, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_2_2", 210, -230, SwingConstants.LEFT, 70, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_2_3", 210, -440, SwingConstants.LEFT, 45, true));
        // Later steps assign a fresh array to a instead of writing into it. This keeps the arrays
        // already held by queued HoldMatchers unchanged, since writing into a in place would alter
        // them.
        int[] a = { 5, 5 };
        // The throw hints in this script use a literal y of -640 rather than THROW_HINT_Y (-610),
        // which the normal script uses.
        addAction(new TutorialHint("LB_TUTORIAL_MSG_4", THROW_HINT_X, -640, SwingConstants.BOTTOM, 190, false), null);
        // Waits for the player's CYA_ROLL before the scripted dice are played.
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        // Dice {5,5,1,4,3}: the two matchers below, with a = {5,5}, expect both fives to be held.
        // The next roll, {0,0,5,4,2}, has zeros in exactly those two slots.
        addDiceAction(Env.GetMe().getId(), new int[] { 5, 5, 1, 4, 3 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_5", POT_HINT_X, -125, false), null);
        // One HoldMatcher is queued per die to hold, so two fives need two matchers. In this
        // script the number of matchers always equals the length of a.
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));

        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 5, 4, 2 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_7", POT_HINT_X, -125, false), null);
        a = new int[] { 5 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));

        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 1, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_9", POT_HINT_X, -125, false), null);
        // Party turns send ROUND_FORCE_END after the hint, while the normal script's moves send it
        // before. Row 11 here must match the MoveMatcher and SYAMoveMsg rows that follow.
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 11), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 11)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 11), null);

        // No robot turn is played in this script. WHOSE_TURN is sent with 0 or 1 between the
        // player's turns, each time just before hints.
        addAction(new Msg.Int(RMS.WHOSE_TURN, 0), null);
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_10", DEF_HINT_X, DEF_HINT_Y, true));

        addAction(new Msg.Int(RMS.WHOSE_TURN, 1), null);
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_11", TOP3_HINT_X, TOP3_HINT_Y, SwingConstants.TOP, 45, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_12", TIMER_HINT_X, TIMER_HINT_Y, SwingConstants.BOTTOM, 195, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_13", WINNINGS_HINT_X, WINNINGS_HINT_Y, SwingConstants.TOP, 45, true));

        addAction(new TutorialHint("LB_TUTORIAL_MSG_14", THROW_HINT_X, -640, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 1, 3, 4, 5, 6 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_15_1", POT_HINT_X, -125, false), null);
        // Four held values need four HoldMatchers. The next roll, {2,0,0,0,0}, is non-zero only in
        // the first slot, the one die not held.
        a = new int[] { 3, 4, 5, 6 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 2, 0, 0, 0, 0 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_15_2", POT_HINT_X, -125, false), null);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 13), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 13)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 13), null);

        addAction(new Msg.Int(RMS.WHOSE_TURN, 1), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_17_1", THROW_HINT_X, -640, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 5, 5, 5, 2, 6 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_17_2", POT_HINT_X, -125, false), null);
        // Three fives from {5,5,5,2,6} need three matchers. The next roll, {0,0,0,5,1}, then adds
        // a fourth five in slot 3, which a = {5} asks for.
        a = new int[] { 5, 5, 5 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 5, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_18", POT_HINT_X, -125, false), null);
        a = new int[] { 5 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 0, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_19", POT_HINT_X, -125, false), null);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 15), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 15)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 15), null);
        addAction(new Msg.Int(RMS.WHOSE_TURN, 1), null);
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_20", POINTS_HINT_X, POINTS_HINT_Y, SwingConstants.BOTTOM, 100, true));

        addAction(new TutorialHint("LB_TUTORIAL_MSG_21_1", THROW_HINT_X, -640, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 4, 4, 6, 1, 2 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_21_2", POT_HINT_X, -125, false), null);
        a = new int[] { 4, 4 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 4, 2, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_21_3", POT_HINT_X, -125, false), null);
        a = new int[] { 4 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 5, 6 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_22", POT_HINT_X, -125, false), null);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 3), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 3)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 3), null);
        addAction(new Msg.Int(RMS.WHOSE_TURN, 0), null);
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_23", 210, -308, SwingConstants.LEFT, 70, true));

        addAction(new TutorialHint("LB_TUTORIAL_MSG_24", THROW_HINT_X, -640, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 2, 2, 6, 6, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_25", POT_HINT_X, -125, false), null);
        a = new int[] { 6, 6 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        // Zeros follow slot positions, not value order. After {2,2,6,6,1} with the sixes in slots
        // 2 and 3 held, this roll keeps zeros there and puts a new six in slot 0. The roll after
        // the next hold, {0,6,0,0,3}, then zeroes slots 0, 2 and 3.
        addDiceAction(Env.GetMe().getId(), new int[] { 6, 4, 0, 0, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_26", POT_HINT_X, -125, false), null);
        a = new int[] { 6 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 6, 0, 0, 3 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_27", POT_HINT_X, -125, false), null);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 12), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 12)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 12), null);

        addAction(new Msg.Int(RMS.WHOSE_TURN, 1), null);
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_28_1", TOP3_HINT_X, TOP3_HINT_Y, SwingConstants.TOP, 45, true));
        addAction(new TutorialHint("LB_TUTORIAL_MSG_28_2", THROW_HINT_X, -640, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 1, 1, 1, 4, 3 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_30", POT_HINT_X, -125, false), null);
        a = new int[] { 1, 1, 1 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 1, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_32", POT_HINT_X, -125, false), null);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 14), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 14)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 14), null);

        addAction(new Msg.Int(RMS.WHOSE_TURN, 0), null);
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_33", TOP3_HINT_X, TOP3_HINT_Y, SwingConstants.TOP, 45, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_MSG_34", TIMER_HINT_X, TIMER_HINT_Y, SwingConstants.BOTTOM, 195, true));

        addDefaultCongratulationMessageAction(POT_HINT_X, -430);
    }

    /// <summary>
    /// Queues a synch message built from the current player's card. That message holds 19 values
    /// read with index 0 and five hold flags all set to 1. With no card it holds 19 entries of -1,
    /// five zero holds, a total of 0 and a bonus count of 0. The cast to YAPlayer throws
    /// InvalidCastException if the current player is another type.
    /// </summary>
    public void synch(int gameState, long gsid, int roundTime, int buyRoundDelay, int buyRoundCountdown, bool superRound) {

        short[] card = null;
        sbyte[] holds = null;
        int yathzeBonusCount = 0;
        YACard c = ((YAPlayer)Env.GetMe()).getCard();
        // The 19 slots match the card arrays used by the init messages. In an unchecked context,
        // the cast to short keeps only the low 16 bits of larger values.
        card = new short[19];
        holds = new sbyte[5];

        if (c != null) {
            for (int i = 0; i < 19; i++) {
                card[i] = (short)c.getValue(0, i);
            }

            // Every hold flag becomes 1 when a card exists. Without a card, the array keeps its
            // default zeros.
            for (int i = 0; i < holds.Length; i++) {
                holds[i] = 1;
            }
            yathzeBonusCount = c.getYathzeBonusCount(0);

        } else {
            for (int i = 0; i < 19; i++) {
                card[i] = -1;
            }
        }

        // Arguments are positional, so the literal zeros and true must stay in the order
        // SYASynchMsg's constructor expects. The total points fall back to 0 when there is no
        // card.
        addAction(new SYASynchMsg(gameState, gsid, roundTime, buyRoundDelay, buyRoundCountdown,
            position, c != null ? c.getTotalPoints() : 0, moveCount, dropsCount, winst, 0, yathzeBonusCount, holds, card, true, superRound, 0, 0, 0), null);
    }

    private void addObjectiveAction() {
        addConfirmAction(new TutorialHint("LB_TUTORIAL_OBJECTIVE", POT_HINT_X, TOP_HINT_Y, true));
    }

    /// <summary>
    /// Sends two 19-entry cards, matching the two players queued in addNewRoundAction, then a score
    /// message. The new int[19] arrays are replaced at once by the literal arrays.
    /// </summary>
    private void addInitCardAction() {
        YAPlayer me = (YAPlayer)Env.GetMe();
        SYAInitCardMsg msg = new SYAInitCardMsg();

        msg.card = new int[][] { new int[19], new int[19]};
        msg.card[0] = new int[] { 4, 6, 12, -2, 15, 18,
            0, 0, 0, 18, 22, 25, 30, -2, -2,
            21, -2, -2, -2};
        msg.card[1] = new int[] { 2, 4, 12, -2, 10, 12,
            0, 0, 0, 16, 0, 25, 30, -2, -2,
            18, -2, -2, -2};
        addAction(msg, null);

        // The score is the sum of the positive entries of card[0] only:
        // 4+6+12+15+18+18+22+25+30+21 = 171. The 0 and -2 entries add nothing, and card[1] is not
        // counted.
        SYAScoreMsg scoreMsg = new SYAScoreMsg();
        for(int i = 0; i < msg.card[0].Length; i++) {
            if(msg.card[0][i] > 0) {
                scoreMsg.score += msg.card[0][i];
            }
        }

        addAction(scoreMsg, null);
    }

    /// <summary>
    /// Sends a single card, then a score of 4+6+12+15+18+18+22 = 95 from its positive entries, then
    /// WHOSE_TURN 1 before the first hint.
    /// </summary>
    private void addInitCardPartyAction() {
        YAPlayer me = (YAPlayer)Env.GetMe();
        SYAInitCardMsg msg = new SYAInitCardMsg();
        msg.card = new int[][] { new int[19] };
        msg.card[0] = new int[] { 4, 6, 12, -2, 15, 18,
            0, 0, 0, 18, 22, -2, -2, -2, -2,
            -2, -2, -2, -2 };
        addAction(msg, null);

        SYAScoreMsg scoreMsg = new SYAScoreMsg();
        for (int i = 0; i < msg.card[0].Length; i++) {
            if (msg.card[0][i] > 0) {
                scoreMsg.score += msg.card[0][i];
            }
        }

        addAction(scoreMsg, null);
        addAction(new Msg.Int(RMS.WHOSE_TURN, 1), null);
    }

    /// <summary>
    /// Three confirm hints share x = RIGHT_HINT_X and differ only in y and in the last number
    /// passed before true.
    /// </summary>
    private void addCardExplanationAction() {
        addConfirmAction(new TutorialHint("LB_TUTORIAL_CARD_EXPLANE", RIGHT_HINT_X, -363, SwingConstants.LEFT, 45, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_UPPER_SECTION", RIGHT_HINT_X, -208, SwingConstants.LEFT, 90, true));
        addConfirmAction(new TutorialHint("LB_TUTORIAL_LOWER_SECTION", RIGHT_HINT_X, -420, SwingConstants.LEFT, 45, true));
    }

    private void addUpperCardAction() {
    }

    /// <summary>
    /// Puts the hint and the CYA_ROLL matcher into one action, unlike addMoveAction4, which queues
    /// them as separate actions.
    /// </summary>
    private void addMoveAction1() {
        addYouMakeMove();
        addAction(new TutorialHint("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_1", DEF_HINT_X, DEF_HINT_Y, false),
            new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 5, 5, 3, 6, 1 });
        addPause(DELAY_AFTER_THROW);
        int[] a = { 5, 5 };
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_1", POT_HINT_X, TOP_HINT_Y, false), null);
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));

    }

    private void addMoveAction2() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 5, 4, 2 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_2", POT_HINT_X, TOP_HINT_Y, false), null);
        // A single matcher with three fives listed. HoldMatcher's count test then compares the
        // panel's held-five count against 3 rather than 1.
        int[] a = { 5, 5, 5 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    private void addMoveAction3() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 1, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 11), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_3", POT_HINT_X, TOP_HINT_Y, false), null);

        addAction(null, new MoveMatcher(new MoveInfo(0, 11)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 11), null);
    }

    /// <summary>
    /// Plays one robot turn with no player input: hide the hint, START_MOVE for the robot, fixed
    /// dice, a 3000 pause, a move on row 3, then END_MOVE. addOppMove2 through addOppMove6 repeat
    /// these steps with other dice and rows.
    /// </summary>
    private void addOppMove1() {
        addHideHintAction();
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
        addDiceAction(Player.ROBOT_ID, new int[] { 1, 1, 4, 5, 2 });
        addPause(3000);
        addAction(new SYAMoveMsg(Player.ROBOT_ID, 0, 3), null);
        addAction(new Msg(RMS.END_MOVE), null);
    }

    /// <summary>
    /// Opens the first player turn: END_MOVE through addYouMakeMove, a throw hint, then a CYA_ROLL
    /// wait before dice {1,3,4,5,6}. The four matchers with {3,4,5,6} require holding every die
    /// except the 1.
    /// </summary>
    private void addMoveAction4() {
        addYouMakeMove();
        addAction(new TutorialHint("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_1", THROW_HINT_X, THROW_HINT_Y, SwingConstants.BOTTOM, 190, false), 
            null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 1, 3, 4, 5, 6 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_4", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 3, 4, 5, 6 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));

    }

    /// <summary>
    /// After the roll {2,0,0,0,0}, a CROSS_OUT message precedes the pause. ROUND_FORCE_END on row
    /// 13 comes before the hint, then the script waits for a move on column 0, row 13 and echoes it
    /// with SYAMoveMsg.
    /// </summary>
    private void addMoveAction5() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 2, 0, 0, 0, 0 });
        addAction(new Msg(RMS.CROSS_OUT), null);
        addPause(DELAY_AFTER_THROW);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 13), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_5", POT_HINT_X, TOP_HINT_Y, false), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 13)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 13), null);
    }

    private void addOppMove2() {
        addHideHintAction();
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
        addDiceAction(Player.ROBOT_ID, new int[] { 1, 1, 1, 3, 3 });
        addPause(3000);
        addAction(new SYAMoveMsg(Player.ROBOT_ID, 0, 11), null);
        addAction(new Msg(RMS.END_MOVE), null);
    }

    private void addMoveAction6() {
        addAction(new TutorialHint("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_6", THROW_HINT_X, THROW_HINT_Y, SwingConstants.BOTTOM, 20, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 5, 5, 5, 2, 6 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_6", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 5, 5, 5 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));

    }

    private void addMoveAction7() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 5, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_7", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 5, 5, 5, 5 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    private void addMoveAction8() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 0, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 15), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_8", POT_HINT_X, TOP_HINT_Y, false), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 15)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 15), null);
    }

    private void addOppMove3() {
        addHideHintAction();
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
        addDiceAction(Player.ROBOT_ID, new int[] { 2, 2, 2, 1, 4 });
        addPause(3000);
        addAction(new SYAMoveMsg(Player.ROBOT_ID, 0, 15), null);
        addAction(new Msg(RMS.END_MOVE), null);
    }

    /// <summary>
    /// Dice {4,4,6,1,2}: the two matchers with {4,4} require both fours in slots 0 and 1 to be
    /// held.
    /// </summary>
    private void addMoveAction9() {
        addAction(new TutorialHint("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_9", THROW_HINT_X, THROW_HINT_Y, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 4, 4, 6, 1, 2 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_9", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 4, 4 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    /// <summary>
    /// The roll {0,0,4,2,1} keeps the two held fours as zeros and adds a third four in slot 2,
    /// which the single matcher with {4} then asks for.
    /// </summary>
    private void addMoveAction10() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 4, 2, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_10", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 4 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    /// <summary>
    /// The third roll {0,0,0,5,6} leaves three fours, and the turn is closed on row 3 through
    /// ROUND_FORCE_END, MoveMatcher and SYAMoveMsg.
    /// </summary>
    private void addMoveAction11() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 5, 6 });
        addPause(DELAY_AFTER_THROW);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 3), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_11", POT_HINT_X, TOP_HINT_Y, false), null);

        addAction(null, new MoveMatcher(new MoveInfo(0, 3)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 3), null);
    }

    private void addOppMove4() {
        addHideHintAction();
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
        addDiceAction(Player.ROBOT_ID, new int[] { 1, 1, 1, 1, 3 });
        addPause(3000);
        addAction(new SYAMoveMsg(Player.ROBOT_ID, 0, 14), null);
        addAction(new Msg(RMS.END_MOVE), null);
    }

    /// <summary>
    /// Unlike the other throw hints, this one uses literal coordinates 120 and 450.
    /// </summary>
    private void addMoveAction12() {
        addAction(new TutorialHint("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_12", 120, 450, SwingConstants.BOTTOM, 20, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 6, 6, 2, 2, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_12", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 6, 6 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    private void addMoveAction13() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 6, 4, 1 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_13", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 6 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    private void addMoveAction14() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 6, 3 });
        addPause(DELAY_AFTER_THROW);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 12), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_14", POT_HINT_X, TOP_HINT_Y, false), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 12)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 12), null);
    }

    private void addOppMove5() {
        addHideHintAction();
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
        addDiceAction(Player.ROBOT_ID, new int[] { 1, 2, 3, 4, 1 });
        addPause(3000);
        addAction(new SYAMoveMsg(Player.ROBOT_ID, 0, 12), null);
        addAction(new Msg(RMS.END_MOVE), null);
    }

    /// <summary>
    /// Dice {1,1,1,4,3}: three matchers with {1,1,1} require the three ones to be held.
    /// </summary>
    private void addMoveAction15() {
        addAction(new TutorialHint("LB_TUTORIAL_MSG_BEFORE_YOUR_THROW_15", THROW_HINT_X, THROW_HINT_Y, SwingConstants.BOTTOM, 190, false), null);
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 1, 1, 1, 4, 3 });
        addPause(DELAY_AFTER_THROW);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_15", POT_HINT_X, TOP_HINT_Y, false), null);
        int[] a = { 1, 1, 1 };
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
        addAction(null, new HoldMatcher(a, (YAListener)listener));
    }

    /// <summary>
    /// Like addMoveAction5, this queues CROSS_OUT after the second roll, then closes the turn on
    /// row 14.
    /// </summary>
    private void addMoveAction16() {
        addAction(null, new MsgIdMatcher(RMS.CYA_ROLL, new int[0]));
        addDiceAction(Env.GetMe().getId(), new int[] { 0, 0, 0, 1, 1 });
        addAction(new Msg(RMS.CROSS_OUT), null);
        addPause(DELAY_AFTER_THROW);
        addAction(new Msg.Int(RMS.ROUND_FORCE_END, 14), null);
        addAction(new TutorialHint("LB_TUTORIAL_MSG_AFTER_YOUR_THROW_16", POT_HINT_X, TOP_HINT_Y, false), null);
        addAction(null, new MoveMatcher(new MoveInfo(0, 14)));
        addAction(new SYAMoveMsg(Env.GetMe().getId(), 0, 14), null);
    }

    private void addOppMove6() {
        addHideHintAction();
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
        addDiceAction(Player.ROBOT_ID, new int[] { 1, 2, 3, 4, 5 });
        addPause(3000);
        addAction(new SYAMoveMsg(Player.ROBOT_ID, 0, 13), null);
        addAction(new Msg(RMS.END_MOVE), null);
    }

    /// <summary>
    /// Queues a roll message for the given player. The message holds the same array instance the
    /// caller passed, so each call site passes a new literal.
    /// </summary>
    private void addDiceAction(int playerId, int[] dice) {
        SYARollMsg m = new SYARollMsg();
        m.dice = dice;
        m.playerId = playerId;
        addAction(m, null);
    }

    /// <summary>
    /// Builds a two-player round: the current player first, then the robot named from LB_ROBOT,
    /// with gsid 0, move time 180, jackpot 1 and pot 10000. winnings is a two-element array of
    /// zeros, one entry per listed player.
    /// </summary>
    private void addNewRoundAction() {
        YAPlayer me = (YAPlayer)Env.GetMe();
        SYANewRoundMsg msg = new SYANewRoundMsg();
        msg.gsid = 0;
        msg.moveTime = 180;
        msg.jackpot = 1;
        msg.pot = 10000;
        msg.players = new YAPlayerItem[2];
        msg.players[0] = new YAPlayerItem(me.getId(), me.getName(), 0);
        msg.players[1] = new YAPlayerItem(Player.ROBOT_ID, Env.GetString("LB_ROBOT"), 0);
        msg.winnings = new long[2];
        addAction(msg, null);
    }

    /// <summary>
    /// Queues only an END_MOVE message. addMoveAction4 and addMoveAction1 call it at the start of a
    /// player turn.
    /// </summary>
    private void addYouMakeMove() {
        addAction(new Msg(RMS.END_MOVE), null);
    }

    /// <summary>
    /// Queues the same robot START_MOVE message that the addOppMove methods add directly.
    /// </summary>
    private void addOppMakeMove() {
        addAction(new Msg.Int(RMS.START_MOVE, Player.ROBOT_ID), null);
    }

    /// <summary>
    /// Replies through the listener, by message id. For CYA_MOVE it sends a two-card init message
    /// where every entry is -2 except the chosen row of card 0, which is -1. For example, row 11
    /// gives card[0][11] = -1 and leaves 37 entries at -2, while a row outside 0 to 18 throws
    /// IndexOutOfRangeException. CYA_ROLL gets a YATIMEERORR message, and other ids get no reply.
    /// </summary>
    public void falseAction(Msg userAction) {
        switch (userAction.getId()) {
            case RMS.CYA_MOVE:
                SYAInitCardMsg initCard = new SYAInitCardMsg();
                initCard.card = new int[2][];
                initCard.card[0] = new int[19];
                initCard.card[1] = new int[19];
                for(int i = 0; i < initCard.card.Length; i++) {
                    for(int j = 0; j < initCard.card[i].Length; j++) {
                        initCard.card[i][j] = -2;
                    }
                }
                initCard.card[0][((CYAMoveMsg)userAction).row] = -1;
                listener.addMsg(initCard);
                break;
            case RMS.CYA_ROLL:
                Msg msg = new Msg(RMS.YATIMEERORR);
                listener.addMsg(msg);
                break;
        }
    }

    /// <summary>
    /// Only CYA_HOLD gets a reply: the die index and hold flag are copied into an SYAHoldMsg and
    /// sent to the listener. Any other id is ignored.
    /// </summary>
    public void trueAction(Msg userAction) {
        switch(userAction.getId()) {
            case RMS.CYA_HOLD:
                SYAHoldMsg hold = new SYAHoldMsg();
                hold.dieIndex = ((CYAHoldMsg)userAction).dieIndex;
                hold.hold = ((CYAHoldMsg)userAction).hold;
                listener.addMsg(hold);
                break;
        }
    }

    /// <summary>
    /// Accepts only a CYAMoveMsg whose column and row both equal the expected move. Any other
    /// message type returns false before the cast.
    /// </summary>
    internal class MoveMatcher : TutorialMsgMatcher {
        private readonly MoveInfo correctMove;
        internal MoveMatcher(MoveInfo correctMove) {
            this.correctMove = correctMove;
        }
        public bool match(Msg m) {
            if (!(m is CYAMoveMsg))
                return false;
            CYAMoveMsg move = (CYAMoveMsg)m;
            return correctMove.col == move.col && correctMove.row == move.row;
        }
    }

    /// <summary>
    /// Checks a player's hold or release against the list of values in holdedDies. The die's value
    /// and the held count are read from the game panel at match time, so the result depends on the
    /// panel state when the message arrives.
    /// </summary>
    internal class HoldMatcher : TutorialMsgMatcher
    {
        private readonly int[] holdedDies;
        private YAListener listener;
        internal HoldMatcher(int[] holdedDies, YAListener listener)  {
            this.holdedDies = holdedDies;
            this.listener = listener;
        }
        public bool match(Msg m) {
            if (!(m is CYAHoldMsg))
                return false;
            CYAHoldMsg h = (CYAHoldMsg)m;
            // The message supplies the die index, and the die's value comes from the game panel
            // through the listener's engine.
            int value = listener.getEngine().GetGamePanel().getDieValue(h.dieIndex);
            // A hold matches when the die's value is in the list and the list has at least as many
            // copies as the panel reports held. Example with {5,5}: holding a five while the panel
            // reports 1 or 2 held fives gives 2 >= n and matches, at 3 it fails, and holding the 1
            // fails at once with count 0.
            if (h.hold) {
                int count = 0;
                foreach (int d in holdedDies) {
                    if (value == d)
                        count++;
                }

                if (count == 0)
                    return false;

                int last = listener.getEngine().GetGamePanel().getHoldedValueCount(value);
                return count >= last;
            } else {
                int count = 0;
                foreach (int d in holdedDies) {
                    if (value == d)
                        count++;
                }
                int last = listener.getEngine().GetGamePanel().getHoldedValueCount(value);
                return count < last;
            }
        }
    }
}
