/*
 * Groups the client's tracking calls as static methods that take event details such as prices,
 * durations, levels and ids. The event methods have empty bodies, so a call has no effect beyond
 * evaluating its arguments. genUniqueTrackingTag builds a 16-character hex tag from a clock value
 * and a random number, and getUID reads the current player's id, clamped to zero or more.
 */
using com.selmeren.client.data.room;
using com.selmeren.util.support;
using System;
using System.Security.Cryptography;
using System.Text;

namespace com.selmeren.client.data.tracking {
	public class Tracker {
		private static int currentUserID;
		private static float reconnectStartTime;
		private static string lastMethod;
		private static int createTime;
		
		public Tracker(){
			
		}
		
		static Tracker(){
			
		}
		
		public static void Init (LayoutType layoutType)
		{
			
		}
		
		public static void RestartSession (int userId, LayoutType layoutType)
		{
			
		}
		
		public static void playNow ()
		{
			
		}

		public static void playNowValueChange (int price)
		{
			
		}
		
		public static void createGamePress ()
		{
			
		}
		
		public static void snoopGamePress ()
		{
			
		}
		
		public static void joinGamePress (int price)
		{
			
		}
		
		public static void kickedFromGame ()
		{
			
		}
		
		public static void playNowCreateGame (int price)
		{
			
		}
		
		public static void playNowJoinGame (int price)
		{
			
		}
		
		public static void createGameChangeScoreType (int type)
		{
			
		}

		public static void createGameChangeSpectator (int type)
		{
			
		}

		public static void createGameChangeAllowedUsers (int type)
		{
			
		}
		
		public static void createGameChangeAccess (int type) {
			
		}
		
		public static void createGameGameStarted (int price) {
			
		}
		public static void gamePlayFinishedWon (int duration)
		{
			
		}
		
		public static void gamePlayFinishedLost (int duration)
		{
			
		}
		
		public static void gamePlayLeaveGame ()
		{
			
		}
		
		public static void gamePlayDisconnectFromGame (int duration)
		{
			
		}

		public static void gamePlayLeaveGameNoMove (int duration)
		{
			
		}

		public static void communitySendBuddyRequest ()
		{
		}

		public static void communityAcceptBuddyRequest ()
		{
		}

		public static void communityDeclineFriendRequest ()
		{
			
		}
		
		public static void communityGameChatSent ()
		{
			
		}
		public static void communityCallAdminPressed ()
		{
			
		}
		
		public static void communityContactButtonPressed ()
		{
			
		}
		public static void communityPerkButtonPressed () {
			
		}
		public static void communityPurchasePerk (int id) {
			
		}

		public static void communityReceivedSanctionSilence (int duration) {
			
		}
		
		public static void communityReceivedSanctionBan (int duration) {
			
		}
		
		public static void globalGetAchievement (int id)
		{
			
		}

		public static void globalPurchaseBadge (int id)
		{
			
		}

		public static void globalReconnectShown ()
		{
			
		}

		public static void globalReconnectHided ()
		{
			
		}

		public static void globalReconnectStarted ()
		{
			
		}

		public static void globalLevelUp(int level) {
			
		}

		public static void globalNoCreditsShown (int price)
		{
			
		}

		public static void globalNoCreditsButtonPress ()
		{
			
		}

		public static void loadingLoaded50 (float startTime)
		{
			
		}
		
		public static void loadingLoaded70 (float startTime)
		{
			
		}
		
		public static void loadingPhase (string name, float startTime)
		{
			
		}

		public static void perkPurchase (string type, int price)
		{
			
		}

		public static void ignore ()
		{
			
		}
		
		public static void adminWanted () {
			
		}
		
		public static void outOfMoneyOverlay (string type, string action) {
			
		}

		/// <summary>
		/// Builds its input from the clock value divided by 1000 followed by a random whole number,
		/// then MD5-hashes the ASCII bytes of that string.
		/// </summary>
		public static string genUniqueTrackingTag ()
		{
			// Integer division drops the remainder, and Math.Floor yields a whole double that
			// concatenates without a decimal point, so parts 12345 and 678 give "12345678".
			string baseStr = System.String.Empty + (JavaSystem.currentTimeMillis() / 1000L) + System.Math.Floor(JavaHelper.random() * 10000d);
			MD5 md5 = new MD5CryptoServiceProvider();  

			byte[] bytes = Encoding.ASCII.GetBytes(baseStr);  
			// MD5 always yields 16 bytes.
			byte[] hashs = md5.ComputeHash(bytes);  

			// convert the byte array to hexadecimal  
			StringBuilder sb = new StringBuilder();  
			// X2 writes each byte as two uppercase hex digits, giving 32 characters; byte 10
			// becomes "0A".
			for (int i = 0; i < hashs.Length; i++)  
				sb.Append(hashs[i].ToString("X2"));     

			// Keeping the first 16 characters keeps the first 8 hash bytes. Two calls that see the
			// same clock quotient and the same random number produce the same tag.
			return sb.ToString().Substring(0, 16);
		}

		public static void bingoPurchaseCard (bool autoscratch, int price, int n, bool buyround, bool autobuy = false, bool superBingo = false) {
			
		}
		
		private static int getUID ()
		{
			// Returns 0 when there is no current player and also clamps a negative id to 0: an id
			// of -1 yields 0, an id of 42 yields 42.
			return System.Math.Max (0, (Env.GetMe () == null ? 0 : Env.GetMe ().getId ()));
		}

		public static void bingoWin (bool autoscratch, string type, int winners, int prizeMoney, int cardsBought)
		{
			
		}

		public static void bingoPurchaseFirstCard (bool buyround, string action) {
			
		}
		
		public static void bingoRoundsInFirstSession(int cards) {
			
		}
		
		public static void buttonPressed (TrackingButton button)
		{
			
		}

		public static void wordtornadoEraserUsed(bool ahead, string letter) {

		}

		public static void wordtornadoPerkOpenTileBag (bool ahead, int totalUsages)
		{

		}

		public static void wordtornadoExtraTimeBought (int stake, int buyNumber, int gameType)
		{
			
		}

		public static void createRound (int joinPrice, string method, string mode, bool team, int numOfPlayers = -1, bool triggerOnlyIfNull = false) {
			
		}
		
		public static void startRound ()
		{

		}
		
		public static void endRound ()
		{
			
		}

		public static void rooms (string type)
		{
			
		}
		
		public static void quickstart (string action, string mode)
		{
			
		}
		
		public static void lobby (string type, string action)
		{
			
		}
		
		public static void friends (string type)
		{
			
		}
		
		public static void slotsLevelUp(int level, int slotId, long bet, int spins)
		{
			
		}
		
		public static void slotsSpin(long bet, long winnings, Object slot) {
			
		}
	}
}
