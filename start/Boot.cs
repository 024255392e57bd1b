// The start: the host's part only. It points the engine stand-in at Assets/ and the persistent folder, builds the
// boot scene as the code expects it, runs the player loop, and reads typed input in place of touch.
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using MELVERIX;
using UnityEngine;

namespace Start
{
    public static class Boot
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>The engine's paths, and the boot scene: Global (QGameManager and SDKManager, off until the
        /// network check turns them on), its pools and UI root (UIRoot and UICamera), and the
        /// QInitalizedLoadController.</summary>
        public static void BuildScene(string assets, string persistent)
        {
            Application.dataPath = assets;
            Application.streamingAssetsPath = Path.Combine(assets, "StreamingAssets");
            Application.persistentDataPath = persistent;
            Directory.CreateDirectory(persistent);
            var global = new GameObject("Global");
            global.SetActive(false);
            foreach (var path in new[] { "Pool/Face", "Pool/Hero", "Pool/FX", "Pool/UI/ChatImgPerfab", "Pool/UI/ChatLabelPerfab",
                "Pool/UI/ChatSpeakerPerfab", "Pool/UI/Pool/img", "Pool/UI/Pool/lb", "Pool/UI/Pool/sd", "UI" })
            {
                Transform parent = global.transform;
                foreach (var part in path.Split('/'))
                {
                    Transform child = parent.Find(part) ?? new GameObject(part).transform;
                    child.parent = parent;
                    parent = child;
                }
            }
            // The pieces a chat line is made of (ChatBlock clones them): a text and an image (an emoji).
            global.transform.Find("Pool/UI/ChatLabelPerfab").gameObject.AddComponent<UILabel>();
            global.transform.Find("Pool/UI/ChatImgPerfab").gameObject.AddComponent<UISprite>();
            global.transform.Find("UI").gameObject.AddComponent<UIRoot>();
            global.transform.Find("UI").gameObject.AddComponent<UICamera>();
            global.AddComponent<QGameManager>().enabled = false;
            global.AddComponent<SDKManager>().enabled = false;
            global.SetActive(true);
            new GameObject("Boot").AddComponent<QInitalizedLoadController>();
        }

        static DateTime last = DateTime.UtcNow;

        /// <summary>One frame, paced to real time (the network threads run in real time too).</summary>
        public static void Tick()
        {
            double wait = FrameTime - (DateTime.UtcNow - last).TotalSeconds;
            if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            var now = DateTime.UtcNow;
            PlayerLoopStandIn.RunFrame((float)Math.Min((now - last).TotalSeconds, 0.1));
            last = now;
        }

