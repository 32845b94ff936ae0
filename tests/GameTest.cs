using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

// The game keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DCypher.Tests
{
    // Each test runs Game1 as Program does, in a folder of its own (so Storage/ starts empty), with gamepad
    // commands for its standard input, and reads back the screens it printed, one for each command. A game that
    // has not ended within 20 s fails the test.
    public abstract class GameTest : IDisposable
    {
        // Start, the setup (or the 2 s it takes to load it again), then A past the trial text or the second splash.
        protected static readonly string[] ToMainMenu = { "wait 4100", "Start", "wait 2100", "A" };
        protected static readonly string[] Colours = { "Red", "Green", "Blue", "Yellow", "Orange", "Purple" };

        readonly string home = Directory.GetCurrentDirectory();
        /// <summary>
        /// A new temporary folder is made for each test instance, so Storage/ starts empty every
        /// time.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory("dcypher-").FullName;

        protected GameTest()
        {
            // This sets the directory for the whole process, which is one reason the tests must
            // not run in parallel.
            Directory.SetCurrentDirectory(folder);
            GamePublicVariables.storageDevice = null;   // as in a new process
            // Bought is static, so it is reset here and in Dispose to keep one test's purchase
            // from reaching the next.
            Guide.Bought = false;
        }

        public void Dispose()
        {
            Guide.Bought = false;
            Directory.SetCurrentDirectory(home);
            Directory.Delete(folder, true);
        }

        // The commands are lines, lists of lines, or the test's own calls, made when the game reads the line after them.
        protected static List<string> Play(params object[] commands)
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetIn(new Input(commands));
            Console.SetOut(output);
            try
            {
                Task run = Task.Run(() =>
                {
                    using (Game1 game = new Game1())
                    {
                        game.Run();
                    }
                });
                Assert.True(run.Wait(TimeSpan.FromSeconds(20)), "the game hangs");
            }
            finally
            {
                // Restored even when the wait fails, so later output is not left captured.
                Console.SetOut(console);
            }
            // Each screen begins after "> " with the command it answers, so screens[i] starts with
            // command i. Skip(1) drops what was printed before the first prompt.
            return Regex.Split(output.ToString(), "^> ", RegexOptions.Multiline).Skip(1).ToList();
        }

        sealed class Input : TextReader
        {
            readonly Queue<object> commands;

            internal Input(object[] commands)
            {
                // Lists of lines are flattened one level. A string is IEnumerable<char>, not
                // IEnumerable<string>, so it stays a single command.
                this.commands = new Queue<object>(commands.SelectMany(c => c is IEnumerable<string> lines ? (IEnumerable<object>)lines : new[] { c }));
            }

            public override string ReadLine()
            {
                // Actions run only when the game asks for the next line, so an action placed after
                // the last line runs only if the game reads once more.
                while (commands.Count > 0 && commands.Peek() is Action call)
                {
                    commands.Dequeue();
                    call();
                }
                // Returns null once the queue is empty, which ends the input. Any object that is
                // neither a string nor an Action throws InvalidCastException.
                return commands.Count > 0 ? (string)commands.Dequeue() : null;
            }
        }

        // Fills the current row with these colours and submits it (A, then A to confirm). A row starts on Red;
        // the first row of a trial game starts empty. Moving right gives an empty cell the next colour.
        protected static List<string> Row(int colours, bool empty, params int[] guess)
        {
            List<string> commands = new List<string>();
            int colour = 0;
            if (empty)
            {
                commands.Add("Down");
                colour = 1;
            }
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                {
                    commands.Add("Right");
                    colour = (colour + 1) % colours;
                }
                // Each guess value must be below colours, or this loop never ends. For example, 4
                // colours, an empty row and guess 2,0,3,1 give Down, Down, Right, Down, Right,
                // Down, Down, Right, Down, A, A.
                for (; colour != guess[i]; colour = (colour + 1) % colours)
                {
                    commands.Add("Down");
                }
            }
            commands.Add("A");
            commands.Add("A");
            return commands;
        }

        // The hidden code as the board shows it, left to right, -1 where a position is not shown.
        protected static int[] Code(string screen)
        {
            int[] code = { -1, -1, -1, -1 };
            foreach (Match shown in Regex.Matches(screen, @"^model Models\\(\w+)Sphere (-?\d+),540$", RegexOptions.Multiline))
            {
                if (shown.Groups[1].Value != "Grey")
                {
                    // Maps x to a position: -215 gives 0, -75 gives 1, 65 gives 2 and 205 gives 3.
                    // Grey spheres and unknown colour names leave -1.
                    code[(int.Parse(shown.Groups[2].Value) + 215) / 140] = Array.IndexOf(Colours, shown.Groups[1].Value);
                }
            }
            return code;
        }

        // The result pegs beside a row (0 the bottom one): CorrectColPos for right colour in the right place,
        // WhiteSphere for right colour in the wrong place.
        protected static int Pegs(string screen, string model, int row)
        {
            // A row's y is -500 + 104 × row, so row 0 is at -500 and row 1 at -396.
            return Regex.Matches(screen, @"^model Models\\" + model + @" -?\d+," + (-500 + row * 104) + "$", RegexOptions.Multiline).Count;
        }

        protected static string[] TextFile(string name)
        {
            // Read from the test binaries' folder, because the current directory is the test's
            // temporary one.
            return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, name + ".txt"));
        }

        protected static string StoredFile(string name)
        {
            return Path.Combine("Storage", "DCypherHighScores", name);
        }

        protected static T Read<T>(string name)
        {
            using (FileStream stream = File.OpenRead(StoredFile(name)))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        protected static void Write<T>(string name, T data)
        {
            // Creates the folders so a table can be seeded before the game first opens the device.
            Directory.CreateDirectory(Path.GetDirectoryName(StoredFile(name)));
            using (FileStream stream = File.Create(StoredFile(name)))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, data);
            }
        }
    }
}
