/*
 * Drives the whole game one frame at a time as a state machine on currentState. Each call reads
 * the controlling player's gamepad, takes the frame's elapsed milliseconds, runs the branch for
 * the current state, and finally stores the pad state so later frames can detect press edges.
 * States pass work to one another through shared fields: StateConfirm sets proceedConfirm for
 * StateGamePlaying, StateSuspendGame returns to the state named in suspendStateID, and
 * StateLoadSetUp moves through storage-device selection and setup loading over several frames. Two
 * checks ahead of the switch can override the state: a lost storage device and a completed
 * purchase.
 */
using System;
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
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called by the framework once per frame. Everything that must last between frames lives
        /// in fields: menu indexes, stick repeat counters, timers, and flags that one state sets
        /// and another consumes. When a branch assigns currentState, the change takes effect on the
        /// next call, because this call's branch is already chosen. The storage and purchase checks
        /// above the switch are the exception: they run before the switch, so they redirect the
        /// current frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            //If the storage device becomes disconnected, this part of the code cancels actions in place and takes the player back to the main menu
            if (storageDeviceEstablished == true && GamePublicVariables.storageDevice.IsConnected == false)
            {
                ReadInstructionFile(0);
                instStart = 0;
                instEnd = storyLineNum;
                currentState = GameState.StateStorageDeviceDisconnected;
            }

            //Here we make sure that the status of the Guide is displayed correctly after the player finishes purchasing the game
            if (Guide.IsTrialMode == false && this.trialModeWasRunning == true)
            {
                // trialModeWasRunning is set only when the marketplace is opened from the main
                // menu's Y button, and only B in StateJustPurchased clears it. Until then this
                // check reasserts StateJustPurchased on every frame, so no other state can hold.
                currentState = GameState.StateJustPurchased;
            }

            //Obtain Gamepad input
            this.gamePadCurrentState = GamePad.GetState(this.controllingPlayer);

            // Update the elapsed time variable we use to drive our animations.
            this.elapsedTime = gameTime.ElapsedGameTime.TotalMilliseconds;

            //Switch on game state
            switch (this.currentState)
            {
                //Show Main Menu screen
                case GameState.StateMainMenuScreen:
                    {
                        // setupCreated is cleared whenever the Guide is closed. The exemption it
                        // gives below therefore lasts only while a Guide that was already open
                        // when the menu was reached stays up.
                        if (Guide.IsVisible == false)
                        {
                            setupCreated = false;
                        }

                        // With the Guide open, the menu stops and StateSuspendGame takes over. It
                        // stores this state's name so that A there can return here. While
                        // setupCreated is still true, the menu keeps running instead.
                        if (Guide.IsVisible == true && setupCreated == false)
                        {
                            suspendStateID = "StateMainMenuScreen";
                            currentState = GameState.StateSuspendGame;
                        }
                        else
                        {
                            MoveClouds();

                            //This code operates the flashing red and blue colour variations for the relevant menu items
                            scoreTimer = scoreTimer + elapsedTime;

                            //Reset flash timer
                            if (scoreTimer > 9000)
                            {
                                // The timer is reset before the alphas are computed. The ratio
                                // scoreTimer / 9000 used below therefore stays between 0 and 1,
                                // and the byte casts stay within 0 to 255.
                                scoreTimer = 0;

                                //Toggle between colours for next round
                                if (scoreColourChange == true)
                                {
                                    scoreColourChange = false;
                                }
                                else
                                {
                                    scoreColourChange = true;
                                }
                            }

                            //Apply the flashing colours
                            if (scoreColourChange == true)
                            {
                                // The two alphas add up to about 255 and cross-fade over 9000 ms,
                                // then the direction swaps. Example at scoreTimer 4500: 255 * 0.5
                                // = 127.5, so red = (byte)127.5 = 127 and blue = 127. At 9000, red
                                // reaches 0 and blue reaches 255.
                                redAlpha = (byte)(255 - (255 * (scoreTimer / 9000)));
                                blueAlpha = (byte)(255 * (scoreTimer / 9000));
                            }
                            else
                            {
                                // This mirrors the branch above, so over two 9000 ms rounds each
                                // colour fades out and then back in.
                                blueAlpha = (byte)(255 - (255 * (scoreTimer / 9000)));
                                redAlpha = (byte)(255 * (scoreTimer / 9000));
                            }

                            //Handle input to change selected option on mainmenu page, loop up and down
                            //When the A button on the gamepad is pressed, the selected game mode corresponding to the chosen menu item is commenced
                            if (gamePadCurrentState.DPad.Down == ButtonState.Pressed)
                            {
                                // This is edge detection. The move happens only on the frame the
                                // D-pad goes down, because the previous state is saved at the end
                                // of each Update. Holding the D-pad does not repeat, unlike the
                                // thumb stick handling below.
                                if (gamePadPreviousState.DPad.Down != ButtonState.Pressed)
                                {
                                    MenuMainOption++;
                                    // Both branches play the same cue; the split only decides
                                    // whether the index wraps. Indexes run from 0 to
                                    // MainMenuMaxMenus - 1, and stepping past the end returns to
                                    // 0.
                                    if (MenuMainOption < GameConstants.MainMenuMaxMenus)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuMainOption >= GameConstants.MainMenuMaxMenus)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuMainOption = 0;
                                    }
                                }
                            }

                            // Moving up from 0 gives -1, which wraps to 5, the last of the six
                            // cases handled in the A-button switch below.
                            if (gamePadCurrentState.DPad.Up == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.DPad.Up != ButtonState.Pressed)
                                {
                                    MenuMainOption--;
                                    if (MenuMainOption > -1)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuMainOption < 0)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuMainOption = 5;
                                    }
                                }
                            }

                            //Gamepad input - Left Thumb stick alternative for Up and Down D pad movement
                            //Repeatable operation where holding the stick up or down will operate the menu as though pressing and holding up or down on the D pad.
                            if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                            {
                                // When the stick is exactly at rest on Y, the repeat timer is
                                // reset and both directions are re-armed, so the next push moves
                                // the selection immediately.
                                tsCounter = 0;
                                menuMoveDown = false;
                                menuMoveUp = false;
                            }
                            else
                            {
                                // While the stick is off centre, tsCounter measures how long it
                                // has been held. After 400 ms, tsCounter2 re-arms the move flags
                                // each time it passes 100 ms. The result is auto-repeat: one step
                                // on the first push, then roughly one step per 100 ms. tsCounter2
                                // is not cleared when the stick returns to rest, so the first
                                // repeat can come sooner than 100 ms after the 400 ms mark.
                                tsCounter = tsCounter + elapsedTime;
                                if (tsCounter > 400)
                                {
                                    tsCounter2 = tsCounter2 + elapsedTime;
                                    if (tsCounter2 > 100)
                                    {
                                        tsCounter2 = 0;
                                        menuMoveDown = false;
                                        menuMoveUp = false;
                                    }
                                }
                            }

                            // Any negative Y counts as down, with no threshold beyond the dead
                            // zone GamePad.GetState applies by default. menuMoveDown blocks
                            // further steps until the repeat logic above, or a return to rest,
                            // clears it.
                            if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                            {
                                if (menuMoveDown == false)
                                {
                                    menuMoveDown = true;
                                    MenuMainOption++;
                                    if (MenuMainOption < GameConstants.MainMenuMaxMenus)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuMainOption >= GameConstants.MainMenuMaxMenus)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuMainOption = 0;
                                    }
                                }
                            }

                            // This is the down handler mirrored: it steps the selection up once
                            // per arming and wraps from 0 to 5.
                            if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                            {
                                if (menuMoveUp == false)
                                {
                                    menuMoveUp = true;
                                    MenuMainOption--;
                                    if (MenuMainOption > -1)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuMainOption < 0)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuMainOption = 5;
                                    }
                                }
                            }

                            //This section engages the currently selected menu item when the A button is pressed
                            if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                            {
                                // This acts on the press edge only. The cue plays for every
                                // option, including the high-scores entry, which does nothing in
                                // trial mode.
                                if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                                {
                                    soundBank.PlayCue("AButtonPress1");

                                    //Switch on selected menu option
                                    switch (MenuMainOption)
                                    {
                                        //Go to GameModeStart (game mode options)
                                        case 0:
                                            {
                                                //Check for Guide (trial mode), and block certain menu items depending on whether or not the game is purchased
                                                if (Guide.IsTrialMode == false)
                                                {
                                                    // In the full game, the mode is picked in
                                                    // StateGameModeStart, where a random code is
                                                    // generated for the chosen mode.
                                                    currentState = GameState.StateGameModeStart;
                                                }
                                                else
                                                {
                                                    //Trial mode fixed code sequence operated here.
                                                    trialModeCodeNumber++;
                                                    // trialModeCodeNumber is incremented before use and
                                                    // wraps at 8. Successive trial games therefore step
                                                    // through a fixed set of eight code numbers, 0 to 7,
                                                    // instead of a random code. Example: 7 becomes 8,
                                                    // wraps to 0, and trialModeCodes(0) is used.
                                                    if (trialModeCodeNumber >= 8)
                                                    {
                                                        trialModeCodeNumber = 0;
                                                    }
                                                    trialModeCodes(trialModeCodeNumber);
                                                    // The trial path goes straight to play. This branch
                                                    // does not itself change the music, sphereNumberMax
                                                    // or allowDuplicateColour.
                                                    InitialiseGame();
                                                    currentState = GameState.StateGamePlaying;
                                                }
                                                break;
                                            }

                                        //Go to the Instructions menu
                                        case 1:
                                            {
                                                currentState = GameState.StateInstructions;
                                                break;
                                            }

                                        //Go to the Options menu
                                        case 2:
                                            {
                                                currentState = GameState.StateOptions;
                                                break;
                                            }

                                        //Go to the High scores menu for access to all high scores
                                        case 3:
                                            {
                                                // In trial mode, the high-score entry only plays the
                                                // A cue and the menu stays where it is.
                                                if (Guide.IsTrialMode == false)
                                                {
                                                    // The scores are loaded before the state changes, in
                                                    // the same press, so they are already in place when
                                                    // StateAllHighScores runs.
                                                    LoadAllHighScores();
                                                    currentState = GameState.StateAllHighScores;
                                                }
                                                break;
                                            }

                                        //Go to the credits menu
                                        case 4:
                                            {
                                                currentState = GameState.StateCredits;
                                                break;
                                            }

                                        //Set flag to go to Exit Game menu
                                        case 5:
                                            {
                                                // exitGameConfirmDraw is set together with the state
                                                // change. StateExitGame then waits for A to exit or
                                                // B to return.
                                                exitGameConfirmDraw = true;
                                                currentState = GameState.StateExitGame;
                                                break;
                                            }
                                    }
                                }
                            }

                            //Press Y in trial mode to show the official purchase screen
                            if (gamePadCurrentState.Buttons.Y == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.Buttons.Y != ButtonState.Pressed)
                                {
                                    if (Guide.IsTrialMode == true)
                                    {
                                        // CanPlayerBuyGame decides eligibility. When it returns
                                        // false, only playerIneligible is set and the marketplace
                                        // is not opened.
                                        purchaseOK = CanPlayerBuyGame(controllingPlayer);
                                        if (purchaseOK == true)
                                        {
                                            this.playerIneligible = false;

                                            //Switch on purchase screen
                                            this.trialModeWasRunning = true;
                                            soundBank.PlayCue("AButtonPress1");
                                            // Opening the marketplace brings up the Guide. On the
                                            // next frame, the visible Guide sends this menu to
                                            // StateSuspendGame unless setupCreated is still true.
                                            Guide.ShowMarketplace(controllingPlayer);
                                        }
                                        else
                                        {
                                            this.playerIneligible = true;
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    }

                //Main menu page for starting new game supplying mode to be played by mode selection as game is waiting to be initialised
                case GameState.StateGameModeStart:
                    {
                        // Unlike the main menu, there is no setupCreated exemption here: any
                        // visible Guide suspends mode selection.
                        if (Guide.IsVisible == true)
                        {
                            suspendStateID = "StateGameModeStart";
                            currentState = GameState.StateSuspendGame;
                        }
                        else
                        {
                            MoveClouds();

                            //D pad operation of menu to select desired game mode to be played
                            if (gamePadCurrentState.DPad.Down == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.DPad.Down != ButtonState.Pressed)
                                {
                                    // MenuModeOption runs from 0 to ModeMenuMax - 1 and selects
                                    // one of the four mode cases in the A switch below. Moving
                                    // down past the end wraps to 0.
                                    MenuModeOption++;
                                    if (MenuModeOption < GameConstants.ModeMenuMax)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuModeOption >= GameConstants.ModeMenuMax)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuModeOption = 0;
                                    }
                                }
                            }

                            if (gamePadCurrentState.DPad.Up == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.DPad.Up != ButtonState.Pressed)
                                {
                                    // Moving up from 0 wraps to 3, the last of the four mode
                                    // cases.
                                    MenuModeOption--;
                                    if (MenuModeOption > -1)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuModeOption < 0)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuModeOption = 3;
                                    }
                                }
                            }

                            //Thumb stick Y activation for selector
                            if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                            {
                                // This uses the same hold-to-repeat scheme as the main menu: an
                                // immediate step, then repeats after 400 ms at roughly 100 ms
                                // intervals.
                                tsCounter = 0;
                                menuMoveDown = false;
                                menuMoveUp = false;
                            }
                            else
                            {
                                tsCounter = tsCounter + elapsedTime;
                                if (tsCounter > 400)
                                {
                                    tsCounter2 = tsCounter2 + elapsedTime;
                                    if (tsCounter2 > 100)
                                    {
                                        tsCounter2 = 0;
                                        menuMoveDown = false;
                                        menuMoveUp = false;
                                    }
                                }
                            }

                            if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                            {
                                if (menuMoveDown == false)
                                {
                                    menuMoveDown = true;
                                    MenuModeOption++;
                                    if (MenuModeOption < GameConstants.ModeMenuMax)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuModeOption >= GameConstants.ModeMenuMax)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuModeOption = 0;
                                    }
                                }
                            }

                            if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                            {
                                if (menuMoveUp == false)
                                {
                                    menuMoveUp = true;
                                    MenuModeOption--;
                                    if (MenuModeOption > -1)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (MenuModeOption < 0)
                                    {
                                        soundBank.PlayCue("Move1");
                                        MenuModeOption = 3;
                                    }
                                }
                            }

                            //This section engages the currently selected menu item when the A button is pressed
                            if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                                {
                                    // The press is edge-detected. The mode fields are set first,
                                    // then the code is generated and the game initialised, all in
                                    // this one frame.
                                    soundBank.PlayCue("AButtonPress1");

                                    //Switch on selected menu option
                                    switch (MenuModeOption)
                                    {
                                        //3 spheres, duplicate colours are not allowed
                                        case 0:
                                            {
                                                // sphereNumberMax is the highest colour index a cell
                                                // can take. In play, colourOption wraps over
                                                // 0..sphereNumberMax, so 3 gives the four values 0
                                                // to 3 and 5 gives six values. Both fields are set
                                                // before generateColourCode is called below.
                                                allowDuplicateColour = false;
                                                sphereNumberMax = 3;
                                                break;
                                            }

                                        //5 spheres, duplicate colours are not allowed
                                        case 1:
                                            {
                                                allowDuplicateColour = false;
                                                sphereNumberMax = 5;
                                                break;
                                            }

                                        //3 spheres, duplicate colours are allowed
                                        case 2:
                                            {
                                                allowDuplicateColour = true;
                                                sphereNumberMax = 3;
                                                break;
                                            }

                                        //5 spheres, duplicate colours are allowed
                                        case 3:
                                            {
                                                allowDuplicateColour = true;
                                                sphereNumberMax = 5;
                                                break;
                                            }
                                    }

                                    //Generate random Colour code according to game mode selection
                                    generateColourCode();
                                    // This is called after the code has been generated and after
                                    // the mode fields are in place.
                                    InitialiseGame();

                                    //Timed music loops change with new game attempt made
                                    if (musicCuePlaying[0] == true)
                                    {
                                        // The running music cue is stopped before a new one
                                        // starts, so musicCue[0] only ever holds one active cue.
                                        StopMusic(musicCue[0]);
                                        musicCuePlaying[0] = false;
                                    }
                                    // musicWaveCounter cycles through 1, 2 and 3: after the
                                    // increment, 4 wraps back to 1, so this path never picks index
                                    // 0 of musicWaveFile. Example: 3 becomes 4, wraps to 1, and
                                    // musicWaveFile[1] plays. Each new game therefore gets the
                                    // next track in turn.
                                    musicWaveCounter++;
                                    if (musicWaveCounter >= 4)
                                    {
                                        musicWaveCounter = 1;
                                    }
                                    // The music category volume is set again from the stored
                                    // setting before the new cue starts.
                                    musicCategory.SetVolume(GamePublicVariables.musicVolume);
                                    musicCue[0] = Play(musicWaveFile[musicWaveCounter]);
                                    musicCuePlaying[0] = true;
                                    // These assignments come after InitialiseGame. Whatever it
                                    // does, play therefore starts with the first cell of row 0
                                    // holding colour 0 and colourOption matching it.
                                    colourOption = 0;
                                    colourObjectSelected[0, 0] = 0;
                                    currentState = GameState.StateGamePlaying;
                                }
                            }

                            //Return to Main menu if B is pressed
                            if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                                {
                                    // B leaves without starting a game. The mode fields and the
                                    // music are left as they are.
                                    soundBank.PlayCue("AButtonPress1");
                                    currentState = GameState.StateMainMenuScreen;
                                }
                            }
                        }
                        break;
                    }

                //Main game mode - Game Dynamics - Default - Initialised in this state
                case GameState.StateGamePlaying:
                    {
                        // The game clock stops while the Guide is up, because gameElapsedTime
                        // advances only in this state's live branch and in StateConfirm.
                        if (Guide.IsVisible == true)
                        {
                            suspendStateID = "StateGamePlaying";
                            currentState = GameState.StateSuspendGame;
                        }
                        else
                        {
                            MoveClouds();

                            //Update the game timer while not in code cracked state or game failed state
                            if (codeCracked == false && gameFailed == false)
                            {
                                // The clock freezes as soon as the code is cracked or the tenth
                                // row fails, so the displayed time is the solving time.
                                gameElapsedTime = gameElapsedTime + elapsedTime;

                                //Convert elapsed time into readable timer (H,M,S) format
                                gameTimeHour = (int)((gameElapsedTime) / 3600000);
                                strHour = gameTimeHour.ToString();
                                if (gameTimeHour < 10)
                                {
                                    strHour = "0" + strHour;
                                }
                                gameTimeMinute = (int)((gameElapsedTime - (gameTimeHour * 3600000)) / 60000);
                                strMinute = gameTimeMinute.ToString();
                                if (gameTimeMinute < 10)
                                {
                                    strMinute = "0" + strMinute;
                                }
                                gameTimeSecond = (int)((gameElapsedTime - ((gameTimeHour * 3600000) + (gameTimeMinute * 60000))) / 1000);
                                strSecond = gameTimeSecond.ToString();
                                if (gameTimeSecond < 10)
                                {
                                    strSecond = "0" + strSecond;
                                }
                            }

                            //When there is no code cracked and the attempt row is below 10 (10 attempts)
                            //Enable game processing to take place here in current game state
                            if (codeCracked == false && playerY < 10)
                            {
                                //Selected colour option changes when using the left thumb stick (Y)
                                if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                                {
                                    // Both stick axes share tsCounter, so it is reset only when X
                                    // and Y are both at rest. Each axis clears only its own move
                                    // flags. Input in this block runs only while the code is
                                    // unsolved and playerY is a row below 10.
                                    if (gamePadCurrentState.ThumbSticks.Left.X == 0)
                                    {
                                        tsCounter = 0;
                                    }
                                    menuMoveDown = false;
                                    menuMoveUp = false;
                                }
                                else
                                {
                                    tsCounter = tsCounter + elapsedTime;
                                    if (tsCounter > 400)
                                    {
                                        tsCounter2 = tsCounter2 + elapsedTime;
                                        if (tsCounter2 > 100)
                                        {
                                            tsCounter2 = 0;
                                            menuMoveDown = false;
                                            menuMoveUp = false;
                                        }
                                    }
                                }

                                // In play, the stick must pass 0.7 to act, a higher threshold than
                                // the menus' any non-zero value. A slightly off-axis push
                                // therefore does not change colour and column at once. Pushing
                                // down raises the colour of the current cell.
                                if (gamePadCurrentState.ThumbSticks.Left.Y < -0.7)
                                {
                                    if (menuMoveDown == false)
                                    {
                                        menuMoveDown = true;
                                        // -99 marks an empty cell. A filled cell's colour becomes
                                        // the base for the step; an empty cell uses the last
                                        // colourOption. Example with sphereNumberMax 5: a cell
                                        // holding 5 steps to 6, which is above the maximum and
                                        // wraps to 0.
                                        if (colourObjectSelected[playerX, playerY] != -99)
                                        {
                                            colourOption = colourObjectSelected[playerX, playerY];
                                        }
                                        colourOption++;
                                        if (colourOption > sphereNumberMax)
                                        {
                                            colourOption = 0;
                                        }
                                        colourObjectSelected[playerX, playerY] = colourOption;
                                    }
                                }

                                // Pushing up lowers the colour and wraps from 0 to
                                // sphereNumberMax. For example, with 3 spheres, 0 becomes 3.
                                if (gamePadCurrentState.ThumbSticks.Left.Y > 0.7)
                                {
                                    if (menuMoveUp == false)
                                    {
                                        menuMoveUp = true;
                                        if (colourObjectSelected[playerX, playerY] != -99)
                                        {
                                            colourOption = colourObjectSelected[playerX, playerY];
                                        }
                                        colourOption--;
                                        if (colourOption < 0)
                                        {
                                            colourOption = sphereNumberMax;
                                        }
                                        colourObjectSelected[playerX, playerY] = colourOption;
                                    }
                                }

                                //Code cracker index movement via thumb stick (X)
                                if (gamePadCurrentState.ThumbSticks.Left.X == 0)
                                {
                                    // The shared repeat timer is reset only when Y is also at
                                    // rest, for the same reason as on the Y axis above.
                                    if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                                    {
                                        tsCounter = 0;
                                    }
                                    columnMoveRight = false;
                                    columnMoveLeft = false;
                                }
                                else
                                {
                                    tsCounter = tsCounter + elapsedTime;
                                    if (tsCounter > 400)
                                    {
                                        tsCounter2 = tsCounter2 + elapsedTime;
                                        if (tsCounter2 > 100)
                                        {
                                            tsCounter2 = 0;
                                            columnMoveRight = false;
                                            columnMoveLeft = false;
                                        }
                                    }
                                }

                                // The column index playerX is clamped to 0..3 rather than wrapped,
                                // so pushing right at column 3 leaves the cursor there.
                                if (gamePadCurrentState.ThumbSticks.Left.X > 0.7)
                                {
                                    if (columnMoveRight == false)
                                    {
                                        columnMoveRight = true;
                                        playerX++;
                                        if (playerX >= 4)
                                        {
                                            playerX = 3;
                                        }

                                        //Automatically assign the next colour when no colour is assigned to a particular ball in the BallCross
                                        if (colourObjectSelected[playerX, playerY] == -99)
                                        {
                                            // An empty cell that is entered is filled with the
                                            // colour after colourOption. Each newly visited cell
                                            // is therefore one higher than the last colour used.
                                            // Example with colourOption 2 and sphereNumberMax 3:
                                            // the new cell gets 3, and the next empty cell gets 0.
                                            // A cell that already has a colour is left alone, and
                                            // colourOption is not updated from it.
                                            colourOption++;
                                            if (colourOption > sphereNumberMax)
                                            {
                                                colourOption = 0;
                                            }
                                            colourObjectSelected[playerX, playerY] = colourOption;
                                        }
                                    }
                                }

                                if (gamePadCurrentState.ThumbSticks.Left.X < -0.7)
                                {
                                    if (columnMoveLeft == false)
                                    {
                                        columnMoveLeft = true;
                                        // Moving left is clamped at column 0. As with a move to
                                        // the right, an empty cell that is entered is filled with
                                        // the next colour.
                                        playerX--;
                                        if (playerX < 0)
                                        {
                                            playerX = 0;
                                        }

                                        //Automatically assign the next colour when no colour is assigned to a particular ball in the BallCross
                                        if (colourObjectSelected[playerX, playerY] == -99)
                                        {
                                            colourOption++;
                                            if (colourOption > sphereNumberMax)
                                            {
                                                colourOption = 0;
                                            }
                                            colourObjectSelected[playerX, playerY] = colourOption;
                                        }
                                    }
                                }

                                //Change colour selection down
                                if (gamePadCurrentState.DPad.Down == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.DPad.Down != ButtonState.Pressed)
                                    {
                                        // This follows the same colour-step rule as the stick, but
                                        // fires once per D-pad press. A filled cell's own colour
                                        // is the base, and values wrap past sphereNumberMax to 0.
                                        if (colourObjectSelected[playerX, playerY] != -99)
                                        {
                                            colourOption = colourObjectSelected[playerX, playerY];
                                        }
                                        colourOption++;
                                        if (colourOption > sphereNumberMax)
                                        {
                                            colourOption = 0;
                                        }
                                        colourObjectSelected[playerX, playerY] = colourOption;
                                    }
                                }

                                //Change colour selection up
                                if (gamePadCurrentState.DPad.Up == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.DPad.Up != ButtonState.Pressed)
                                    {
                                        // This is the D-pad counterpart of pushing the stick up: 0
                                        // wraps to sphereNumberMax.
                                        if (colourObjectSelected[playerX, playerY] != -99)
                                        {
                                            colourOption = colourObjectSelected[playerX, playerY];
                                        }
                                        colourOption--;
                                        if (colourOption < 0)
                                        {
                                            colourOption = sphereNumberMax;
                                        }
                                        colourObjectSelected[playerX, playerY] = colourOption;
                                    }
                                }

                                //Dpad Right (move BallCross index to the right by one)
                                if (gamePadCurrentState.DPad.Right == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.DPad.Right != ButtonState.Pressed)
                                    {
                                        // This is the D-pad version of the stick's column move. It
                                        // is clamped at 3, and an empty cell that is entered gets
                                        // the next colour.
                                        playerX++;
                                        if (playerX >= 4)
                                        {
                                            playerX = 3;
                                        }

                                        //Automatically assign the next colour when no colour is assigned to a particular ball in the BallCross
                                        if (colourObjectSelected[playerX, playerY] == -99)
                                        {
                                            colourOption++;
                                            if (colourOption > sphereNumberMax)
                                            {
                                                colourOption = 0;
                                            }
                                            colourObjectSelected[playerX, playerY] = colourOption;
                                        }
                                    }
                                }

                                //Dpad Left (move BallCross index to the left by one)
                                if (gamePadCurrentState.DPad.Left == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.DPad.Left != ButtonState.Pressed)
                                    {
                                        // This is the D-pad version of the left column move. It is
                                        // clamped at 0, and an empty cell that is entered gets the
                                        // next colour.
                                        playerX--;
                                        if (playerX < 0)
                                        {
                                            playerX = 0;
                                        }

                                        //Automatically assign the next colour when no colour is assigned to a particular ball in the BallCross
                                        if (colourObjectSelected[playerX, playerY] == -99)
                                        {
                                            colourOption++;
                                            if (colourOption > sphereNumberMax)
                                            {
                                                colourOption = 0;
                                            }
                                            colourObjectSelected[playerX, playerY] = colourOption;
                                        }
                                    }
                                }

                                //X button
                                //Pressing this button will reveal from 1 to 2 random sphere positions in the code
                                if (gamePadCurrentState.Buttons.X == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.Buttons.X != ButtonState.Pressed)
                                    {
                                        // A game allows at most two clues: the block runs only
                                        // while clueNumberGiven is 0 or 1, and the increment
                                        // afterwards counts each clue. For the first clue, the
                                        // position is drawn again into slot 0. For the second, the
                                        // loop draws cluePosition[1] until it differs from
                                        // cluePosition[0], so the two revealed positions are never
                                        // the same.
                                        if (clueNumberGiven <= 1)
                                        {
                                            clueGiven = true;
                                            cluePosition[clueNumberGiven] = RandomBetweenInt(0, 4);
                                            if (clueNumberGiven == 0)
                                            {
                                                cluePosition[0] = RandomBetweenInt(0, 4);
                                            }
                                            else
                                            {
                                                do
                                                {
                                                    cluePosition[1] = RandomBetweenInt(0, 4);
                                                } while (cluePosition[0] == cluePosition[1]);
                                            }
                                            clueNumberGiven++;
                                        }
                                    }
                                }

                                //Right Should button (for setting colour selection to 0 or Nil state)
                                if (gamePadCurrentState.Buttons.RightShoulder == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.Buttons.RightShoulder != ButtonState.Pressed)
                                    {
                                        // -99 is the empty marker used throughout the board.
                                        // Clearing a cell does not change colourOption, so the
                                        // next fill continues from the last colour used.
                                        colourObjectSelected[playerX, playerY] = -99;
                                    }
                                }

                                //Control for help instruction lines scroll - Right thumb stick movement - Scrolling speed depends on number of lines to show
                                textScrollTimer = textScrollTimer + elapsedTime;
                                // Scroll steps happen at most once every 60 ms. The 18-line window
                                // instStart..instEnd moves one line per step and stays inside the
                                // text. It moves down only while instEnd is below storyLineNum,
                                // and up only while instEnd is above 18. textScrollInd moves by
                                // scrollVal = 1 + 18 / (lines - 18); for example, 36 lines gives 1
                                // + 18 / 18 = 2.
                                if (textScrollTimer > 60)
                                {
                                    textScrollTimer = 0;
                                    storyLineFloat = storyLineNum;
                                    scrollVal = 1 + (18 / (storyLineFloat - 18));

                                    if (gamePadCurrentState.ThumbSticks.Right.Y < 0)
                                    {
                                        if (instEnd < storyLineNum)
                                        {
                                            textScrollInd = textScrollInd + scrollVal;
                                            instStart++;
                                            instEnd++;
                                        }
                                    }

                                    //Countup scroll direction
                                    if (gamePadCurrentState.ThumbSticks.Right.Y > 0)
                                    {
                                        if (instEnd > 18)
                                        {
                                            textScrollInd = textScrollInd - scrollVal;
                                            instStart--;
                                            instEnd--;
                                        }
                                    }
                                }

                                //Y button - Toggles visibility of the game help text
                                if (gamePadCurrentState.Buttons.Y == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.Buttons.Y != ButtonState.Pressed)
                                    {
                                        if (helpShow == true)
                                        {
                                            helpShow = false;
                                        }
                                        else
                                        {
                                            helpShow = true;
                                            instStart = 0;
                                            instEnd = 18;
                                            textScrollInd = 0;
                                            ReadInstructionFile(1);
                                        }
                                    }
                                }

                                //A button - Triggers the confirm proceed interface when the line is complete and has no duplicate problems
                                if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                                {
                                    if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                                    {
                                        // lineComplete is only read here. A guess goes to
                                        // StateConfirm only when lineComplete is true and both
                                        // duplicate flags are false right after
                                        // DuplicateCheck(sphereNumberMax) runs. Otherwise the
                                        // press does nothing.
                                        if (lineComplete == true)
                                        {
                                            DuplicateCheck(sphereNumberMax);
                                            if (duplicateProblem1 == false && duplicateProblem2 == false)
                                            {
                                                exitGameRequest = false;
                                                // stateSwitch is set on the way into StateConfirm,
                                                // and every exit from that state clears it.
                                                stateSwitch = true;
                                                currentState = GameState.StateConfirm;
                                            }
                                        }
                                    }
                                }
                            }

                            //Score appearance timer for flashing score board text, when the player has successfully cracked the code
                            if (codeCracked == true)
                            {
                                //Check the high score table once the code is cracked
                                if (this.showHighScore == true)
                                {
                                    // showHighScore is cleared first, so the high-score lookup
                                    // runs once per solved game even though this block runs on
                                    // every frame while codeCracked stays true. The mode that was
                                    // played is passed in as MenuModeOption.
                                    this.showHighScore = false;

                                    //Get and populate the new high scores table
                                    UnlockHighScoreFind(this.MenuModeOption);
                                }

                                // The solved message cross-fades cyan and red over 2000 ms, using
                                // the same scheme as the menu colours. At 1000 ms, both alphas are
                                // (byte)127.5 = 127.
                                scoreTimer = scoreTimer + elapsedTime;

                                //Flash display by using timer
                                if (scoreTimer > 2000)
                                {
                                    scoreTimer = 0;
                                    if (scoreColourChange == true)
                                    {
                                        scoreColourChange = false;
                                    }
                                    else
                                    {
                                        scoreColourChange = true;
                                    }
                                }

                                //Specific flashing colour instructions for on field text
                                if (scoreColourChange == true)
                                {
                                    scoreAlphaCyan = ((byte)(255 - (255 * (scoreTimer / 2000))));
                                    scoreAlphaRed = ((byte)(255 * (scoreTimer / 2000)));
                                }
                                else
                                {
                                    scoreAlphaRed = ((byte)(255 - (255 * (scoreTimer / 2000))));
                                    scoreAlphaCyan = ((byte)(255 * (scoreTimer / 2000)));
                                }
                            }

                            //B button - press to request exit of the current game
                            if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                            {
                                // This is checked outside the input block, so an exit can be
                                // requested after the code is cracked or all ten rows are used up.
                                // It opens the same StateConfirm dialog with exitGameRequest set
                                // to true, which also stops the clock there.
                                if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                                {
                                    exitGameRequest = true;
                                    currentState = GameState.StateConfirm;
                                }
                            }

                            //Verify Player code at this stage in operation from the Confirm state
                            if (proceedConfirm == true)
                            {
                                // proceedConfirm is set by A in StateConfirm, which then returns
                                // here. The guess is verified on the first frame back. The flag is
                                // cleared before verifying, so each confirmation is handled only
                                // once.
                                soundBank.PlayCue("AButtonPress1");
                                proceedConfirm = false;
                                
                                //Check the player's guess code versus the generated code
                                VerifyPlayerCode();
                                soundBank.PlayCue("PickUp4");

                                //Calculate the score if the code is cracked, otherwise move to the next attempt row
                                if (codeCracked == true)
                                {
                                    // The score counts down from a 600000 ms (10 minute) budget in
                                    // steps of 10000 ms. Example: solving after 120000 ms gives
                                    // (600000 - 120000) / 10000 = 48, which is then multiplied by
                                    // scoreRow for the solving row. From 590000 ms onward the
                                    // factor is held at 1, so late solves still score.
                                    timeTaken = (600000 - gameElapsedTime) / 10000;
                                    if (timeTaken < 1)
                                    {
                                        timeTaken = 1;
                                    }

                                    // The cast truncates the product. The clue penalties that
                                    // follow use integer division: one clue halves the score and
                                    // two clues divide it by three. For example, 250 becomes 125
                                    // or 83.
                                    GamePublicVariables.score = (int)(timeTaken * scoreRow[playerY]);

                                    //Reduce score if clue is given depending if only one clue is given, or two
                                    if (clueNumberGiven == 1)
                                    {
                                        GamePublicVariables.score = GamePublicVariables.score / 2;
                                    }

                                    if (clueNumberGiven == 2)
                                    {
                                        GamePublicVariables.score = GamePublicVariables.score / 3;
                                    }

                                    //No score if the code is cracked within the first two attempts
                                    if (playerY <= 1)
                                    {
                                        // playerY is the index of the row that solved the code, so
                                        // a solution on row 0 or 1 scores zero regardless of time
                                        // and clues.
                                        GamePublicVariables.score = 0;
                                    }

                                    //Ensure that game instructions are not displayed after solving attempt
                                    if (helpShow == true)
                                    {
                                        helpShow = false;
                                    }
                                }
                                else
                                {
                                    // A wrong guess moves to the start of the next row. After the
                                    // tenth row, when playerY goes from 9 to 10, the game is
                                    // failed, which stops the clock and the input block.
                                    // Otherwise, the first cell of the new row is seeded with
                                    // colour 0 and colourOption is reset to match.
                                    playerY++;
                                    playerX = 0;
                                    if (playerY == 10)
                                    {
                                        gameFailed = true;
                                    }
                                    else
                                    {
                                        colourOption = 0;
                                        colourObjectSelected[0, playerY] = 0;
                                    }
                                }
                            }

                            //Start button - Enters Pause screen
                            if (gamePadCurrentState.Buttons.Start == ButtonState.Pressed)
                            {
                                if (gamePadPreviousState.Buttons.Start != ButtonState.Pressed)
                                {
                                    // StatePause does not advance gameElapsedTime, so the clock
                                    // stops while the game is paused.
                                    currentState = GameState.StatePause;
                                }
                            }
                        }
                        break;
                    }

                //Game confirm box (proceed with the guess or exit the game) - entered from StateGamePlaying
                case GameState.StateConfirm:
                    {
                        //Game timer function run in this state
                        {
                            //Update the game timer
                            if (codeCracked == false && gameFailed == false && exitGameRequest == false)
                            {
                                // The clock keeps running while the guess dialog is open, but
                                // stops while an exit request is pending. It uses the same hour,
                                // minute and second split as StateGamePlaying.
                                gameElapsedTime = gameElapsedTime + elapsedTime;

                                //Convert elapsed time into readable timer format
                                gameTimeHour = (int)((gameElapsedTime) / 3600000);
                                strHour = gameTimeHour.ToString();
                                if (gameTimeHour < 10)
                                {
                                    strHour = "0" + strHour;
                                }
                                gameTimeMinute = (int)((gameElapsedTime - (gameTimeHour * 3600000)) / 60000);
                                strMinute = gameTimeMinute.ToString();
                                if (gameTimeMinute < 10)
                                {
                                    strMinute = "0" + strMinute;
                                }
                                gameTimeSecond = (int)((gameElapsedTime - ((gameTimeHour * 3600000) + (gameTimeMinute * 60000))) / 1000);
                                strSecond = gameTimeSecond.ToString();
                                if (gameTimeSecond < 10)
                                {
                                    strSecond = "0" + strSecond;
                                }
                            }
                        }


                        //A button
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                // exitGameRequest tells the dialog which question it is answering:
                                // false means confirm the guess, and true means leave the game.
                                if (exitGameRequest == false)
                                {
                                    soundBank.PlayCue("AButtonPress1");
                                    // StateGamePlaying consumes proceedConfirm on its next frame,
                                    // where the guess is verified.
                                    proceedConfirm = true;
                                    stateSwitch = false;
                                    currentState = GameState.StateGamePlaying;
                                }
                                else
                                {
                                    //Timed music loops change with new game mode
                                    PlayMusic(0);
                                    // Leaving clears the help flag and restarts the menu music.
                                    // The board fields are left as they are until a new game
                                    // starts through StateGameModeStart or the trial path.
                                    helpShow = false;
                                    stateSwitch = false;
                                    currentState = GameState.StateMainMenuScreen;
                                }
                            }
                        }

                        //B button
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                soundBank.PlayCue("AButtonPress1");
                                // Both flags are cleared, so neither a pending guess nor an exit
                                // request is carried back into play.
                                proceedConfirm = false;
                                exitGameRequest = false;
                                stateSwitch = false;
                                currentState = GameState.StateGamePlaying;
                            }
                        }
                        break;
                    }

                //Exit game confirmation state, entered from the main menu
                case GameState.StateExitGame:
                    {

                        //Press A to exit the game
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                // Exit asks the framework to close the game. The rest of this
                                // Update call still runs, including storing the pad state.
                                this.Exit();
                            }
                        }

                        //Press B to return to Main menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }

                        break;
                    }

                //Game Paused when start button is pressed in gameplay
                case GameState.StatePause:
                    {
                        //Press A to return to game playing state
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                // Start enters pause only from StateGamePlaying, so A always
                                // resumes play.
                                currentState = GameState.StateGamePlaying;
                            }
                        }
                        break;
                    }

                //High scores state - Get all high scores from main menu
                case GameState.StateAllHighScores:
                    {
                        gameElapsedTime = gameElapsedTime + elapsedTime;
                        MoveClouds();

                        //Back to main menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                // This returns to the menu on the press edge. The score data
                                // loaded on entry is not touched.
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }
                        break;
                    }

                //Option control sub-menu available from the Main menu which allows player to toggle the timer display, and controls volume via sliders
                case GameState.StateOptions:
                    {
                        MoveClouds();

                        if (gamePadCurrentState.DPad.Down == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.DPad.Down != ButtonState.Pressed)
                            {
                                // goSelect indexes the three options handled below: 0 is the timer
                                // display, 1 is the SFX volume and 2 is the music volume. It wraps
                                // over 0..goSelectMax - 1.
                                goSelect++;
                                if (goSelect < goSelectMax)
                                {
                                    soundBank.PlayCue("Move1");
                                }
                                if (goSelect > goSelectMax - 1)
                                {
                                    soundBank.PlayCue("Move1");
                                    goSelect = 0;
                                }
                            }
                        }

                        if (gamePadCurrentState.DPad.Up == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.DPad.Up != ButtonState.Pressed)
                            {
                                goSelect--;
                                // Moving up from 0 wraps to the last option, goSelectMax - 1.
                                if (goSelect > -1)
                                {
                                    soundBank.PlayCue("Move1");
                                }
                                if (goSelect < 0)
                                {
                                    soundBank.PlayCue("Move1");
                                    goSelect = goSelectMax - 1;
                                }
                            }
                        }

                        //Pad right in the D Pad is to increase value of volume slider (separate for music and sound effects)
                        if (gamePadCurrentState.DPad.Right == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.DPad.Right != ButtonState.Pressed)
                            {
                                // The D-pad changes a value by one step per press. The held-stick
                                // handling further down gives repeated steps instead.
                                switch (goSelect)
                                {
                                    //Show timer ON
                                    case 0:
                                        {
                                            // For the timer, right always means on and left always
                                            // means off, rather than a toggle. Repeated presses
                                            // therefore have no further effect.
                                            GamePublicVariables.showTimer = true;
                                            break;
                                        }

                                    //Raise SFX volume
                                    case 1:
                                        {
                                            // SFX volume moves by 0.07 per press and is clamped at
                                            // 7, so a full sweep from 0 to 7 takes 100 presses.
                                            // Only sfxFadeVolume follows it here; the sound
                                            // category itself is set once the setup has been saved
                                            // with B.
                                            GamePublicVariables.sfxVolume = GamePublicVariables.sfxVolume + 0.07f;
                                            if (GamePublicVariables.sfxVolume >= 7)
                                            {
                                                GamePublicVariables.sfxVolume = 7;
                                            }
                                            sfxFadeVolume = GamePublicVariables.sfxVolume;
                                            break;
                                        }

                                    //Raise music volume
                                    case 2:
                                        {
                                            // Music volume moves by 0.09 per press and is clamped
                                            // at 9, so a full sweep also takes 100 presses.
                                            // musicFadeVolume follows it in the same way.
                                            GamePublicVariables.musicVolume = GamePublicVariables.musicVolume + 0.09f;
                                            if (GamePublicVariables.musicVolume >= 9)
                                            {
                                                GamePublicVariables.musicVolume = 9;
                                            }
                                            musicFadeVolume = GamePublicVariables.musicVolume;
                                            break;
                                        }
                                }
                            }
                        }

                        //Pad left in the D Pad is to reduce value of volume slider (separate for music and sound effects)
                        if (gamePadCurrentState.DPad.Left == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.DPad.Left != ButtonState.Pressed)
                            {
                                switch (goSelect)
                                {
                                    //Show timer OFF
                                    case 0:
                                        {
                                            GamePublicVariables.showTimer = false;
                                            break;
                                        }

                                    //Lower SFX volume
                                    case 1:
                                        {
                                            // The SFX volume is clamped at 0, so repeated presses
                                            // cannot make the setting negative.
                                            GamePublicVariables.sfxVolume = GamePublicVariables.sfxVolume - 0.07f;
                                            if (GamePublicVariables.sfxVolume <= 0)
                                            {
                                                GamePublicVariables.sfxVolume = 0;
                                            }
                                            sfxFadeVolume = GamePublicVariables.sfxVolume;
                                            break;
                                        }

                                    //Lower music volume
                                    case 2:
                                        {
                                            // The music volume is clamped at 0 in the same way.
                                            GamePublicVariables.musicVolume = GamePublicVariables.musicVolume - 0.09f;
                                            if (GamePublicVariables.musicVolume <= 0)
                                            {
                                                GamePublicVariables.musicVolume = 0;
                                            }
                                            musicFadeVolume = GamePublicVariables.musicVolume;
                                            break;
                                        }
                                }
                            }
                        }

                        //Menu item selection by using Thumb Stick Y while X stays near centre
                        if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                        {
                            // This is the same hold-to-repeat reset as the other menus: a stick at
                            // rest on Y re-arms both directions at once.
                            tsCounter = 0;
                            menuMoveDown = false;
                            menuMoveUp = false;
                        }
                        else
                        {
                            tsCounter = tsCounter + elapsedTime;
                            if (tsCounter > 400)
                            {
                                tsCounter2 = tsCounter2 + elapsedTime;
                                if (tsCounter2 > 100)
                                {
                                    tsCounter2 = 0;
                                    menuMoveDown = false;
                                    menuMoveUp = false;
                                }
                            }
                        }

                        if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                        {
                            // Y moves between options only while X stays within ±0.5. A mostly
                            // sideways push therefore adjusts a value instead of changing the
                            // selected option.
                            if (gamePadCurrentState.ThumbSticks.Left.X > -0.5 && gamePadCurrentState.ThumbSticks.Left.X < 0.5)
                            {
                                if (menuMoveDown == false)
                                {
                                    menuMoveDown = true;
                                    goSelect++;
                                    if (goSelect < goSelectMax)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (goSelect > goSelectMax - 1)
                                    {
                                        soundBank.PlayCue("Move1");
                                        goSelect = 0;
                                    }
                                }
                            }
                        }

                        if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                        {
                            if (gamePadCurrentState.ThumbSticks.Left.X > -0.5 && gamePadCurrentState.ThumbSticks.Left.X < 0.5)
                            {
                                if (menuMoveUp == false)
                                {
                                    menuMoveUp = true;
                                    goSelect--;
                                    if (goSelect > -1)
                                    {
                                        soundBank.PlayCue("Move1");
                                    }
                                    if (goSelect < 0)
                                    {
                                        soundBank.PlayCue("Move1");
                                        goSelect = goSelectMax - 1;
                                    }
                                }
                            }
                        }

                        //Volume raise function using Left Thumb stick X movement to the right
                        if (gamePadCurrentState.ThumbSticks.Left.X > 0)
                        {
                            if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                            {
                                // Held-stick value changes run only while Y is exactly at rest.
                                // They step once each time optionStickTimer passes 130 ms, about 7
                                // to 8 steps per second, so sweeping a volume from 0 to its
                                // maximum takes roughly 13 s.
                                optionStickTimer = optionStickTimer + elapsedTime;
                                if (optionStickTimer > 130)
                                {
                                    optionStickTimer = 0;
                                    switch (goSelect)
                                    {
                                        //Show timer ON
                                        case 0:
                                            {
                                                GamePublicVariables.showTimer = true;
                                                break;
                                            }

                                        //For SFX - Up
                                        case 1:
                                            {
                                                GamePublicVariables.sfxVolume = GamePublicVariables.sfxVolume + 0.07f;
                                                if (GamePublicVariables.sfxVolume >= 7)
                                                {
                                                    GamePublicVariables.sfxVolume = 7;
                                                }
                                                sfxFadeVolume = GamePublicVariables.sfxVolume;
                                                break;
                                            }

                                        //For Music - Up
                                        case 2:
                                            {
                                                GamePublicVariables.musicVolume = GamePublicVariables.musicVolume + 0.09f;
                                                if (GamePublicVariables.musicVolume >= 9)
                                                {
                                                    GamePublicVariables.musicVolume = 9;
                                                }
                                                musicFadeVolume = GamePublicVariables.musicVolume;
                                                break;
                                            }
                                    }
                                }
                            }
                        }

                        //Volume drop function using Left Thumb stick X to left
                        if (gamePadCurrentState.ThumbSticks.Left.X < 0)
                        {
                            if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                            {
                                // Held-stick left lowers the value on the same 130 ms timer, with
                                // the same clamps at 0 as the D-pad.
                                optionStickTimer = optionStickTimer + elapsedTime;
                                if (optionStickTimer > 130)
                                {
                                    optionStickTimer = 0;
                                    switch (goSelect)
                                    {
                                        //Show timer OFF
                                        case 0:
                                            {
                                                GamePublicVariables.showTimer = false;
                                                break;
                                            }

                                        //SFX slider down
                                        case 1:
                                            {
                                                GamePublicVariables.sfxVolume = GamePublicVariables.sfxVolume - 0.07f;
                                                if (GamePublicVariables.sfxVolume <= 0)
                                                {
                                                    GamePublicVariables.sfxVolume = 0;
                                                }
                                                sfxFadeVolume = GamePublicVariables.sfxVolume;
                                                break;
                                            }

                                        //For music volume 
                                        case 2:
                                            {
                                                GamePublicVariables.musicVolume = GamePublicVariables.musicVolume - 0.09f;
                                                if (GamePublicVariables.musicVolume <= 0)
                                                {
                                                    GamePublicVariables.musicVolume = 0;
                                                }
                                                musicFadeVolume = GamePublicVariables.musicVolume;
                                                break;
                                            }
                                    }
                                }
                            }
                        }

                        //B Button - Press to save the setup and return to the main menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                // saveSetUpComplete is cleared first, so the wait below can only
                                // end on completion of this save. storageDeviceDisconnected is
                                // also cleared before the call, so a true value afterwards refers
                                // to this attempt.
                                GamePublicVariables.saveSetUpComplete = false;

                                //Store data
                                GamePublicVariables.loadFileName = "SETUP";
                                GamePublicVariables.storageDeviceDisconnected = false;
                                SaveGames.SaveSetUp(GamePublicVariables.storageDevice);

                                if (GamePublicVariables.storageDeviceDisconnected == false)
                                {
                                    // The thread spins here until saveSetUpComplete becomes true,
                                    // and Update does not return during the wait.
                                    do
                                    {
                                    } while (GamePublicVariables.saveSetUpComplete == false);
                                }
                                else
                                {
                                    // If the device is lost, the save is dropped and the
                                    // disconnected message is shown, in the same way as the check
                                    // at the top of Update.
                                    ReadInstructionFile(0);
                                    instStart = 0;
                                    instEnd = storyLineNum;
                                    this.currentState = GameState.StateStorageDeviceDisconnected;
                                }
                            }
                        }

                        // This is reached in the same frame straight after the wait above. A
                        // finished save therefore applies both volumes to the audio categories,
                        // restarts the menu music and returns to the main menu at once.
                        if (GamePublicVariables.saveSetUpComplete == true)
                        {
                            GamePublicVariables.saveSetUpComplete = false;
                            musicFadeVolume = GamePublicVariables.musicVolume;
                            sfxFadeVolume = GamePublicVariables.sfxVolume;
                            soundEffectsCategory.SetVolume(GamePublicVariables.sfxVolume);
                            musicCategory.SetVolume(GamePublicVariables.musicVolume);
                            PlayMusic(0);
                            currentState = GameState.StateMainMenuScreen;
                        }
                        
                        break;
                    }

                //This is the setup and load state where the load and save takes place
                case GameState.StateLoadSetUp:
                    {
                        // This state runs in phases across frames, driven by
                        // StorageDeviceSelectorShowed, waitTimer, fileReadComplete and
                        // setUpSearchComplete. The phases are: show the device selector, wait for
                        // it, open the container and search for the setup file, load or create the
                        // file, and leave once a load or save completes. A Guide that is already
                        // open before the selector is shown suspends the game and turns vibration
                        // off.
                        if (Guide.IsVisible == true && StorageDeviceSelectorShowed == false)
                        {
                            suspendStateID = "StateLoadSetUp";
                            GamePad.SetVibration(controllingPlayer, 0, 0);
                            currentState = GameState.StateSuspendGame;
                        }

                        //Cause user to select a storage device from XBox
                        if (Guide.IsVisible == false && StorageDeviceSelectorShowed == false)
                        {
                            // The selector is asynchronous, with SaveGames.SetStorageDevice passed
                            // as the callback. The flag makes sure it is shown once per attempt.
                            // storageDeviceEstablished stays false meanwhile, so the check at the
                            // top of Update does not read the device yet.
                            Guide.BeginShowStorageDeviceSelector(SaveGames.SetStorageDevice, "loadRequest");
                            StorageDeviceSelectorShowed = true;
                            storageDeviceEstablished = false;
                        }

                        //Get storage device and search storage device for existing setup file, if not found make one, if found load up load data to variable memory space
                        if (Guide.IsVisible == false && StorageDeviceSelectorShowed == true)
                        {
                            // After the selector closes, more than 2000 ms must pass before
                            // storageDevice is examined. A null device means none was chosen, so
                            // the selector flag is cleared and StateForceStorageSelection asks the
                            // player to pick one.
                            waitTimer = waitTimer + elapsedTime;
                            if (waitTimer > 2000)
                            {
                                if (GamePublicVariables.storageDevice == null)
                                {
                                    StorageDeviceSelectorShowed = false;
                                    currentState = GameState.StateForceStorageSelection;
                                }
                                else
                                {
                                    // scRestart is set only by StateStorageDeviceDisconnected.
                                    // After a device has been chosen again, the game goes straight
                                    // back to the main menu instead of through the splash screen,
                                    // unless saveFailed is set.
                                    if (scRestart == true && saveFailed == false)
                                    {
                                        scRestart = false;
                                        PlayMusic(0);
                                        currentState = GameState.StateMainMenuScreen;
                                    }

                                    // Once the wait is over and a device exists, this flag is set
                                    // on every frame. The container below is therefore reopened on
                                    // each frame this state lasts.
                                    GamePublicVariables.fileReadComplete = true;
                                }
                            }
                        }

                        //Load setup file from storage device if it exists, otherwise create a new files
                        if (GamePublicVariables.fileReadComplete == true)
                        {
                            storageDeviceEstablished = true;
                            if (GamePublicVariables.storageDevice.IsConnected == true)
                            {
                                //Get container and search files
                                StorageContainer container = GamePublicVariables.storageDevice.OpenContainer("DCypherHighScores");
                                // The container's path is stored, and the setup file is searched
                                // for there. setUpFound, tested further down, is read after this
                                // search. The container is then disposed, and the thread spins
                                // until IsDisposed reports true.
                                GamePublicVariables.savedGamesLocation = container.Path;
                                GamePublicVariables.fileEnum = 0;
                                SaveGames.SearchForSetUpFile(GamePublicVariables.savedGamesLocation);

                                container.Dispose();
                                do
                                {
                                } while (container.IsDisposed == false);
                            }

                            // The completion checks come before the load-or-create block, so they
                            // act on a save or load that finished on an earlier frame. A newly
                            // created setup applies its volumes and goes on to the trial screen or
                            // the second splash screen. setupCreated then lets the main menu
                            // ignore a visible Guide until it closes.
                            if (GamePublicVariables.saveSetUpComplete == true)
                            {
                                GamePublicVariables.saveSetUpComplete = false;
                                musicFadeVolume = GamePublicVariables.musicVolume;
                                sfxFadeVolume = GamePublicVariables.sfxVolume;
                                soundEffectsCategory.SetVolume(GamePublicVariables.sfxVolume);
                                musicCategory.SetVolume(GamePublicVariables.musicVolume);
                                signInComplete = false;

                                //Setup the trial mode
                                if (Guide.IsTrialMode == true)
                                {
                                    // In trial mode, the trial text from file 5 is shown with a
                                    // 15-line window starting at the top.
                                    this.instStart = 0;
                                    this.instEnd = 15;
                                    this.textScrollInd = 0;

                                    ReadInstructionFile(5);
                                    currentState = GameState.StateTrialMode;
                                }
                                else
                                {
                                    //If save to XBox is successful this condition is met and splash screen can load
                                    if (saveFailed == false)
                                    {
                                        // The splash screen is reached only when saveFailed is
                                        // false. Otherwise the game stays in this state.
                                        this.setupCreated = true;
                                        ScrollBackgroundsetUp("Textures\\ScrollMagentaBright", "Textures\\ScrollMagenta", "Textures\\ScrollBlue2", "Textures\\ScrollBluePurple");
                                        PlayMusic(0);
                                        currentState = GameState.StateShowSplashScreen2;
                                    }
                                }
                            }

                            // A loaded setup follows the same path as a created one, but clears
                            // setupCreated. The main menu therefore suspends normally if the Guide
                            // is open.
                            if (GamePublicVariables.loadSetUpComplete == true)
                            {
                                GamePublicVariables.loadSetUpComplete = false;
                                musicFadeVolume = GamePublicVariables.musicVolume;
                                sfxFadeVolume = GamePublicVariables.sfxVolume;
                                soundEffectsCategory.SetVolume(GamePublicVariables.sfxVolume);
                                musicCategory.SetVolume(GamePublicVariables.musicVolume);
                                signInComplete = false;

                                //Setup the trial mode
                                if (Guide.IsTrialMode == true)
                                {
                                    // The trial screen is set up the same way as after a created
                                    // setup: file 5 with a 15-line window.
                                    this.instStart = 0;
                                    this.instEnd = 15;
                                    this.textScrollInd = 0;

                                    ReadInstructionFile(5);
                                    currentState = GameState.StateTrialMode;
                                }
                                else
                                {
                                    //Setup loaded, splash screen can load
                                    ScrollBackgroundsetUp("Textures\\ScrollMagentaBright", "Textures\\ScrollMagenta", "Textures\\ScrollBlue2", "Textures\\ScrollBluePurple");
                                    PlayMusic(0);
                                    setupCreated = false;
                                    currentState = GameState.StateShowSplashScreen2;
                                }
                            }

                            //Load the setup file if found, otherwise create it with defaults
                            if (setUpSearchComplete == false)
                            {
                                // This runs once per search, because setUpSearchComplete is set
                                // after either branch and only StateStorageDeviceDisconnected
                                // clears it. An existing file is loaded with a blocking wait on
                                // loadSetUpComplete. fileReadComplete is cleared here, and the
                                // wait-timer block sets it again on the next frame, which lets the
                                // completion check above pick up the load.
                                if (GamePublicVariables.setUpFound == true)
                                {
                                    //Load the existing setup file
                                    GamePublicVariables.saveSetUpComplete = false;
                                    GamePublicVariables.fileReadComplete = false;
                                    GamePublicVariables.loadSetUpComplete = false;

                                    GamePublicVariables.loadFileName = "SETUP";
                                    GamePublicVariables.storageDeviceDisconnected = false;
                                    SaveGames.LoadSetUp(GamePublicVariables.storageDevice);

                                    if (GamePublicVariables.storageDeviceDisconnected == false)
                                    {
                                        do
                                        {
                                        } while (GamePublicVariables.loadSetUpComplete == false);
                                    }
                                    else
                                    {
                                        // If the device is lost during the load, the disconnected
                                        // message replaces the load, and the search is still
                                        // marked complete.
                                        ReadInstructionFile(0);
                                        instStart = 0;
                                        instEnd = storyLineNum;
                                        currentState = GameState.StateStorageDeviceDisconnected;
                                    }

                                    setUpSearchComplete = true;
                                }
                                else
                                {
                                    //Set file up with persistent default parameters
                                    GamePublicVariables.showTimer = true;
                                    // When no setup file exists, the defaults are: timer shown,
                                    // SFX volume 2 and music volume 6. They are written back with
                                    // a blocking save, and the completion check above handles
                                    // saveSetUpComplete on the next frame.
                                    GamePublicVariables.sfxVolume = 2;
                                    GamePublicVariables.musicVolume = 6;
                                    GamePublicVariables.loadSetUpComplete = false;
                                    GamePublicVariables.saveSetUpComplete = false;
                                    GamePublicVariables.loadFileName = "SETUP";
                                    GamePublicVariables.storageDeviceDisconnected = false;
                                    SaveGames.SaveSetUp(GamePublicVariables.storageDevice);

                                    if (GamePublicVariables.storageDeviceDisconnected == false)
                                    {
                                        do
                                        {
                                        } while (GamePublicVariables.saveSetUpComplete == false);
                                    }
                                    else
                                    {
                                        ReadInstructionFile(0);
                                        instStart = 0;
                                        instEnd = storyLineNum;
                                        currentState = GameState.StateStorageDeviceDisconnected;
                                    }

                                    setUpSearchComplete = true;
                                }
                            }
                        }

                        break;
                    }


                //Purchase has been made, continue with operation if the player purchased the game on XBox
                case GameState.StateJustPurchased:
                    {
                        //This code operates the flashing red and blue colour variations for the relevant menu items
                        scoreTimer = scoreTimer + elapsedTime;

                        //Reset flash timer
                        if (scoreTimer > 9000)
                        {
                            // This uses the same 9000 ms cross-fade as the main menu, so the
                            // purchase message flashes with the same colours.
                            scoreTimer = 0;

                            //Toggle between colours for next round
                            if (scoreColourChange == true)
                            {
                                scoreColourChange = false;
                            }
                            else
                            {
                                scoreColourChange = true;
                            }
                        }

                        //Apply the flashing colours
                        if (scoreColourChange == true)
                        {
                            redAlpha = (byte)(255 - (255 * (scoreTimer / 9000)));
                            blueAlpha = (byte)(255 * (scoreTimer / 9000));
                        }
                        else
                        {
                            blueAlpha = (byte)(255 - (255 * (scoreTimer / 9000)));
                            redAlpha = (byte)(255 * (scoreTimer / 9000));
                        }

                        //Back to main menu with B press
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                // Clearing trialModeWasRunning stops the check at the top of
                                // Update from forcing this state again.
                                this.trialModeWasRunning = false;
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }
                        break;
                    }

                //Instructions selection menu
                case GameState.StateInstructions:
                    {
                        MoveClouds();

                        //Thumb stick Y selection of the instructions menu item
                        if (gamePadCurrentState.ThumbSticks.Left.Y == 0)
                        {
                            tsCounter = 0;
                            menuMoveDown = false;
                            menuMoveUp = false;
                        }
                        else
                        {
                            // This is the same hold-to-repeat scheme as the other menus: one step
                            // at once, then repeats after 400 ms at roughly 100 ms intervals.
                            tsCounter = tsCounter + elapsedTime;
                            if (tsCounter > 400)
                            {
                                tsCounter2 = tsCounter2 + elapsedTime;
                                if (tsCounter2 > 100)
                                {
                                    tsCounter2 = 0;
                                    menuMoveDown = false;
                                    menuMoveUp = false;
                                }
                            }
                        }

                        if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                        {
                            if (menuMoveDown == false)
                            {
                                menuMoveDown = true;
                                // instrSelect wraps over 0..instrSelectMax - 1 and chooses one of
                                // the three texts in the A switch below.
                                instrSelect++;
                                if (instrSelect < instrSelectMax)
                                {
                                    soundBank.PlayCue("Move1");
                                }
                                if (instrSelect > instrSelectMax - 1)
                                {
                                    soundBank.PlayCue("Move1");
                                    instrSelect = 0;
                                }
                            }
                        }

                        if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                        {
                            if (menuMoveUp == false)
                            {
                                menuMoveUp = true;
                                instrSelect--;
                                if (instrSelect > -1)
                                {
                                    soundBank.PlayCue("Move1");
                                }
                                if (instrSelect < 0)
                                {
                                    soundBank.PlayCue("Move1");
                                    // Moving up from 0 wraps to instrSelectMax - 1.
                                    instrSelect = instrSelectMax - 1;
                                }
                            }
                        }

                        //D pad key press Down
                        if (gamePadCurrentState.DPad.Down == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.DPad.Down != ButtonState.Pressed)
                            {
                                instrSelect++;
                                if (instrSelect < instrSelectMax)
                                {
                                    soundBank.PlayCue("Move1");
                                }
                                if (instrSelect > instrSelectMax - 1)
                                {
                                    soundBank.PlayCue("Move1");
                                    instrSelect = 0;
                                }
                            }
                        }

                        //D pad key press Up
                        if (gamePadCurrentState.DPad.Up == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.DPad.Up != ButtonState.Pressed)
                            {
                                instrSelect--;
                                if (instrSelect > -1)
                                {
                                    soundBank.PlayCue("Move1");
                                }
                                if (instrSelect < 0)
                                {
                                    soundBank.PlayCue("Move1");
                                    instrSelect = instrSelectMax - 1;
                                }
                            }
                        }

                        //Press B to exit back to Main menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }

                        //Press A when selecting menu item in instructions to be viewed
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                soundBank.PlayCue("AButtonPress1");
                                switch (instrSelect)
                                {
                                    //Load Instructions text and set screen for Instruction text entitlement
                                    case 0:
                                        {
                                            // Each text is read into the shared instruction lines
                                            // with a 17-line window starting at the top. Files 2,
                                            // 3 and 4 go with the instruction, tutorial 1 and
                                            // tutorial 2 states respectively.
                                            this.instStart = 0;
                                            this.instEnd = 17;
                                            this.textScrollInd = 0;

                                            ReadInstructionFile(2);
                                            currentState = GameState.StateInstructionText;
                                            break;
                                        }

                                    //Load file for tutorial 1
                                    case 1:
                                        {
                                            this.instStart = 0;
                                            this.instEnd = 17;
                                            this.textScrollInd = 0;

                                            ReadInstructionFile(3);
                                            currentState = GameState.StateTutorial1;
                                            break;
                                        }

                                    //Load file for tutorial 2
                                    case 2:
                                        {
                                            this.instStart = 0;
                                            this.instEnd = 17;
                                            this.textScrollInd = 0;

                                            ReadInstructionFile(4);
                                            currentState = GameState.StateTutorial2;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }

                //Instruction text shows here with up to 17 lines on screen, scrolled with the thumb stick
                case GameState.StateInstructionText:
                    {

                        MoveClouds();

                        //Text movement conditions through Thumb stick Y activation via movement up and down, scrolls one line in and one line out, thereby keeping instruction text centred on screen
                        //Movement speed varies with number of lines to be scrolled
                        textScrollTimer = textScrollTimer + elapsedTime;
                        // This is the same windowed scrolling as the in-game help, but with 17
                        // lines. The window moves at most one line every 60 ms while the stick is
                        // held, stays within 0..storyLineNum, and textScrollInd moves by 1 + 17 /
                        // (lines - 17). For example, 34 lines gives a step of 2.
                        if (textScrollTimer > 60)
                        {
                            textScrollTimer = 0;
                            storyLineFloat = storyLineNum;
                            scrollVal = 1 + (17 / (storyLineFloat - 17));
                            if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                            {
                                if (instEnd < storyLineNum)
                                {
                                    textScrollInd = textScrollInd + scrollVal;
                                    instStart++;
                                    instEnd++;
                                }
                            }

                            if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                            {
                                if (instEnd > 17)
                                {
                                    textScrollInd = textScrollInd - scrollVal;
                                    instStart--;
                                    instEnd--;
                                }
                            }
                        }

                        //Return to Instructions menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                // The instruction lines stay loaded. Choosing a text again reloads
                                // its file and resets the window.
                                currentState = GameState.StateInstructions;
                            }
                        }
                        break;
                    }

                //Tutorial 1 state for show tutorial 1 text - Same scrolling controls as above
                case GameState.StateTutorial1:
                    {
                        MoveClouds();

                        //Text movement conditions through Thumb stick Y activation via movement up and down, scrolls one line in and one line out, thereby keeping instruction text centred on screen
                        //Movement speed varies with number of lines to be scrolled
                        textScrollTimer = textScrollTimer + elapsedTime;
                        // This works exactly like StateInstructionText; only the text loaded on
                        // entry differs.
                        if (textScrollTimer > 60)
                        {
                            textScrollTimer = 0;
                            storyLineFloat = storyLineNum;
                            scrollVal = 1 + (17 / (storyLineFloat - 17));
                            if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                            {
                                if (instEnd < storyLineNum)
                                {
                                    textScrollInd = textScrollInd + scrollVal;
                                    instStart++;
                                    instEnd++;
                                }
                            }

                            if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                            {
                                if (instEnd > 17)
                                {
                                    textScrollInd = textScrollInd - scrollVal;
                                    instStart--;
                                    instEnd--;
                                }
                            }
                        }

                        //Return to Instructions menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                currentState = GameState.StateInstructions;
                            }
                        }
                        break;
                    }

                //Tutorial 2 state for show tutorial 2 text - Same scrolling controls as above
                case GameState.StateTutorial2:
                    {
                        MoveClouds();

                        //Text movement conditions through Thumb stick Y activation via movement up and down, scrolls one line in and one line out, thereby keeping instruction text centred on screen
                        //Movement speed varies with number of lines to be scrolled
                        textScrollTimer = textScrollTimer + elapsedTime;
                        // This works exactly like StateInstructionText; only the text loaded on
                        // entry differs.
                        if (textScrollTimer > 60)
                        {
                            textScrollTimer = 0;
                            storyLineFloat = storyLineNum;
                            scrollVal = 1 + (17 / (storyLineFloat - 17));
                            if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                            {
                                if (instEnd < storyLineNum)
                                {
                                    textScrollInd = textScrollInd + scrollVal;
                                    instStart++;
                                    instEnd++;
                                }
                            }

                            if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                            {
                                if (instEnd > 17)
                                {
                                    textScrollInd = textScrollInd - scrollVal;
                                    instStart--;
                                    instEnd--;
                                }
                            }
                        }

                        //Return to Instructions menu
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                currentState = GameState.StateInstructions;
                            }
                        }
                        break;
                    }

                //Roll credits here by entering state from Main menu
                case GameState.StateCredits:
                    {
                        MoveClouds();

                        //B button to return to main menu in any case
                        if (gamePadCurrentState.Buttons.B == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.B != ButtonState.Pressed)
                            {
                                // The credits state only moves the clouds and waits for the B
                                // press edge.
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }
                        break;
                    }

                //Initial screen where the first controller to press Start becomes the controlling player
                case GameState.StateInitialScreen:
                    {

                        //Move the scrolling background lines
                        int i;
                        // Ten background lines drift left each frame by fixed amounts, 0.4 and 1.5
                        // per update, not scaled by elapsed time. A line whose x falls below -720
                        // restarts at 1280 with a new y from RandomBetweenInt(-200, 150).
                        for (i = 0; i < 10; i++)
                        {
                            scrollX[i] = scrollX[i] - 0.4f;
                            scrollAtmosX[i] = scrollAtmosX[i] - 1.5f;

                            //Recirculate lines when they clear left hand screen edge
                            if (scrollX[i] < -720)
                            {
                                scrollX[i] = 1280;
                                scrollY[i] = RandomBetweenInt(-200, 150);
                            }
                        }

                        //Check each controller for a Start button press
                        for (PlayerIndex player = PlayerIndex.One; player <= PlayerIndex.Four; player++)
                        {
                            // All four pads are polled directly here rather than through
                            // gamePadCurrentState, because no controlling player has been chosen
                            // yet. Start is tested as held, not as a press edge. The loop stops at
                            // the first pad found, so the lowest-numbered pad holding Start wins.
                            GamePadState gpController = GamePad.GetState(player);

                            if (gpController.Buttons.Start == ButtonState.Pressed)
                            {
                                //Set up player name as default and select controlling player by referring to this.controllingPlayer
                                playerName = "Guest";
                                this.playerIneligible = false;
                                this.controllingPlayer = player;
                                soundBank.PlayCue("AButtonPress1");

                                // The enum name maps to playerNumIndex 1 to 4, which is used in
                                // the guest name below.
                                switch (this.controllingPlayer.ToString())
                                {
                                    case "One":
                                        {
                                            playerNumIndex = 1;
                                            break;
                                        }

                                    case "Two":
                                        {
                                            playerNumIndex = 2;
                                            break;
                                        }

                                    case "Three":
                                        {
                                            playerNumIndex = 3;
                                            break;
                                        }

                                    case "Four":
                                        {
                                            playerNumIndex = 4;
                                            break;
                                        }
                                }

                                //Return player name with the SignedInGamers function check and store this name
                                SignedInGamer gamer = Gamer.SignedInGamers[this.controllingPlayer];

                                //Adopt the Gamer tag, or take the player as a guest in the event that they are not signed in to Xbox Live
                                if (gamer != null)
                                {
                                    // A signed-in profile supplies its Gamertag. Otherwise the
                                    // name is "Guest-On-Controller" followed by the pad number,
                                    // for example "Guest-On-Controller 2". Both paths clear
                                    // guideWasVisible and go to StateLoadSetUp.
                                    playerName = gamer.Gamertag;
                                    this.guideWasVisible = false;
                                    currentState = GameState.StateLoadSetUp;
                                    break;
                                }
                                else
                                {
                                    playerName = "Guest-On-Controller " + playerNumIndex;
                                    this.guideWasVisible = false;
                                    currentState = GameState.StateLoadSetUp;
                                    break;
                                }
                            }
                        }
                        break;
                    }

                //Trial mode information screen shown when the game is running as a trial
                case GameState.StateTrialMode:
                    {
                        MoveClouds();

                        //Thumb stick scrolling of the trial mode text
                        textScrollTimer = textScrollTimer + elapsedTime;
                        if (textScrollTimer > 60)
                        {
                            textScrollTimer = 0;
                            storyLineFloat = storyLineNum;
                            scrollVal = 1 + (15 / (storyLineFloat - 15));
                            if (gamePadCurrentState.ThumbSticks.Left.Y < 0)
                            {
                                if (instEnd < storyLineNum)
                                {
                                    textScrollInd = textScrollInd + scrollVal;
                                    instStart++;
                                    instEnd++;
                                }
                            }

                            if (gamePadCurrentState.ThumbSticks.Left.Y > 0)
                            {
                                if (instEnd > 15)
                                {
                                    textScrollInd = textScrollInd - scrollVal;
                                    instStart--;
                                    instEnd--;
                                }
                            }
                        }

                        //A button returns to the main menu
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                soundBank.PlayCue("AButtonPress1");
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }
                        break;
                    }

                //Splash screen shown at start up with timed sounds, then moves on to the initial screen
                case GameState.StateShowSplashScreen:
                    {
                        //Play the paws sound once 60ms have elapsed since the start of the splash screen
                        if (this.soloPlayPaws == true && this.splashTimer >= 60)
                        {
                            // Each sound is guarded by a one-shot flag, so it plays once.
                            // splashTimer is advanced only after the checks, so the first frame
                            // tests the value the timer has on entry.
                            this.soloPlayPaws = false;
                            soundBank.PlayCue("paws3");
                        }

                        //Play the bark sound once 2200ms have elapsed since the start of the splash screen
                        if (this.splashTimer > 2200 && this.soloPlayBark == true)
                        {
                            this.soloPlayBark = false;
                            soundBank.PlayCue("SoloBark");
                        }

                        //After 4 seconds change state to the initial screen
                        if (this.splashTimer > 4000 && this.splashSoloShow == true)
                        {
                            // After 4000 ms, the alphas are set to red 0 and blue 255 for the
                            // second splash screen. splashSoloShow stops this transition from
                            // running again.
                            this.splashAlphaTimer = 0;
                            redAlpha = 0;
                            blueAlpha = 255;
                            currentState = GameState.StateInitialScreen;

                            this.splashSoloShow = false;
                        }
                        splashTimer = splashTimer + elapsedTime;
                        break;
                    }

                //Second splash screen shown after the setup has been loaded or created
                case GameState.StateShowSplashScreen2:
                    {
                        //Show main menu after about 9 seconds without any player input from gamepad, same effect as A button below
                        if (this.splashTimer > 9000)
                        {
                            // splashTimer is shared with the first splash screen and nothing in
                            // this state resets it, so the 9000 ms limit counts from its value on
                            // entry.
                            currentState = GameState.StateMainMenuScreen;
                        }
                        splashTimer = splashTimer + elapsedTime;

                        //A button
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                this.splashScreenShow = false;
                                currentState = GameState.StateMainMenuScreen;
                            }
                        }
                        splashAlphaTimer = splashAlphaTimer + elapsedTime;
                        // Red fades in and blue fades out over 5000 ms of splashAlphaTimer. At
                        // 2500 ms, red = (byte)127.5 = 127 and blue = 127.
                        redAlpha = (byte)(255 * (splashAlphaTimer / 5000));
                        blueAlpha = (byte)(255 - (255 * (splashAlphaTimer / 5000)));
                        break;
                    }

                //StateSuspendGame - Game suspended while the Guide is visible, returns to the state it came from
                case GameState.StateSuspendGame:
                    {
                        MoveClouds();

                        //Flashing stop request message on Screen**
                        scoreTimer = scoreTimer + elapsedTime;

                        //Reset flash timer
                        if (scoreTimer > 5000)
                        {
                            // This is the same cross-fade as the menus, but with a 5000 ms round,
                            // so the suspend message flashes faster.
                            scoreTimer = 0;

                            //Toggle between colours for next round
                            if (scoreColourChange == true)
                            {
                                scoreColourChange = false;
                            }
                            else
                            {
                                scoreColourChange = true;
                            }
                        }

                        //Apply the flashing colours
                        if (scoreColourChange == true)
                        {
                            redAlpha = (byte)(255 - (255 * (scoreTimer / 5000)));
                            blueAlpha = (byte)(255 * (scoreTimer / 5000));
                        }
                        else
                        {
                            blueAlpha = (byte)(255 - (255 * (scoreTimer / 5000)));
                            redAlpha = (byte)(255 * (scoreTimer / 5000));
                        }

                        //A button is pressed to return to the suspended state
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                // setupCreated is cleared, so returning to the main menu while the
                                // Guide is still open suspends the game again. suspendStateID
                                // holds one of these four names, set by the states that can
                                // suspend. The menu states restart music 0, while play and setup
                                // resume without changing it.
                                this.setupCreated = false;
                                switch (suspendStateID)
                                {
                                    case "StateLoadSetUp":
                                        {
                                            currentState = GameState.StateLoadSetUp;
                                            break;
                                        }

                                    case "StateMainMenuScreen":
                                        {
                                            PlayMusic(0);
                                            currentState = GameState.StateMainMenuScreen;
                                            break;
                                        }

                                    case "StateGameModeStart":
                                        {
                                            PlayMusic(0);
                                            currentState = GameState.StateGameModeStart;
                                            break;
                                        }

                                    case "StateGamePlaying":
                                        {
                                            currentState = GameState.StateGamePlaying;
                                            break;
                                        }
                                }
                            }
                        }
                        break;
                    }

                //StateForceStorageSelection applies when the device selector is ignored and no storage device is chosen and the game is potentially to be unusable so this is addressed 
                //here in this state
                case GameState.StateForceStorageSelection:
                    {
                        MoveClouds();

                        //Flashing stop request message on Screen**
                        scoreTimer = scoreTimer + elapsedTime;

                        //Reset flash timer
                        if (scoreTimer > 5000)
                        {
                            scoreTimer = 0;

                            //Toggle between colours for next round
                            if (scoreColourChange == true)
                            {
                                scoreColourChange = false;
                            }
                            else
                            {
                                scoreColourChange = true;
                            }
                        }

                        //Apply the flashing colours
                        if (scoreColourChange == true)
                        {
                            redAlpha = (byte)(255 - (255 * (scoreTimer / 5000)));
                            blueAlpha = (byte)(255 * (scoreTimer / 5000));
                        }
                        else
                        {
                            blueAlpha = (byte)(255 - (255 * (scoreTimer / 5000)));
                            redAlpha = (byte)(255 * (scoreTimer / 5000));
                        }

                        //A button is pressed to return to storage device selection
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                // waitTimer is reset, so the next device check waits the full 2000
                                // ms again. StorageDeviceSelectorShowed was already cleared before
                                // this state was entered, so StateLoadSetUp shows the selector
                                // afresh.
                                this.waitTimer = 0;
                                currentState = GameState.StateLoadSetUp;
                            }
                        }
                        break;
                    }

                //StateStorageDeviceDisconnected applies when the storage device has been disconnected
                //and the game has to select a storage device again
                case GameState.StateStorageDeviceDisconnected:
                    {
                        //Reset game storage setup so that the storage device is selected again
                        if (gamePadCurrentState.Buttons.A == ButtonState.Pressed)
                        {
                            if (gamePadPreviousState.Buttons.A != ButtonState.Pressed)
                            {
                                // Every flag the setup phases use is reset, so StateLoadSetUp
                                // starts again from showing the device selector. scRestart makes
                                // it return straight to the main menu once a device is chosen.
                                // Clearing storageDeviceEstablished stops the check at the top of
                                // Update, which would otherwise read the null device.
                                GamePublicVariables.setUpFound = false;
                                this.setUpSearchComplete = false;

                                GamePublicVariables.storageDevice = null;
                                GamePublicVariables.fileReadComplete = false;
                                this.waitTimer = 0;
                                this.StorageDeviceSelectorShowed = false;
                                this.scRestart = true;
                                this.storageDeviceEstablished = false;

                                currentState = GameState.StateLoadSetUp;
                            }
                        }
                        break;
                    }
            }

            //Update the gamepad previous state after current cycle completes
            this.gamePadPreviousState = this.gamePadCurrentState;

            // The pad state is stored just before this call, after every branch has run, which is
            // what lets the press-edge tests throughout work. base.Update then lets the framework
            // update any registered game components.
            base.Update(gameTime);
        }

    }
}
