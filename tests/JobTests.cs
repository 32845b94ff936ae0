/*
 * Each test scripts the gamepad through GameTest.Play and then checks the screens it printed,
 * picked out by index. Play returns one screen for each command line in the order given, so the
 * four lines of ToMainMenu are always screens 0 to 3, and the first command after them is screen
 * 4. Guide.Bought is static state shared with the game. A test sets it before Play, or through an
 * Action in the command list that runs just before the next line is read. Each test's Storage
 * folder starts empty. A second Play in the same test finds the files the first one saved.
 */
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace DCypher.Tests
{
    // One test for each job of shared/JOBS.md, played as a player meets it.
    public class JobTests : GameTest
    {
        // The eight fixed trial codes and how many colours each is made from.
        static readonly int[][] TrialCodes = { new[] { 2, 0, 3, 1 }, new[] { 3, 2, 1, 0 }, new[] { 4, 1, 0, 5 }, new[] { 2, 5, 3, 0 }, new[] { 2, 1, 3, 1 }, new[] { 0, 0, 1, 3 }, new[] { 0, 5, 5, 2 }, new[] { 1, 2, 4, 2 } };
        /// <summary>
        /// The colour count each Row call cycles through for the trial code at the same index.
        /// Codes that use only colours 0 to 3 get 4, and codes that use 4 or 5 get 6.
        /// </summary>
        static readonly int[] TrialColours = { 4, 4, 6, 6, 4, 4, 6, 6 };

        // A scrolling text shows its file from the first line, moves up a line with the stick, and at the end shows the last text line.
        static void AssertScrolls(string[] lines, string before, string after, string atEnd, int x, int top, int lineHeight)
        {
            Assert.Contains("text " + x + "," + top + " " + lines[0], before);
            Assert.Contains("text " + x + "," + (top + 2 * lineHeight) + " " + lines[2], before);
            Assert.Contains("text " + x + "," + (top + lineHeight) + " " + lines[2], after);
            // lines[Length-2] is the last line with text, because the next assertion requires the
            // file to end with an empty line. The trailing newline makes sure it is the end of a
            // printed text line.
            Assert.Contains(" " + lines[lines.Length - 2] + "\n", atEnd);
            Assert.Equal("", lines[lines.Length - 1]);
        }

        [Fact]
        public void Job01_SplashScreenGivesWayToWelcomeAfterFourSeconds()
        {
            // 1 s falls inside the four-second splash, and the extra 3.1 s (4.1 s in all) goes
            // past it.
            List<string> screens = Play("wait 1000", "wait 3100");
            Assert.Contains("cue paws3", screens[0]);
            Assert.DoesNotContain("Welcome To D-Cypher", screens[0]);
            Assert.Contains("cue SoloBark", screens[1]);
            Assert.Contains("text 500,310 Welcome To D-Cypher", screens[1]);
        }

        [Fact]
        public void Job02_StartOnAnyControllerMakesTheSetUpAndShowsTheTrialText()
        {
            // "pad 3" moves the input to controller 3, so Start is pressed there. The 67 ms stick
            // is held for round(67·60/1000) = 4 frames, which scrolls one line. 3000 ms (180
            // frames) reaches the end. No gamer is signed in, so the name falls back to the guest
            // name for controller 3.
            List<string> screens = Play("wait 4100", "pad 3", "Start", "wait 100", "LeftStick 0 -1 67", "LeftStick 0 -1 3000", "A");
            Assert.Contains("Initialising", screens[2]);
            AssertScrolls(TextFile("TrialModeDCypher"), screens[3], screens[4], screens[5], 135, 130, 30);
            Assert.Contains("Code Breaker Guest-On-Controller 3", screens[6]);
            // A new setup saves these default values to the storage device before the trial text
            // is shown.
            SaveGames.SetUpData setUp = Read<SaveGames.SetUpData>("SETUP");
            Assert.True(setUp.showTimer);
            Assert.Equal(2, setUp.sfxVolume);
            Assert.Equal(6, setUp.musicVolume);
        }

        [Fact]
        public void Job03_MainMenuWrapsBothWaysAndKeepsPlayGameAndHighScoresLockedInATrial()
        {
            // The items are 40 px apart, from 315 to 515. Up at the top wraps to 515 and Down
            // wraps back. The stick held up for 550 ms ends on the last item. Two Ups reach High
            // Scores at 435, and A does nothing there in a trial. Three more Ups return to Play
            // Trial Game, and A starts a game at once.
            List<string> screens = Play(ToMainMenu, "Up", "Down", "LeftStick 0 -1", "LeftStick 0 1 550", "Up", "Up", "A", "Up", "Up", "Up", "A");
            Assert.Contains("Code Breaker Guest-On-Controller 1", screens[3]);
            Assert.Contains("Some menu options are not available in TRIAL MODE", screens[3]);
            Assert.Matches(@"text \d+,315 Play Trial Game", screens[3]);
            Assert.Matches(@"text \d+,515 Back To Game Library", screens[4]);
            Assert.Matches(@"text \d+,315 Play Trial Game", screens[5]);
            Assert.Matches(@"text \d+,355 How To Play", screens[6]);
            Assert.Matches(@"text \d+,515 Back To Game Library", screens[7]);
            Assert.Matches(@"text \d+,435 High Scores", screens[9]);
            Assert.Contains("Code Breaker", screens[10]);
            Assert.Matches(@"text \d+,315 Play Trial Game", screens[13]);
            Assert.DoesNotContain("Choose Game Type", screens[14]);
            Assert.Contains("Code Selected From 4 Colours - No Duplicate Colours", screens[14]);
        }

        [Fact]
        public void Job04_PlayTrialGameTakesTheEightFixedCodesInTurnThenTheFirstAgain()
        {
            List<object> commands = new List<object> { ToMainMenu };
            for (int game = 0; game < 9; game++)
            {
                // For each game: A starts it, a single row set to the expected code cracks it (the
                // trial's first row starts empty), B returns to the main menu, and A starts the
                // next one. The ninth game uses index 8 % 8 = 0, so it expects the first code
                // again.
                commands.AddRange(new object[] { "A", Row(TrialColours[game % 8], true, TrialCodes[game % 8]), "B", "A" });
            }
            // Only the screen where the code is cracked on the first row shows this text, so there
            // is one per game.
            List<string> cracked = Play(commands.ToArray()).Where(s => s.Contains("Score only awarded after second attempt.")).ToList();
            Assert.Equal(9, cracked.Count);
            for (int game = 0; game < 9; game++)
            {
                Assert.Equal(TrialCodes[game % 8], Code(cracked[game]));
            }
        }

        [Fact]
        public void Job05_PlayGameMakesTheCodeByTheChosenTypesRulesAndChangesTheMusic()
        {
            // Set before the game starts, so the game runs as bought and the menus are unlocked.
            Guide.Bought = true;
            string[] types = { "4 Colours - No Duplicate Colours", "6 Colours - No Duplicate Colours", "4 Colours - One Colour May Be Duplicated", "6 Colours - One Colour May Be Duplicated" };
            List<object> commands = new List<object> { ToMainMenu };
            for (int game = 0; game < 12; game++)
            {
                // The game-type menu keeps its choice. "Down" before games 3, 6 and 9 moves it to
                // the next type, and "wait 20" keeps it in place, so each type gets three games in
                // a row.
                commands.AddRange(new object[] { "A", game % 3 == 0 && game > 0 ? "Down" : "wait 20", "A" });
                // Ten rows fill the board. The colour count is 4 for types 0 and 2, and 6 for
                // types 1 and 3. Bought games start each row on Red, so empty is false.
                commands.AddRange(Enumerable.Repeat(Row(game / 3 % 2 == 0 ? 4 : 6, false, 0, 1, 2, 3), 10));
                // The "wait 30" screen, after the last row, is where the hidden code is read. B
                // and A then return to the main menu.
                commands.AddRange(new object[] { "wait 30", "B", "A" });
            }
            List<string> screens = Play(commands.ToArray());
            Assert.Contains("Skip This Screen", screens[2]);
            Assert.Contains("Choose Game Type", screens[4]);
            // Each screen begins with the command that made it. The first "Down" is the one before
            // game 3, and it moves the cursor to the second type at y 325.
            Assert.Matches(@"text \d+,325 6 Colours No Duplicates", screens.First(s => s.StartsWith("Down\n")));
            // The board drawn just after a type is chosen. It carries the game type text and the
            // music cue.
            List<string> boards = screens.Where((s, i) => i > 0 && screens[i - 1].Contains("Choose Game Type") && s.Contains("Code Selected From")).ToList();
            List<string> shown = screens.Where(s => s.StartsWith("wait 30\n")).ToList();
            // Music cues go round the list in this order, one per game, as game % 3.
            string[] music = { "B", "A", "C" };
            for (int game = 0; game < 12; game++)
            {
                int type = game / 3;
                Assert.Contains("Code Selected From " + types[type], boards[game]);
                Assert.Contains("cue " + music[game % 3] + "\n", boards[game]);
                int[] code = Code(shown[game]);
                Assert.All(code, colour => Assert.InRange(colour, 0, type % 2 == 0 ? 3 : 5));
                // No-duplicate types need four distinct colours. Duplicate types allow one repeat,
                // so three or four.
                Assert.InRange(code.Distinct().Count(), type < 2 ? 4 : 3, 4);
            }
        }

        [Fact]
        public void Job06_PlayingARowChangesAndClearsCellsWarnsOfDuplicatesAndConfirmsItForThePegs()
        {
            // A Down on the empty first cell gives Green, and Up goes back to Red. Right gives the
            // next cell the next colour, and RightShoulder clears cell 2 at x 90. The row Green
            // Blue Red Green warns of duplicates, so A does not confirm. Two Downs turn cell 3 to
            // Yellow. Then A asks for confirmation, B cancels it, and A, A submits the row.
            List<string> screens = Play(ToMainMenu, "A", "Down", "Up", "LeftStick 0 -1", "Right", "LeftStick 1 0", "RightShoulder", "Down", "Right", "A", "Down", "Down", "A", "B", "A", "A", "wait 1000");
            Assert.Contains(@"model Models\GreenSphere -230,-500", screens[5]);
            Assert.Contains(@"model Models\RedSphere -230,-500", screens[6]);
            Assert.Contains(@"model Models\GreenSphere -230,-500", screens[7]);
            Assert.Contains(@"model Models\BlueSphere -70,-500", screens[8]);
            Assert.Contains(@"model Models\YellowSphere 90,-500", screens[9]);
            Assert.DoesNotContain(" 90,-500", screens[10]);
            Assert.Contains(@"model Models\RedSphere 90,-500", screens[11]);
            Assert.Contains(@"model Models\GreenSphere 250,-500", screens[12]);
            Assert.Contains("Duplicate Colours Not Used In Code", screens[12]);
            Assert.DoesNotContain("Confirm Input", screens[13]);
            Assert.Contains("Duplicate Colours Not Used In Code", screens[14]);
            Assert.Contains("To Submit Code", screens[15]);
            Assert.Contains("Confirm Input", screens[16]);
            Assert.Contains("To Submit Code", screens[17]);
            // Green, Blue, Red, Yellow against trial code 2,0,3,1 has every colour present and
            // none in place. That gives four WhiteSphere pegs and no CorrectColPos.
            Assert.Equal(0, Pegs(screens[17], "WhiteSphere", 0));
            Assert.Equal(4, Pegs(screens[19], "WhiteSphere", 0));
            Assert.Equal(0, Pegs(screens[19], "CorrectColPos", 0));
            // The next row is drawn 104 px higher, at -396, and starts on Red.
            Assert.Contains(@"model Models\RedSphere -230,-396", screens[19]);
            Assert.Contains("text 1115,110 01", screens[20]);
        }

        [Fact]
        public void Job07_CrackingTheCodeScoresIntoTheTablesFileAndTenWrongRowsFail()
        {
            // A full table from 50000 down to 5000, so an added score must push out the lowest
            // entry.
            Write("HS4ColourNoDuplicate", new SaveGames.HighScoreData { playerID = Enumerable.Range(1, 10).Select(i => "P" + i).ToArray(), highScore = Enumerable.Range(0, 10).Select(i => 50000 - 5000 * i).ToArray() });
            // Two wrong rows and then the first trial code on the third row. Scores are only
            // awarded after the second attempt.
            List<object> commands = new List<object> { ToMainMenu, "A", Row(4, true, 0, 1, 2, 3), Row(4, false, 0, 1, 2, 3), Row(4, false, 2, 0, 3, 1) };
            // The table is shown only when the game is bought. Bought is true just while "wait 20"
            // is read, then false again for the second trial game, which uses the second code.
            commands.AddRange(new object[] { (Action)(() => Guide.Bought = true), "wait 20", (Action)(() => Guide.Bought = false), "B", "A", "A", Row(4, true, 0, 1, 2, 3) });
            // Nine more wrong rows, ten with the first one, fill the board and fail the game,
            // which reveals the code.
            commands.AddRange(Enumerable.Repeat(Row(4, false, 0, 1, 2, 3), 9));
            List<string> screens = Play(commands.ToArray());
            string cracked = screens.First(s => s.Contains("Score:"));
            int score = int.Parse(Regex.Match(cracked, @"text 1010,140 (\d+)").Groups[1].Value);
            Assert.Contains("Press B and return to Main", cracked);
            Assert.DoesNotContain("HIGH SCORES", cracked);
            string table = screens.First(s => s.StartsWith("wait 20\n"));
            Assert.Contains("HIGH SCORES", table);
            Assert.Contains(" Guest-On-Controller 1\n", table);
            Assert.Contains(" " + score + "\n", table);

            SaveGames.HighScoreData stored = Read<SaveGames.HighScoreData>("HS4ColourNoDuplicate");
            int place = Array.IndexOf(stored.highScore, score);
            Assert.Equal("Guest-On-Controller 1", stored.playerID[place]);
            // The score goes in at its place in descending order. The table keeps ten entries, so
            // 5000 drops out and 10000 stays.
            Assert.Equal(stored.highScore.OrderByDescending(s => s).ToArray(), stored.highScore);
            Assert.Equal(10, stored.highScore.Length);
            Assert.DoesNotContain(5000, stored.highScore);
            Assert.Contains(10000, stored.highScore);

            Assert.Contains("Failed To Break Code", screens.Last());
            Assert.Equal(TrialCodes[1], Code(screens.Last()));
        }

        [Fact]
        public void Job08_CluesRevealOneCodePositionThenASecondThenNoMore()
        {
            // Screen 4 is the new game board, and screens 5 to 7 follow the three X presses.
            List<string> screens = Play(ToMainMenu, "A", "X", "X", "X");
            Assert.Contains("Give Me A Clue", screens[4]);
            Assert.Equal(new[] { -1, -1, -1, -1 }, Code(screens[4]));
            for (int clues = 1; clues <= 2; clues++)
            {
                int[] shown = Code(screens[4 + clues]);
                Assert.Equal(clues, shown.Count(colour => colour >= 0));
                // Each revealed position must match the first trial code, the one the first trial
                // game uses.
                Assert.All(Enumerable.Range(0, 4).Where(i => shown[i] >= 0), i => Assert.Equal(TrialCodes[0][i], shown[i]));
            }
            // The "No More Clues!" text already shows after the second clue. The third X reveals
            // nothing more.
            Assert.Contains("No More Clues!", screens[6]);
            Assert.Equal(Code(screens[6]), Code(screens[7]));
        }

        [Fact]
        public void Job09_YShowsTheHelpTextTheRightStickScrollsItAndYHidesIt()
        {
            List<string> screens = Play(ToMainMenu, "A", "Y", "RightStick 0 -1 67", "RightStick 0 -1 3000", "Y");
            string[] help = TextFile("ColourCodeHelp");
            AssertScrolls(help, screens[5], screens[6], screens[7], 825, 70, 27);
            Assert.Contains("text 825,529 " + help[17], screens[5]);
            Assert.DoesNotContain("text 825,556", screens[5]);
            Assert.Contains("Hide Help", screens[5]);
            Assert.Contains("text 190,610 Help", screens[8]);
            Assert.DoesNotContain(help[0], screens[8]);
        }

        [Fact]
        public void Job10_StartPausesTheGameAndStopsTheClockUntilA()
        {
            // The clock shows 02 after 2 s. Start pauses it through the 5 s wait, A resumes, and
            // it still shows 02.
            List<string> screens = Play(ToMainMenu, "A", "wait 2000", "Start", "wait 5000", "A", "wait 20");
            Assert.Contains("text 1115,110 02", screens[5]);
            Assert.Contains("Game Paused", screens[6]);
            Assert.Contains("Game Paused", screens[7]);
            Assert.Contains("Give Me A Clue", screens[9]);
            Assert.Contains("text 1115,110 02", screens[9]);
        }

        [Fact]
        public void Job11_BAsksToCloseTheGameWhereBReturnsToItAndAToTheMainMenu()
        {
            List<string> screens = Play(ToMainMenu, "A", "B", "B", "B", "A");
            Assert.Contains("Close Current Game?", screens[5]);
            Assert.Contains("Give Me A Clue", screens[6]);
            Assert.Contains("Close Current Game?", screens[7]);
            Assert.Contains("Code Breaker", screens[8]);
        }

        [Fact]
        public void Job12_HowToPlayShowsTheInstructionsAndBothTutorialsEachScrolled()
        {
            // A opens the item, a 4-frame stick scrolls one line, 4 s of stick reaches the end,
            // and B returns to the How To Play list.
            string[] scroll = { "A", "LeftStick 0 -1 67", "LeftStick 0 -1 4000", "B" };
            // Screens 6 to 9, 11 to 14 and 16 to 19 are the three scroll runs. Down and the
            // one-frame stick move to Tutorial 1 and Tutorial 2, and the final B is screen 20.
            List<string> screens = Play(ToMainMenu, "Down", "A", scroll, "Down", scroll, "LeftStick 0 -1", scroll, "B");
            Assert.Contains("How To Play", screens[5]);
            Assert.Matches(@"text \d+,260 Instructions", screens[5]);
            AssertScrolls(TextFile("ColourCodeInstructions"), screens[6], screens[7], screens[8], 135, 70, 30);
            Assert.Matches(@"text \d+,260 Instructions", screens[9]);
            Assert.Matches(@"text \d+,310 Tutorial 1", screens[10]);
            AssertScrolls(TextFile("Tutorial1"), screens[11], screens[12], screens[13], 680, 70, 30);
            Assert.Matches(@"text \d+,360 Tutorial 2", screens[15]);
            AssertScrolls(TextFile("Tutorial2"), screens[16], screens[17], screens[18], 680, 70, 30);
            Assert.Contains("Code Breaker", screens[20]);
        }

        [Fact]
        public void Job13_OptionsAreSavedToTheSetUpAndLoadedAtTheNextStart()
        {
            // Options is the third item. Left switches the timer to NO. Down and Right raise the
            // effects volume, and the stick down then left for 300 ms (18 frames) lowers the
            // music. B saves and leaves.
            List<string> screens = Play(ToMainMenu, "Down", "Down", "A", "Left", "Down", "Right", "LeftStick 0 -1", "LeftStick -1 0 300", "B");
            Assert.Contains("text 846,285 YES", screens[6]);
            Assert.Contains("text 846,332 28%", screens[6]);
            Assert.Contains("text 846,379 66%", screens[6]);
            Assert.Contains("text 854,285 NO", screens[7]);
            Assert.Contains("text 846,332 29%", screens[9]);
            Assert.Contains("text 846,379 64%", screens[11]);
            Assert.Contains("Code Breaker", screens[12]);
            SaveGames.SetUpData setUp = Read<SaveGames.SetUpData>("SETUP");
            Assert.False(setUp.showTimer);
            Assert.Equal(2.07f, setUp.sfxVolume, 3);
            Assert.Equal(5.82f, setUp.musicVolume, 3);

            // The second run reads the SETUP saved by the first. Two Ups from Options reach Play
            // Trial Game, and the game board then has no timer.
            screens = Play(ToMainMenu, "Down", "Down", "A", "B", "Up", "Up", "A");
            Assert.Contains("text 854,285 NO", screens[6]);
            Assert.Contains("text 846,332 29%", screens[6]);
            Assert.Contains("text 846,379 64%", screens[6]);
            Assert.Contains("Give Me A Clue", screens[10]);
            Assert.DoesNotContain("Elapsed Time", screens[10]);
        }

        [Fact]
        public void Job14_HighScoresShowsTheFourTablesFromTheStorageDevice()
        {
            Guide.Bought = true;
            // Only this table is written. The other three are read as missing.
            Write("HS6ColourWithDuplicate", new SaveGames.HighScoreData { playerID = new[] { "Ada", "Bo", "---", "---", "---", "---", "---", "---", "---", "---" }, highScore = new[] { 900, 80, 0, 0, 0, 0, 0, 0, 0, 0 } });
            List<string> screens = Play(ToMainMenu, "Down", "Down", "Down", "A", "B");
            string tables = screens[7];
            Assert.Contains("text 770,365 6 Colours With Duplicate", tables);
            Assert.Contains("text 740,400 Ada", tables);
            Assert.Contains("text 1041,400 900", tables);
            Assert.Contains("text 740,424 Bo", tables);
            Assert.Contains("text 250,65 4 Colours No Duplicates", tables);
            Assert.Contains("text 220,100 ---", tables);
            // A table missing on the device is created with all-zero scores when the tables are
            // shown.
            Assert.Equal(Enumerable.Repeat(0, 10), Read<SaveGames.HighScoreData>("HS4ColourNoDuplicate").highScore.Take(10));
            Assert.Contains("Code Breaker", screens[8]);
        }

        [Fact]
        public void Job15_CreditsShowsTheirNamesAndBReturns()
        {
            // Credits is the fifth item, four Downs from the top.
            List<string> screens = Play(ToMainMenu, "Down", "Down", "Down", "Down", "A", "B");
            Assert.Contains("Design & Programming   MARK HARRISON", screens[8]);
            Assert.Contains("Code Breaker", screens[9]);
        }

        [Fact]
        public void Job16_BackToGameLibraryAsksThenAEndsTheProgram()
        {
            // The final A ends the program, so "wait 100" is never read. Only 9 screens are
            // printed, from the four menu lines up to that A.
            List<string> screens = Play(ToMainMenu, "Up", "A", "B", "A", "A", "wait 100");
            Assert.Contains("Return To Game Library?", screens[5]);
            Assert.Contains("Code Breaker", screens[6]);
            Assert.Contains("Return To Game Library?", screens[7]);
            Assert.Equal(9, screens.Count);
        }

        [Fact]
        public void Job17_PurchaseNeedsASignedInGamerAndTheMarketplaceSellsNothingUntilBought()
        {
            // Y with only a guest asks to purchase and is refused. Signing in returns to the
            // press-start screen, so Start and A lead back to the menu with the new name. Y then
            // opens the Marketplace, which leaves the game in trial until the Action sets Bought.
            List<string> screens = Play(ToMainMenu, "Y", "signin Ada", "Start", "wait 2100", "A", "Y", "wait 20", (Action)(() => Guide.Bought = true), "wait 20", "B");
            Assert.Contains("Signed In Player Not Eligible To Purchase.", screens[4]);
            Assert.Contains("Code Breaker Ada", screens[8]);
            Assert.Contains("marketplace: the offer was shown to player One; the stand-in sells nothing", screens[9]);
            Assert.Contains("Play Trial Game", screens[10]);
            Assert.Contains("Thank you for purchasing D-Cypher.", screens[11]);
            Assert.Contains("Play Game", screens[12]);
            Assert.DoesNotContain("TRIAL MODE", screens[12]);
        }

        [Fact]
        public void Job18_TheGuideSuspendsMenusAndGamesUntilItClosesAndAReturns()
        {
            // While the Guide is open, GetState returns an empty state, so the A at screen 5 is
            // lost. After it closes, A returns to the menu, and the same happens inside a game.
            List<string> screens = Play(ToMainMenu, "guide", "A", "guide", "A", "A", "guide", "guide", "A");
            Assert.Contains("Return To Game", screens[4]);
            Assert.Contains("Return To Game", screens[5]);
            Assert.Contains("Code Breaker", screens[7]);
            Assert.Contains("cue MENU", screens[7]);
            Assert.Contains("Return To Game", screens[9]);
            Assert.Contains("Give Me A Clue", screens[11]);
        }

        [Fact]
        public void Job19_RemovingTheStorageDeviceShowsItsTextAndAChoosesOneAgain()
        {
            // Unplugging marks the current device as disconnected. A then picks a device again,
            // and Options and B at the end show the game still runs with it.
            List<string> screens = Play(ToMainMenu, "unplug", "A", "wait 2100", "A", "Down", "Down", "A", "B");
            string[] text = TextFile("DeviceDisconnectedDCypher");
            Assert.Contains("text 125,70 " + text[0], screens[4]);
            Assert.Contains(" " + text[text.Length - 2] + "\n", screens[4]);
            Assert.Contains("Initialising", screens[5]);
            Assert.Contains("Code Breaker", screens[7]);
            Assert.Contains("Code Breaker", screens[11]);
        }

        [Fact]
        public void Job20_NoStorageDeviceChosenAsksForOneAndAShowsTheSelectorAgain()
        {
            // The first selector ends with no device, so the game asks for one. A opens the
            // selector again, and this time it returns a device.
            List<string> screens = Play("wait 4100", "nodevice", "Start", "wait 2100", "A", "wait 100", "A");
            Assert.Contains("Please Select a Storage Device", screens[3]);
            Assert.Contains(TextFile("TrialModeDCypher")[0], screens[5]);
            Assert.Contains("Code Breaker", screens[6]);
            Assert.True(File.Exists(StoredFile("SETUP")));
        }

        [Fact]
        public void Job21_SigningInOrOutGoesBackToPressStartAndTakesTheNewName()
        {
            // Signing in or out during a game returns to the welcome screen, and the menu then
            // shows the new gamertag or the guest name again.
            List<string> screens = Play(ToMainMenu, "A", "signin Zed", "Start", "wait 2100", "A", "signout", "Start", "wait 2100", "A");
            Assert.Contains("Welcome To D-Cypher", screens[5]);
            Assert.Contains("Code Breaker Zed", screens[8]);
            Assert.Contains("Welcome To D-Cypher", screens[9]);
            Assert.Contains("Code Breaker Guest-On-Controller 1", screens[12]);

            // The SETUP found at the last sign-in is gone (another device): the new setup makes it again.
            screens = Play(ToMainMenu, "signin Zed", "Start", "wait 2100", "A", (Action)(() => File.Delete(StoredFile("SETUP"))), "signout", "Start", "wait 100");
            // The setup starts again after the sign-out, shows the trial text, and saves SETUP
            // again with its defaults.
            Assert.Contains(TextFile("TrialModeDCypher")[0], screens[10]);
            Assert.True(Read<SaveGames.SetUpData>("SETUP").showTimer);
        }
    }
}
