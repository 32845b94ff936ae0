using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace DCypher
{
    /// <summary>
    /// 
    /// Game of Mastermind
    /// Objective here is to locate the hidden 4 colour code that the AI has created in a secret location.
    /// New colour code is generated with each new game, so there is no particular pattern. 
    /// Result code 0 = right colour in the right place.
    /// Result code 1 = right colour in the wrong place.
    /// 
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// One shared instance is used, so several calls in the same frame do not repeat a sequence
        /// the way new time-seeded instances created close together can.
        /// </summary>
        private static System.Random random = new System.Random();

        public enum GameState

        {

            StateMainMenuScreen,

            StateGamePlaying,

            StateInterrupted,

            StateOptions,

            StateLoadSetUp,

            StateJustPurchased,

            StateAllHighScores,

            StateInitialScreen,

            StateTrialMode,

            StateInstructions,

            StateInstructionText,

            StateTutorial1,

            StateTutorial2,

            StateSetUp,

            StateShowSplashScreen,

            StateShowSplashScreen2,

            StateSuspendGame,

            StateForceStorageSelection,

            StateStorageDeviceDisconnected,
            
            StateGameModeStart,

            StateConfirm,

            StateCredits,

            StatePause,

            StateExitGame
        }

        private void DrawGameObject(GameObject gameobject)    // Used for main game - Called with each object for each sphere etc.
        {
            foreach (ModelMesh mesh in gameobject.model.Meshes)
            {
                // Each effect is cast to BasicEffect, so a model built with any other effect type
                // throws InvalidCastException here.
                foreach (BasicEffect effect in mesh.Effects)
                {
                    // Lighting and both camera matrices are set on every effect each draw, because
                    // the effects of a shared Model are reused by every object drawn with it.
                    effect.EnableDefaultLighting();
                    effect.PreferPerPixelLighting = true;

                    // set position of object
                    effect.World = Matrix.CreateFromYawPitchRoll(
                        gameobject.rotation.Y, gameobject.rotation.X, gameobject.rotation.Z)
                        * Matrix.CreateScale(gameobject.scale)
                        * Matrix.CreateTranslation(gameobject.position);

                    effect.Projection = cameraProjectionMatrix;
                    effect.View = cameraViewMatrix;
                }

                mesh.Draw();
            }
        }

        public Cue Play(string MusicFile)  // Used to play Music using the Cue structure.
        {
            Cue cue = soundBank.GetCue(MusicFile);
            cue.Play();
            return cue;
        }

        public static void StopMusic(Cue cue) { cue.Stop(AudioStopOptions.Immediate); } // Used to Stop Music Using the Cue Structure.

        // Used to get Random Numbers within set integer limits.
        public static int RandomBetweenInt(int min, int max)
        {
            // The result normally lies in [min, max), so RandomBetweenInt(0, 4) gives 0 to 3.
            // Casting NextDouble to float can round a value just below 1 up to 1.0f, and then max
            // itself comes back.
            return min + (int)((float)random.NextDouble() * (max - min));
        }

        // Used to get Random Numbers within set floating point limits.
        public static float RandomBetweenFloat(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }

        // Used to get Random Numbers within set Double limits.
        public static double RandomBetweenDouble(double min, double max)
        {
            return min + (random.NextDouble() * (max - min));
        }

        public void ReadInstructionFile(int fileNum)    // Open the Instruction file and read all the lines into a previously declared instructionLine[] string array.
        {
            // TitleLocation is the folder the title runs from, so the .txt files are read from the
            // installed game content, not from the storage device.
            String path = Path.Combine(StorageContainer.TitleLocation, instructionFile[fileNum] + ".txt");

            List<string> isolatedLines = new List<string>();

            using (StreamReader sr = new StreamReader(path))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    isolatedLines.Add(line);
                }
            }
            storyLineNum = -1;
            foreach (string scLine in isolatedLines)
            {
                storyLineNum = storyLineNum + 1;
                // instructionLine must have room for every line in the file. storyLineNum ends as
                // the index of the last line read, or -1 for an empty file, which callers use as
                // instEnd.
                instructionLine[storyLineNum] = scLine;
            }
        }

        // If the game user signs out, this will occur.   Variables will be set in order to detect and redo the set-up search when the player returns to the game.
        private void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            // Sign-in and sign-out reset the same state. The storage device and the loaded files
            // belong to a gamer, so both are dropped and the set-up search is redone.
            setUpSearchComplete = false;
            GamePublicVariables.storageDevice = null;
            storageDeviceEstablished = false;
            scRestart = true;
            waitTimer = 0;
            GamePublicVariables.fileReadComplete = false;
            StorageDeviceSelectorShowed = false;
            // While splashSoloShow is set, the splash screen keeps the current state. Only the
            // flags are reset.
            if (!splashSoloShow)
            {
                currentState = GameState.StateInitialScreen;
            }
        }

        // If the game user signs in, this will occur.   Variables will be set in order to detect and redo the set-up search when the player returns to the game.
        private void SignedInGamer_SignedIn(object sender, SignedInEventArgs e)
        {
            setUpSearchComplete = false;
            GamePublicVariables.storageDevice = null;
            storageDeviceEstablished = false;
            scRestart = true;
            waitTimer = 0;
            GamePublicVariables.fileReadComplete = false;
            StorageDeviceSelectorShowed = false;
            if (!splashSoloShow)
            {
                currentState = GameState.StateInitialScreen;
            }
        }

        // Sets up the scrolling space of the background for each game screen / (atmoshere elements for some game screens). 
        // parameters define which graphics files are used. This allows certain backgrounds which distinguish each game screen.
        private void ScrollBackgroundsetUp(String img1, String img2, String img3, String img4)             
        {
            for (int i = 0; i < 10; i++)
            {
                int chooseBgImg = RandomBetweenInt(0, 100);
                // Values 51 to 99 choose img1 and 0 to 50 choose img2, so img2 is picked slightly
                // more often (51 in 100).
                if (chooseBgImg > 50) { scrollBackground[i] = Content.Load<Texture2D>(img1); }
                else { scrollBackground[i] = Content.Load<Texture2D>(img2); };

                // Tiles start 270 apart, so the ten tiles cover x = 0 to 2430.
                scrollX[i] = i * 270;
                scrollY[i] = RandomBetweenInt(-200, 150);
                scrollAtmosX[i] = i * 270;
                scrollAtmosY[i] = RandomBetweenInt(0, 560);
            }
        }

        //  Generates the code that the AI has secretly defined for each level of the mMind game. 
        //  How many sphere colours there are to choose from from, and whether there are duplicates is what determines how simple or difficult the game is to play. 
        private void generateColourCode()         
        {
            // Without duplicates every draw must differ from the earlier ones, so sphereNumberMax
            // must be at least 3 (four colours) or the loop for compCode[3] never ends.
            if (!allowDuplicateColour)
            {
                compCode[0] = RandomBetweenInt(0, sphereNumberMax + 1);
                // Clamps the rare case where the float rounding in RandomBetweenInt returns max,
                // which would index one past the last entry in sphereObject.
                if (compCode[0] > sphereNumberMax) { compCode[0] = sphereNumberMax; }
                AICodeColourSphere[0] = new GameObject();
                AICodeColourSphere[0].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[0]]);

                do
                {
                    compCode[1] = RandomBetweenInt(0, sphereNumberMax + 1);
                } while (compCode[1] == compCode[0]);     // Must be different to the colour 0.
                AICodeColourSphere[1] = new GameObject();
                AICodeColourSphere[1].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[1]]);

                colourSet = false;
                do         // Colours 2 and 3 are checked against colours 0 and 1 to ensure they are different.
                {
                    compCode[2] = RandomBetweenInt(0, sphereNumberMax + 1);
                    if ((compCode[2] != compCode[0]) && (compCode[2] != compCode[1])) { colourSet = true; }
                } while (!colourSet);
                AICodeColourSphere[2] = new GameObject();
                AICodeColourSphere[2].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[2]]);
                colourSet = false;
                do
                {
                    compCode[3] = RandomBetweenInt(0, sphereNumberMax + 1);

                    if ((compCode[3] != compCode[0]) && (compCode[3] != compCode[1]) && (compCode[3] != compCode[2]))
                    {
                        colourSet = true;
                    }
                } while (!colourSet);
                AICodeColourSphere[3] = new GameObject();
                AICodeColourSphere[3].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[3]]);

                // Used to set up properties of the 4 colour spheres the AI chooses as the secret code; In order to carry out Key Display.
                for (int cont = 0; cont < 4; cont++)
                {
                    AICodeColourSphere[cont].scale = 70;
                    AICodeColourSphere[cont].rotation = new Vector3(0, MathHelper.ToRadians(270), 0);
                }
            }
            else // Allow duplicates - require additional logic.
            {
                // With duplicates allowed, at most one colour appears twice. Once a pair is found,
                // every later slot must be new, so three of a kind and two pairs never occur.
                // DuplicateCheck applies the same limit to the player's guess.
                dupColFound = false;

                compCode[0] = RandomBetweenInt(0, sphereNumberMax + 1);
                if (compCode[0] > sphereNumberMax) { compCode[0] = sphereNumberMax; }
                AICodeColourSphere[0] = new GameObject();
                AICodeColourSphere[0].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[0]]);

                compCode[1] = RandomBetweenInt(0, sphereNumberMax + 1);
                if (compCode[0] == compCode[1]) { dupColFound = true; }

                AICodeColourSphere[1] = new GameObject();
                AICodeColourSphere[1].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[1]]);
                colourSet = false;

                if (!dupColFound)
                {
                    compCode[2] = RandomBetweenInt(0, sphereNumberMax + 1);
                    if (compCode[2] == compCode[1]) { dupColFound = true; }
                    if (compCode[2] == compCode[0]) { dupColFound = true; }
                }
                else
                {
                    do
                    {
                        compCode[2] = RandomBetweenInt(0, sphereNumberMax + 1);
                        if ((compCode[2] != compCode[0]) && (compCode[2] != compCode[1])) { colourSet = true; }
                    } while (!colourSet);
                }
                AICodeColourSphere[2] = new GameObject();
                AICodeColourSphere[2].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[2]]);
                colourSet = false;
                // dupColFound can have been set at the compCode[2] step, so compCode[3] is drawn
                // freely only while no pair exists yet.
                if (!dupColFound)
                {
                    compCode[3] = RandomBetweenInt(0, sphereNumberMax + 1);
                }
                else
                {
                    do
                    {
                        compCode[3] = RandomBetweenInt(0, sphereNumberMax + 1);
                        if ((compCode[3] != compCode[0]) && (compCode[3] != compCode[1]) && (compCode[3] != compCode[2])) { colourSet = true; }
                    } while (!colourSet);
                }

                AICodeColourSphere[3] = new GameObject();
                AICodeColourSphere[3].model = Content.Load<Model>(@"Models\" + sphereObject[compCode[3]]);

                // Used to set up properties of the 4 colour spheres the AI chooses as the secret code; In order to carry out Key Display.
                for (int cont = 0; cont < 4; cont++)
                {
                    AICodeColourSphere[cont].scale = 70;
                    AICodeColourSphere[cont].rotation = new Vector3(0, MathHelper.ToRadians(270), 0);
                }
            }
        }

        // Used to display whether all, some or none of the the player selected colours are correct.
        // Performs duplicate processing first to make sure we have a unique comparison.
        // All playerStateColours set to -99 for compare function as this indicates a non colour.
        public void VerifyPlayerCode()
        {
            // Starts at -1 so the first peg is written to index 0. Pegs are packed from the left,
            // exact matches (0) first and colour-only matches (1) after, so a peg's index does not
            // match a guess position.
            resultPosX = -1;
            for (int i = 0; i < 4; i++)
            {
                colourObjectSelectedCopy[i] = colourObjectSelected[i, playerY];
                resultCodeCopy[i] = compCode[i];
            }
            // Place all correctly placed colours in the result line as 0 - make each -99
            for (int i = 0; i < 4; i++)
            {

                if (compCode[i] == colourObjectSelectedCopy[i])
                {
                    resultPosX = resultPosX + 1;
                    resultCode[resultPosX, playerY] = 0;
                    // Setting both copies to -99 consumes that code peg and that guess peg, so
                    // neither is counted again in the colour-only pass. compCode is never
                    // negative, so -99 never matches.
                    resultCodeCopy[i] = -99;
                    colourObjectSelectedCopy[i] = -99;
                }
            }

            // place all colours required to make up the AI code into the resultCopy 
            for (int i = 0; i < 4; i++)
            {
                if (resultCodeCopy[i] != -99)
                {
                    // Example: code 0 1 2 2 and guess 2 1 0 0. Position 1 gives a 0. Code 0
                    // matches guess slot 2 and code 2 matches guess slot 0, giving two 1s. The
                    // second code 2 finds no unused 2, so the row is 0, 1, 1, -99.
                    for (int j = 0; j < 4; j++)
                    {
                        if (compCode[i] == colourObjectSelectedCopy[j])
                        {
                            resultPosX = resultPosX + 1;
                            resultCode[resultPosX, playerY] = 1;
                            resultCodeCopy[i] = -99;
                            colourObjectSelectedCopy[j] = -99;
                            break;  // move to next one immediately
                        }
                    }
                }
            }
            // if no incorrectly positioned guesses, the game has been won.
            codeCracked = true;
            for (int i = 0; i < 4; i++)
            {
                // Peg slots that were not filled keep the -99 set by InitialiseGame, so the code
                // counts as cracked only when all four pegs are 0.
                if (resultCode[i, playerY] != 0) { codeCracked = false; break; }
            }
        }

        // widely used to play a file based on the music which will be tracked within the music structure. Only one music file is played at any one time to keep it simple.
        public void PlayMusic(int musicFile)
        {
            // Only slot 0 is used, so a new track always stops the current one. The play timer is
            // reset only when a track was actually stopped.
            if (musicCuePlaying[0])
            {
                musicGamePlayTimer = 0;
                StopMusic(musicCue[0]);
                musicCuePlaying[0] = false;
            }
            // The volume is applied to the category before the cue starts, so a changed setting
            // takes effect on the next track.
            musicCategory.SetVolume(GamePublicVariables.musicVolume);
            musicCue[0] = Play(musicWaveFile[musicFile]);
            musicCuePlaying[0] = true;
        }

        // Used to find the right place to store the highscore for this level of the game.
        public void UnlockHighScoreFind(int fileNum)       
        {
            GamePublicVariables.hsCurrent = GamePublicVariables.score;
            GamePublicVariables.loadReadRequest = true;
            GamePublicVariables.loadReadComplete = false;
            GamePublicVariables.highScorePrefix = "HS" + highScoreFileName[fileNum];
            GamePublicVariables.storageDeviceDisconnected = false;
            SaveGames.LoadHighScores(GamePublicVariables.storageDevice);
            if (!GamePublicVariables.storageDeviceDisconnected)
            {
                // Nothing in this method sets loadReadComplete to true, so this spin holds the
                // calling thread until the load sets it. If the flag is never set, the call never
                // returns.
                do { } while (GamePublicVariables.loadReadComplete == false); // wait until process is complete
            }
            else
            {
                // Instruction file 0 is loaded to fill the text range shown on the disconnected
                // screen. The sort and save below still run on whatever highScore holds.
                ReadInstructionFile(0);
                instStart = 0;
                instEnd = storyLineNum;
                currentState = GameState.StateStorageDeviceDisconnected;
            }
            // The save below waits on the same flag, so it must be false again here. Otherwise the
            // wait after SaveHighScores would pass at once.
            GamePublicVariables.loadReadComplete = false;

            // the current score and player name are placed in position 10 before sorting.
            GamePublicVariables.highScore[10] = GamePublicVariables.hsCurrent;
            GamePublicVariables.playerID[10] = playerName;

            //  bubblesort code-  
            int temp;
            string tempStr;
            for (int i = 0; i < 10; i++)
            {
                for (int j = i + 1; j < 11; j++)
                {
                    // Only a strictly higher score causes a swap. Name and score are swapped
                    // together so each name stays with its own score.
                    if (GamePublicVariables.highScore[i] < GamePublicVariables.highScore[j])
                    {
                        temp = GamePublicVariables.highScore[i];
                        GamePublicVariables.highScore[i] = GamePublicVariables.highScore[j];
                        GamePublicVariables.highScore[j] = temp;
                        tempStr = GamePublicVariables.playerID[i];
                        GamePublicVariables.playerID[i] = GamePublicVariables.playerID[j];
                        GamePublicVariables.playerID[j] = tempStr;
                    };
                };
            };

            // write back the highscore(s)
            GamePublicVariables.storageDeviceDisconnected = false;
            SaveGames.SaveHighScores(GamePublicVariables.storageDevice);
            if (!GamePublicVariables.storageDeviceDisconnected)
            {
                do { } while (GamePublicVariables.loadReadComplete == false);
                GamePublicVariables.loadReadComplete = false;
            }
            else
            {
                saveFailed = true;
            }
        }

        // This is an important procedure used when displaying scores after a successful game.  Each game level has its own file with 10 highscores / 10 male/ female names.
        // All name and score data are read at high speed in a loop and stored into an array - highScoreArray.
        public void LoadAllHighScores()     // load all score files
        {
            for (int fileNum = 0; fileNum < 4; fileNum++)
            {
                // ensure array is blank before loading
                for (int i = 0; i < 10; i++)
                {
                    GamePublicVariables.highScore[i] = 0;
                    GamePublicVariables.playerID[i] = "---";
                }

                GamePublicVariables.loadReadRequest = true;
                GamePublicVariables.loadReadComplete = false;
                GamePublicVariables.highScorePrefix = "HS" + highScoreFileName[fileNum];
                GamePublicVariables.storageDeviceDisconnected = false;
                SaveGames.LoadHighScores(GamePublicVariables.storageDevice);
                if (!GamePublicVariables.storageDeviceDisconnected)
                {
                    do { } while (GamePublicVariables.loadReadComplete == false); // wait until process is complete
                }
                else
                {
                    ReadInstructionFile(0);
                    instStart = 0;
                    instEnd = storyLineNum;
                    currentState = GameState.StateStorageDeviceDisconnected;
                }
                GamePublicVariables.loadReadComplete = false;
                for (int i = 0; i < 10; i++)
                {
                    highScoreArray[fileNum, i] = GamePublicVariables.highScore[i];
                    highScoreNameArray[fileNum, i] = GamePublicVariables.playerID[i];
                }
            }
        }

        // Used to determine whether the player is permitted to purchase the game - Only used in trial mode to revert to full version.
        public static bool CanPlayerBuyGame(PlayerIndex player)
        {
            // The entry is null when no gamer is signed in on that controller.
            SignedInGamer gamer = Gamer.SignedInGamers[player];

            if (gamer == null) { return false; }

            // Purchase requires a Live sign-in as well as the content privilege.
            if (!gamer.IsSignedInToLive) { return false; }

            return gamer.Privileges.AllowPurchaseContent;
        }

        // Used to set up the required variables for trial mode.
        public void trialModeCodes(int tmCode)       // set up variables for trialmode codes
        {
            // Fresh objects are made before the switch so the scale loop below always has four
            // objects. A tmCode outside 0 to 7 leaves them without a model and compCode unchanged.
            for (int i = 0; i < 4; i++) { AICodeColourSphere[i] = new GameObject(); };

            switch (tmCode)
            {
                case 0:
                    sphereNumberMax = 3;
                    MenuModeOption = 0;
                    allowDuplicateColour = false;
                    compCode[0] = 2;
                    compCode[1] = 0;
                    compCode[2] = 3;
                    compCode[3] = 1;
                    // Every case uses one index-to-model mapping: 0 Red, 1 Green, 2 Blue, 3
                    // Yellow, 4 Orange, 5 Purple. compCode and the loaded models must agree,
                    // because scoring compares only the indices.
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\BlueSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\RedSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\YellowSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\GreenSphere");
                    break;
                case 1:
                    sphereNumberMax = 3;
                    MenuModeOption = 0;
                    compCode[0] = 3;
                    compCode[1] = 2;
                    compCode[2] = 1;
                    compCode[3] = 0;
                    allowDuplicateColour = false;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\YellowSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\BlueSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\GreenSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\RedSphere");
                    break;
                case 2:
                    sphereNumberMax = 5;
                    MenuModeOption = 1;
                    allowDuplicateColour = false;
                    compCode[0] = 4;
                    compCode[1] = 1;
                    compCode[2] = 0;
                    compCode[3] = 5;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\OrangeSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\GreenSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\RedSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\PurpleSphere");
                    break;
                case 3:
                    sphereNumberMax = 5;
                    MenuModeOption = 1;
                    allowDuplicateColour = false;
                    compCode[0] = 2;
                    compCode[1] = 5;
                    compCode[2] = 3;
                    compCode[3] = 0;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\BlueSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\PurpleSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\YellowSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\RedSphere");
                    break;
                case 4:
                    sphereNumberMax = 3;
                    MenuModeOption = 2;
                    allowDuplicateColour = true;
                    // The duplicate-mode codes hold exactly one repeated colour, the same limit
                    // generateColourCode and DuplicateCheck use.
                    compCode[0] = 2;
                    compCode[1] = 1;
                    compCode[2] = 3;
                    compCode[3] = 1;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\BlueSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\GreenSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\YellowSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\GreenSphere");
                    break;
                case 5:
                    sphereNumberMax = 3;
                    MenuModeOption = 2;
                    allowDuplicateColour = true;
                    compCode[0] = 0;
                    compCode[1] = 0;
                    compCode[2] = 1;
                    compCode[3] = 3;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\RedSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\RedSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\GreenSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\YellowSphere");
                    break;
                case 6:
                    sphereNumberMax = 5;
                    MenuModeOption = 3;
                    allowDuplicateColour = true;
                    compCode[0] = 0;
                    compCode[1] = 5;
                    compCode[2] = 5;
                    compCode[3] = 2;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\RedSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\PurpleSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\PurpleSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\BlueSphere");
                    break;
                case 7:
                    sphereNumberMax = 5;
                    MenuModeOption = 3;
                    allowDuplicateColour = true;
                    compCode[0] = 1;
                    compCode[1] = 2;
                    compCode[2] = 4;
                    compCode[3] = 2;
                    AICodeColourSphere[0].model = Content.Load<Model>(@"Models\GreenSphere");
                    AICodeColourSphere[1].model = Content.Load<Model>(@"Models\BlueSphere");
                    AICodeColourSphere[2].model = Content.Load<Model>(@"Models\OrangeSphere");
                    AICodeColourSphere[3].model = Content.Load<Model>(@"Models\BlueSphere");
                    break;
            }
        
            for (int i = 0; i < 4; i++)
            {
                AICodeColourSphere[i].scale = 70;
                AICodeColourSphere[i].rotation = new Vector3(0, MathHelper.ToRadians(270), 0);
            };
        }

        // Set up the main game screen with the required initial values. Any special conditions regarding duplicates are also cleared.
        public void InitialiseGame()
        {
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // -99 marks an empty guess slot and an empty peg slot. VerifyPlayerCode and
                    // DuplicateCheck depend on this value.
                    colourObjectSelected[i, j] = (-99);
                    resultCode[i, j] = (-99);
                }
            };
            showHighScore = true;
            gameFailed = false;
            codeCracked = false;
            GamePublicVariables.score = 0;
            clueGiven = false;
            clueNumberGiven = 0;
            proceedConfirm = false;
            // Row 0 of the ten guess rows is the first guess.
            playerY = 0;
            colourOption = 0;
            gameElapsedTime = 0;
            elapsedTime = 0;
            playerX = 0;
            musicGamePlayTimer = 1000;
            strHour = "00";
            strMinute = "00";
            strSecond = "00";
        }

        public void MoveClouds()   // The clouds that move in the background.
        {
            for (int cloudnum = 0; cloudnum < 10; cloudnum++)
            {
                scrollX[cloudnum] = scrollX[cloudnum] - 0.4f;
                scrollAtmosX[cloudnum] = scrollAtmosX[cloudnum] - 1.5f;
                // A cloud that has drifted past -720 restarts at x = 1280, beyond the right edge,
                // at a new random height from -200 to 149.
                if (scrollX[cloudnum] < -720)
                {
                    scrollX[cloudnum] = 1280;
                    scrollY[cloudnum] = RandomBetweenInt(-200, 150);
                }
            }
        }

        // Sets c0 to c5 to the colours arranged around the colour currently selected by the player.
        public void MiniMap()
        {
            // The colours are arranged around the current one. For four colours, c[k] = (selected
            // + 1 - k) mod 4, with the selected colour in c1. For six colours, c[k] = (selected +
            // 2 - k) mod 6, with it in c2. So selected 3 of six gives 5 4 3 2 1 0.
            if (sphereNumberMax == 3)
            {
                // An unselected slot (-99) matches no case. That leaves c1 (or c2 below) at -99
                // and the other cN at their earlier values. Any sphereNumberMax other than 3 or 5
                // changes nothing.
                c1 = colourObjectSelected[playerX, playerY];
                switch (c1)
                {
                    case 0:
                        c0 = 1;
                        c1 = 0;
                        c2 = 3;
                        c3 = 2;
                        break;
                    case 1:
                        c0 = 2;
                        c1 = 1;
                        c2 = 0;
                        c3 = 3;
                        break;
                    case 2:
                        c0 = 3;
                        c1 = 2;
                        c2 = 1;
                        c3 = 0;
                        break;
                    case 3:
                        c0 = 0;
                        c1 = 3;
                        c2 = 2;
                        c3 = 1;
                        break;
                }
            }
            if (sphereNumberMax == 5)
            {
                c2 = colourObjectSelected[playerX, playerY];
                switch (c2)
                {
                    case 0:
                        c0 = 2;
                        c1 = 1;
                        c2 = 0;
                        c3 = 5;
                        c4 = 4;
                        c5 = 3;
                        break;
                    case 1:
                        c0 = 3;
                        c1 = 2;
                        c2 = 1;
                        c3 = 0;
                        c4 = 5;
                        c5 = 4;
                        break;
                    case 2:
                        c0 = 4;
                        c1 = 3;
                        c2 = 2;
                        c3 = 1;
                        c4 = 0;
                        c5 = 5;
                        break;
                    case 3:
                        c0 = 5;
                        c1 = 4;
                        c2 = 3;
                        c3 = 2;
                        c4 = 1;
                        c5 = 0;
                        break;
                    case 4:
                        c0 = 0;
                        c1 = 5;
                        c2 = 4;
                        c3 = 3;
                        c4 = 2;
                        c5 = 1;
                        break;
                    case 5:
                        c0 = 1;
                        c1 = 0;
                        c2 = 5;
                        c3 = 4;
                        c4 = 3;
                        c5 = 2;
                        break;
                }
            }
        }

        public void DuplicateCheck(int numColours) //  check for duplicate Error
        {
            duplicateProblem2 = false;
            duplicateProblem1 = false;
            if (!allowDuplicateColour)
            {
                for (int i = 0; i < 3; i++)
                {
                    for (int j = i + 1; j < 4; j++)
                    {
                        if (colourObjectSelected[i, playerY] == colourObjectSelected[j, playerY])
                        {
                            // Without duplicates, any equal pair in the current row is an error.
                            // Unselected slots hold -99 and compare equal to each other, so two
                            // empty slots also count. This break leaves only the inner loop.
                            duplicateProblem1 = true;
                            break;
                        }
                        if (duplicateProblem1) { break; };
                    }
                }
            }
            else
            {
                // Counts equal pairs among the six pairings of the four slots. One pair is
                // allowed. Two pairs (1 1 2 2) give 2 and three of a kind (1 1 1 3) give 3, and
                // either one sets duplicateProblem2.
                duplicateCount = 0;
                for (int i = 0; i < 3; i++)
                {
                    for (int j = i + 1; j < 4; j++)
                    {
                        if (colourObjectSelected[i, playerY] == colourObjectSelected[j, playerY])
                        {
                            duplicateCount = duplicateCount + 1;
                            if (duplicateCount > 1)
                            {
                                duplicateProblem2 = true;
                                break;
                            }
                        }
                        if (duplicateProblem2) { break; }
                    }
                }
            }
        }
    }
}
