// Stand-in for the step of Unity's build that packs StreamingAssets: each readable config table
// StreamingAssets/PBData/<Table>.json becomes the <Table>.pbd beside it, the bytes that the game's
// loaders (LaunchManager, LoadingPageControl, LanguageMgr) read with ProtoBuf.Serializer.Deserialize<T>; and, for
// the hot update, the resource server's folder made from them (Pack).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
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

        /// <summary>The hot update's resource folder, as the resource server serves it to LevelVersion: each table's .pbd
        /// zipped by the game's HotUpdataTool into android/PBData/, and the version list android/version.txt (a line
        /// a file: name,size,md5,version; the version is the .pbd's md5, so that only a changed table is new).</summary>
        public static void Pack(string folder, string resources)
        {
            Make(folder);
            StringBuilder list = new StringBuilder();
            foreach (string pbd in Directory.GetFiles(folder, "*.pbd"))
            {
                string name = "PBData/" + Path.GetFileNameWithoutExtension(pbd) + ".zip", zip = Path.Combine(resources, "android", name);
                HotUpdata.HotUpdataTool.ZipFile(pbd, zip);
                list.AppendFormat("{0},{1},{2},{3}\n", name, new FileInfo(zip).Length, Md5(zip), Md5(pbd));
            }
            File.WriteAllText(Path.Combine(resources, "android", "version.txt"), list.ToString());
        }

        static string Md5(string file)
        {
            return Convert.ToHexString(MD5.HashData(File.ReadAllBytes(file))).ToLowerInvariant();
        }
    }
}
