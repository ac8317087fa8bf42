/*
 * Copies every JSON table from src/Assets/StreamingAssets/PBData into a fresh temp folder and runs
 * Player.ConfigTables.Make there to write the .pbd files. For each table that the loaders name, it
 * reads the .pbd back through protobuf-net as GameData.<Table> and compares the result with the
 * JSON, row by row and field by field. Mismatches go into one list, which is asserted empty at the
 * end so that one run reports them all.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Game.Tests
{
	public class ConfigTableTests
	{
		// src/ beside tests/, found from this file's own path
		static string Src([CallerFilePath] string self = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(self), "..", "..", "src"));
		}

		// The tables that the loaders read: GetStreamWithPath("<Table>") and LanguageMgr's /PBData/<Table>.pbd.
		static List<string> LoadedTables(string src)
		{
			var names = new SortedSet<string>();
			foreach (string loader in new[] { "Assets/Scripts/Loading/LoadingPageControl.cs", "Assets/Script/Scene/LaunchScene/LaunchManager.cs", "Scripts/Config/LanguageMgr.cs" })
				foreach (Match m in Regex.Matches(File.ReadAllText(Path.Combine(src, loader)), @"GetStreamWithPath\(""(\w+)""\)|/PBData/(\w+)\.pbd"))
					names.Add(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
			return names.ToList();
		}

		// As the loaders read a table: ProtoBuf.Serializer.Deserialize<T> of the game's GameData class, from the file's bytes.
		static object Load(Type table, byte[] bytes)
		{
			// The table type is known only at run time, so the Deserialize<T>(Stream) overload is
			// found by its shape and then bound with MakeGenericMethod.
			var deserialize = typeof(ProtoBuf.Serializer).GetMethods()
				.First(m => m.Name == "Deserialize" && m.IsGenericMethodDefinition && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(Stream));
			return deserialize.MakeGenericMethod(table).Invoke(null, new object[] { new MemoryStream(bytes) });
		}

		static bool Same(JToken a, JToken b)
		{
			// If either side is a float, the other must be a float or an integer within 1e-4: JSON
			// 3 matches 3.0 read back, and 1.5 matches 1.50001. Any other pair must be deeply
			// equal.
			if (a.Type == JTokenType.Float || b.Type == JTokenType.Float)
				return (b.Type == JTokenType.Float || b.Type == JTokenType.Integer) && Math.Abs(a.Value<double>() - b.Value<double>()) < 1e-4;
			return JToken.DeepEquals(a, b);
		}

		[Fact]
		public void EveryLoadedTableIsMadeFromItsDataAndReadsBackIntact()
		{
			string src = Src();
			string dir = Path.Combine(Path.GetTempPath(), "pbdata-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			foreach (string json in Directory.GetFiles(Path.Combine(src, "Assets", "StreamingAssets", "PBData"), "*.json"))
				File.Copy(json, Path.Combine(dir, Path.GetFileName(json)));

			Player.ConfigTables.Make(dir);

			var faults = new List<string>();
			List<string> tables = LoadedTables(src);
			// A low count means the regex matched few loader lines, which would let the test pass
			// while checking almost nothing.
			Xunit.Assert.True(tables.Count > 70, "loaders' table list: " + tables.Count);
			foreach (string name in tables)
			{
				string json = Path.Combine(dir, name + ".json");
				if (!File.Exists(json)) { faults.Add(name + ": no data"); continue; }
				// Each JSON file holds a single property whose value is the row array; that
				// property's name is also the list's name on the deserialized object.
				JProperty list = ((JObject)JToken.Parse(File.ReadAllText(json))).Properties().Single();
				// throwOnError is true, so a named table with no GameData class fails the test.
				Type table = typeof(GameData.PBConsumption).Assembly.GetType("GameData." + name, true);
				JToken back = JToken.FromObject(Load(table, File.ReadAllBytes(Path.Combine(dir, name + ".pbd"))))[list.Name];
				var rows = (JArray)list.Value;
				// An empty JSON list counts as a fault, as does a missing or shorter list read
				// back.
				if (rows.Count == 0 || back == null || ((JArray)back).Count != rows.Count) { faults.Add(name + ": rows " + rows.Count + " read back " + back?.Count()); continue; }
				// Only fields present in the JSON are checked; extra fields read back are ignored.
				for (int i = 0; i < rows.Count; i++)
					foreach (JProperty field in ((JObject)rows[i]).Properties())
						if (back[i][field.Name] == null || !Same(field.Value, back[i][field.Name]))
							faults.Add(name + "[" + i + "]." + field.Name + ": " + field.Value + " read back " + back[i][field.Name]);
			}
			// Deleted before the assertion, so the folder is removed even when faults were found.
			Directory.Delete(dir, true);
			Xunit.Assert.Empty(faults);
		}
	}
}
