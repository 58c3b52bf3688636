// The host's part of the Unity player: registers the scenes in build order and the prefabs, loads
// Main_Menu and turns the typed commands into pad input and frames.
using System;
using System.Globalization;
using StandIn;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Host
{
    /// <summary>
    /// Keeps no state besides the scene order; everything it drives lives in Engine, and Program
    /// calls Boot once before passing lines to Command.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// Boot registers the names in this order and loads entry 0, so Main_Menu has to stay
        /// first.
        /// </summary>
        private static readonly string[] buildOrder =
        {
            "Main_Menu", "After_Menu", "Gameboard", "Before_Minigame", "PastMinigameRanking", "1979_Bewerbung",
            "1981_ErsteFilmstupro", "1983_ErsteMedianight", "1998_AnbauValvivo", "2004_25_JahreAM",
            "2005_ErsteVFXStupro", "2019_40 Jahre AM", "S-Bahn", "Wuerfel", "VFX_Random", "AMQuiz",
            "FinalEndScore", "Endscreen"
        };

        /// <summary>Resets the engine, registers scenes and prefabs, and loads scene 0.</summary>
        public static void Boot(int seed)
        {
            Engine.Reset(seed);
            foreach (var name in buildOrder) Engine.RegisterScene(name, Scenes.Builder(name));
            Prefabs.Register();
            // Loading waits until every scene and prefab is registered, so the first scene is
            // built against the full set.
            Engine.LoadNow(buildOrder[0]);
            Engine.Out.Flush();
        }

        /// <summary>Runs one command line; false once the game has quit or on "quit".</summary>
        public static bool Command(string line)
        {
            // Everything from the first '#' is dropped, then the rest splits on whitespace with
            // empty pieces removed: "press A  B # go" gives press, A, B.
            int hash = line.IndexOf('#');
            var words = (hash >= 0 ? line.Substring(0, hash) : line).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // A blank or comment-only line runs no frame.
            if (words.Length == 0) return !Engine.Quit;
            try
            {
                switch (words[0])
                {
                    case "press":
                        // All listed keys go down before the single frame, so they count as
                        // pressed in that same frame.
                        for (int i = 1; i < words.Length; i++) Engine.Press(Key(words[i]));
                        Engine.Frame();
                        break;
                    case "hold": Engine.Hold(Key(words[1])); Engine.Frame(); break;
                    case "release": Engine.Release(Key(words[1])); Engine.Frame(); break;
                    // Axis and mouse only set input; no frame runs until a later command advances
                    // one.
                    case "axis": Engine.SetAxis(words[1], Number(words[2])); break;
                    case "mouse": Engine.SetMouse(Number(words[1]), Number(words[2])); break;
                    case "wait":
                        // Seconds become whole frames as round(seconds / Time.step), so with a
                        // step of 0.02 "wait 1" runs 50 frames; zero or negative runs none, and
                        // the loop stops once the game quits.
                        for (int n = (int)Math.Round(Number(words[1]) / Time.step); n > 0 && !Engine.Quit; n--) Engine.Frame();
                        break;
                    case "click":
                        // Every click handler on the object is called directly at the current
                        // mouse position, with no raycast, and then one frame runs.
                        foreach (var handler in Target(words[1]).GetComponents<IPointerClickHandler>())
                            handler.OnPointerClick(new PointerEventData { position = Input.mousePosition });
                        Engine.Frame();
                        break;
                    case "send":
                        // The words after the method name are joined with single spaces into one
                        // string argument, or null when there are none.
                        Target(words[1]).SendMessage(words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
                        Engine.Frame();
                        break;
                    case "quit": return false;
                    default: Console.Error.WriteLine("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
            {
                // Missing words (IndexOutOfRangeException), bad key names or unknown objects
                // (ArgumentException) and bad numbers (FormatException) are reported and the
                // session goes on; any other exception propagates.
                Console.Error.WriteLine("bad command '" + line.Trim() + "': " + e.Message);
            }
            Engine.Out.Flush();
            return !Engine.Quit;
        }

        private static KeyCode Key(string name) => Enum.Parse<KeyCode>(name);
        /// <summary>
        /// Invariant culture keeps '.' as the decimal point whatever the machine's locale.
        /// </summary>
        private static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>
        /// A failed lookup becomes an ArgumentException, so the catch in Command reports it.
        /// </summary>
        private static GameObject Target(string name) =>
            GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);
    }
}
