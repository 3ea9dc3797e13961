using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Assets.Scripts.lib.assetManager;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Network
{
    // The network job as the game runs it: DOAService/NetService/CProtoNet/Client against the server stand-in on
    // loopback, with the loading and reconnect overlays that GameRoot sets up (asset index, PreloadConst, LoadConst).
    public class NetServiceTests : IDisposable
    {
        readonly string root;
        readonly GameServer.Server server;

        public NetServiceTests()
        {
            root = Path.Combine(Path.GetTempPath(), "net-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            EngineHost.Reset();
            string data = AppContext.BaseDirectory;
            EngineHost.SetPaths(data, Path.Combine(data, "StreamingAssets"), Path.Combine(root, "persistent"), Path.Combine(root, "cache"));

            // Config tables, as the update scene loads them (the reconnect panel reads them).
            string csv = Path.Combine(root, "csv");
            Directory.CreateDirectory(csv);
            foreach (string file in Directory.GetFiles(Path.Combine(data, "StreamingAssets", "csv"), "*.csv"))
                File.Copy(file, Path.Combine(csv, Path.GetFileName(file)));
            StaticData.path = csv;
            InitData.LoadAllCsv();
            bool loaded = false;
            StaticData.LoadCsvDataFromFile(() => loaded = true, LoadCsv.Init);
            RunUntil(() => loaded);

            bool ready = false;
            AssetManager.Instance.Init(() => DOAUIPanelManager.Instance.PreloadConst(() => ready = true));
            RunUntil(() => ready);
            BuildLayers();
            DOALayerManager.Instance.Init();
            DOAUIPanelManager.Instance.Clear();
            DOAUIPanelManager.Instance.LoadConst();
            DOAService.Instance.Init();

            server = GameServer.Server.Start(0, 0, GameServer.Server.DefaultDataDir);
            server.Log = null;
            bool connected = false;
            DOAService.Instance.Connect(GameServer.Server.Host, server.TcpPort, () => connected = true);
            Assert.True(connected);
        }

        public void Dispose()
        {
            NetService.Instance().DisConnect();
            server.Dispose();
            EngineHost.Reset();
            Directory.Delete(root, true);
        }

        [Fact]
        public void RequestIsSentAndItsReplyReachesTheCallback()
        {
            RetVersion reply = null;
            DOAService.Instance.CallRemote(Command.REQVERSION, new ReqVersion { ver = 1 }, Command.RETVERSION,
                bytes => reply = ProtobufHelper.DeSerialize<RetVersion>(bytes));

            RunUntil(() => reply != null);

            Assert.Equal(new[] { Command.REQVERSION }, server.Requests);
            Assert.Equal(RetVersion.RETCODE.SUCCESS, reply.retcode);
        }

        [Fact]
        public void SecondRequestWaitsForTheFirstReply()
        {
            server.Ignore(Command.REQUEST_CHANGE_TITLE);
            bool second = false;
            DOAService.Instance.CallRemote(Command.REQUEST_CHANGE_TITLE, new RequestChangeTitle { id = 3 }, Command.TITLE_OPERATE_RESULT, bytes => { });
            DOAService.Instance.CallRemote(Command.REQVERSION, new ReqVersion { ver = 1 }, Command.RETVERSION, bytes => second = true);

            RunFor(TimeSpan.FromSeconds(1));

            Assert.Equal(new[] { Command.REQUEST_CHANGE_TITLE }, server.Requests);
            Assert.False(second);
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

        // Frames at the engine's frame time, while the socket threads deliver in real time.
        static void RunUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(5))
            {
                EngineHost.RunFrame();
                Thread.Sleep(2);
            }
            Assert.True(done());
        }

        static void RunFor(TimeSpan span)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < span)
            {
                EngineHost.RunFrame();
                Thread.Sleep(2);
            }
        }
    }
}
