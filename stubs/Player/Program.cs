// Stand-in for the Unity player (shared/DESIGN.md, "The player"): it plays Unity's part and no more. It makes the
// config tables (ConfigTables), loads the first scene (Launch) from its scene table (Scenes.cs) and runs frames, and
// reads commands, one a line, from the file given or standard input:
//   frames N          run N frames (FrameTime of game time each) at once
//   wait SECONDS      run frames for that long, in step with the clock (the server's answers come in real time)
//   click PATH        a tap on the object at that hierarchy path (NGUI's OnPress, OnSelect, OnClick)
//   press PATH        a finger put down on it (OnPress true), lifted at the next click, press or type
//   type PATH TEXT    text typed into its UIInput and submitted
//   dump [PATH]       the active hierarchy (or below PATH): each object, its labels' text, sprite names, toggle and
//                     slider values; to standard out
//   quit              (also at the end of the commands)
// A PATH is the objects' names from a root down, joined by '/', as dump shows them; NAME#N names the N-th (from 1)
// of several active children of that name. The game's log goes to standard error. "--resources FOLDER" instead
// makes the hot update's resource folder from the tables and stops.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        static GameObject pressed;

        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "--resources")
            {
                ConfigTables.Pack(Path.Combine(Application.streamingAssetsPath, "PBData"), args[1]);
                return 0;
            }
            TextReader commands = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
            Start();
            string line;
            while ((line = commands.ReadLine()) != null && Run(line, Console.Out)) { }
            Quit();
            return 0;
        }

        // The player's start: the config tables, then the first scene and its first frame.
        public static void Start()
        {
            ConfigTables.Make(Path.Combine(Application.streamingAssetsPath, "PBData"));
            EngineLoop.SceneBuilder = Scenes.Build;
            EngineLoop.PrefabBuilder = Scenes.BuildPrefab;
            EngineLoop.ExecutionOrder = Scenes.ExecutionOrder;
            foreach (string scene in Scenes.Names) if (!EngineLoop.SceneNames.Contains(scene)) EngineLoop.SceneNames.Add(scene);
            Application.LoadLevel(Scenes.Names[0]);
            EngineLoop.RunFrame();
        }

        public static void Quit()
        {
            EngineLoop.SendToAll("OnApplicationQuit");
        }

        // Runs one command; false once the player is to stop (quit, or the game called Application.Quit).
        public static bool Run(string line, TextWriter output)
        {
            line = line.Trim();
            int space = line.IndexOf(' ');
            string verb = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (verb)
            {
                case "":
                    break;
                case "frames":
                    EngineLoop.RunFrames(int.Parse(rest));
                    break;
                case "wait":
                    Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                    break;
                case "click":
                    Lift();
                    UICamera.Click(Find(rest, line));
                    break;
                case "press":
                    Lift();
                    pressed = Find(rest, line);
                    UICamera.Press(pressed, true);
                    break;
                case "type":
                    Lift();
                    Type(rest, line);
                    break;
                case "dump":
                    if (rest.Length > 0) Dump(Find(rest, line), 0, output);
                    else foreach (GameObject root in EngineLoop.RootObjects()) Dump(root, 0, output);
                    output.Flush();
                    break;
                case "quit":
                    return false;
                default:
                    throw new ArgumentException("unknown command: " + line);
            }
            return !EngineLoop.QuitRequested;
        }

        static void Wait(float seconds)
        {
            DateTime start = DateTime.UtcNow;
            for (int frame = 1; frame * EngineLoop.FrameTime <= seconds + 1e-4f; frame++)
            {
                EngineLoop.RunFrame();
                TimeSpan due = TimeSpan.FromSeconds(frame * EngineLoop.FrameTime) - (DateTime.UtcNow - start);
                if (due > TimeSpan.Zero) Thread.Sleep(due);
            }
        }

        static void Lift()
        {
            if (pressed != null) UICamera.Press(pressed, false);
            pressed = null;
        }

        // "type PATH TEXT": the path is the shortest start of the rest that names an active object.
        static void Type(string rest, string line)
        {
            for (int space = rest.IndexOf(' '); space > 0; space = rest.IndexOf(' ', space + 1))
            {
                GameObject go = Find(rest.Substring(0, space));
                if (go != null)
                {
                    UICamera.Type(go, rest.Substring(space + 1));
                    return;
                }
            }
            throw new ArgumentException("no object for: " + line);
        }

        static GameObject Find(string path, string line)
        {
            GameObject go = Find(path);
            if (go == null) throw new ArgumentException("no active object at the path of: " + line);
            return go;
        }

        // The active object at the path, as the touch screen sees it (only what is there: nothing is made). Where
        // siblings share a name, the first whose subtree holds the rest of the path.
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject root in EngineLoop.RootObjects())
            {
                if (root.name != names[0] || !root.activeSelf) continue;
                Transform t = Below(root.transform, names, 1);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        // A name "NAME#N" is the N-th (from 1) of the active children named NAME, as dump lists them.
        static Transform Below(Transform t, string[] names, int i)
        {
            if (i == names.Length) return t;
            int hash = names[i].LastIndexOf('#'), nth = hash < 0 ? 0 : int.Parse(names[i].Substring(hash + 1));
            string name = hash < 0 ? names[i] : names[i].Substring(0, hash);
            for (int c = 0, seen = 0; c < t.childCount; c++)
            {
                Transform child = t.GetChild(c);
                if (child.name != name || !child.gameObject.activeSelf || (nth > 0 && ++seen != nth)) continue;
                Transform found = Below(child, names, i + 1);
                if (found != null || nth > 0) return found;
            }
            return null;
        }

        static void Dump(GameObject go, int depth, TextWriter output)
        {
            if (!go.activeSelf) return;
            StringBuilder line = new StringBuilder().Append(' ', depth * 2).Append(go.name);
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is UILabel label) line.Append(" [label \"").Append(label.text.Replace("\r", "").Replace("\n", "\\n")).Append("\"]");
                else if (c is UISprite sprite) line.Append(" [sprite ").Append(sprite.spriteName).Append(']');
                else if (c is UIToggle toggle) line.Append(" [toggle ").Append(toggle.value ? "on" : "off").Append(']');
                else if (c is UISlider slider) line.Append(" [slider ").Append(slider.value.ToString("0.00", CultureInfo.InvariantCulture)).Append(']');
            }
            output.WriteLine(line);
            for (int i = 0; i < go.transform.childCount; i++) Dump(go.transform.GetChild(i).gameObject, depth + 1, output);
        }
    }
}
