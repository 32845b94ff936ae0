using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DCypher
{
    // GameConstants class is used to store game constants for use across all parts of the system.
    // providing a flexible way of creating multiple sizes / boundaries only by setting them to a variable.
    class GameConstants
    {
        /// <summary>
        /// These are const, so each value is copied into the code that uses it, and changing one
        /// needs that code rebuilt.
        /// </summary>
        public const int MainMenuMaxMenus = 6;   
        public const int ModeMenuMax = 4;
        public const float cameraHeight = 2000;
    }
}
