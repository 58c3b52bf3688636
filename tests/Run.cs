// Test helper: a fresh run of the host, as a new process would start it (the game's static state
// reset), with the printed lines collected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class Run
    {
        private readonly StringWriter output = new StringWriter();
        private int seen;

        public Run(int seed = 1)
        {
            ResetStatics(typeof(GameManager).Assembly);
            if (Environment.GetEnvironmentVariable("GAME_LOG") == null) Console.SetError(TextWriter.Null);
            Engine.Out = output;
            Host.Game.Boot(seed);
        }

        public List<string> Lines => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToList();

        /// <summary>Runs the commands; returns the lines printed since the last call.</summary>
        public List<string> Do(params string[] commands)
        {
            foreach (var c in commands) Host.Game.Command(c);
            var lines = Lines;
            var fresh = lines.Skip(seen).ToList();
            seen = lines.Count;
            return fresh;
        }

        /// <summary>The texts that the object showed in these lines, in order.</summary>
        public static IEnumerable<string> Texts(IEnumerable<string> lines, string name) =>
            lines.Where(l => l.StartsWith("text " + name + ": ")).Select(l => l.Substring(name.Length + 7));

        /// <summary>Runs frames until the line is printed (at most the given seconds); returns the lines printed.</summary>
        public List<string> Until(string line, float seconds)
        {
            var lines = new List<string>();
            for (int frame = 0; frame < seconds * 50 && !lines.Contains(line); frame++) lines.AddRange(Do("wait 0.02"));
            Assert.Contains(line, lines);
            return lines;
        }

        /// <summary>From now on the game's log (stderr) goes into the returned writer.</summary>
        public static StringWriter CaptureLog()
        {
            var log = new StringWriter();
            Console.SetError(log);
            return log;
        }

        /// <summary>How many Invokes ("invokes") or coroutines ("routines") the scene's scripts have waiting.</summary>
        public static int Waiting(string list) =>
            ((System.Collections.ICollection)typeof(Engine).GetField(list, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Count;

        private static Dictionary<FieldInfo, object> initial;

        /// <summary>Puts every static field of the game back to its value before the first run.</summary>
        private static void ResetStatics(Assembly assembly)
        {
            if (initial == null)
            {
                initial = new Dictionary<FieldInfo, object>();
                foreach (var type in assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
                    foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) initial[f] = Copy(f.GetValue(null));
            }
            foreach (var (f, value) in initial) f.SetValue(null, Copy(value));
        }

        private static object Copy(object value) => value switch
        {
            Array a => a.Clone(),
            System.Collections.IList list => Activator.CreateInstance(list.GetType(), list),
            _ => value
        };
    }
}
