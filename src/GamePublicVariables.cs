/*
 * Static fields shared by the game class and the save code: before each high-score load or save,
 * the game sets the prefix and flags, then busy-waits until loadReadComplete becomes true.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace DCypher
{
    class GamePublicVariables  // variables to be accessed elsewhere in the game
    {
        public static int fileEnum;
        public static string loadFileName;
        public static string savedGamesLocation;
        public static string sgContainerName;
        public static bool sgSaveGameSuccessful;
        public static int score;
        public static bool fileReadComplete;
        public static bool loadReadComplete;
        public static bool loadReadRequest;
        public static bool loadSetUpComplete;
        public static bool saveSetUpComplete;
        public static bool showTimer;
        public static float musicVolume;
        public static float sfxVolume;
        public static bool setUpFound;
        public static string highScorePrefix;
        public static int hsCurrent;
        public static bool storageDeviceDisconnected;
        public static StorageDevice storageDevice;

        /// <summary>
        /// Eleven slots, ten saved entries plus index 10, which takes the current player's name and
        /// score before the descending sort.
        /// </summary>
        public static string[] playerID = new string[11]; // personal high score names
        public static int[] highScore = new int[11];
    }
}
