// Stand-in for XNA Framework 3.1 (Microsoft.Xna.Framework.Input) and for the console around it.
// Not Microsoft's code: written from the game's calls. The gamepads are read from standard input,
// one command a line, each turned into frames of 1/60 s (see the README):
//   A B X Y Start RightShoulder Up Down Left Right   pressed for one frame, then released for one
//   LeftStick x y [ms], RightStick x y [ms]          the stick held there (default one frame), then released
//   wait ms                                          nothing pressed
//   pad n                                            the commands after it come from controller n (1 to 4)
//   signin NAME, signout                             a gamer signs in or out on that controller
//   guide                                            opens or closes the Xbox Guide, which takes the input while open
//   unplug                                           the storage device in use is removed
//   nodevice                                         the next storage-device selector ends with no device chosen
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState { Released, Pressed }

    public struct GamePadButtons
    {
        public ButtonState A, B, X, Y, Start, RightShoulder;
    }

    public struct GamePadDPad
    {
        public ButtonState Up, Down, Left, Right;
    }

    public struct GamePadThumbSticks
    {
        public Vector2 Left, Right;
    }

    public struct GamePadState
    {
        public GamePadButtons Buttons;
        public GamePadDPad DPad;
        public GamePadThumbSticks ThumbSticks;
    }

    public static class GamePad
    {
        internal static GamePadState frame;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (Guide.IsVisible || playerIndex != Xbox.Pad) { return new GamePadState(); }
            return frame;
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor) { return true; }
    }

    internal static class Xbox
    {
        internal static PlayerIndex Pad;

        internal static void Reset()
        {
            Pad = PlayerIndex.One;
            Guide.Reset();
            Gamer.SignedInGamers.Reset();
            Screen.Reset();
        }

        static int Frames(string[] word, int index)
        {
            if (word.Length <= index) { return 1; }
            return Math.Max(1, (int)Math.Round(double.Parse(word[index], CultureInfo.InvariantCulture) * 60 / 1000));
        }

        static Vector2 Stick(string[] word)
        {
            return new Vector2(float.Parse(word[1], CultureInfo.InvariantCulture), float.Parse(word[2], CultureInfo.InvariantCulture));
        }

        // The frames one command gives: the input held, then one frame released. The commands that are
        // no input take effect at once and run the one released frame.
        internal static List<GamePadState> Command(string line)
        {
            string[] word = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            GamePadState state = new GamePadState();
            int held = 1;
            switch (word.Length == 0 ? "" : word[0])
            {
                case "A": state.Buttons.A = ButtonState.Pressed; break;
                case "B": state.Buttons.B = ButtonState.Pressed; break;
                case "X": state.Buttons.X = ButtonState.Pressed; break;
                case "Y": state.Buttons.Y = ButtonState.Pressed; break;
                case "Start": state.Buttons.Start = ButtonState.Pressed; break;
                case "RightShoulder": state.Buttons.RightShoulder = ButtonState.Pressed; break;
                case "Up": state.DPad.Up = ButtonState.Pressed; break;
                case "Down": state.DPad.Down = ButtonState.Pressed; break;
                case "Left": state.DPad.Left = ButtonState.Pressed; break;
                case "Right": state.DPad.Right = ButtonState.Pressed; break;
                case "LeftStick": state.ThumbSticks.Left = Stick(word); held = Frames(word, 3); break;
                case "RightStick": state.ThumbSticks.Right = Stick(word); held = Frames(word, 3); break;
                case "wait": return new List<GamePadState>(new GamePadState[Frames(word, 1)]);
                case "pad": Pad = (PlayerIndex)(int.Parse(word[1]) - 1); held = 0; break;
                case "signin": Gamer.SignedInGamers.SignIn(Pad, line.Trim().Substring(7)); held = 0; break;
                case "signout": Gamer.SignedInGamers.SignOut(Pad); held = 0; break;
                case "guide": Guide.IsVisible = !Guide.IsVisible; held = 0; break;
                case "unplug": Guide.Unplug(); held = 0; break;
                case "nodevice": Guide.NoDevice = true; held = 0; break;
                default:
                    Screen.Note("unknown command: " + line);
                    return new List<GamePadState>();
            }
            List<GamePadState> frames = new List<GamePadState>();
            for (int i = 0; i < held; i++) { frames.Add(state); }
            frames.Add(new GamePadState());
            return frames;
        }
    }
}
