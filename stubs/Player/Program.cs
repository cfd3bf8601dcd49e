// Stands in for the Unity player: the engine's part of starting the game. It writes the settings
// (the server address and the account from the command line), builds the objects the first scene
// holds, adds GameMgr, runs frames and takes typed commands in place of touches. The game's
// restart loads the scene "gameSwitch" (which holds TurnScene) and then "game" (the first scene
// again); the player builds what each holds when it is loaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;

namespace Player
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args[0].IndexOf(':') < 0)
            {
                Console.WriteLine("usage: Player HOST:PORT [ACCOUNT [persistent folder]]");
                return 1;
            }
            string root = Host.FindCheckout(Directory.GetCurrentDirectory()) ?? Host.FindCheckout(AppContext.BaseDirectory) ?? Directory.GetCurrentDirectory();
            string account = args.Length > 1 ? args[1] : "player1";
            string persistent = args.Length > 2 ? args[2] : Path.Combine(Path.GetTempPath(), "galvenia-player");
            Host host = new Host();
            host.Start(args[0], account, Path.Combine(root, "Assets"), persistent);

            // Commands are read on their own thread; frames keep running while none is waiting.
            Queue<string> commands = new Queue<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    lock (commands) commands.Enqueue(line);
                }
                lock (commands) commands.Enqueue("quit");
            });
            reader.IsBackground = true;
            reader.Start();
            while (!EngineLoop.QuitRequested)
            {
                string cmd = null;
                lock (commands)
                {
                    if (commands.Count > 0) cmd = commands.Dequeue();
                }
                if (cmd == null)
                {
                    host.Frame();
                }
                else if (!host.Command(cmd))
                {
                    break;
                }
            }
            Console.WriteLine("player: quit");
            // The game's receive threads are not background threads; the process ends here.
            Environment.Exit(0);
            return 0;
        }
    }

    /// <summary>Kept across scenes: tells the host which scene the game loaded.</summary>
    public class SceneLoader : MonoBehaviour
    {
        internal Host Host;

        private void OnLevelWasLoaded(int level)
        {
#pragma warning disable 618
            Host.LevelLoaded(Application.loadedLevelName);
#pragma warning restore 618
        }
    }

    public class Host
    {
        /// <summary>Real time slept after each frame, so that network replies can arrive.</summary>
        public int FrameSleepMs = 5;

        public Action<string> Output = Console.WriteLine;

        public GameMgr Game { get; private set; }

        /// <summary>The checkout root: the folder above that holds Galvenia.sln.</summary>
        public static string FindCheckout(string from)
        {
            for (DirectoryInfo d = new DirectoryInfo(from); d != null; d = d.Parent)
            {
                if (File.Exists(Path.Combine(d.FullName, "Galvenia.sln")))
                {
                    return d.FullName;
                }
            }
            return null;
        }

        /// <summary>Settings, the first scene and GameMgr, as the player starts the game.</summary>
        public void Start(string address, string account, string dataPath, string persistentPath)
        {
            Directory.CreateDirectory(persistentPath);
            EngineLoop.SetPaths(dataPath, persistentPath);
            int colon = address.LastIndexOf(':');
            string ip = address.Substring(0, colon);
            int port = int.Parse(address.Substring(colon + 1));

            // The game's own settings class writes the login server and account into PlayerPrefs
            // (creating it first applies the settings version, as the game does on a new install).
            Galvenia.PrefsCfgEx cfg = new Galvenia.PrefsCfgEx();
            cfg.ReadPrefs();
            cfg.LoginServerIp = ip;
            cfg.LoginPort = port;
            cfg.LoginUserName = account;
            PlayerPrefs.Save();
            Output(string.Format("player: data {0}, persistent {1}, login server {2}:{3}, account {4}", dataPath, persistentPath, ip, port, account));

            GameObject scenes = new GameObject("PlayerScenes");
            UnityEngine.Object.DontDestroyOnLoad(scenes);
            scenes.AddComponent<SceneLoader>().Host = this;
            BuildGameScene();
        }

        /// <summary>The scene "game", the first one: its objects and GameMgr.</summary>
        private void BuildGameScene()
        {
            BuildScene();
            GameObject gameMgr = new GameObject("GameMgr");
            Game = gameMgr.AddComponent<GameMgr>();
            Output("player: GameMgr added");
        }

        /// <summary>Builds the objects of a scene that the game loads.</summary>
        internal void LevelLoaded(string level)
        {
            Output("player: scene " + level + " loaded");
            if (level == "gameSwitch")
            {
                new GameObject("TurnScene").AddComponent<TurnScene>();
            }
            else if (level == "game")
            {
                BuildGameScene();
            }
        }

        /// <summary>
        /// The first scene: the UI camera with the UI root and its containers, the world cameras.
        /// The scene's art is not here, so its parts are blank placeholders (missing children and
        /// components are made when looked up).
        /// </summary>
        private void BuildScene()
        {
            GameObject uiCamera = Blank("MainUICamera", null);
            // NGUI's camera is orthographic: a screen point maps to the UI's plane (a tap left or right of a part).
            Camera uiView = uiCamera.AddComponent<Camera>();
            uiView.orthographic = true;
            uiView.orthographicSize = Screen.height / 2f;
            uiCamera.AddComponent<UICamera>();
            Blank("MostFrontUICamera", uiCamera).AddComponent<Camera>();
            GameObject uiRoot = Blank("UIRoot", uiCamera);
            uiRoot.AddComponent<UIRoot>();
            Blank("FrontRoot", uiRoot);
            Blank("Root", uiRoot);
            Blank("OpeningView", uiRoot);
            Blank("ExtendCamera", uiRoot).AddComponent<Camera>();
            Blank("ExtendCamera2", uiRoot).AddComponent<Camera>();
            // The city's building tags: the game adds and looks up each land's tags here by name,
            // so this container holds only what the game puts in it.
            new GameObject("CityLvTag").transform.SetParent(Blank("SceneTag", uiRoot).transform, false);
            // The task guide's pointing hand: a scene object that nothing in the game creates.
            Blank("TaskGuide", uiRoot).AddComponent<TaskGuideMgr>();
            // The world map's manager: a scene object that nothing in the game creates (a time bar's
            // button asks it whether the world map shows).
            Blank("WorldMap", null).AddComponent<WorldSceneMgr>();
            // The kingdom thumbnail's manager: a scene object that nothing in the game creates (the world
            // map takes its item prefab from it); its alliance marker list is the scene's, an empty list.
            Blank("Thumbnail", null).AddComponent<ThumbnailMgr>().MMemberList = new List<Transform>();
            foreach (string cam in new[] { "Main Camera", "KingdomCamera", "AllianceCamera", "ThumbnailCamera", "WorldMapCamera" })
            {
                Blank(cam, null).AddComponent<Camera>();
            }
            // The kingdom overview's camera controller: a scene component on its camera that nothing in the game adds
            // (its Start takes the camera and hides it until the overview opens).
            GameObject.Find("ThumbnailCamera").AddComponent<Drag_Zoommap>();
            // A scene's own camera carries the MainCamera tag (Camera.main).
            GameObject.Find("Main Camera").tag = "MainCamera";
            // The scene's roots that the managers find by name.
            foreach (string root in new[] { "HUDObj", "EffectRoot", "TreeRoot", "RoadRoot", "LandRoot", "AreaRoot" })
            {
                Blank(root, null);
            }
        }

        private static GameObject Blank(string name, GameObject parent)
        {
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("FirstScene/" + name));
            go.name = name;
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            return go;
        }

        public void Frame()
        {
            EngineLoop.RunFrame();
            Thread.Sleep(FrameSleepMs);
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n && !EngineLoop.QuitRequested; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// The active object at the path. A step NAME[n] is the n-th shown child named NAME, counted
        /// from 1 in the parent's order (a list's third like-named row: .../Grid/Item(Clone)[3]).
        /// </summary>
        public static GameObject FindPath(string path)
        {
            Match nth = Regex.Match(path, @"(^|/)[^/]*\[\d+\](/|$)");
            if (!nth.Success) return GameObject.Find(path);
            GameObject go = nth.Index == 0 ? null : GameObject.Find(path.Substring(0, nth.Index));
            foreach (string step in path.Substring(nth.Index + nth.Groups[1].Length).Split('/'))
            {
                if (go == null) return null;
                Match m = Regex.Match(step, @"^(.*)\[(\d+)\]$");
                string name = m.Success ? m.Groups[1].Value : step;
                int n = m.Success ? int.Parse(m.Groups[2].Value) : 1;
                GameObject found = null;
                foreach (Transform child in go.transform)
                {
                    if (found == null && child.name == name && child.gameObject.activeSelf && --n == 0) found = child.gameObject;
                }
                go = found;
            }
            return go;
        }

        /// <summary>Runs one typed command; false on quit.</summary>
        public bool Command(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                return true;
            }
            Output("> " + line);
            string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            string verb = parts[0];
            if (verb == "quit")
            {
                return false;
            }
            if (verb == "frames")
            {
                int n;
                Frames(parts.Length > 1 && int.TryParse(parts[1], out n) ? n : 1);
                Output("player: now frame " + Time.frameCount);
                return true;
            }
            if (parts.Length < 2)
            {
                Output("player: commands are click PATH, touch PATH, type PATH TEXT, drag FROM TO, show PATH, frames N, quit");
                return true;
            }
            // click, touch and show take the rest of the line, so a path may hold spaces.
            string path = verb == "type" || verb == "drag" ? parts[1] : line.Substring(verb.Length).Trim();
            GameObject go = FindPath(path);
            if (go == null)
            {
                Output("player: no active object at " + path);
                return true;
            }
            switch (verb)
            {
                case "click":
                    // A touch hits only a collider that is on: a button the code disabled (its collider off,
                    // or the button itself where the part has none) takes none, as in NGUI.
                    Collider hit = NGUITools.Existing<Collider>(go);
                    UIButton button = NGUITools.Existing<UIButton>(go);
                    if (hit != null && !hit.enabled || button != null && !button.isEnabled)
                    {
                        Output("player: " + path + " is disabled");
                        break;
                    }
                    // A touch on a world object hits no widget, so NGUI's hovered object is its event
                    // camera, and Unity sends the mouse messages to the touched object.
                    bool world = IsWorld(go);
                    UICamera.hoveredObject = world && UICamera.mainCamera != null ? UICamera.mainCamera.gameObject : go;
                    if (world)
                    {
                        go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
                        go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                    }
                    UICamera.Notify(go, "OnPress", true);
                    UICamera.Notify(go, "OnPress", false);
                    UICamera.Notify(go, "OnClick", null);
                    Output("player: clicked " + path);
                    break;
                case "drag":
                    GameObject to = parts.Length > 2 ? FindPath(parts[2]) : null;
                    if (to == null)
                    {
                        Output("player: no active object at " + (parts.Length > 2 ? parts[2] : string.Empty));
                        break;
                    }
                    Drag(go, to);
                    Output("player: dragged " + path + " to " + parts[2]);
                    break;
                case "touch":
                    // The engine's side of a touch, for code that reads Input rather than NGUI's events
                    // (a tap on a 3D model): the pointer pressed on the object's screen point for a frame,
                    // then released there.
                    Vector3 at = ScreenPoint(go);
                    EngineLoop.Pointer(at, true);
                    Frame();
                    EngineLoop.Pointer(at, false);
                    Frame();
                    Output("player: touched " + path);
                    break;
                case "type":
                    UIInput input = go.GetComponent<UIInput>();
                    if (input == null)
                    {
                        Output("player: no UIInput at " + path);
                        break;
                    }
                    input.value = parts.Length > 2 ? parts[2] : string.Empty;
                    input.Submit();
                    Output("player: typed into " + path);
                    break;
                case "show":
                    foreach (UILabel label in go.GetComponentsInChildren<UILabel>(true))
                    {
                        Output(string.Format("{0}: {1}", PathOf(label.transform), label.text));
                    }
                    break;
                default:
                    Output("player: unknown command " + verb);
                    break;
            }
            return true;
        }

        /// <summary>
        /// A finger put on the object, moved to the other's place in steps (a frame each) and lifted
        /// there: NGUI's touch events in their order, the moves in screen pixels (NGUI turns them
        /// back into the root's units), and the pointer as the engine's Input reads it (a drag of
        /// the map), with the mouse messages on a world object.
        /// </summary>
        private void Drag(GameObject go, GameObject to)
        {
            const int steps = 10;
            Transform space = go.transform.parent ?? go.transform;
            Vector3 move = space.InverseTransformPoint(to.transform.position) - space.InverseTransformPoint(go.transform.position);
            Vector2 step = new Vector2(move.x, move.y) / (UIRoot.GetPixelSizeAdjustment(go) * steps);
            Vector3 from = ScreenPoint(go), end = ScreenPoint(to);
            bool world = IsWorld(go);
            UICamera.hoveredObject = world && UICamera.mainCamera != null ? UICamera.mainCamera.gameObject : go;
            EngineLoop.Pointer(from, true);
            if (world) go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            UICamera.Notify(go, "OnPress", true);
            UICamera.Notify(go, "OnDragStart", null);
            for (int i = 0; i < steps; i++)
            {
                UICamera.Notify(go, "OnDrag", step);
                Frame();
                EngineLoop.Pointer(Vector3.Lerp(from, end, (i + 1f) / steps), true);
            }
            Frame();
            EngineLoop.Pointer(end, false);
            if (world) go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            UICamera.hoveredObject = to;
            UICamera.Notify(go, "OnDragEnd", null);
            UICamera.Notify(go, "OnPress", false);
            UICamera.Notify(to, "OnDrop", go);
            Frame();
        }

        /// <summary>
        /// A world object (not under the UI root, or a city tag that the game places in the city
        /// under SceneTag): a touch on it hits no widget.
        /// </summary>
        private static bool IsWorld(GameObject go)
        {
            return go.GetComponentInParent<UIRoot>() == null || PathOf(go.transform).Contains("/UIRoot/SceneTag/");
        }

        /// <summary>
        /// The object's point on the screen, seen by its own camera, the scene's main one or else the
        /// first live camera outside the UI's hierarchy (the map's).
        /// </summary>
        private static Vector3 ScreenPoint(GameObject go)
        {
            Camera cam = go.GetComponentInParent<Camera>() ?? Camera.main ?? Array.Find(Camera.allCameras, c => c.transform.root.GetComponentsInChildren<UIRoot>(true).Length == 0);
            return cam != null ? cam.WorldToScreenPoint(go.transform.position) : Vector3.zero;
        }

        private static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }
    }
}