        /// <summary>Runs frames for this many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            do Tick(); while (DateTime.UtcNow < until && !Application.QuitRequested);
        }

        /// <summary>One typed command: click, type, touch, drag, lua, wait, dump or quit. Returns false on quit.</summary>
        public static bool Command(string line, TextWriter output)
        {
            // A click's path is the rest of the line (views name objects such as "Scroll View").
            string[] parts = line.Trim().Split(new[] { ' ' }, line.TrimStart().StartsWith("click ") ? 2 : 3);
            if (parts[0].Length == 0) return true;
            GameObject target = parts.Length > 1 && parts[0] != "wait" && parts[0] != "touch" && parts[0] != "lua" ? GameObject.Find(parts[1]) : null;
            switch (parts[0])
            {
                case "click":
                    // "<path> <n>": the n-th of the objects at a path that several share.
                    int nth, cut = parts.Length > 1 ? parts[1].LastIndexOf(' ') : -1;
                    if (target == null && cut > 0 && int.TryParse(parts[1].Substring(cut + 1), out nth))
                        target = FindNth(parts[1].Substring(0, cut), nth);
                    if (target == null) output.WriteLine("no object " + parts[1]);
                    else UICamera.Click(target);
                    break;
                case "type":
                    if (target == null) output.WriteLine("no object " + parts[1]);
                    else UICamera.Type(target, parts.Length > 2 ? parts[2] : "");
                    break;
                case "touch":
                    // A tap on the 3D world at a screen point (pixels from the bottom left): one finger down for a
                    // frame, lifted in the next.
                    FingerGestures.Touch(0, new Vector2(float.Parse(parts[1], CultureInfo.InvariantCulture), float.Parse(parts[2], CultureInfo.InvariantCulture)));
                    Tick();
                    FingerGestures.Lift(0);
                    break;
                case "lua":
                    // A chunk of Lua run in the game's Lua state, as the Lua screens call the C# wraps; what it returns
                    // (or its error) is printed.
                    string chunk = line.Trim().Substring(3);
                    LuaInterface.LuaDLL.luaL_dostring(LuaInterface.LuaScriptMgr.Instance.lua.L, "local ok, r = pcall(function()\n" + chunk
                        + "\nend) lua_result = (not ok) and ('lua: ' .. tostring(r)) or (r ~= nil and tostring(r) or nil)");
                    string result = LuaInterface.LuaScriptMgr.Instance.GetConst<string>("lua_result", null);
                    if (result != null) output.WriteLine(result);
                    break;
                case "drag":
                    // A drag from an object to a screen point (pixels from the bottom left): a finger goes down on the
                    // object, NGUI's drag runs on it, the finger moves to the point and lifts there (Input's touches).
                    if (target == null) { output.WriteLine("no object " + parts[1]); break; }
                    string[] point = parts.Length > 2 ? parts[2].Split(' ') : new string[0];
                    Vector2 from = ScreenPoint(target.transform), to = new Vector2(float.Parse(point[0], CultureInfo.InvariantCulture), float.Parse(point[1], CultureInfo.InvariantCulture));
                    Input.SetFinger(0, from);
                    Tick();
                    UICamera.Drag(target, to - from);
                    Tick();
                    Input.SetFinger(0, to);
                    Tick();
                    Input.SetFinger(0, null);
                    break;
                case "wait":
                    Run(parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
                    break;
                case "dump":
                    output.Write(Dump());
                    break;
                case "quit":
                    return false;
                default:
                    output.WriteLine("commands: click <path> [n], type <path> <text>, touch <x> <y>, drag <path> <x> <y>, lua <chunk>, wait <seconds>, dump, quit");
                    break;
            }
            Tick();
            return true;
        }

        /// <summary>Where an object is on the screen, through the camera of the screen (UI) it is on.</summary>
        static Vector2 ScreenPoint(Transform t)
        {
            Transform screen = t;
            while (screen.parent != null && screen.parent.GetComponent<UIRoot>() == null) screen = screen.parent;
            Camera camera = screen.GetComponentInChildren<Camera>();
            return camera != null ? (Vector2)camera.WorldToScreenPoint(t.position) : (Vector2)t.position;
        }

        /// <summary>The screen: every active object under a UI root, with its labels' text (a bar's value for a
        /// progress bar).</summary>
        public static string Dump()
        {
            var sb = new StringBuilder();
            foreach (UIRoot root in UnityEngine.Object.FindObjectsOfType(typeof(UIRoot)))
                DumpTree(root.transform, root.name, sb);
            return sb.ToString();
        }

        /// <summary>The n-th (from 1) object on the screen at a path that several objects share (the lines of the
        /// chat, the pieces of a line), in the order dump lists them.</summary>
        static GameObject FindNth(string path, int n)
        {
            var found = new System.Collections.Generic.List<GameObject>();
            foreach (UIRoot root in UnityEngine.Object.FindObjectsOfType(typeof(UIRoot)))
                Collect(root.transform, root.name, path, found);
            return n >= 1 && n <= found.Count ? found[n - 1] : null;
        }

        static void Collect(Transform t, string at, string path, System.Collections.Generic.List<GameObject> found)
        {
            if (!t.gameObject.activeInHierarchy || (at != path && !path.StartsWith(at + "/"))) return;
            if (at == path) found.Add(t.gameObject);
            else for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), at + "/" + t.GetChild(i).name, path, found);
        }

        static void DumpTree(Transform t, string path, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy) return;
            var label = t.GetComponent<UILabel>();
            var bar = t.GetComponent<UIProgressBar>();
            sb.Append(path);
            if (label != null) sb.Append(" = \"").Append(label.text).Append('"');
            else if (bar != null) sb.Append(" = \"").Append(bar.value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).Append('"');
            sb.AppendLine();
            for (int i = 0; i < t.childCount; i++)
            {
                var c = t.GetChild(i);
                DumpTree(c, path + "/" + c.name, sb);
            }
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1) { Console.Error.WriteLine("usage: Start <persistent folder> [assets folder]"); return 2; }
            string assets = Path.GetFullPath(args.Length > 1 ? args[1] : "Assets");
            Boot.BuildScene(assets, Path.GetFullPath(args[0]));
            var lines = new BlockingCollection<string>();
            new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
            while (!Application.QuitRequested)
            {
                string line;
                if (lines.TryTake(out line))
                {
                    if (!Boot.Command(line, Console.Out)) break;
                }
                else if (lines.IsCompleted) break;
                else Boot.Tick();
            }
            // The game's network threads are not background threads; quitting ends the process, as the player does.
            Environment.Exit(0);
            return 0;
        }
    }
}
