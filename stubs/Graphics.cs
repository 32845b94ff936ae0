// Stand-in for XNA Framework 3.1 (Microsoft.Xna.Framework.Graphics and .Content): a renderer that draws nothing.
// Not Microsoft's code: written from the game's calls. Each frame it keeps the texts drawn with
// SpriteBatch.DrawString and the models drawn with ModelMesh.Draw; after each input command it prints
// what the last frame drew, texts top to bottom, then the sounds and notes since the last print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    internal static class Screen
    {
        static readonly List<Tuple<Vector2, string>> texts = new List<Tuple<Vector2, string>>();
        static readonly List<string> models = new List<string>();
        static readonly List<string> notes = new List<string>();

        static string Number(float value) { return value.ToString("0.#", CultureInfo.InvariantCulture); }

        internal static void NewFrame()
        {
            texts.Clear();
            models.Clear();
        }

        internal static void Text(Vector2 position, string text) { texts.Add(Tuple.Create(position, text)); }

        internal static void Model(string assetName, Vector3 position) { models.Add("model " + assetName + " " + Number(position.X) + "," + Number(position.Y)); }

        internal static void Note(string note) { notes.Add(note); }

        internal static void Reset()
        {
            NewFrame();
            notes.Clear();
        }

        internal static void Print(string command)
        {
            Console.WriteLine("> " + command);
            foreach (Tuple<Vector2, string> text in texts.OrderBy(t => t.Item1.Y).ThenBy(t => t.Item1.X))
            {
                Console.WriteLine("text " + Number(text.Item1.X) + "," + Number(text.Item1.Y) + " " + text.Item2);
            }
            models.ForEach(Console.WriteLine);
            notes.ForEach(Console.WriteLine);
            notes.Clear();
        }
    }

    public class GraphicsDevice
    {
        internal GraphicsDevice(int width, int height) { Viewport = new Viewport { Width = width, Height = height }; }
        public Viewport Viewport { get; }
        public RenderState RenderState { get; } = new RenderState();
        /// <summary>
        /// Clear does nothing here, while XNA fills the back buffer with the given colour.
        /// </summary>
        public void Clear(Color color) { }
    }

    public struct Viewport
    {
        public int Width, Height;
        public float AspectRatio { get { return (float)Width / Height; } }
    }

    public class RenderState
    {
        public bool DepthBufferEnable { get; set; }
        public bool AlphaBlendEnable { get; set; }
    }

    public enum SpriteBlendMode { None, AlphaBlend }
    public enum SpriteSortMode { Deferred }
    public enum SaveStateMode { None }

    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice) { }
        /// <summary>
        /// Begin and End keep no state, so a missing End, a second Begin or a draw outside the pair
        /// goes through here, where XNA throws InvalidOperationException.
        /// </summary>
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode) { }
        public void End() { }

        public void Draw(Texture2D texture, Rectangle destination, Color color)
        {
            if (texture == null) { throw new ArgumentNullException(nameof(texture)); }
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            if (spriteFont == null) { throw new ArgumentNullException(nameof(spriteFont)); }
            if (text == null) { throw new ArgumentNullException(nameof(text)); }
            Screen.Text(position, text);
        }
    }

    public class Texture2D
    {
        internal readonly string Name;
        internal Texture2D(string assetName) { Name = assetName; }
    }

    public class SpriteFont
    {
        internal readonly string Name;
        internal SpriteFont(string assetName) { Name = assetName; }
    }

    // A model of one mesh with one BasicEffect.
    public class Model
    {
        internal Model(string assetName) { Meshes = new List<ModelMesh> { new ModelMesh(assetName) }; }
        public List<ModelMesh> Meshes { get; }
    }

    public class ModelMesh
    {
        readonly string assetName;

        internal ModelMesh(string assetName) { this.assetName = assetName; }
        public List<BasicEffect> Effects { get; } = new List<BasicEffect> { new BasicEffect() };

        public void Draw()
        {
            System.Numerics.Vector3 position = Effects[0].World.Value.Translation;
            Screen.Model(assetName, new Vector3(position.X, position.Y, position.Z));
        }
    }

    public class BasicEffect
    {
        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public bool PreferPerPixelLighting { get; set; }
        public void EnableDefaultLighting() { }
    }
}

namespace Microsoft.Xna.Framework.Content
{
    using Microsoft.Xna.Framework.Graphics;

    // Reads no files: each asset is a blank one that knows its name.
    public class ContentManager
    {
        public string RootDirectory { get; set; }

        /// <summary>
        /// Any name gives a fresh asset here. XNA's ContentManager hands back its cached instance
        /// for a name already loaded, and throws ContentLoadException for an asset it cannot find.
        /// </summary>
        public T Load<T>(string assetName)
        {
            if (typeof(T) == typeof(Model)) { return (T)(object)new Model(assetName); }
            if (typeof(T) == typeof(SpriteFont)) { return (T)(object)new SpriteFont(assetName); }
            return (T)(object)new Texture2D(assetName);
        }
    }
}
