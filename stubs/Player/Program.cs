// Stand-in for the Unity player. For now it only makes the config tables (ConfigTables) from
// the folder given, by default the game's StreamingAssets/PBData.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Path.Combine("src", "Assets", "StreamingAssets", "PBData");
            Console.WriteLine("{0} config tables made in {1}", ConfigTables.Make(folder), folder);
            return 0;
        }
    }
}
