// Stand-in for the game's own program, not the game: it loads the mods built beside it, sets up
// the scene they look for, runs frames and takes typed commands from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ColossalFramework.UI;
using ICities;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>The game's side that the extensions are handed.</summary>
    class GameSide : IAreas, ITerrain, IChirper, IThreading, IManagers
    {
        public int maxAreaCount { get; set; } = 9;
        public int unlockedAreaCount { get; set; } = 1;
        public bool simulationPaused { get; set; }
        public int simulationSpeed { get; set; } = 1;
        public IManagers managers { get { return this; } }
        public IThreading threading { get { return this; } }

        public float SampleTerrainHeight(float x, float z)
        {
            // Heights follow a fixed formula, 60 plus sine and cosine waves of up to 20 and 10, so
            // they stay between 30 and 90; the game samples its real terrain.
            return 60 + 20 * (float)Math.Sin(x / 100) + 10 * (float)Math.Cos(z / 50);
        }

        public void DestroyBuiltinChirper() { Object.Destroy(GameObject.Find("Chirper")); }
    }

    static class Program
    {
        /// <summary>
        /// Every frame counts as 0.02 seconds, so Time.deltaTime never varies; in Unity it is the
        /// measured duration of the previous frame.
        /// </summary>
        const float FrameTime = 0.02f;
        static readonly GameSide game = new GameSide();
        static readonly List<LoadingExtensionBase> loading = new List<LoadingExtensionBase>();
        static readonly List<AreasExtensionBase> areas = new List<AreasExtensionBase>();
        static readonly List<TerrainExtensionBase> terrains = new List<TerrainExtensionBase>();
        static readonly List<IChirperExtension> chirpers = new List<IChirperExtension>();
        static readonly List<IThreadingExtension> threading = new List<IThreadingExtension>();

        static void Main()
        {
            GameObject main = new GameObject("Main Camera");
            main.AddComponent<Camera>().rect = new Rect(0, 0.1f, 1, 0.9f);
            main.AddComponent<CameraController>().m_targetPosition = new Vector3(0, game.SampleTerrainHeight(0, 0), 0);
            main.AddComponent<OverlayEffect>();
            GameObject ui = new GameObject("UIView");
            ui.AddComponent<Camera>();
            ui.AddComponent<UIView>();
            Light sun = new GameObject("Directional Light").AddComponent<Light>();
            sun.transform.eulerAngles = new Vector3(50, 330, 0);
            new GameObject("Chirper");
            TreeManager trees = new GameObject("TreeManager").AddComponent<TreeManager>();
            for (uint i = 0; i < 6; i++) trees.CreateTree(i * 2, i % 3 == 0 ? 0 : 1);
            ToolController tools = new GameObject("ToolController").AddComponent<ToolController>();
            TreeTool treeTool = tools.gameObject.AddComponent<TreeTool>();
            tools.CurrentTool = treeTool;

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(folder, "0??_*.dll").OrderBy(f => f))
            {
                foreach (Type type in Assembly.LoadFrom(file).GetTypes().Where(t => !t.IsAbstract))
                {
                    if (typeof(IUserMod).IsAssignableFrom(type))
                    {
                        IUserMod mod = (IUserMod)Activator.CreateInstance(type);
                        Console.WriteLine(mod.Name + ": " + mod.Description);
                    }
                    Create(type, loading);
                    Create(type, areas);
                    Create(type, terrains);
                    Create(type, chirpers);
                    Create(type, threading);
                }
            }
            threading.ForEach(t => t.OnCreated(game));
            areas.ForEach(a => a.OnCreated(game));
            terrains.ForEach(t => t.OnCreated(game));
            chirpers.ForEach(c => c.OnCreated(game));
            // Always reports a new game; the game passes the mode the level was actually loaded
            // with.
            loading.ForEach(l => l.OnLevelLoaded(LoadMode.NewGame));
            Frame();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (a.Length == 0 ? "" : a[0])
                    {
                        case "": break;
                        case "key":
                            Input.down.AddRange(a.Skip(1).Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)));
                            Frame();
                            break;
                        case "click":
                            MouseAt(a[1], a[2]);
                            Input.mouseDown = Input.mouseUp = true;
                            Frame();
                            break;
                        case "drag":
                            MouseAt(a[1], a[2]);
                            Input.mouseDown = true;
                            Frame();
                            MouseAt(a[3], a[4]);
                            Input.mouseUp = true;
                            Frame();
                            break;
                        case "scroll":
                            Input.axes["Mouse ScrollWheel"] = float.Parse(a[1]);
                            Frame();
                            break;
                        case "mouse":
                            Input.axes["Mouse X"] = float.Parse(a[1]);
                            Input.axes["Mouse Y"] = float.Parse(a[2]);
                            Frame();
                            break;
                        case "frames":
                            for (int n = int.Parse(a[1]); n > 0; n--) Frame();
                            break;
                        case "pause": game.simulationPaused = !game.simulationPaused; break;
                        case "speed": game.simulationSpeed = int.Parse(a[1]); break;
                        case "tool": tools.CurrentTool = a[1] == "tree" ? treeTool : null; break;
                        case "buy": Buy(int.Parse(a[1])); break;
                        case "unload": loading.ForEach(l => l.OnLevelUnloading()); break;
                        case "state": State(main, ui, sun, trees, treeTool); break;
                        default: Console.WriteLine("unknown command: " + line); break;
                    }
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("bad command: " + line);
                }
            }
        }

        static void Create<T>(Type type, List<T> list)
        {
            if (typeof(T).IsAssignableFrom(type)) list.Add((T)Activator.CreateInstance(type));
        }

        static void MouseAt(string x, string y)
        {
            Input.mousePosition = new Vector3(float.Parse(x), Screen.height - float.Parse(y), 0);
        }

        /// <summary>One frame: extension updates, then Update, OnPreCull and OnGUI of live behaviours.</summary>
        static void Frame()
        {
            Time.deltaTime = Time.smoothDeltaTime = FrameTime;
            threading.ForEach(t => t.OnUpdate(FrameTime, game.simulationPaused ? 0 : FrameTime * game.simulationSpeed));
            chirpers.ForEach(c => c.OnUpdate());
            Send(Object.FindObjectsOfType<MonoBehaviour>(), "Update");
            foreach (Camera camera in Object.FindObjectsOfType<Camera>().Where(c => c.enabled))
            {
                Send(camera.gameObject.components.OfType<MonoBehaviour>().ToArray(), "OnPreCull");
            }
            GUI.texts.Clear();
            GUI.clickUsed = false;
            Send(Object.FindObjectsOfType<MonoBehaviour>(), "OnGUI");
            Input.down.Clear();
            Input.axes.Clear();
            Input.mouseDown = Input.mouseUp = false;
        }

        static void Send(MonoBehaviour[] behaviours, string message)
        {
            foreach (MonoBehaviour b in behaviours.Where(b => b.enabled && Object.live.Contains(b))) b.Send(message);
        }

        static void Buy(int gamePrice)
        {
            int price = gamePrice;
            // Resource, transport and flatness arguments are all zero or false here, unlike the
            // game, which passes the tile's own values, so the extensions' price depends only on
            // the typed price and the tile counts.
            areas.ForEach(a => price = a.OnGetAreaPrice(0, 0, 0, 0, 0, false, false, false, false, 0, price));
            bool bought = game.unlockedAreaCount < game.maxAreaCount;
            if (bought) game.unlockedAreaCount++;
            Console.WriteLine("price {0}, {1}, tiles {2}/{3}", price, bought ? "bought" : "refused", game.unlockedAreaCount, game.maxAreaCount);
        }

        static void State(GameObject main, GameObject ui, Light sun, TreeManager trees, TreeTool tool)
        {
            Console.WriteLine("camera rect " + main.GetComponent<Camera>().rect);
            Vector3 at = main.transform.position;
            CameraController controller = main.GetComponent<CameraController>();
            Console.WriteLine("camera position {0}, angles {1}, {2:0.##} above ground, zoom {3:0.##} of {4}, first-person {5}", at, main.transform.eulerAngles,
                at.y - game.SampleTerrainHeight(at.x, at.z), controller.m_currentDistance, controller.m_maxDistance, OnOff(!controller.enabled));
            Console.WriteLine("overlay {0}, UIView camera {1}", OnOff(main.GetComponent<OverlayEffect>().enabled), OnOff(ui.GetComponent<Camera>().enabled));
            Console.WriteLine("chirper " + (GameObject.Find("Chirper") == null ? "gone" : "there"));
            Console.WriteLine("light angles {0}, intensity {1:0.###}, color {2}", sun.transform.eulerAngles, sun.intensity, sun.color);
            Console.WriteLine("gui " + string.Join(" | ", GUI.texts.Where(t => t != "").ToArray()));
            Console.WriteLine("trees " + trees.m_trees.ItemCount());
            Console.WriteLine("tree tool {0}, size {1}, strength {2}", tool.m_mode, tool.m_brushSize, tool.m_strength);
            Console.WriteLine("tiles {0}/{1}", game.unlockedAreaCount, game.maxAreaCount);
        }

        static string OnOff(bool on) { return on ? "on" : "off"; }
    }
}
