// Stand-in for XNA Framework 3.1 (Microsoft.Xna.Framework): the game loop and the maths types D-Cypher calls.
// Not Microsoft's code: written from the game's calls. Run() makes a 1280x720 device, calls Initialize
// (whose base calls LoadContent), then runs frames of 1/60 s of game time, without sleeping, for each
// command read from standard input, until Exit() is called or the input ends.
using System;
using System.Collections.ObjectModel;
using System.Numerics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class Game : IDisposable
    {
        bool exiting;

        public ContentManager Content { get; } = new ContentManager();
        public GameComponentCollection Components { get; } = new GameComponentCollection();
        public GraphicsDevice GraphicsDevice { get; private set; }

        protected virtual void Initialize() { LoadContent(); }
        protected virtual void LoadContent() { }
        protected virtual void UnloadContent() { }
        protected virtual void Update(GameTime gameTime) { }
        protected virtual void Draw(GameTime gameTime) { }

        public void Exit() { exiting = true; }

        public void Run()
        {
            Xbox.Reset();
            GraphicsDevice = new GraphicsDevice(1280, 720);
            Initialize();
            // Every frame gets this same GameTime, with ElapsedGameTime fixed at 166667 ticks.
            // XNA's GameTime also carries total game time and real time, which this stub does not
            // provide.
            GameTime gameTime = new GameTime(TimeSpan.FromTicks(166667));
            string line;
            while (!exiting && (line = Console.In.ReadLine()) != null)
            {
                foreach (GamePadState frame in Xbox.Command(line))
                {
                    GamePad.frame = frame;
                    Screen.NewFrame();
                    Update(gameTime);
                    Draw(gameTime);
                    if (exiting) { break; }
                }
                Screen.Print(line);
            }
            UnloadContent();
        }

        /// <summary>
        /// Dispose does nothing here, while XNA's Game.Dispose releases its graphics device and
        /// content.
        /// </summary>
        public void Dispose() { }
    }

    public class GameComponent
    {
        public GameComponent(Game game) { }
    }

    public class GameComponentCollection : Collection<GameComponent> { }

    public class GameTime
    {
        public GameTime(TimeSpan elapsedGameTime) { ElapsedGameTime = elapsedGameTime; }
        public TimeSpan ElapsedGameTime { get; }
    }

    public class GraphicsDeviceManager
    {
        readonly Game game;

        public GraphicsDeviceManager(Game game) { this.game = game; }
        public int PreferredBackBufferWidth { get; set; }
        public int PreferredBackBufferHeight { get; set; }
        public GraphicsDevice GraphicsDevice { get { return game.GraphicsDevice; } }
        /// <summary>
        /// Neither call has any effect here: the device stays 1280x720 whatever the preferred sizes
        /// say. In XNA, ApplyChanges resets the device to those sizes and ToggleFullScreen switches
        /// the display mode.
        /// </summary>
        public void ToggleFullScreen() { }
        public void ApplyChanges() { }
    }

    public enum PlayerIndex { One, Two, Three, Four }

    public struct Vector2
    {
        public float X, Y;
        public Vector2(float x, float y) { X = x; Y = y; }
    }

    public struct Vector3
    {
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
        public static Vector3 Zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 Up { get { return new Vector3(0, 1, 0); } }
        internal System.Numerics.Vector3 Numerics { get { return new System.Numerics.Vector3(X, Y, Z); } }
    }

    // Hands on to System.Numerics.Matrix4x4, which keeps XNA's row-vector layout.
    public struct Matrix
    {
        internal Matrix4x4 Value;

        Matrix(Matrix4x4 value) { Value = value; }

        public static Matrix CreateLookAt(Vector3 position, Vector3 target, Vector3 up) { return new Matrix(Matrix4x4.CreateLookAt(position.Numerics, target.Numerics, up.Numerics)); }
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float near, float far) { return new Matrix(Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, near, far)); }
        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll) { return new Matrix(Matrix4x4.CreateFromYawPitchRoll(yaw, pitch, roll)); }
        public static Matrix CreateScale(float scale) { return new Matrix(Matrix4x4.CreateScale(scale)); }
        public static Matrix CreateTranslation(Vector3 position) { return new Matrix(Matrix4x4.CreateTranslation(position.Numerics)); }
        public static Matrix operator *(Matrix a, Matrix b) { return new Matrix(a.Value * b.Value); }
    }

    public static class MathHelper
    {
        public static float ToRadians(float degrees) { return degrees * MathF.PI / 180; }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;
        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }

    public struct Color
    {
        public byte R, G, B, A;
        public Color(byte r, byte g, byte b, byte a) { R = r; G = g; B = b; A = a; }
        public static Color Black { get { return new Color(0, 0, 0, 255); } }
        public static Color White { get { return new Color(255, 255, 255, 255); } }
        public static Color Cyan { get { return new Color(0, 255, 255, 255); } }
        public static Color DarkCyan { get { return new Color(0, 139, 139, 255); } }
        public static Color Red { get { return new Color(255, 0, 0, 255); } }
        public static Color Crimson { get { return new Color(220, 20, 60, 255); } }
    }
}
