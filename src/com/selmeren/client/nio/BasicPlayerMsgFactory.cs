/*
 * Maps a numeric message id to a new instance of the matching command class. Ids are checked in
 * three switch blocks and then two single comparisons. No id appears in more than one of them, so
 * the order of the checks does not change the result. Any id that is not listed here is passed to
 * the base MsgFactory, so this class extends the ids that factory handles.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;


namespace com.selmeren.client.nio {
	public class BasicPlayerMsgFactory : MsgFactory {
		public BasicPlayerMsgFactory() {
		}
		
		/// <summary>
		/// Each call builds a new object, so two reads never share a message instance.
		/// </summary>
		public override Msg create(short id) {
			switch (id) {
				// Covers ids from 161 to 280. The cases are not in numeric order, and that order
				// has no effect on which case matches.
				case 180:
				return new cmd.SBanned();
				
				case 181:
				return new cmd.SPlayerBanned();
				
				case 183:
				return new cmd.SBingoRoomRoundTime();
				
				case 200:
				return new cmd.SWaitingForBankAnswer();
				
				case 179:
				return new cmd.SPlayerKicked();
				
				case 168:
				return new cmd.AckBan();
				
				case 184:
				return new cmd.SCompressedMsg();
				
				case 196:
				return new cmd.SJoinMakeApproval();
				
				case 208:
				return new cmd.SChangeUserId();
				
				case 221:
				return new cmd.SChangeUserName();
				
				case 223:
				return new cmd.SElritecCall();
				
				case 210:
				return new cmd.SUnqueue();
				
				case 276:
				return new cmd.SUpdatePlayerShowcaseAcc();
				
				case 216:
				return new cmd.SUpdatePlayerVIPStatus();
				
				case 215:
				return new cmd.SUpdatePlayerGame();
				
				case 214:
				return new cmd.SUpdatePlayerStatusMsg();
				
				case 213:
				return new cmd.SUpdatePlayerShowcase();
				
				case 212:
				return new cmd.SUpdatePlayerStatus();
				
				case 211:
				return new cmd.SUpdatePlayerRating();
				
				case 262:
				// This id is built with both constructor arguments set to -1, unlike its
				// neighbours, which use parameterless constructors.
				return new cmd.SUpdatePlayerAvatar(-1, -1);
				
				case 164:
				return new cmd.SAddGame();
				
				case 207:
				return new cmd.SGifts();
				
				case 232:
				return new cmd.SIngameLoginResult();
				
				case 228:
				return new cmd.SGuestRegisterResult();
				
				case 230:
				return new cmd.SSuspectData();
				
				case 229:
				return new cmd.SSuspectAliases();
				
				case 190:
				return new cmd.SAddSuspect();
				
				case 188:
				return new cmd.SPlayerReported();
				
				case 189:
				return new cmd.SReqJSCall();
				
				case 187:
				return new cmd.SPersonalRoundResultMsg();
				
				case 173:
				return new cmd.SRoundResult();
				
				case 275:
				return new cmd.SAchievUnlockedAcc();
				
				case 274:
				return new cmd.SPlayerList();
				
				case 235:
				return new cmd.SAchievementInfo();
				
				case 234:
				return new cmd.SUpdatePlayers();
				
				case 169:
				return new cmd.SUpdateGame();
				
				case 161:
				return new cmd.SAddPlayer();
				
				case 203:
				// These two classes receive the id itself, so id 203 yields SShareThatIWon(203)
				// and id 241 yields SSharePurchase(241).
				return new cmd.SShareThatIWon((int)id);
				
				case 241:
				return new cmd.SSharePurchase((int)id);
				
				case 245:
				return new cmd.SAchievProgress();
				
				case 170:
				return new cmd.SIgnore();
				
				case 204:
				return new cmd.SGrats();
				
				case 206:
				return new cmd.SKickVote();
				
				case 205:
				return new cmd.SRestoreGame();
				
				case 177:
				return new cmd.SAddBuddy();
				
				case 218:
				return new cmd.SDeniedAddingBuddy();
				
				case 202:
				return new cmd.SUpdateRoomList();
				
				case 267:
				return new cmd.SAddGameItem();
				
				case 264:
				return new cmd.SCollectionInfoPack();
				
				case 266:
				return new cmd.SAddCollectableComponent();
				
				case 265:
				return new cmd.SInventory();
				
				case 261:
				return new cmd.SFBGiftRequest();
				
				case 258:
				return new cmd.SRequestCredentialsResult();
				
				case 254:
				return new cmd.SAppleInAppPurchaseResult();
				
				case 256:
				return new cmd.SSSORegisterResult();
				
				case 255:
				return new cmd.SSSOLoginResult();
				
				case 280:
				return new cmd.SGameFinishedNotify();
				
			}
			// Reached only when the first switch found no match. Covers ids 103 to 150.
			switch (id) {
				case 149:
				return new cmd.SAddAchievs();
				
				case 150:
				return new cmd.SAchievementInfoPack();
				
				case 116:
				return new cmd.SPunish();
				
				case 120:
				return new cmd.SConnectionProblem();
				
				case 106:
				return new cmd.SParam();
				
				case 111:
				return new cmd.SShutdownIn();
				
				case 142:
				return new cmd.SPayTransaction();
				
				case 146:
				return new cmd.SRepayTransaction();
				
				case 145:
				return new cmd.SNextRound();
				
				case 103:
				return new cmd.SLoginOK();
				
				case 105:
				return new cmd.SVersion();
				
				case 115:
				return new cmd.SUpdateIMail();
				
				case 148:
				return new cmd.SAddIMail();
				
				case 110:
				return new cmd.SGetSharedGift();
				
				case 117:
				return new cmd.SUpdateBuddy();
				
				case 114:
				return new cmd.SBuddyList();
				
				case 108:
				return new cmd.SParams();
				
				case 109:
				return new cmd.SStatistics();
				
			}
			// Covers ids 129 to 136.
			switch (id) {
				case 136:
				return new cmd.SJoinOffer();
				
				case 131:
				return new cmd.SIsPlayerOnline();
				
				case 129:
				return new cmd.SSilenced2();
				
				case 132:
				return new cmd.SAchievUnlocked();
				
			}
			if (id == 157) {
				return new cmd.SLoginFailed();
			}
			// Id 9 maps to the general Message class rather than to one of the cmd classes.
			if (id == 9) {
				return new Message();
			}
			// Any other id, including a negative one, is handed to the base factory, which decides
			// the outcome for ids it does not know either.
			return base.create(id);
		}
	}
}
