// Stand-in for the step of Unity's build that packs StreamingAssets: each readable config table
// StreamingAssets/PBData/<Table>.json becomes the <Table>.pbd beside it, the bytes that the game's
// loaders (LaunchManager, LoadingPageControl, LanguageMgr) read with ProtoBuf.Serializer.Deserialize<T>.
using System;
using System.IO;
using Newtonsoft.Json;
using ProtoBuf;

namespace Player
{
    public static class ConfigTables
    {
        /// <summary>Makes a .pbd for every .json in the folder, through the game's GameData class of that name.</summary>
        public static int Make(string folder)
        {
            int made = 0;
            foreach (string json in Directory.GetFiles(folder, "*.json"))
            {
                Type table = typeof(GameData.PBConsumption).Assembly.GetType("GameData." + Path.GetFileNameWithoutExtension(json), true);
                object data = JsonConvert.DeserializeObject(File.ReadAllText(json), table);
                using (FileStream pbd = File.Create(Path.ChangeExtension(json, ".pbd")))
                {
                    Serializer.NonGeneric.Serialize(pbd, data);
                }
                made++;
            }
            return made;
        }
    }
}
