using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Assets.Scripts.lib.assetManager;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// The game's side as GameRoot sets it up (config tables, asset index, constant panels, layers) with
    /// DOAService connected to the server stand-in, whose data folder is a copy with the test's reply files added.
    /// </summary>
    static class P9Game
    {
        /// <param name="panels">panel prefabs the test opens: added to a copy of the asset index (by the game's own
        /// reader and writer) in the bundle of the login panel, as the shipped index holds no P9 panel yet</param>
        public static void Run(string[] replies, Action<GameServer.Server> body, params string[] panels)
        {
            Run(replies, new string[0], body, panels);
        }

        /// <param name="tables">pairs of config table name and CSV text that replace the shipped table</param>
        public static void Run(string[] replies, string[] tables, Action<GameServer.Server> body, params string[] panels)
        {
            string root = Path.Combine(Path.GetTempPath(), "p9-" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(root, "server");
            Copy(GameServer.Server.DefaultDataDir, data);
            for (int i = 0; i + 1 < replies.Length; i += 2)
                File.WriteAllText(Path.Combine(data, "replies", replies[i] + ".json"), replies[i + 1]);
            EngineHost.Reset();
            // Listeners of an earlier test's views (destroyed by Reset) would throw before this test's run.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Clear();
            // Panels left open by an earlier test would not open again (OpenPanel skips State 1).
            foreach (var field in typeof(ModuleVoAssemble).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (field.GetValue(null) is jalvonia.game.common.ui.model.OpenPanelVO vo) vo.State = 0;
            string bin = AppContext.BaseDirectory;
            string streaming = Path.Combine(root, "StreamingAssets");
            Copy(Path.Combine(bin, "StreamingAssets"), streaming);
            string index = Path.Combine(streaming, AssetManager.DATA_NAME);
            var entries = AssetManagerDataFactory.GetData(File.ReadAllBytes(index));
            foreach (string panel in panels)
                entries[panel] = entries["Assets/Prefabs/GUI/UILoginPrefab1.prefab"];
            using (var writer = new BinaryWriter(File.Create(index)))
                AssetManagerDataFactory.SetData(writer, entries);
            EngineHost.SetPaths(bin, streaming, Path.Combine(root, "persistent"), Path.Combine(root, "cache"));
            string csv = Path.Combine(root, "csv");
            Copy(Path.Combine(bin, "StreamingAssets", "csv"), csv);
            for (int i = 0; i + 1 < tables.Length; i += 2)
                File.WriteAllText(Path.Combine(csv, tables[i] + ".csv"), tables[i + 1]);
            StaticData.path = csv;
            InitData.LoadAllCsv();
            bool loaded = false;
            StaticData.LoadCsvDataFromFile(() => loaded = true, LoadCsv.Init);
            Assert.True(RunUntil(() => loaded));
            bool ready = false;
            AssetManager.Instance.Init(() => DOAUIPanelManager.Instance.PreloadConst(() => ready = true));
            Assert.True(RunUntil(() => ready));
            BuildLayers();
            DOALayerManager.Instance.Init();
            DOAUIPanelManager.Instance.Clear();
            DOAUIPanelManager.Instance.LoadConst();
            DOAService.Instance.Init();
            using (var server = GameServer.Server.Start(0, 0, data))
            {
                server.Log = null;
                try
                {
                    bool connected = false;
                    DOAService.Instance.Connect(GameServer.Server.Host, server.TcpPort, () => connected = true);
                    Assert.True(connected);
                    body(server);
                }
                finally
                {
                    NetService.Instance().DisConnect();
                    EngineHost.Reset();
                    Directory.Delete(root, true);
                }
            }
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        // The layer objects of the game scene that DOALayerManager.Init looks up.
        static void BuildLayers()
        {
            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            GameObject outGame = new GameObject("BattleOutGame", typeof(RectTransform));
            Child(outGame, "btn_qd").AddComponent<Button>();
            outGame.AddComponent<UIBattleOutGameView>();
            foreach (string name in new[] { "NoneUI", "MainLayer", "EffectLayer", "RootContainer", "CameraContainer", "CameraLayer",
                "HpBarLayer", "BuffHintLayer", "HeroLayer", "DamageLayer", "TopEffectLayer" })
                new GameObject(name);
            GameObject canvasUi = new GameObject("CanvasUI", typeof(RectTransform));
            canvasUi.AddComponent<Canvas>();
            foreach (string name in new[] { "PanelLayer", "MainResouce", "BackButtonLayer", "ServerLayer", "FightPowerLayer" })
                Child(canvasUi, name);
            GameObject canvasAlert = new GameObject("CanvasAlert", typeof(RectTransform));
            canvasAlert.AddComponent<Canvas>();
            Child(canvasAlert, "AlertLayer");
            for (int i = 0; i < 5; i++)
            {
                Child(canvasAlert, "mask_" + i);
                Child(canvasAlert, "blur_" + i);
                Child(canvasAlert, "alert_" + i);
            }
            Child(Child(canvasAlert, "TopPopLayer"), "UICommonGC");
            new GameObject("CameraUI").AddComponent<Camera>();
            new GameObject("CameraAlert").AddComponent<Camera>();
            new GameObject("AVGCamera").AddComponent<Camera>();
        }

        static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        // GetComponents, not GetComponent: on a placeholder prefab GetComponent of a missing component adds it.
        public static T Active<T>() where T : Component
        {
            return EngineHost.AllObjects().Select(go => go.GetComponents<Component>().OfType<T>().FirstOrDefault())
                .FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy);
        }

        public static string Text(GameObject root, string name)
        {
            return root.GetComponentsInChildren<Text>(true).First(t => t.gameObject.name == name).text;
        }

        // Frames at the engine's frame time, while the socket threads deliver in real time.
        public static bool RunUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(10))
            {
                EngineHost.RunFrame();
                Thread.Sleep(2);
            }
            return done();
        }
    }
}
