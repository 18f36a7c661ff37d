/*
 * Builds the client's startup settings in a Defaults store in two passes. setDefaultValues writes
 * fallback values, including three loading-screen labels picked by the system language.
 * loadAppletParams then copies launch parameters from the client over them. Each parameter is
 * looked up first under its key and then under the lowercased key, and it is written only when one
 * of those is found. Keys the launcher leaves out therefore keep whatever value they already had.
 */
using com.selmeren.util;
using com.selmeren.client;


namespace com.selmeren.client.data {

	public partial class DefaultValues {

		/// <summary>
		/// The platform's own fallback values, put in before a game adds its own and before the
		/// server's parameters arrive; every value here is a default, so both override it.
		/// </summary>
		public static void setDefaultValues(Client applet, Defaults defaults) {
			// The platform the client reports is only a fallback; a GAME_PLATFORM launch parameter
			// read in loadAppletParams can replace it.
			defaults.putDefault(DefaultKeySet.GAME_PLATFORM, Client.GetPlatform());
			defaults.putDefault(DefaultKeySet.USER, string.Empty);
			defaults.putDefault(DefaultKeySet.PASSWORD_ENCRYPTED, string.Empty);
			// The labels written here don't depend on the three values above, so the order of
			// these calls doesn't matter.
			InitHardcodeParams(defaults);
		}

		public static void loadAppletParams(Client applet, Defaults defaults) {
			// With no client instance nothing is read, and every value keeps its fallback.
			if (applet != null) {
				// here load applet params
				checkParam(applet, DefaultKeySet.DEBUG, defaults);

				checkParam(applet, DefaultKeySet.USER, defaults);
				checkParam(applet, DefaultKeySet.PASSWORD, defaults);
				checkParam(applet, DefaultKeySet.GAME_PORT, defaults);
				checkParam(applet, DefaultKeySet.GAME_PLATFORM, defaults);
				checkParam(applet, DefaultKeySet.GAME_LANGUAGE, defaults);
				checkParam(applet, DefaultKeySet.IMAGE_PATH, defaults);
				checkParam(applet, DefaultKeySet.GAME_SERVER, defaults);
				// The five VAR keys are literal names, not DefaultKeySet constants, and use the
				// same lookup: for "VAR1" the second try asks for "var1".
				checkParam(applet, "VAR1", defaults);
				checkParam(applet, "VAR2", defaults);
				checkParam(applet, "VAR3", defaults);
				checkParam(applet, "VAR4", defaults);
				checkParam(applet, "VAR5", defaults);
				checkParam(applet, DefaultKeySet.GUEST_IDENTITY, defaults);
				checkParam(applet, DefaultKeySet.EXTENDED_LOGIN_CHECK, defaults);
				checkParam(applet, DefaultKeySet.ELRITEC_PARAM, defaults);
				checkParam(applet, DefaultKeySet.URL_ELRITEC_POSTFIX, defaults);
				checkParam(applet, DefaultKeySet.ADMIN_CONTROL_BOX_ENABLED, defaults);
				checkParam(applet, DefaultKeySet.LB_COPYRIGHT, defaults);
				checkParam(applet, DefaultKeySet.ENABLE_PUBLISH_BUTTON, defaults);
				checkParam(applet, DefaultKeySet.PRIMARY_SOCIALNETWORKS, defaults);

				checkParam(applet, DefaultKeySet.LB_CHAT_WELCOME, defaults);
				checkParam(applet, DefaultKeySet.LB_CHAT_WELCOME_OVERRIDE, defaults);
				checkParam(applet, DefaultKeySet.USER_LOCALE, defaults);
			}
		}

		private static void checkParam(Client applet, string key, Defaults defaults) {
			string value = applet.getParameter(key);
			if (value == null) {
				// The retry only happens when the exact-case lookup returned null.
				value = applet.getParameter(key.ToLower());
			}
			// A parameter missing under both spellings writes nothing, so it never blanks an
			// existing value; an empty string is not null, so it is stored.
			if (value != null) {
				defaults.put(key, value);
			}

		}


		/// <summary>
		/// Initialize the hardcoded fallback parameters
		/// </summary>
		private static void InitHardcodeParams(Defaults defaults) {
			// When the result matches none of the six branches below, none of the three loading
			// labels is set here.
			Locale loc = Locale.SystemLanguageToSupportedLocale();

			if (loc == Locale.FRENCH) {
				defaults.putDefault(DefaultKeySet.LB_OBTAINING_SERVER_LIST, "Obtention de la liste de serveurs...");
				defaults.putDefault(DefaultKeySet.LB_CONNECTION_TO_SERVER, "Connection au serveur de jeu...");
				defaults.putDefault(DefaultKeySet.LB_RECEIVING_DATA, "Reception de donnees...");
			} else if (loc == Locale.GERMAN) {
				defaults.putDefault(DefaultKeySet.LB_OBTAINING_SERVER_LIST, "Serverliste abfragen...");
				defaults.putDefault(DefaultKeySet.LB_CONNECTION_TO_SERVER, "Zum Spielserver verbinden...");
				defaults.putDefault(DefaultKeySet.LB_RECEIVING_DATA, "Daten empfangen...");
			} else if (loc == Locale.SPANISH) {
				defaults.putDefault(DefaultKeySet.LB_OBTAINING_SERVER_LIST, "Obteniendo lista de servidores...");
				defaults.putDefault(DefaultKeySet.LB_CONNECTION_TO_SERVER, "Conectando con el servidor del juego...");
				defaults.putDefault(DefaultKeySet.LB_RECEIVING_DATA, "Recibiendo datos...");
			} else if (loc == Locale.DUTCH) {
				defaults.putDefault(DefaultKeySet.LB_OBTAINING_SERVER_LIST, "Verkrijgen van serverlijst...");
				defaults.putDefault(DefaultKeySet.LB_CONNECTION_TO_SERVER, "Verbinden met spelserver...");
				defaults.putDefault(DefaultKeySet.LB_RECEIVING_DATA, "Bezig met ontvangen van data...");
			} else if (loc == Locale.ENGLISH) {
				defaults.putDefault(DefaultKeySet.LB_OBTAINING_SERVER_LIST, "Obtaining server list...");
				defaults.putDefault(DefaultKeySet.LB_CONNECTION_TO_SERVER, "Connecting to the game server...");
				defaults.putDefault(DefaultKeySet.LB_RECEIVING_DATA, "Receiving data...");
			} else if (loc == Locale.ITALIAN) {
				defaults.putDefault(DefaultKeySet.LB_OBTAINING_SERVER_LIST, "Acquisizione lista dei server...");
				defaults.putDefault(DefaultKeySet.LB_CONNECTION_TO_SERVER, "Connessione al server di gioco...");
				defaults.putDefault(DefaultKeySet.LB_RECEIVING_DATA, "Ricezione dati...");
			}
		}
	}
}
