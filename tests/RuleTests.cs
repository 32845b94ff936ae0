using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace DCypher.Tests
{
    // The rules the jobs rest on, played through the game as in JobTests.
    public class RuleTests : GameTest
    {
        // Into the fifth trial game, whose code Blue Green Yellow Green has Green twice.
        static readonly string[] ToFifthTrialGame = { "A", "B", "A", "A", "B", "A", "A", "B", "A", "A", "B", "A", "A" };

        [Fact]
        public void PegsCountEachColourOnlyAsOftenAsTheCodeHoldsIt()
        {
            List<string> screens = Play(ToMainMenu, ToFifthTrialGame, Row(4, true, 3, 3, 0, 1), Row(4, false, 1, 0, 2, 3), Row(4, false, 2, 1, 3, 1));
            string board = screens.Last();
            // Yellow twice against one Yellow: one peg for it, beside Green in its place.
            Assert.Equal(1, Pegs(board, "CorrectColPos", 0));
            Assert.Equal(1, Pegs(board, "WhiteSphere", 0));
            // Green once against two Greens, every colour in a wrong place.
            Assert.Equal(0, Pegs(board, "CorrectColPos", 1));
            Assert.Equal(3, Pegs(board, "WhiteSphere", 1));
            // All right.
            Assert.Equal(4, Pegs(board, "CorrectColPos", 2));
            Assert.Equal(0, Pegs(board, "WhiteSphere", 2));
            Assert.Contains("Score:", board);
        }

        [Fact]
        public void WithADuplicateAllowedOnePairIsTakenButTwoPairsOrThreeOfAColourAreRefused()
        {
            Guide.Bought = true;
            List<string> screens = Play(ToMainMenu, "A", "Down", "Down", "A", "Right", "Down", "Down", "Down", "Right", "Right", "Up", "A", "Left", "Up", "A");
            Assert.Contains("Code Selected From 4 Colours - One Colour May Be Duplicated", screens[7]);
            Assert.Contains("To Submit Code", screens[13]);
            Assert.Contains("Only one colour may be duplicated. If", screens[14]);
            // A refused code brings up no confirm prompt on the next screen.
            Assert.DoesNotContain("Confirm Input", screens[15]);
            Assert.Contains(@"model Models\RedSphere 90,-500", screens[17]);
            Assert.Contains("Only one colour may be duplicated. If", screens[17]);
            Assert.DoesNotContain("Confirm Input", screens[18]);
        }

        // Cracks the first trial code in the third row, after as many clues as asked, in the same game time each way.
        static int Score(int clues)
        {
            // Clues are asked after the second row, so the third row still scores; each wait
            // stands in for an X press.
            List<string> screens = Play(ToMainMenu, "A", Row(4, true, 0, 1, 2, 3), Row(4, false, 0, 1, 2, 3), clues > 0 ? "X" : "wait 33", clues > 1 ? "X" : "wait 33", Row(4, false, 2, 0, 3, 1));
            // The score is read from the number drawn at 1010,140 on the last screen.
            return int.Parse(Regex.Match(screens.Last(), @"text 1010,140 (\d+)").Groups[1].Value);
        }

        [Fact]
        public void TheScoreIsNoneInTheFirstTwoRowsHalvedByOneClueAndAThirdWithTwo()
        {
            int score = Score(0);
            // The lower bound rules out a zero score, which would let both halving checks below
            // pass trivially.
            Assert.InRange(score, 1, 36000);
            // The expected values use integer division: a score of 35999 gives 17999 with one clue
            // and 11999 with two.
            Assert.Equal(score / 2, Score(1));
            Assert.Equal(score / 3, Score(2));

            // Cracked in the second row, so no score is shown.
            List<string> screens = Play(ToMainMenu, "A", Row(4, true, 0, 1, 2, 3), Row(4, false, 2, 0, 3, 1));
            Assert.Contains("Score only awarded after second attempt.", screens.Last());
            Assert.DoesNotContain("Score:", screens.Last());
        }
    }
}
