namespace com.selmeren.client.data {
    public partial class DefaultKeySet {
        /// <summary>
        /// Declared explicitly so a public parameterless constructor always exists.
        /// </summary>
        public DefaultKeySet() {
        }

        public static readonly string ENABLE_REAL_TIME_MODE = "ENABLE_REAL_TIME_MODE";

        public static readonly string LB_LEAVE_TITLE = "LB_LEAVE_TITLE";
        public static readonly string LB_LEAVE_ANSWER = "LB_LEAVE_ANSWER";

        public static readonly string USER_CFG_APP_LAUNCH_COUNT = "USER_CFG_APP_LAUNCH_COUNT";
        public static readonly string USER_CFG_LAST_LOBBY_TYPE = "USER_CFG_LAST_LOBBY_TYPE";
        public static readonly string USER_CFG_PLAYED_GAMES_IN_A_ROW = "USER_CFG_PLAYED_GAMES_IN_A_ROW";

        /// <summary>
        /// Sizes of the player pictures. The square ones are the avatars; the full size is the
        /// (portrait) photo a player uploads.
        /// </summary>
        public sealed class AvatarSize {
            public static readonly AvatarSize SQUARE_SMALL_SIZE = new AvatarSize("SQUARE_SMALL_SIZE", 64, 64);
            public static readonly AvatarSize SQUARE_NORMAL_SIZE = new AvatarSize("SQUARE_NORMAL_SIZE", 128, 128);
            public static readonly AvatarSize FULL_SIZE = new AvatarSize("FULL_SIZE", 240, 320);

            private readonly string name;
            private readonly int width;
            private readonly int height;

            private AvatarSize(string name, int width, int height) {
                this.name = name;
                this.width = width;
                this.height = height;
            }

            public int getWidth() {
                return width;
            }

            public int getHeight() {
                return height;
            }

            public bool isSquare() {
                return width == height;
            }

            /// <summary>
            /// The size as a picture URL names it: width x height.
            /// </summary>
            public string toString() {
                return width + "x" + height;
            }

            public override string ToString() {
                return name;
            }
        }

        /// <summary>
        /// Sizes of the achievement icons.
        /// </summary>
        public sealed class AchievSize {
            public static readonly AchievSize SMALL_SIZE = new AchievSize("SMALL_SIZE", 48);
            public static readonly AchievSize MEDIUM_SIZE = new AchievSize("MEDIUM_SIZE", 80);
            public static readonly AchievSize LARGE_SIZE = new AchievSize("LARGE_SIZE", 128);

            private readonly string name;
            private readonly int size;

            private AchievSize(string name, int size) {
                this.name = name;
                this.size = size;
            }

            public int getWidth() {
                return size;
            }

            public int getHeight() {
                return size;
            }

            public override string ToString() {
                return name;
            }
        }

        /// <summary>
        /// Sizes of the special icons by a player's name; the name is part of the sprite's name.
        /// </summary>
        public enum SpecIconSize {
            smallextra
        }
    }
}
