/*
 * Renders one frame for whichever screen the game's state machine is on: a switch on currentState
 * picks a screen, and most branches clear the device, open one alpha-blended, deferred sprite
 * batch, draw the ten scrolling background tiles, panels, text and controller prompts, then end
 * the batch. The playing screen works differently: it draws its 2D board in one batch, ends it,
 * turns depth buffering on and alpha blending off, draws the 3D spheres and pegs through
 * DrawGameObject, and then opens a second batch for overlay text. The board arrays, menu
 * selections, flags, timers and scroll counters it reads are fields shared with the rest of the
 * partial class. Draw also writes some of them: menuMainText[0], helpShow, placeholder high-score
 * names and currentState. base.Draw runs after the switch whatever the state.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO;
#endregion

namespace DCypher
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
    /// <summary>
    /// XNA calls this override once per frame after Update, so every value drawn here reflects the
    /// latest Update pass, and any field written here is seen by the next Update.
    /// </summary>
    protected override void Draw(GameTime gameTime)
    {
    		// There is no default case, so a state without a case draws nothing here; base.Draw
    		// still runs below.
    		switch (currentState)
    		{
    		  	case GameState.StateMainMenuScreen:
    		  		GraphicsDevice.Clear(Color.Black);
					// Deferred sorting draws sprites in call order, so each later call appears on
					// top of earlier ones. SaveStateMode.None means End does not put back the
					// device state that Begin changed.
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					 // The tint takes its red and blue from redAlpha and blueAlpha, so the
					 // banner's colour follows those fields as they change elsewhere; alpha 60
					 // keeps it faint.
					 spriteBatch.Draw(splashStart3, new Rectangle(340,100,600,70), new Color(redAlpha,40,blueAlpha,60));	
			
					// The ten tiles are drawn at the positions held in scrollX/scrollY, which are
					// moved elsewhere. Because the batch is deferred, these tiles cover the banner
					// wherever the two overlap.
					for (int i = 0; i < 10; i++)
					{
			
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}
				
			  		 // A black tint at alpha 60 darkens a panel behind the menu items so the text
			  		 // stays readable over the moving tiles.
			  		 spriteBatch.Draw(modeBox, new Rectangle(320, 280, 640 , 300 ), new Color(0,0,0,60));
			  
					// Guide.IsTrialMode reports the Xbox trial licence. In trial mode a purchase
					// notice is shown and the first menu label is renamed.
					if (Guide.IsTrialMode)
				    {
						// When playerIneligible is set, the Y-button purchase prompt is replaced
						// by three lines explaining that the signed-in profile cannot buy.
						if (playerIneligible)
						{
							 spriteBatch.DrawString(fontMont20, "Some menu options are not available in TRIAL MODE", new Vector2(340, 570), Color.Cyan);
							 spriteBatch.DrawString(fontMont20, "Signed In Player Not Eligible To Purchase.", new Vector2(410, 600), Color.Cyan);
							 spriteBatch.DrawString(fontMont20, "Please sign in with an XBox Live account to purchase", new Vector2(344, 630), Color.Cyan);
						}
							else
						{
				  			spriteBatch.Draw(yButton, new Rectangle(480,  625 , 30 , 30), Color.White);
					  		spriteBatch.DrawString(fontMont20, "Some menu options are not available in TRIAL MODE", new Vector2(340, 585), Color.Cyan);
					  		spriteBatch.DrawString(fontMont20, "To Purchase Full Game", new Vector2(520, 620), Color.Cyan);
						}
						// Draw rewrites the first menu label every frame, so it switches to the
						// full-game label on the first frame after trial mode ends.
						menuMainText[0] = "Play Trial Game";
				    }
				    else
				    {  
						menuMainText[0] = "Play Game";
				    }
				
				    // Items that are not selected are drawn in the smaller font, centred on x 640
				    // with an estimate of 18 px per character. For example, "Play Game" has 9
				    // characters: 9*18/2 = 81, so x = 559. The selected item is skipped here so it
				    // is not drawn twice.
				    for (int i = 0; i < GameConstants.MainMenuMaxMenus; i++)
				    {
				    	if (MenuMainOption != i)
				    	{
				    		drawPos = 640 - (menuMainText[i].Length * 18) / 2;
				       		spriteBatch.DrawString(fontPeri24, menuMainText[i], new Vector2(drawPos, menuMainYPos[i]), Color.Cyan);
				    	}
				    }
				
				    // The selected item uses the larger red font, with an estimate of 24 px per
				    // character, and sits 5 px higher. "Play Game" gives 640 - 216/2 = 532.
				    drawPos = 640 - (menuMainText[MenuMainOption].Length * 24) / 2;
				    spriteBatch.DrawString(fontPeri30, menuMainText[MenuMainOption], new Vector2(drawPos, menuMainYPos[MenuMainOption]-5), Color.Red);
			
				    // Length * 18 / 2 evaluates as (Length*18)/2. With a 5-character player name
				    // the string is 18 characters, so x = 640 - 162 = 478.
				    drawPos = 640 - ("Code Breaker " + playerName).Length * 18 /2;
				    spriteBatch.DrawString(fontPeri24, "Code Breaker " + playerName, new Vector2(drawPos, 210 ), Color.Red);
			
				    spriteBatch.End();
		  			break;
		
		  	// The game-type menu uses the same layout pattern as the main menu, with its own
		  	// option list and positions.
		  	case GameState.StateGameModeStart:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}	
			  		 spriteBatch.Draw(modeBox, new Rectangle(320, 220, 640 , 300 ), new Color(0,0,0,60));

			
					// Options that are not selected are centred with an estimate of 19 px per
					// character; the selected one is skipped and drawn below.
					for (int i = 0; i < GameConstants.ModeMenuMax; i++)
				    {
				    	if (MenuModeOption != i)
				    	{
				    		drawPos = 640 - (menuModeText[i].Length * 19) / 2;
				       		spriteBatch.DrawString(fontPeri24, menuModeText[i], new Vector2(drawPos, menuModeYPos[i]), Color.Cyan);
				    	}
				    }
			
				    // The highlighted option uses 25 px per character and is drawn 5 px higher, in
				    // red and the larger font.
				    drawPos = 640 - (menuModeText[MenuModeOption].Length *25) / 2;
				    spriteBatch.DrawString(fontPeri30, menuModeText[MenuModeOption], new Vector2(drawPos, menuModeYPos[MenuModeOption]-5), Color.Red);

			
				    
				    spriteBatch.DrawString(fontPeri30, "Choose Game Type", new Vector2(440, 140), Color.Crimson);
						
				    // The first line of the rule text is shared by all modes. The switch adds the
				    // second line for modes 0–3; any other MenuModeOption shows only the first
				    // line.
				    spriteBatch.DrawString(fontMiram18, "The 4 colour code will generated from", new Vector2(450, 540), Color.Cyan);
				    switch (MenuModeOption)
				    {
				        case 0:
				        	spriteBatch.DrawString(fontMiram18, "4 colours, none of the colours will be duplicated.", new Vector2(400, 565), Color.Cyan);
				            break;
				 
				        case 1:
				        	spriteBatch.DrawString(fontMiram18, "6 possible colours, none of the colours will be duplicated.", new Vector2(370, 565), Color.Cyan);
				            break;
				
				      	case 2:
				        	spriteBatch.DrawString(fontMiram18, "4 colours, one of the colours may be duplicated.", new Vector2(400, 565), Color.Cyan);
				            break;
				        
				        case 3:
				        	spriteBatch.DrawString(fontMiram18, "6 possible colours, one of the colours may be duplicated.", new Vector2(370, 565), Color.Cyan);
				            break;
				    }
					// The footer bar at alpha 70 sits behind the A/B prompts drawn over it.
					spriteBatch.Draw(interfaceBox, new Rectangle(130, 605, 1020 , 37 ), new Color(255, 255, 255, 70));
				    spriteBatch.Draw(aButton, new Rectangle(410,  615 , 25 , 25), new Color(255, 255, 255, 255));
				    spriteBatch.Draw(bButton, new Rectangle(620, 615 , 25 , 25), new Color(255, 255, 255, 255));
				    spriteBatch.DrawString(fontMiram18, "Return To Main Menu", new Vector2(660, 610), Color.Cyan);
				    spriteBatch.DrawString(fontMiram18, "Select Option", new Vector2(460, 610), Color.Cyan);
				    
				    spriteBatch.End();    
				    
		  			break;

		  	// The playing screen: a 2D pass for the board and text, then a 3D pass for spheres and
		  	// pegs, then a second 2D pass for prompts over the current row.
		  	case GameState.StateGamePlaying:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				// Here the tiles are drawn 920 px tall instead of the 620 used by the menu
		  				// screens.
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 920 ),Color.White);
					}	
		  				
					spriteBatch.Draw(interfaceBox, new Rectangle(130, 55, 1020 , 37 ), new Color(255, 255, 255, 70));
					 
					// The mode caption is shown only while the game is still running and help is
					// hidden, because the help and result panels use the same screen space.
					if (helpShow == false && codeCracked == false && gameFailed == false)
					{
						// If MenuModeOption is outside 0–3, strCodeType1 keeps whatever text it
						// last held.
						switch (MenuModeOption)
			    			{
			        		case 0:
			            		strCodeType1 = "Code Selected From 4 Colours - No Duplicate Colours";
			            		break;
			
			        		case 1:
			           			strCodeType1 = "Code Selected From 6 Colours - No Duplicate Colours";
			            		break;
			                
			        		case 2:
			            		strCodeType1 = "Code Selected From 4 Colours - One Colour May Be Duplicated";
			            		break;
			
			        		case 3:
			            		strCodeType1 = "Code Selected From 6 Colours - One Colour May Be Duplicated";
			            		break;
			    		}
				    	// The caption is centred with an estimate of 12 px per character. The
				    	// first caption has 51 characters: 51*12/2 = 306, so x = 334.
				    	drawPos = 640 - (strCodeType1.Length * 12 )/2;
				    	spriteBatch.DrawString(fontMont20, strCodeType1, new Vector2(drawPos, 60), Color.Cyan);
					}
					// The board is drawn faint at alpha 80. The same texture is then stretched
					// into ten opaque 1-px rules, 45 px apart from y 147 to y 552, that separate
					// the guess rows.
					spriteBatch.Draw(playBoard, new Rectangle(480, 100, 320 , 500 ), new Color(255, 255, 255, 80));
					for (int i = 0; i < 10; i++)
					{
						spriteBatch.Draw(playBoard, new Rectangle(484, 147 + i * 45, 314 , 1 ), new Color(255,255,255,255));
					}
					// Once the code is cracked, help is forced off. The result panel further down
					// needs helpShow to be false, so without this the score and high scores could
					// stay hidden behind help.
					if (codeCracked)
					{
						helpShow = false;
					}
		
				
					// The help panel shows only during active play: not after cracking and not
					// while a row is awaiting confirmation (stateSwitch).
					if (helpShow && !codeCracked && !stateSwitch)
					{	
						spriteBatch.DrawString(fontMiram18, "Hide Help", new Vector2(190, 610), Color.Cyan);
					
						spriteBatch.Draw(scrollBar, new Rectangle(1170, 60, 20 , 510 ), new Color(255,255,255,255));

						// The counter starts at -1 so the first visible line,
						// instructionLine[instStart], lands at y 70. Each further line is 27 px
						// lower, and instEnd is exclusive.
						instLineCounter = -1;
						for (int i = instStart; i < instEnd; i++)
						{
							instLineCounter = instLineCounter + 1;
							spriteBatch.DrawString(fontMont20, instructionLine[i], new Vector2(825, 70 + instLineCounter * 27), Color.White);
						}
						// The float copy keeps textScrollInd/storyLineNum fractional. The marker
						// then runs from y 60 over 500 px; for example, 10 of 40 lines scrolled
						// gives 60 + 0.25*500 = 185.
						storyLineFloat = storyLineNum;
						scrollPos = 60.0f + textScrollInd/storyLineFloat * 500;
						spriteBatch.Draw(scrollMarker, new Rectangle(1170, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));
						spriteBatch.Draw(scrollMarker, new Rectangle(1170, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));

						
	
						spriteBatch.Draw(thumbStickRight, new Rectangle(825, 563, 40 , 40 ), new Color(255,255,255,255));
						spriteBatch.DrawString(fontKoot14, "Right Thumbstick to Scroll Text", new Vector2(875, 573), Color.Cyan);
					}
					else if (!codeCracked && !stateSwitch)
					{
						spriteBatch.DrawString(fontMiram18, "Help", new Vector2(190, 610), Color.Cyan);                       
					}

					// The selection frame goes round the current cell only while a row is left to
					// fill. sphereNumberMax 3 gets the 70-px frame; any other value gets a 106-px
					// frame that reaches further above the cell.
					if (playerY < 10 && !codeCracked && !stateSwitch)
					{
						if (sphereNumberMax == 3)
						{
							spriteBatch.Draw(selectBox, new Rectangle(playerBoardPosX[playerX] - 29, playerBoardPosY[playerY] - 18, 91 , 70 ), new Color(255,255,255,255));
						}
						else
						{
							spriteBatch.Draw(selectBox, new Rectangle(playerBoardPosX[playerX] - 29, playerBoardPosY[playerY] - 47, 91 , 106 ), new Color(255,255,255,255));
						}
					}

					// Column headers for the two peg groups: the left boxes hold
					// correct-colour-correct-position pegs and the right boxes hold
					// correct-colour-wrong-position pegs.
					spriteBatch.DrawString(fontMiram18, "Correct Colour      Correct Colour", new Vector2(138, 90), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "Correct Position    Wrong Position", new Vector2(133, 115), Color.Cyan);
					// i1 is not used inside the loop, so each of the twenty result boxes is drawn
					// four times. Four layers at alpha 20 give a denser panel than a single layer.
					for (int i1 = 0; i1 < 4; i1++)
					{
						for (int i2 = 0; i2 < 10; i2++)
						{
							spriteBatch.Draw(resultBox, new Rectangle(130, playerBoardPosY[i2], 170 , 40 ), new Color(255, 255, 255, 20));
							spriteBatch.Draw(resultBox, new Rectangle(305, playerBoardPosY[i2], 170 , 40 ), new Color(255, 255, 255, 20));
						}
					}

					spriteBatch.Draw(interfaceBox, new Rectangle(130, 605, 1020 , 37 ), new Color(255, 255, 255, 70));
					// The Y (help) icon is hidden once the code is cracked or while a row is
					// awaiting confirmation; the help text label is handled above.
					if (!codeCracked && !stateSwitch)
					{
						spriteBatch.Draw(yButton, new Rectangle(150, 615, 25 , 25), new Color(255,255,255,255));
					}
					// The remaining footer prompts are hidden while a row is awaiting
					// confirmation, when the confirm overlay takes over.
					if (!stateSwitch)
					{
						spriteBatch.Draw(bButton, new Rectangle(985, 615, 25 , 25), new Color(255,255,255,255));
						spriteBatch.DrawString(fontMiram18, "Main Menu", new Vector2(1025, 610), Color.Cyan);
						spriteBatch.Draw(xButton, new Rectangle(330, 615, 25 , 25), new Color(255,255,255,255));
						// The label changes once clueNumberGiven exceeds 1. Counts of 0 or 1 still
						// offer a clue, which allows two clues per game.
						if (clueNumberGiven > 1)
						{
							spriteBatch.DrawString(fontMiram18, "No More Clues!", new Vector2(370, 610), Color.Cyan);
						}
						else
						{
							spriteBatch.DrawString(fontMiram18, "Give Me A Clue", new Vector2(370, 610), Color.Cyan);
						}
						// The leading spaces in the label leave room for the up/down icon drawn at
						// x 592, just past the string's start at 590. The Clear Cell label uses
						// the same trick for the shoulder button.
						spriteBatch.Draw(thumbStickLeft, new Rectangle(550, 610, 35 , 35 ), new Color(255,255,255,255));
						spriteBatch.DrawString(fontMiram18, "      Change Colours", new Vector2(590, 610), Color.Cyan);
						spriteBatch.Draw(cypherUpDown, new Rectangle(592, 613, 25 , 25 ), new Color(255,255,255,255));
						spriteBatch.Draw(rightShoulder, new Rectangle(800, 612, 60 , 27 ), new Color(255,255,255,255));
						spriteBatch.DrawString(fontMiram18, "            Clear Cell", new Vector2(802, 610), Color.Cyan);
					}

					// The running timer respects the showTimer option and is hidden while help is
					// open.
					if (helpShow == false && GamePublicVariables.showTimer)
					{
						spriteBatch.DrawString(fontMont20, "Elapsed Time:        :        :", new Vector2(840, 110), Color.Cyan);
						spriteBatch.DrawString(fontMont20, strHour, new Vector2(1010, 110), Color.Cyan);
						spriteBatch.DrawString(fontMont20, strMinute, new Vector2(1060, 110), Color.Cyan);
						spriteBatch.DrawString(fontMont20, strSecond, new Vector2(1115, 110), Color.Cyan);
					}

					// gameFailed is not combined with codeCracked here, so the failure message is
					// drawn whenever the flag is set.
					if (gameFailed)
					{
						spriteBatch.DrawString(fontMont20, "Failed To Break Code", new Vector2(840, 150), Color.Cyan);
						spriteBatch.DrawString(fontMont20, "Press B to Start a New Game", new Vector2(840, 170), Color.Cyan);
					}

					// After a crack the elapsed time is shown even when the showTimer option is
					// off, because this block does not check it.
					if (codeCracked && helpShow == false)
					{
						spriteBatch.DrawString(fontMont20, "Elapsed Time:        :        :", new Vector2(840, 110), Color.Cyan);
						spriteBatch.DrawString(fontMont20, strHour, new Vector2(1010, 110), Color.Cyan);
						spriteBatch.DrawString(fontMont20, strMinute, new Vector2(1060, 110), Color.Cyan);
						spriteBatch.DrawString(fontMont20, strSecond, new Vector2(1115, 110), Color.Cyan);
						// A score of 0 means none was awarded; the smaller note explains that
						// scoring starts from the second attempt.
						if (GamePublicVariables.score > 0)
						{
							spriteBatch.DrawString(fontMont20, "Score:", new Vector2(930, 140), Color.Cyan);
							spriteBatch.DrawString(fontMont20, GamePublicVariables.score.ToString(), new Vector2(1010, 140), Color.Cyan);
						}
						else
						{
							spriteBatch.DrawString(fontKoot14, "Score only awarded after second attempt.", new Vector2(830, 150), Color.Cyan);
						}

						// The high-score table appears only in the full game; trial players get
						// instructions for starting a new code instead.
						if (!Guide.IsTrialMode)
						{
							spriteBatch.Draw(playBoard, new Rectangle(820, 180, 380 , 420 ), new Color(255, 255, 255, 80));
							spriteBatch.DrawString(fontMont20, "HIGH SCORES", new Vector2(920, 190), new Color(scoreAlphaRed, scoreAlphaCyan, scoreAlphaCyan, 255));
							for (int i = 0; i < 10; i++)
							{
								// Null entries are replaced in the shared
								// GamePublicVariables.playerID array itself, so after this frame
								// any other code reading it sees "---" instead of null.
								if (GamePublicVariables.playerID[i] == null)
								{
									GamePublicVariables.playerID[i] = "---";
								}
								spriteBatch.DrawString(fontMiram18, GamePublicVariables.playerID[i], new Vector2(850, 230 + i * 37), Color.Cyan);
								// Scores are right-aligned at x 1170 with an estimate of 13 px per
								// digit; a 4-digit score starts at 1170 - 52 = 1118.
								drawPos = 1170 - GamePublicVariables.highScore[i].ToString().Length * 13;
								spriteBatch.DrawString(fontMiram18, GamePublicVariables.highScore[i].ToString(), new Vector2(drawPos, 230 + i * 37), Color.Cyan);
							}
						}
						else
						{
							spriteBatch.DrawString(fontMont20, "Press B and return to Main", new Vector2(840, 200), Color.Cyan);
							spriteBatch.DrawString(fontMont20, "Menu. A new code will be", new Vector2(840, 230), Color.Cyan);
							spriteBatch.DrawString(fontMont20, "produced when you select", new Vector2(840, 260), Color.Cyan);
							spriteBatch.DrawString(fontMont20, "'Play Trial Game' again.", new Vector2(840, 290), Color.Cyan);
						}
					}

					// The sprite batch must end before 3D drawing so its queued sprites are
					// flushed first.
					spriteBatch.End();

					// SpriteBatch.Begin turns depth buffering off and alpha blending on. Because
					// SaveStateMode.None does not restore them at End, they are set back here for
					// the 3D spheres.
					GraphicsDevice.RenderState.DepthBufferEnable = true;
					GraphicsDevice.RenderState.AlphaBlendEnable = false;

					// The code row sits at y 540 with four slots at x -215, -75, 65 and 205. After
					// a crack, the real spheres 0–3 are shown.
					if (codeCracked)
					{
						for (int i = 0; i < 4; i++)
						{
							AICodeColourSphere[i].position = new Vector3(-215 + i * 140, 540, 0);
							DrawGameObject(AICodeColourSphere[i]);
						}
					}
					else
					{
						for (int i = 0; i < 4; i++)
						{
							// Before a crack, the one placeholder object AICodeColourSphere[6] is
							// moved and drawn at every slot. This works because DrawGameObject is
							// called right after each position change.
							AICodeColourSphere[6].position = new Vector3(-215 + i * 140, 540, 0);
							DrawGameObject(AICodeColourSphere[6]);
							if (clueGiven)
							{
								// Each of the first clueNumberGiven entries of cluePosition names
								// a revealed slot; when it matches slot i, the real sphere for
								// that slot is drawn at the same spot.
								for (int i2 = 0; i2 < clueNumberGiven; i2++)
								{
									if (cluePosition[i2] == i)
									{
										AICodeColourSphere[i].position = new Vector3(-215 + i * 140, 540, 0);
										DrawGameObject(AICodeColourSphere[i]);
									}
								}
							}
						}
					}

					// When playerY reaches 10 (every row used), the real code is also drawn,
					// whether or not it was cracked.
					if (playerY == 10)
					{
						for (int i = 0; i < 4; i++)
						{
							AICodeColourSphere[i].position = new Vector3(-215 + i * 140, 540, 0);
							DrawGameObject(AICodeColourSphere[i]);
						}
					}

					// colourObjectSelected holds 4 columns by 10 rows, and -99 marks an empty
					// cell. Any other value indexes StaticColourSphere, and that one object per
					// colour is moved to every cell that uses it.
					for (int i1 = 0; i1 < 4; i1++)
					{
						for (int i2 = 0; i2 < 10; i2++)
						{
							if (colourObjectSelected[i1, i2] != -99)
							{
								StaticColourSphere[colourObjectSelected[i1, i2]].position = new Vector3(colourObjectPositionX[i1], colourObjectPositionY[i2], 0);
								DrawGameObject(StaticColourSphere[colourObjectSelected[i1, i2]]);
							}
						}
					}

					// For each row, two x cursors restart, and each peg moves its cursor 90 units
					// before being drawn. Result codes {0,1,0,-99} give position pegs at -1110 and
					// -1020 and one colour peg at -715. Pegs pack left whatever slot they came
					// from.
					for (int i = 0; i < 10; i++)
					{
						codeResCCAdjX = -1200.0f;
						codeResCAdjX = -805.0f;
						for (int i2 = 0; i2 < 4; i2++)
						{
							if (resultCode[i2, i] != -99)
							{
								if (resultCode[i2, i] == 0)
								{
									codeResCCAdjX = codeResCCAdjX + 90.0f;
									CorrectColourPosition.position = new Vector3(codeResCCAdjX, codeResultPosY[i], 0);
									DrawGameObject(CorrectColourPosition);
								}
								if (resultCode[i2, i] == 1)
								{
									codeResCAdjX = codeResCAdjX + 90.0f;
									CorrectColour.position = new Vector3(codeResCAdjX, codeResultPosY[i], 0);
									DrawGameObject(CorrectColour);
								}
							}
						}
					}

					// While a row is being edited, the colour column beside the current cell is
					// drawn after MiniMap, still inside the 3D pass.
					if (playerY < 10 && !codeCracked && !stateSwitch)
					{
						MiniMap();
						// With sphereNumberMax 3, three DisplaySeqSphere entries are placed at
						// -33, +33 and +53 from the cell. The guard only checks that c1 lies in
						// 0–3.
						if (sphereNumberMax == 3 && c1 > -1 && c1 < 4)
						{
							DisplaySeqSphere[c0].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] - 33.0f, 0);
							DrawGameObject(DisplaySeqSphere[c0]);
							DisplaySeqSphere[c2].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] + 33.0f, 0);
							DrawGameObject(DisplaySeqSphere[c2]);
							DisplaySeqSphere[c3].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] + 53.0f, 0);
							DrawGameObject(DisplaySeqSphere[c3]);
						}
						// With sphereNumberMax 5, five entries are placed at -33, -8, +56, +81 and
						// +106. The guard only checks that c2 lies in 0–5.
						if (sphereNumberMax == 5 && c2 > -1 && c2 < 6)
						{
							DisplaySeqSphere[c0].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] - 33.0f, 0);
							DrawGameObject(DisplaySeqSphere[c0]);
							DisplaySeqSphere[c1].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] - 8.0f, 0);
							DrawGameObject(DisplaySeqSphere[c1]);
							DisplaySeqSphere[c3].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] + 56.0f, 0);
							DrawGameObject(DisplaySeqSphere[c3]);
							DisplaySeqSphere[c4].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] + 81.0f, 0);
							DrawGameObject(DisplaySeqSphere[c4]);
							DisplaySeqSphere[c5].position = new Vector3(colourObjectPositionX[playerX] - 70.0f, colourObjectPositionY[playerY] + 106.0f, 0);
							DrawGameObject(DisplaySeqSphere[c5]);
						}
					}
		
					// A second sprite batch draws the overlays for the current row. Its Begin
					// changes the render state again for 2D.
					if (playerY < 10)
					{
						spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
		        
						if (!codeCracked)
						{
							// The spaced "CODE" label sits over the hidden code row and is removed
							// once the code is cracked.
							spriteBatch.DrawString(fontKoot14, "C        O        D        E", new Vector2(542, 112), Color.Red);
							if (!stateSwitch)
							{
								// The up/down arrow sits 19 px below the cell top for
								// sphereNumberMax 3 and 5 px below it otherwise, matching the two
								// frame sizes.
								if (sphereNumberMax == 3)
								{
									spriteBatch.Draw(cypherUpDown, new Rectangle(playerBoardPosX[playerX] - 13, playerBoardPosY[playerY] + 19, 22 , 12 ), new Color(255,255,255,255));
								}
						 	 	else
								{
									spriteBatch.Draw(cypherUpDown, new Rectangle(playerBoardPosX[playerX] - 13, playerBoardPosY[playerY] + 5 , 22 , 12 ), new Color(255,255,255,255));
 								}
							}
				    		// The row counts as complete only if none of its four cells is -99;
				    		// the loop stops at the first empty cell.
				    		lineComplete = true;        
				    		for (int i2 = 0; i2 < 4; i2++)
				    		{    
				      			if(colourObjectSelected[i2, playerY] == -99)
				      			{
				        			lineComplete = false;
									break;
				      			}
				    		}
							// DuplicateCheck is called only for a complete row. For an incomplete
							// row the two duplicateProblem flags are not updated here, so the
							// messages below use whatever values they already hold.
							if (lineComplete)
							{
								DuplicateCheck(sphereNumberMax);
							}
				    		// The submit prompt needs a full row and neither duplicate flag set;
				    		// otherwise only the matching duplicate message appears.
				    		if (lineComplete && duplicateProblem1 == false && duplicateProblem2 == false)
				    		{
								spriteBatch.Draw(resultBox, new Rectangle(840, playerBoardPosY[playerY] - 5, 280, 50 ), new Color(255, 255, 255, 215));
					  			spriteBatch.DrawString(fontMont20, "To Submit Code", new Vector2(900, playerBoardPosY[playerY] + 5), Color.Cyan);
				      			spriteBatch.Draw(aButton, new Rectangle(865, playerBoardPosY[playerY] + 10, 25, 25), new Color(255,255,255,255));
				    		}
				    		if (duplicateProblem1)
				    		{
								spriteBatch.Draw(resultBox, new Rectangle(820, playerBoardPosY[playerY] - 5, 350, 50 ), new Color(255, 255, 255, 215));
								spriteBatch.DrawString(fontKoot14, "Duplicate Colours Not Used In Code", new Vector2(840, playerBoardPosY[playerY] + 9), Color.Cyan);
				    		}
				    		// The second duplicate rule needs three lines, so its box is taller
				    		// and starts 10 px higher than the others.
				    		if (duplicateProblem2)
				    		{
						 		spriteBatch.Draw(resultBox, new Rectangle(820, playerBoardPosY[playerY] - 10, 370, 65 ), new Color(255, 255, 255, 215));
								spriteBatch.DrawString(fontKoot14, "Only one colour may be duplicated. If", new Vector2(840, playerBoardPosY[playerY] - 9), Color.Cyan);
								spriteBatch.DrawString(fontKoot14, "duplication occurs, that colour may", new Vector2(840, playerBoardPosY[playerY] + 11), Color.Cyan);
								spriteBatch.DrawString(fontKoot14, "only appear twice in the entire code", new Vector2(840, playerBoardPosY[playerY] + 29), Color.Cyan);
				    		}
						}
						
						spriteBatch.End();
						
						// The move to the confirm screen happens inside Draw, after this frame's
						// row overlay has been drawn. It is only reached while playerY < 10, and
						// the next frame draws StateConfirm.
						if (stateSwitch == true)
				    	{
				      		currentState = GameState.StateConfirm;
				    	}
					}		
					break;
		
		  	// No Clear here, and the tiles are drawn at alpha 1. The confirm box is positioned
		  	// from playerBoardPosY[playerY] so it lines up with the row being submitted.
		  	case GameState.StateConfirm:
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
		
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 920 ),new Color(255,255,255,1));
					}
			
		    		// exitGameRequest picks between confirming the current row and confirming a
		    		// return to the main menu.
		    		if (exitGameRequest == false)
					{
			    
				    	// The timer gets its own opaque timeBox backing here so it stays readable
				    	// on this screen.
				    	if (helpShow == false && GamePublicVariables.showTimer)
						{ 
				  			spriteBatch.Draw(timeBox, new Rectangle(820, 110, 350 , 34 ), new Color(255,255,255,255));
				  			spriteBatch.DrawString(fontMont20, "Elapsed Time:        :        :", new Vector2(840, 110), Color.Cyan);
				  			spriteBatch.DrawString(fontMont20, strHour, new Vector2(1010, 110), Color.Cyan);
				  			spriteBatch.DrawString(fontMont20, strMinute, new Vector2(1060, 110), Color.Cyan);
				  			spriteBatch.DrawString(fontMont20, strSecond, new Vector2(1115, 110), Color.Cyan);
				    	}
						
						spriteBatch.Draw(confirmBox, new Rectangle(820, playerBoardPosY[playerY] - 5, 350, 50 ), new Color(255,255,255,255));
						spriteBatch.DrawString(fontMiram18, "Confirm Input", new Vector2(880, playerBoardPosY[playerY] + 6), Color.Cyan);
						spriteBatch.DrawString(fontMiram18, "Cancel", new Vector2(1085, playerBoardPosY[playerY] + 6), Color.Cyan);
						spriteBatch.Draw(aButton2, new Rectangle(847, playerBoardPosY[playerY] + 8, 25, 25), new Color(255,255,255,255));
				    	spriteBatch.Draw(bButton2, new Rectangle(1050, playerBoardPosY[playerY] + 8, 25, 25), new Color(255,255,255,255));
					}
		    		else
				    {
						// A black sheet at alpha 5 is laid under the dialog box before its text.
						spriteBatch.Draw(blackScreen, new Rectangle(0, 0, 1280, 720 ), new Color(255,255,255,5));
						spriteBatch.Draw(confirmExitBox, new Rectangle(240, 200, 790, 330 ), new Color(255,255,255,255));
			        
						spriteBatch.DrawString(fontMiram18, "Confirm Return To Main Menu", new Vector2(345, 230), Color.Cyan);
						spriteBatch.DrawString(fontMiram18, "The current game is suspended", new Vector2(345, 260), Color.Cyan);
						spriteBatch.DrawString(fontMiram18, "and will not be saved if you", new Vector2(345, 290), Color.Cyan);
						spriteBatch.DrawString(fontMiram18, "return to the Main Menu.", new Vector2(345, 320), Color.Cyan);
						spriteBatch.DrawString(fontMiram18, "Cancel", new Vector2(345, 360), Color.Cyan);
			        
						spriteBatch.Draw(aButton2, new Rectangle(300,  233 , 25, 25), new Color(255, 255, 255, 255));
						spriteBatch.Draw(bButton2, new Rectangle(300, 363, 25, 25), new Color(255, 255, 255, 255));
			        
				        
				        spriteBatch.DrawString(fontPeri30, "D-Cypher", new Vector2(325, 430), Color.Red);
				        // Centred with 25 px per character: "Close Current Game?" has 19
				        // characters, 19*25/2 = 237, so x = 403.
				        drawPos = 640 - ("Close Current Game?").Length * 25/2;
				        spriteBatch.DrawString(fontPeri30, "Close Current Game?", new Vector2(drawPos, 145), Color.Red);
				    }
			
				    spriteBatch.End();
		  		break;
		
		  	// The quit dialog clears to black and reuses the same dialog frame and button art as
		  	// the return-to-menu confirmation.
		  	case GameState.StateExitGame:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					spriteBatch.Draw(blackScreen, new Rectangle(0, 0, 1280, 720 ), new Color(255,255,255,5));
					spriteBatch.Draw(confirmExitBox, new Rectangle(240, 200, 790, 330 ), new Color(255,255,255,255));

					spriteBatch.DrawString(fontMiram18, "Really Quit Game?", new Vector2(345, 320), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "Cancel", new Vector2(345, 360), Color.Cyan);
			
					spriteBatch.Draw(aButton2, new Rectangle(300,  323 , 25, 25), new Color(255, 255, 255, 255));
					spriteBatch.Draw(bButton2, new Rectangle(300, 363, 25 , 25), new Color(255, 255, 255, 255));
			
			
				    spriteBatch.DrawString(fontPeri30, "D-Cypher", new Vector2(325, 430), Color.Red);
				    // "Return To Game Library?" has 23 characters: 23*25/2 = 287, so x = 353.
				    drawPos = 640 - ("Return To Game Library?").Length * 25/2;
				    spriteBatch.DrawString(fontPeri30, "Return To Game Library?", new Vector2(drawPos, 145), Color.Red);
			
					spriteBatch.End();
		  		break;
		
		  	// Like the confirm screen, the pause screen does not clear. It draws the tiles at
		  	// alpha 1 and a faint black sheet before the dialog, and offers only the A prompt to
		  	// resume.
		  	case GameState.StatePause:
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 920 ),new Color(255,255,255,1));
					}
					spriteBatch.Draw(blackScreen, new Rectangle(0, 0, 1280, 720 ), new Color(255,255,255,5));
			
					spriteBatch.Draw(confirmExitBox, new Rectangle(240, 200, 790, 330 ), new Color(255,255,255,255));

					spriteBatch.DrawString(fontMiram18, "Resume Game.", new Vector2(345, 230), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "The clock has been stopped", new Vector2(345, 260), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "and you will be able to", new Vector2(345, 290), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "continue the current game.", new Vector2(345, 320), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "from the point you left it.", new Vector2(345, 350), Color.Cyan);
			
					spriteBatch.Draw(aButton2, new Rectangle(300,  233 , 25, 25), new Color(255, 255, 255, 255));
			
				    spriteBatch.DrawString(fontPeri30, "D-Cypher", new Vector2(325, 430), Color.Red);
				    // "Game Paused" has 11 characters: 11*25/2 = 137, so x = 503.
				    drawPos = 640 - ("Game Paused").Length * 25/2;
				    spriteBatch.DrawString(fontPeri30, "Game Paused", new Vector2(drawPos, 145), Color.Red);
			
					spriteBatch.End();
		  		break;
		
		  	case GameState.StateAllHighScores:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
					// The header art is drawn first, so the tiles drawn next appear over it where
					// they overlap.
					spriteBatch.Draw(highScoreText, new Rectangle(135, 130, 1000, 480 ), new Color(255,255,255,200));	
															
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 920 ),Color.White);
					}
			
					// There are four tables, one per game mode, each titled with the mode label
					// from menuModeText[i1]. Each lists the ten rows of
					// highScoreNameArray/highScoreArray for that mode, 24 px apart.
					for (int i1 = 0; i1 < 4; i1++)
				    {
						spriteBatch.Draw(playBoard, new Rectangle(highScoreX[i1] - 40, highScoreY[i1] - 10, 400, 270 ), new Color(255, 255, 255, 80));
				    	spriteBatch.DrawString(fontMiram18, menuModeText[i1], new Vector2(highScoreX[i1] + 30, highScoreY[i1] - 35), Color.Red);
				      	for (int i2 = 0; i2 < 10; i2++)
				      	{
				        	spriteBatch.DrawString(fontMiram18, highScoreNameArray[i1,i2], new Vector2(highScoreX[i1], highScoreY[i1] + i2 * 24 ), Color.Cyan);
							// Scores are right-aligned to highScoreX + 340 at 13 px per digit, so
							// a 3-digit score starts 39 px left of that edge.
							drawPos = highScoreX[i1] + 340 - highScoreArray[i1,i2].ToString().Length * 13;
				        	spriteBatch.DrawString(fontMiram18, highScoreArray[i1,i2].ToString(), new Vector2(drawPos, highScoreY[i1] + i2 * 24 ), Color.Cyan);
				      	}
				    }
					spriteBatch.Draw(bButton, new Rectangle(600, 635, 25 , 25 ), new Color(255, 255, 255, 255));
			
					spriteBatch.DrawString(fontMiram18, "Exit", new Vector2(635, 630), Color.Cyan);
			    
				    spriteBatch.End();
		  		break;
		
		  	case GameState.StateCredits:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}		  
			  		spriteBatch.Draw(modeBox, new Rectangle(320, 220, 640 , 300 ), new Color(0,0,0,60));
					// Credits lines are centred the same way: "D-Cypher" has 8 characters, 8*25/2
					// = 100, so x = 540. The name lines use a 16 px estimate, and the testing line
					// is shifted a further 10 px right.
					drawPos = 640 - ("D-Cypher").Length * 25/2;
				  	spriteBatch.DrawString(fontPeri30, "D-Cypher", new Vector2(drawPos, 250), Color.Red);
				  	drawPos = 640 - ("Design & Programming   MARK HARRISON").Length * 16/2;
				  	spriteBatch.DrawString(fontMiram24, "Design & Programming   MARK HARRISON", new Vector2(drawPos, 330), Color.Cyan);
				  	drawPos = 640 - ("Music   NEIL HARRISON").Length * 16/2;
				  	spriteBatch.DrawString(fontMiram24, "Music   NEIL HARRISON", new Vector2(drawPos, 380), Color.Cyan);
				  	drawPos = 640 - ("Testing   KIM HARRISON").Length * 16/2;
				  	spriteBatch.DrawString(fontMiram24, "Testing   KIM HARRISON", new Vector2(drawPos + 10, 430), Color.Cyan);  
				  	drawPos = 640 - ("Thank you for playing D-Cypher - hope you enjoyed it.").Length * 10/2;
				  	spriteBatch.DrawString(fontMiram18, "Thank you for playing D-Cypher - hope you enjoyed it.", new Vector2(drawPos, 530), Color.Cyan);  
			  		spriteBatch.Draw(bButton, new Rectangle(600, 595, 25 , 25 ), new Color(255, 255, 255, 255));
			
					spriteBatch.DrawString(fontMiram18, "EXIT", new Vector2(640, 590), Color.Cyan);
			    
				    spriteBatch.End();
		  		break;
		
		  	case GameState.StateOptions:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
		
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}			  
			  
					spriteBatch.DrawString(fontPeri30, "Options", new Vector2(550, 170), Color.Crimson);
			
					// Each option row gets a label box and a value box 500 px to its right. Labels
					// are centred on x 395 in DarkCyan, and the selected row is redrawn brighter
					// over them further down.
					for (int i = 0; i < goSelectMax; i++)
				    {
			      		spriteBatch.Draw(optionBox1, new Rectangle(goNamePosX[i], goNamePosY[i]	, 480, 45 ), new Color(0, 0, 0, 90));
			      		drawPos = 395 - ((goName[i].Length * 16) / 2);
				      	spriteBatch.DrawString(fontMont20, goName[i], new Vector2(drawPos, goNamePosY[i] + 5), Color.DarkCyan);
				      	spriteBatch.Draw(optionBox1, new Rectangle(goNamePosX[i] + 500, goNamePosY[i]	, 480, 45 ), new Color(0, 0, 0, 90));
				    }
			  
					if (GamePublicVariables.showTimer)
					{
						timedGameStr = "YES";
					}
					else
					{
						timedGameStr = "NO";
					}
					drawPos = 870 - ((timedGameStr).Length * 16)/2;
					spriteBatch.DrawString(fontMont20, timedGameStr, new Vector2(drawPos, goNamePosY[0] + 5), Color.DarkCyan);
					// The sound-effect setting is divided by 7 and music by 9, then scaled to a
					// percent and truncated; a setting equal to its divisor shows 100%, and 0
					// shows 0%.
					int volumePercent = (int)((GamePublicVariables.sfxVolume/7)*100);
					drawPos = 870 - ((volumePercent + "%").Length * 16) / 2;
					spriteBatch.DrawString(fontMont20, volumePercent + "%", new Vector2(drawPos, goNamePosY[1] + 5), Color.DarkCyan);
					volumePercent = (int)((GamePublicVariables.musicVolume/9)*100);
					drawPos = 870 - ((volumePercent + "%").Length * 16) / 2;
					spriteBatch.DrawString(fontMont20, volumePercent + "%", new Vector2(drawPos, goNamePosY[2] + 5), Color.DarkCyan);
			
					// Because drawing is deferred, the selected label and its value are drawn
					// again in Cyan on top of their DarkCyan copies. goSelect values outside 0–2
					// brighten only the label.
					drawPos = 395 - ((goName[goSelect].Length * 16) / 2);
					spriteBatch.DrawString(fontMont20, goName[goSelect], new Vector2(drawPos, goNamePosY[goSelect] + 5), Color.Cyan);
			
					switch (goSelect)
					{
					  case 0:
						  drawPos = 870 - ((timedGameStr).Length * 16)/2;
						  spriteBatch.DrawString(fontMont20, timedGameStr, new Vector2(drawPos, goNamePosY[goSelect] + 5), Color.Cyan);
						  break;
					  case 1:
						  volumePercent = (int)((GamePublicVariables.sfxVolume/7)*100);
						  drawPos = 870 - ((volumePercent + "%").Length * 16) / 2;
						  spriteBatch.DrawString(fontMont20, volumePercent + "%", new Vector2(drawPos, goNamePosY[goSelect] + 5), Color.Cyan);
						  break;
					  case 2:
						  volumePercent = (int)((GamePublicVariables.musicVolume/9)*100);
						  drawPos = 870 - ((volumePercent  + "%").Length * 16) / 2;
						  spriteBatch.DrawString(fontMont20, volumePercent + "%", new Vector2(drawPos, goNamePosY[goSelect] + 5), Color.Cyan);
						  break;
					}
			
			  		spriteBatch.Draw(bButton, new Rectangle(570,505 + 10, 25 , 25 ), Color.White);
			  		spriteBatch.DrawString(fontMont20, "Save & Exit", new Vector2(610, 506), Color.Cyan);
				
					spriteBatch.End();
				  break;
		
                // Shown after a purchase. The banner's tint follows redAlpha/blueAlpha as on the
                // other splash screens.
                case GameState.StateJustPurchased:
					GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
	
					spriteBatch.Draw(splashStart, new Rectangle(340, 150, 600, 190), new Color(redAlpha,40,blueAlpha,255));
                    spriteBatch.DrawString(fontMiram24, "Thank you for purchasing D-Cypher.", new Vector2(390, 420), Color.Cyan);
					spriteBatch.DrawString(fontMiram24, "Please take a moment to read the 'How To Play' section", new Vector2(260, 460), Color.Cyan);
					spriteBatch.DrawString(fontMiram24, "which can be found in the Main Menu", new Vector2(380, 500), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "Return To Main Menu", new Vector2(550, 560), Color.Cyan);
					spriteBatch.Draw(bButton, new Rectangle(510, 565, 25, 25), new Color(255,255,255,255));
				
					spriteBatch.End();
					break;						
		
		  	case GameState.StateInstructions:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}		  
					spriteBatch.Draw(modeBox, new Rectangle(320, 220, 640 , 240 ), new Color(0,0,0,60));
			  		spriteBatch.DrawString(fontPeri30, "How To Play", new Vector2(490, 150), Color.Crimson);
			  		spriteBatch.Draw(bButton, new Rectangle(620, 505, 30 , 30 ), new Color(255, 255, 255, 255));
					spriteBatch.DrawString(fontMiram18, "Exit", new Vector2(660, 500), Color.Cyan);
			
				    // The How To Play menu uses the main-menu pattern: 18 px per character for
				    // unselected items and 24 px for the red selected one. Unlike the main menu,
				    // the selected item is not raised.
				    for (int i = 0; i < instrSelectMax; i++)
				    {
					   if (instrSelect != i)
					    {
					    	drawPos = 640 - (instrName[i].Length * 18) / 2;
					      	spriteBatch.DrawString(fontPeri24, instrName[i], new Vector2(drawPos, instrNamePosY[i]), Color.Cyan);
					    }
				    }

				    drawPos = 640 - (instrName[instrSelect].Length * 24) / 2;
				    spriteBatch.DrawString(fontPeri30, instrName[instrSelect], new Vector2(drawPos, instrNamePosY[instrSelect]), Color.Red);
			
				    spriteBatch.End();    
		  		break;
		  
		  	case GameState.StateInstructionText:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
						spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}
			
					spriteBatch.Draw(scrollBar, new Rectangle(1170, 60, 20 , 520 ), new Color(255,255,255,255));
			
					// Visible text runs from instStart up to, but not including, instEnd, with 30
					// px spacing. The marker formula matches the in-game help panel: 60 plus the
					// scroll ratio times 500.
					instLineCounter = -1;
					for (int i = instStart; i < instEnd; i++)
					{
						instLineCounter = instLineCounter + 1;
						spriteBatch.DrawString(fontMiram24, instructionLine[i], new Vector2(135, 70 + instLineCounter * 30), Color.White);
					}
					storyLineFloat = storyLineNum;
					scrollPos = 60.0f + textScrollInd/storyLineFloat * 500;
					spriteBatch.Draw(scrollMarker, new Rectangle(1170, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));
					spriteBatch.Draw(scrollMarker, new Rectangle(1170, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));

					spriteBatch.Draw(thumbStickLeft, new Rectangle(350, 610, 45 , 45 ), new Color(255,255,255,255));
					spriteBatch.DrawString(fontMiram18, "Left Thumb Stick to Scroll Page", new Vector2(410, 618), Color.Cyan);
			  		spriteBatch.Draw(bButton, new Rectangle(850, 620, 30 , 30 ), new Color(255, 255, 255, 255));
					spriteBatch.DrawString(fontMiram18, "Exit", new Vector2(890, 618), Color.Cyan);
			
					spriteBatch.End();
					break; 
		
		  	case GameState.StateTutorial1:
		   		 GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}		  
					spriteBatch.Draw(tutorial1, new Rectangle(120, 85, 525 , 520 ), Color.White);
			
					// Row numbers run bottom to top: 1 at y 560 and 10 at y 560 - 9*43 = 173, next
					// to the example board image. The letters A–D label its columns.
					for (int i = 0; i < 10; i++)
					{
						spriteBatch.DrawString(fontMiram18, (i + 1).ToString(), new Vector2(615, 560 - i * 43), Color.Cyan);
					}
					spriteBatch.DrawString(fontMiram18, "A", new Vector2(440, 95), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "B", new Vector2(485, 95), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "C", new Vector2(530, 95), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "D", new Vector2(575, 95), Color.Cyan);
			
					spriteBatch.Draw(scrollBar, new Rectangle(1150, 75, 20 , 520 ), new Color(255,255,255,255));
			
					instLineCounter = -1;
					for (int i = instStart; i < instEnd; i++)
					{
						instLineCounter = instLineCounter + 1;
						spriteBatch.DrawString(fontMont20, instructionLine[i], new Vector2(680, 70 + instLineCounter * 30), Color.White);
					}
					storyLineFloat = storyLineNum;
					// This scroll bar starts at y 75, so the marker range is 75 to 575.
					scrollPos = 75.0f + textScrollInd/storyLineFloat * 500;
					spriteBatch.Draw(scrollMarker, new Rectangle(1150, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));

					spriteBatch.Draw(thumbStickLeft, new Rectangle(660, 610, 40 , 40 ), new Color(255,255,255,255));
					spriteBatch.DrawString(fontMiram18, "Left Thumb Stick to Scroll Page", new Vector2(700, 618), Color.Cyan);
			  		spriteBatch.Draw(bButton, new Rectangle(1020, 620, 30 , 30 ), new Color(255, 255, 255, 255));
					spriteBatch.DrawString(fontMiram18, "Exit", new Vector2(1060, 618), Color.Cyan);
					spriteBatch.End();
			    break; 
			
			
			case GameState.StateTutorial2:
			   		 GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}		  
					spriteBatch.Draw(tutorial2, new Rectangle(120, 95, 525 , 510 ), Color.White);
			
					// The second tutorial uses the same layout with its numbers 5 px lower (y 565
					// down to 178) to fit the shorter image.
					for (int i = 0; i < 10; i++)
					{
						spriteBatch.DrawString(fontMiram18, (i + 1).ToString(), new Vector2(615, 565 - i * 43), Color.Cyan);
					}
					spriteBatch.DrawString(fontMiram18, "A", new Vector2(440, 95), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "B", new Vector2(485, 95), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "C", new Vector2(530, 95), Color.Cyan);
					spriteBatch.DrawString(fontMiram18, "D", new Vector2(575, 95), Color.Cyan);
			
					spriteBatch.Draw(scrollBar, new Rectangle(1150, 75, 20 , 520 ), new Color(255,255,255,255));
			
					instLineCounter = -1;
					for (int i = instStart; i < instEnd; i++)
					{
						instLineCounter = instLineCounter + 1;
						spriteBatch.DrawString(fontMont20, instructionLine[i], new Vector2(680, 70 + instLineCounter * 30), Color.White);
					}
					storyLineFloat = storyLineNum;
					scrollPos = 75.0f + textScrollInd/storyLineFloat * 500;
					spriteBatch.Draw(scrollMarker, new Rectangle(1150, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));

					spriteBatch.Draw(thumbStickLeft, new Rectangle(660, 610, 40 , 40 ), new Color(255,255,255,255));
					spriteBatch.DrawString(fontMiram18, "Left Thumb Stick to Scroll Page", new Vector2(700, 618), Color.Cyan);
			  		spriteBatch.Draw(bButton, new Rectangle(1020, 620, 30 , 30 ), new Color(255, 255, 255, 255));
					spriteBatch.DrawString(fontMiram18, "Exit", new Vector2(1060, 618), Color.Cyan);

					spriteBatch.End();
			    break; 			
		
		  	case GameState.StateInitialScreen:
    		  		GraphicsDevice.Clear(Color.Black);
						spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					// Only the first tile slot is tested, so the setup call is made only while
					// scrollBackground[0] is null rather than on every frame.
					if (scrollBackground[0] == null)
			  		{
						ScrollBackgroundsetUp("Textures\\ScrollMagentaBright", "Textures\\ScrollMagenta", "Textures\\ScrollBlue2", "Textures\\ScrollBluePurple");
			  		}
			  		for (int i = 0; i < 10; i++)
			  		{
						spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
			 		 }		
			
			
			  spriteBatch.Draw(modeBox, new Rectangle(320, 260, 640 , 240 ), new Color(0,0,0,60));
			  
			  spriteBatch.DrawString(fontMiram24, "Welcome To D-Cypher", new Vector2(500, 310), Color.White);
			  spriteBatch.DrawString(fontMiram24, "Please Press", new Vector2(565, 360), Color.White);
			  spriteBatch.Draw(startButton, new Rectangle(540, 406, 75, 75), new Color(255, 255, 255, 255));
			  spriteBatch.DrawString(fontMiram24, "To Begin", new Vector2(635, 424), Color.White);
			
				spriteBatch.End();
		
		  		break;
		
		
		  	// The trial-mode text panel starts at y 130, and its marker travels 450 px instead of
		  	// 500, matching the shorter 460-px bar.
		  	case GameState.StateTrialMode:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}	
			  
			spriteBatch.DrawString(fontMiram24, "D-Cypher Trial Mode", new Vector2(500, 85), Color.Red);
					spriteBatch.Draw(scrollBar, new Rectangle(1130, 130, 20 , 460 ), new Color(255,255,255,255));
					instLineCounter = -1;
					for (int i = instStart; i < instEnd; i++)
					{
						instLineCounter = instLineCounter + 1;
						spriteBatch.DrawString(fontMiram24, instructionLine[i], new Vector2(135, 130 + instLineCounter * 30), Color.White);
					}
					storyLineFloat = storyLineNum;
					scrollPos = 130.0f + textScrollInd/storyLineFloat * 450;
					spriteBatch.Draw(scrollMarker, new Rectangle(1130, (int)scrollPos, 20 , 20 ), new Color(255,255,255,255));

					spriteBatch.Draw(thumbStickLeft, new Rectangle(310, 610, 45 , 45 ), new Color(255,255,255,255));
					spriteBatch.DrawString(fontMiram18, "<ThumbStick.Left> Scroll Page Up/Down", new Vector2(370, 618), Color.Cyan);
			  		spriteBatch.Draw(aButton, new Rectangle(810, 620 , 30 , 30 ), new Color(255, 255, 255, 255));
					spriteBatch.DrawString(fontMiram18, "Start Trial Game", new Vector2(850, 618), Color.Cyan);
			
					spriteBatch.End();
					break; 
			
		
			case GameState.StateLoadSetUp:
					GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
					spriteBatch.Draw(menuMainBackground[1], new Rectangle(25, 15, 1245, 720 ), Color.White);
			
					// The initialising message appears only once GamePublicVariables.storageDevice
					// is set; before that the screen shows just the background.
					if(GamePublicVariables.storageDevice != null)
					{   
							spriteBatch.DrawString(fontMont20, "Initialising - This may take a few seconds", new Vector2(430, 350), Color.Cyan);
							spriteBatch.DrawString(fontMont20, "Please Wait ....", new Vector2(574, 385), Color.Cyan);
					}
					spriteBatch.End();
					break;
			
		
			case GameState.StateShowSplashScreen:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					// Each paw print has its own splashTimer threshold and none is ever removed,
					// so they accumulate along a diagonal trail. At a timer of 600, the first
					// three paws (thresholds 59, 290 and 539) are visible.
					if (splashSoloShow)
					{
			  		spriteBatch.Draw(soloBG, new Rectangle(340, 120, 600, 480 ), new Color(255,255,255,255));
				  	if (splashTimer > 59)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(340, 120, 41 , 40 ), new Color(255,255,255,255));
				 	}
				  	if (splashTimer > 290)
				  	{
				   		spriteBatch.Draw(soloPaw, new Rectangle(415, 150, 41 , 40 ), new Color(255,255,255,255));
				  	}
				  	if (splashTimer > 539)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(490, 240, 41 , 40 ), new Color(255,255,255,255));
				  	}
				  	if (splashTimer > 795)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(565, 270, 41 , 40 ), new Color(255,255,255,255));
				  	}
				  	if (splashTimer > 1023)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(640, 360, 41 , 40 ), new Color(255,255,255,255));
				  	} 
				  	if (splashTimer > 1283)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(715, 390, 41 , 40 ), new Color(255,255,255,255));
				  	} 
				  	if (splashTimer > 1529)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(790, 480, 41 , 40 ), new Color(255,255,255,255));
				  	}
				  	if (splashTimer > 1761)
				  	{
				    	spriteBatch.Draw(soloPaw, new Rectangle(865, 500, 41 , 40 ), new Color(255,255,255,255));
				  	}
			  		}
			  
					spriteBatch.End();
		  		break;
			
		  	case GameState.StateShowSplashScreen2:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
			  			// The second splash shows the tinted banner over a plain sub-banner, with
			  			// an A prompt to skip.
			  			spriteBatch.Draw(splashStart, new Rectangle(340, 210, 600, 180), new Color(redAlpha,40,blueAlpha,255));
			  			spriteBatch.Draw(splashStart2, new Rectangle(340, 440, 600, 100), Color.White);
			
					spriteBatch.Draw(aButton, new Rectangle(550, 615,30, 30), new Color(255,255,255,255));
					spriteBatch.DrawString(fontMont20, "Skip This Screen", new Vector2(590, 615), Color.Cyan);
					
					spriteBatch.End();
		  		break;
			
		
		  	case GameState.StateSuspendGame:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					for (int i = 0; i < 10; i++)
					{
		  				spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
					}	
			
					spriteBatch.Draw(splashStart, new Rectangle(290, 250, 700 , 170 ), new Color(redAlpha, 40, blueAlpha, 255));
					// The extra line appears only when setupCreated is true; the return prompt is
					// shown in both cases.
					if(setupCreated == true)
					{
					  	spriteBatch.DrawString(fontMont20, "SetUp File Created", new Vector2(535, 480), Color.Cyan);
					}
					spriteBatch.DrawString(fontMont20, "Return To Game", new Vector2(555, 510), Color.Cyan);
			
					spriteBatch.Draw(aButton, new Rectangle(508, 520,25, 25), new Color(255,255,255,255));
			
					spriteBatch.End();
					break; 
		
		
			case GameState.StateForceStorageSelection:
					GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					// The same one-time background setup as the initial screen, since this screen
					// can also be reached before the tiles exist.
					if (scrollBackground[0] == null)
			  		{
						ScrollBackgroundsetUp("Textures\\ScrollMagentaBright", "Textures\\ScrollMagenta", "Textures\\ScrollBlue2", "Textures\\ScrollBluePurple");
			  		}
			  		for (int i = 0; i < 10; i++)
			  		{
						spriteBatch.Draw(scrollBackground[i], new Rectangle((int)scrollX[i], (int)scrollY[i], 720 , 620 ),Color.White);
			 		 }		
			  spriteBatch.Draw(splashStart, new Rectangle(290, 250, 700 , 170 ), new Color(redAlpha, 40, blueAlpha, 255));
			
			 	spriteBatch.DrawString(fontMont20, "Please Select a Storage Device", new Vector2(460, 560), Color.Cyan);
				spriteBatch.DrawString(fontMont20, "Continue", new Vector2(615, 590), Color.Cyan);
			
				spriteBatch.Draw(aButton, new Rectangle(568,  598, 25, 25), new Color(255,255,255,255));
   				spriteBatch.End();
		
		  		break;
		
			case GameState.StateStorageDeviceDisconnected:
    		  		GraphicsDevice.Clear(Color.Black);
					spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
			
					// The disconnect notice draws only the instruction lines at 28 px spacing over
					// a cleared screen, with no background tiles and no scroll bar.
					instLineCounter = -1;
					for (int i = instStart; i < instEnd; i++)
					{
						instLineCounter = instLineCounter + 1;
						spriteBatch.DrawString(fontMiram24, instructionLine[i], new Vector2(125, 70 + instLineCounter * 28), Color.White);
					}
			
			 	 	spriteBatch.DrawString(fontMont20, "Continue", new Vector2(595, 610), Color.Cyan);
			    	spriteBatch.Draw(aButton, new Rectangle(548,  620, 25, 25), new Color(255,255,255,255));
			
					spriteBatch.End();
		  		break;
		}
    // base.Draw runs after every branch, including states that have no case in the switch.
    base.Draw(gameTime);
    }
}
}
