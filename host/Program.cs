// The start: boots the game at Main_Menu and reads the pad commands from stdin or --script FILE.
using System;
using System.IO;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int seed = 1;
            TextReader input = Console.In;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
                else if (args[i] == "--script") input = new StreamReader(args[i + 1]);
                else { Console.Error.WriteLine("usage: host [--seed N] [--script FILE]"); return 2; }
            }
            Game.Boot(seed);
            string line;
            while ((line = input.ReadLine()) != null)
                if (!Game.Command(line)) break;
            return 0;
        }
    }
}
