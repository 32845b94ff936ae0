/*
 * Holds the state and startup code for a colour-code guessing game drawn in 3D: a board four
 * columns wide and ten rows tall, coloured sphere models, menus, music and high score tables for
 * four game modes. XNA calls the constructor first, then Initialize, whose base call runs
 * LoadContent. The constructor wires up gamer services and sign-in events. Initialize sets screen
 * size, board geometry, empty-cell markers and asset name tables. LoadContent builds the audio
 * engine and the camera matrices, then loads textures, fonts and models into the fields declared
 * here, which the rest of the partial class shares.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;


namespace DCypher
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Native Windows message box imported from user32; the uint type argument carries the
        /// standard MessageBox flag bits, and the return value is the code of the button pressed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint MessageBox(IntPtr hWnd, String text, String caption, uint type);

        // ****<Core Variables and Settings>****
        public SpriteBatch SpriteBatch
        {
            // Read-only access to the batch created in LoadContent; it returns null if read before
            // LoadContent has run.
            get { return spriteBatch; }
        }

        #region Texture2D variables
        Texture2D startButton;
        Texture2D aButton;
        Texture2D aButton2;
        Texture2D bButton;
        Texture2D bButton2;
        Texture2D xButton;
        Texture2D yButton;
        Texture2D splashStart;
        Texture2D splashStart2;
        Texture2D splashStart3;
        Texture2D playBoard;
        Texture2D soloBG;
        Texture2D soloPaw;
        Texture2D selectBox;
        Texture2D resultBox;
        Texture2D confirmBox;
        Texture2D interfaceBox;
        Texture2D confirmExitBox;
        Texture2D timeBox;
        Texture2D infoBox;
        Texture2D scrollBar;
        Texture2D scrollMarker;
        Texture2D thumbStickLeft;
        Texture2D thumbStickRight;
        Texture2D optionBox1;
        Texture2D modeBox;
        Texture2D tutorial1;
        Texture2D tutorial2;
        Texture2D highScoreText;
        Texture2D cypherUpDown;
        Texture2D whiteScreen;
        Texture2D blackScreen;
        Texture2D rightShoulder;
        Texture2D[] scrollBackground = new Texture2D[10];
        /// <summary>
        /// Only indexes 0 and 1 are loaded in LoadContent; the other three slots stay null.
        /// </summary>
        Texture2D[] menuMainBackground = new Texture2D[5];
        #endregion

        #region GameObject variables.
        /// <summary>
        /// Index i of each sphere array holds the model named at sphereObject[i]. LoadContent
        /// replaces these arrays with new ones of the same sizes.
        /// </summary>
        GameObject[] AICodeColourSphere = new GameObject[7];
        /// <summary>
        /// Indexes 0 to 6 are the seven colours and index 7 is the MultiSphere model loaded
        /// separately in LoadContent.
        /// </summary>
        GameObject[] StaticColourSphere = new GameObject[8];
        /// <summary>
        /// LoadContent fills only indexes 0 to 6 of this array, at a smaller scale of 20, so index
        /// 7 stays null.
        /// </summary>
        GameObject[] DisplaySeqSphere = new GameObject[8];
        GameObject CorrectColourPosition;
        GameObject CorrectColour;
        GameObject[] MainMenu = new GameObject[5];
        GameObject[] MainMenu2 = new GameObject[5];
        GameObject[] ModeMenu = new GameObject[4];
        #endregion

        #region Core Requirements

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        AudioEngine audioEngine;
        SoundBank soundBank;
        WaveBank waveBank;
        /// <summary>
        /// Parallel with musicCuePlaying: slot i of each array describes the same cue.
        /// </summary>
        Cue[] musicCue = new Cue[100];

        AudioCategory musicCategory;
        AudioCategory soundEffectsCategory;
        AudioCategory voiceCategory;

        SpriteFont fontKoot14;
        SpriteFont fontMont20;
        SpriteFont fontMiram18;
        SpriteFont fontPeri30;
        SpriteFont fontPeri24;
        SpriteFont fontMiram24;

        GamePadState gamePadPreviousState;
        GamePadState gamePadCurrentState;
        Matrix cameraProjectionMatrix;
        Matrix cameraViewMatrix;
        /// <summary>
        /// The camera sits on the z axis at GameConstants.cameraHeight and looks at the origin;
        /// LoadContent builds the view matrix from this pair.
        /// </summary>
        Vector3 cameraPosition = new Vector3(0, 0, GameConstants.cameraHeight);
        Vector3 cameraLookAt = new Vector3(0, 0, 0);

        PlayerIndex controllingPlayer;

        public static Random Random
        {
            get { return random; }
        }
        #endregion

        // ***<General Program Variables>***

        #region Variables for Colour Objects and Board Size
        float[] scoreRow = new float[10] { 0, 0, 600f, 350f, 150f, 100f, 80f, 50f, 25f, 20f };
        /// <summary>
        /// Set in Initialize to -230, -70, 90 and 250, a 160-unit step per column.
        /// </summary>
        float[] colourObjectPositionX = new float[4];
        /// <summary>
        /// Set in Initialize to -500 + row * 104, giving -500 for row 0 up to 436 for row 9.
        /// </summary>
        float[] colourObjectPositionY = new float[10];
        /// <summary>
        /// Set in Initialize to -500, -400, -300 and -200, a 100-unit step.
        /// </summary>
        float[] codeResultPosX = new float[4];
        float[] codeResultPosY = new float[10];

        /// <summary>
        /// Paired with highScoreY to give four anchors in a two-by-two layout, at x 220 or 740 and
        /// y 100 or 400, one for each entry of highScoreFileName.
        /// </summary>
        int[] highScoreX = { 220, 740, 220, 740 };
        int[] highScoreY = { 100, 100, 400, 400 };

        /// <summary>
        /// Indexed [mode, rank], with four modes of ten entries each, parallel with
        /// highScoreNameArray.
        /// </summary>
        int[,] highScoreArray = new int[4, 10];
        int trialModeCodeNumber = -1;
        float 
        codeResCCAdjX,
        codeResCAdjX;
        #endregion Variables for Colour Spheres and Board Size

        int[] musicDuration = { 0, 99000, 108000, 106000 };
        int duplicateCount = 0,
        c0, c1, c2, c3, c4, c5;
        int gameTimeHour = 0;
        int gameTimeMinute = 0;
        int gameTimeSecond = 0;
        int[] cluePosition = new int[4];
        int clueNumberGiven = 0;
        int drawPos = 0;
        /// <summary>
        /// Indexed [column, row] on the four-by-ten board; Initialize fills every cell with -99,
        /// which serves as an empty marker.
        /// </summary>
        int[,] resultCode = new int[4, 10];
        int resultPosX = 0;
        int[] resultCodeCopy = new int[4];
        int sphereNumberMax;
        /// <summary>
        /// Uses the same [column, row] layout and -99 empty marker as resultCode.
        /// </summary>
        int[,] colourObjectSelected = new int[4, 10];
        int[] colourObjectSelectedCopy = new int[4];
        int colourOption;
        int playerX = 0;
        int playerY = 0;
        int[] playerBoardPosX = new int[4];
        int[] playerBoardPosY = new int[10];
        int playerNumIndex;
        int[] compCode = new int[4];
        int instStart;
        int instEnd;
        int instLineCounter;
        int goSelect = 0;
        int goSelectMax = 3;
        int instrSelect = 0;
        int instrSelectMax = 3;
        int storyLineNum;
        int MenuMainOption = 0;
        int MenuModeOption = 0;
        bool exitGame;
        bool exitGameConfirmDraw = false;
        bool holdDraw;
        bool stateSwitch = false;
        bool duplicateProblem1 = false;
        bool duplicateProblem2 = false;
        bool lineComplete = false;
        bool setupCreated = false;
        bool scoreColourChange = false;
        bool gameFailed = false;
        bool[] musicCuePlaying = new bool[100];
        bool showHighScore = false;
        bool purchaseOK = false;
        bool playerIneligible = false;
        bool helpShow = false;
        bool clueGiven = false;
        bool exitGameRequest = false;
        bool proceedConfirm = false;
        bool codeCracked = false;
        bool colourSet = false;
        bool dupColFound = false;
        bool allowDuplicateColour = false;
        bool columnMoveRight = false;
        bool columnMoveLeft = false;
        bool storageDeviceEstablished = false;

        int musicWaveCounter = 0,
        sgHour = 0,
        sgMinute = 0;


        bool soloPlayPaws = false;
        bool soloPlayBark = false;
        bool menuMoveDown = false;
        bool menuMoveUp = false;
        bool saveFailed = false;
        bool guideWasVisible = false;
        bool splashScreenShow;
        bool splashSoloShow;
        bool StorageDeviceSelectorShowed = false;
        bool scRestart = false;
        bool trialModeWasRunning;
        bool signInComplete = false;
        bool setUpSearchComplete = false;

        double tsCounter = 0;
        double tsCounter2 = 0;
        double splashAlphaTimer = 0;
        double timeTaken=0;
        double gameElapsedTime = 0;
        double splashTimer = 0;
        double waitTimer = 0;
        double musicGamePlayTimer = 0;
        double optionStickTimer = 0;
        double sgStickTimer2 = 0;
        double textScrollTimer = 0;
        double elapsedTime = 0;        
        double scoreTimer = 0;
        byte redAlpha,
        blueAlpha = 0;
        byte scoreAlphaCyan = 0;
        byte scoreAlphaRed = 0;
        float sfxFadeVolume,
        musicFadeVolume = 0;

        float scrollVal = 0;
        float storyLineFloat = 0; 
        
        float[] scrollX = new float[10];
        float[] scrollAtmosX = new float[10];
        float[] scrollY = new float[10];
        float[] scrollAtmosY = new float[10];

        float scrollPos = 0;
        float textScrollInd = 0;

        /// <summary>
        /// goNamePosY steps 47 pixels from 280 to 421, then restarts at 368 for the remaining
        /// entries.
        /// </summary>
        int[] goNamePosX = new int[] { 150, 150, 150, 150, 150, 150, 150, 150, 150 };
        int[] goNamePosY = new int[] { 280, 327, 374, 421, 368, 415, 462, 509, 556 };
        int[] instrNamePosY = new int[] { 260, 310, 360 };
        int[] instrNameTextPosY = new int[] { 220, 260, 300, 340, 380, 420, 460 };
        /// <summary>
        /// Six y positions, 40 pixels apart, one for each of the six labels in menuMainText.
        /// </summary>
        int[] menuMainYPos = new int[] { 320, 360, 400, 440, 480, 520 };
        /// <summary>
        /// Four y positions, 50 pixels apart, one for each mode label in menuModeText.
        /// </summary>
        int[] menuModeYPos = new int[] { 280, 330, 380, 430 };
        
        string timedGameStr;

        /// <summary>
        /// Model asset names under Models; a colour's number is its index here, and the three
        /// sphere arrays follow the same order.
        /// </summary>
        string[] sphereObject = new string[7]
          {
                "RedSphere",
                "GreenSphere",
                "BlueSphere",
                "YellowSphere",
                "OrangeSphere",
                "PurpleSphere",
                "GreySphere"
                };
        /// <summary>
        /// Loaded into MainMenu at scale 50; mainMenuObj2 feeds MainMenu2 at scale 80. Both lists
        /// have five entries, whereas menuMainText has six labels.
        /// </summary>
        string[] mainMenuObj = new string[5]
          {
                "MenuPlayGame",
                "MenuHowToPlay",
                "MenuOptions",
                "MenuScores",
                "MenuExit"
                };
        string[] mainMenuObj2 = new string[5]
          {
                "MenuPlayGame2",
                "MenuHowToPlay2",
                "MenuOptions2",
                "MenuScores2",
                "MenuExit2"
                };
        /// <summary>
        /// One model per game mode, in the same order as menuModeText.
        /// </summary>
        string[] modeMenuObj = new string[4]
          {
                "MenuMode1",
                "MenuMode2",
                "MenuMode3",
                "MenuMode4"
                };
        string[] menuMainText = new string[6] { 
            "Play Game", 
            "How To Play", 
            "Options", 
            "High Scores", 
            "Credits", 
            "Back To Game Library" };
        string[] menuModeText = new string[4] {
            "4 Colours No Duplicates",
            "6 Colours No Duplicates",
            "4 Colours With Duplicate",
            "6 Colours With Duplicate"
        };
        string[] instrName = new string[3] {
            "Instructions",
            "Tutorial 1",
            "Tutorial 2"
        };
        /// <summary>
        /// Stays at this value until a sign-in sets another name.
        /// </summary>
        string playerName = "NotSignedIn";
        string strCodeType1, strCodeType2, strHour, strMinute, strSecond;
        string suspendStateID;

        /// <summary>
        /// Filled in Initialize in the same order as menuModeText, so index i names the file for
        /// mode i.
        /// </summary>
        string[] highScoreFileName = new string[4];
        string[] st = new string[100];
        string[] instructionFile = new string[8];
        string[] instructionLine = new string[100];
        string[] musicWaveFile = new string[5];
        string[] goName = new string[] { "Show Game Elapsed Time", "Sound Effects Volume", "Music Volume" };

        string[,] highScoreNameArray = new string[4, 10];

        /// <summary>
        /// The first state the game enters.
        /// </summary>
        GameState currentState = GameState.StateShowSplashScreen;

        public Game1()
        {
            // XNA needs the GraphicsDeviceManager to exist before Initialize runs, so it is
            // created here in the constructor.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // The gamer services component must be registered for the SignedInGamer events below
            // to fire.
            Components.Add(new GamerServicesComponent(this));
            // These are static events, so the handlers stay attached for the lifetime of the
            // process.
            SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);
            SignedInGamer.SignedIn += new EventHandler<SignedInEventArgs>(SignedInGamer_SignedIn);
        }

        protected override void Initialize()
        {
            // The 1280 by 720 request takes effect only at ApplyChanges. ToggleFullScreen flips
            // the current mode, so a window that starts windowed ends up full screen.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;  
            graphics.ToggleFullScreen();
            graphics.ApplyChanges();                                         
            soloPlayPaws = true;
            soloPlayBark = true;
            splashSoloShow = true;
            splashScreenShow = false;
            splashTimer = 0;
            // The nested loop sets the 3D column and row positions and clears all 40 board cells.
            // The Y arrays depend only on j, so every outer pass writes the same values.
            for (int i = 0; i < 4; i++)
            {
                // Worked example: column 2 gives -230 + 320 = 90 for the sphere and -500 + 200 =
                // -300 for its result marker.
                colourObjectPositionX[i] = -230 + (i * 160);
                codeResultPosX[i] = -500 + (i * 100);
                for (int j = 0; j < 10; j++)
                {
                    // -99 lies outside every colour index 0 to 6, so it can mark an unfilled guess
                    // or result cell.
                    colourObjectSelected[i, j] = -99;
                    resultCode[i, j] = -99;
                    colourObjectPositionY[j] = -500 + (j * 104);
                    codeResultPosY[j] = -500 + (j * 104);
                }
            }
            for (int i = 0; i < 4; i++)
            {
                // Screen x positions for the player cursor: 513, 583, 653 and 723 pixels.
                playerBoardPosX[i] = 513 + (i * 70);
            }
            for (int i = 0; i < 10; i++)
            {
                // Row 0 is at the bottom, at y 555, and each row sits 45 pixels higher, reaching
                // 150 at row 9.
                playerBoardPosY[i] = 555 - (i * 45);
            }
            // Content names for text files; only indexes 0 to 5 are assigned here.
            instructionFile[0] = "DeviceDisconnectedDCypher";
            instructionFile[1] = "ColourCodeHelp";
            instructionFile[2] = "ColourCodeInstructions";
            instructionFile[3] = "Tutorial1";
            instructionFile[4] = "Tutorial2";
            instructionFile[5] = "TrialModeDCypher";
            // Sound names for music tracks, with index 0 used for the menu.
            musicWaveFile[0] ="MENU";
            musicWaveFile[1] ="B";
            musicWaveFile[2] ="A";
            musicWaveFile[3]="C";
            highScoreFileName[0] = "4ColourNoDuplicate";
            highScoreFileName[1] = "6ColourNoDuplicate";
            highScoreFileName[2] = "4ColourWithDuplicate";
            highScoreFileName[3] = "6ColourWithDuplicate";
            musicWaveCounter = 0;
            exitGameConfirmDraw = false;
            // base.Initialize initializes the registered components and then calls LoadContent, so
            // everything above is set before any content loads.
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The container name and reset flags give the storage code a known state before any
            // load or save begins. waitTimer and StorageDeviceSelectorShowed are reset here for
            // the same reason.
            GamePublicVariables.sgContainerName = "DCypherHighScores";
            GamePublicVariables.loadSetUpComplete=false;
            GamePublicVariables.saveSetUpComplete=false;
            GamePublicVariables.setUpFound = false;
            GamePublicVariables.fileReadComplete = false;
            waitTimer = 0;
            StorageDeviceSelectorShowed = false;


            //*****SOUND STUFF**********SOUND STUFF***********SOUND STUFF*********//
            audioEngine = new AudioEngine("Content\\Audio\\ColourCode9Audio.xgs");
            // The wave bank and sound bank both take the engine created on the line above, so that
            // line must run first.
            waveBank = new WaveBank(audioEngine, "Content\\Audio\\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, "Content\\Audio\\Sound Bank.xsb");

            // These category names must match categories in the audio project; each category gives
            // separate volume control over music, effects and voice.
            musicCategory = audioEngine.GetCategory("Music");
            soundEffectsCategory = audioEngine.GetCategory("SoundEffects");
            voiceCategory = audioEngine.GetCategory("Voice");
            

            soloBG = Content.Load<Texture2D>("Textures\\DalveTixWelneDex");
            soloPaw = Content.Load<Texture2D>("Textures\\Paw");
            splashStart = Content.Load<Texture2D>("Textures\\ColourCodeSplash1");
            splashStart2 = Content.Load<Texture2D>("Textures\\ColourCodeSplash2");
            splashStart3 = Content.Load<Texture2D>("Textures\\ColourCodeSplash3");
            aButton = Content.Load<Texture2D>("Textures\\A Button");
            aButton2 = Content.Load<Texture2D>("Textures\\A Button2");
            bButton = Content.Load<Texture2D>("Textures\\B Button");
            bButton2 = Content.Load<Texture2D>("Textures\\B Button2");
            xButton = Content.Load<Texture2D>("Textures\\X Button");
            yButton = Content.Load<Texture2D>("Textures\\Y Button");
            playBoard = Content.Load<Texture2D>("Textures\\PlayingBoard");
            selectBox = Content.Load<Texture2D>("Textures\\SelectBox");
            resultBox = Content.Load<Texture2D>("Textures\\ResultTile");            
            confirmBox = Content.Load<Texture2D>("Textures\\ConfirmTile2");
            interfaceBox = Content.Load<Texture2D>("Textures\\InterfaceTile");
            confirmExitBox = Content.Load<Texture2D>("Textures\\ConfirmExitTile");
            // Both the scroll bar and its marker use the same texture.
            scrollBar = Content.Load<Texture2D>("Textures\\MenuBarDC");
            scrollMarker = Content.Load<Texture2D>("Textures\\MenuBarDC");
            thumbStickLeft = Content.Load<Texture2D>("Textures\\xboxControllerLeftThumbstick");
            thumbStickRight = Content.Load<Texture2D>("Textures\\xboxControllerRightThumbstick");
            rightShoulder = Content.Load<Texture2D>("Textures\\xboxControllerRightShoulder");
            optionBox1 = Content.Load<Texture2D>("Textures\\optionBox1");
            modeBox = Content.Load<Texture2D>("Textures\\ModeBox");
            tutorial1 = Content.Load<Texture2D>("Textures\\Tutorial1a");
            tutorial2 = Content.Load<Texture2D>("Textures\\Tutorial2");
            highScoreText =Content.Load<Texture2D>("Textures\\HighScoreText");
            startButton = Content.Load<Texture2D>("Textures\\xboxControllerStart");
            cypherUpDown = Content.Load<Texture2D>("Textures\\CypherUpDown");
            timeBox = Content.Load<Texture2D>("Textures\\TimeBox");
            infoBox = Content.Load<Texture2D>("Textures\\InfoBox");
            menuMainBackground[0] = Content.Load<Texture2D>("Textures\\SpaceBackGreenBlueCyan");
            menuMainBackground[1] = Content.Load<Texture2D>("Textures\\ScrollMagentaBlue");
            whiteScreen = Content.Load<Texture2D>("Textures\\WhiteScreen");
            blackScreen = Content.Load<Texture2D>("Textures\\BlackScreen");

            // A right-handed view looking from cameraPosition toward the origin, with +Y up.
            cameraViewMatrix = Matrix.CreateLookAt(cameraPosition, cameraLookAt, Vector3.Up);
            // A 45-degree vertical field of view with the aspect ratio taken from the viewport,
            // clipping anything nearer than 1 or farther than 10000 units from the camera.
            cameraProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), graphics.GraphicsDevice.Viewport.AspectRatio, 1f, 10000f);

            fontKoot14 = Content.Load<SpriteFont>("Fonts\\fontKoot14");
            fontMont20 = Content.Load<SpriteFont>("Fonts\\fontMont20");
            fontMiram18 = Content.Load<SpriteFont>("Fonts\\fontMiram18");
            fontPeri30 = Content.Load<SpriteFont>("Fonts\\fontPeri30");
            fontPeri24 = Content.Load<SpriteFont>("Fonts\\fontPeri24");
            fontMiram24 = Content.Load<SpriteFont>("Fonts\\fontMiram24");
            // These new arrays replace the ones created by the field initializers, so the sphere
            // arrays always have freshly loaded models after LoadContent.
            AICodeColourSphere = new GameObject[7];
            StaticColourSphere = new GameObject[8];
            DisplaySeqSphere = new GameObject[8];
            // Each colour model is loaded into three separate GameObject instances, so each use
            // can have its own scale and transform. All three are turned 270 degrees about Y.
            for (int i = 0; i < 7; i++)
            {
                AICodeColourSphere[i] = new GameObject();
                AICodeColourSphere[i].model = Content.Load<Model>("Models\\" + sphereObject[i]);
                AICodeColourSphere[i].scale = 70;
                AICodeColourSphere[i].rotation = new Vector3(0,MathHelper.ToRadians(270), 0);
                StaticColourSphere[i] = new GameObject();
                StaticColourSphere[i].model = Content.Load<Model>("Models\\" + sphereObject[i]);
                StaticColourSphere[i].scale = 70;
                StaticColourSphere[i].rotation = new Vector3(0, MathHelper.ToRadians(270), 0);
                DisplaySeqSphere[i] = new GameObject();
                DisplaySeqSphere[i].model = Content.Load<Model>("Models\\" + sphereObject[i]);
                DisplaySeqSphere[i].scale = 20;
                DisplaySeqSphere[i].rotation = new Vector3(0, MathHelper.ToRadians(270), 0);
            }
            // Slot 7 holds a single multicolour model at a smaller scale of 30, separate from the
            // seven colour slots.
            StaticColourSphere[7] = new GameObject();
            StaticColourSphere[7].model = Content.Load<Model>("Models\\MultiSphere");
            StaticColourSphere[7].scale = 30;
            StaticColourSphere[7].rotation = new Vector3(0, MathHelper.ToRadians(270), 0);
            
            // Two marker models at scale 60; the first is turned 115 degrees about Y and the
            // second keeps no rotation.
            CorrectColourPosition = new GameObject();
            CorrectColourPosition.model = Content.Load<Model>("Models\\CorrectColPos");
            CorrectColourPosition.scale = 60;
            CorrectColourPosition.rotation = new Vector3(0, MathHelper.ToRadians(115), 0);
            CorrectColour = new GameObject();
            CorrectColour.model = Content.Load<Model>("Models\\WhiteSphere");
            CorrectColour.scale = 60;
            CorrectColour.rotation = new Vector3(0, 0, 0);
            // Same pattern as the sphere loop: one GameObject per name in mainMenuObj, unrotated,
            // at scale 50.
            MainMenu = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                MainMenu[i] = new GameObject();
                MainMenu[i].model = Content.Load<Model>("Models\\" + mainMenuObj[i]);
                MainMenu[i].scale = 50;
                MainMenu[i].rotation = new Vector3(0, MathHelper.ToRadians(0), 0);
            }
            MainMenu2 = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                MainMenu2[i] = new GameObject();
                MainMenu2[i].model = Content.Load<Model>("Models\\" + mainMenuObj2[i]);
                MainMenu2[i].scale = 80;
                MainMenu2[i].rotation = new Vector3(0, MathHelper.ToRadians(0), 0);

            }
            // One model per mode name at scale 50, kept in the same index order as menuModeText.
            ModeMenu = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                
                ModeMenu[i] = new GameObject();
                ModeMenu[i].model = Content.Load<Model>("Models\\" + modeMenuObj[i]);
                ModeMenu[i].scale = 50;
                ModeMenu[i].rotation = new Vector3(0, MathHelper.ToRadians(0), 0);
                
            }
            // Forces a full garbage collection once loading ends, so temporary objects from
            // loading are reclaimed now rather than during later frames.
            GC.Collect();
        }
        /// <summary>
        /// Nothing is released here; assets loaded through Content stay with the ContentManager.
        /// </summary>
        protected override void UnloadContent()
        {
        }
    }
}
