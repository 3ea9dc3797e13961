using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game as a person plays it: started once a test process by the player (ShellRoot) against the server
    /// stand-in on loopback, through the login panel's clicks to the main screen; each job test then begins at the
    /// main screen (<see cref="Open"/>) and opens its job with the main screen's buttons. The server's data folder is
    /// a copy of the shipped one: a test's reply files (<see cref="Reply"/>) last until the next test opens.
    /// Tests that use it stand in the "Game" collection, which runs before the others (they reset the engine).
    /// </summary>
    public static class GameSession
    {
        // A step of the start (update, login) may take long on a busy machine; a step of a job much less.
        static TimeSpan stepTime = TimeSpan.FromSeconds(60);
        static GameServer.Server server;
        static string dataDir;
        static Exception failed;
        static readonly List<string> written = new List<string>();
        static string lastTest = "the start";

        public static GameServer.Server Server { get { Start(); return server; } }

        /// <summary>Starts the game to the main screen, once; a start that failed fails each later call at once.</summary>
        public static void Start()
        {
            if (failed != null) throw new InvalidOperationException("the game did not start", failed);
            if (server != null) return;
            try
            {
                dataDir = Path.Combine(Path.GetTempPath(), "game-session-" + Guid.NewGuid().ToString("N"));
                Copy(GameServer.Server.DefaultDataDir, dataDir);
                EngineHost.Reset();
                server = GameServer.Server.Start(0, 0, dataDir);
                server.Log = null;
                Environment.SetEnvironmentVariable("UNITY_HOSTS", "patch.example=127.0.0.1:" + server.HttpPort
                    + ",203.0.113.10=127.0.0.1:" + server.HttpPort);
                Environment.SetEnvironmentVariable("GAME_TEST_ACCOUNT", "session-test");
                Player.Host.Start(Path.Combine(dataDir, "persistent"));

                Assert.True(RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameLogin),
                    "the login panel did not open");
                // The update notice's button takes touches once its notice request is answered and lets the start
                // button work; the start button waits for the server list (its image takes touches then); enter is
                // FirstSetNameView's.
                Click("Button_IKonw", go => go.GetComponents<UIEventListener>().Any(l => l.enabled));
                Click("Login_blackbg", go => go.GetComponents<Image>().Any(image => image.raycastTarget));
                Click("btn_go");
                Assert.True(RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain
                    && Active<game.modules.gamemain.GameMainView>() != null), "the main screen did not open");
                // The main screen asks for its notices and activities as it opens: let them be answered.
                Player.Host.Wait(90);
                stepTime = TimeSpan.FromSeconds(20);
            }
            catch (Exception e)
            {
                failed = e;
                throw;
            }
        }

        /// <summary>A job test's beginning: the game started, the last test's reply files taken back, the main screen on top.</summary>
        public static GameServer.Server Open()
        {
            Start();
            foreach (string file in written)
            {
                string shipped = Path.Combine(GameServer.Server.DefaultDataDir, "replies", Path.GetFileName(file));
                if (File.Exists(shipped)) File.Copy(shipped, file, true);
                else File.Delete(file);
            }
            written.Clear();
            ToMainScreen();
            // The lower-right group on its first page, as the game opens it: an earlier test may have turned it.
            for (int i = 0; i < 3 && Player.Host.FindActive("sub_btn_js_110200") == null; i++) Click("btn_rightdown_change");
            // One request in flight at a time: a reply handler that threw in an earlier test leaves its request
            // in flight for good, and every later request waits behind it.
            bool answered = false;
            jalvonia.game.common.network.DOAService.Instance.CallRemote(game.common.Command.REQVERSION, new MsgPb.ReqVersion { ver = 1 },
                game.common.Command.RETVERSION, bytes => answered = true);
            Assert.True(RunUntil(() => answered), "the game's requests get no replies: a reply handler threw in an earlier test");
            // A view that closed the input and never opened it again fails the next test only: the input is opened for later ones.
            bool open = TakesTouches();
            if (!open) Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycast.SetIsOpenForce(1, "GameSession");
            Assert.True(open, "the game's input stays closed: a view closed it in " + lastTest + " and never opened it again");
            System.Reflection.MethodBase test = new System.Diagnostics.StackTrace().GetFrames().Select(frame => frame.GetMethod())
                .FirstOrDefault(method => method != null && method.IsDefined(typeof(FactAttribute), true));
            if (test != null) lastTest = test.DeclaringType.Name + "." + test.Name;
            return server;
        }

        /// <summary>The server answers the named reply (a game.common.Command name) with this body from now on
        /// ({"type": "MsgPb.X", "fields": {...}}, as the server's reply files are written).</summary>
        public static void Reply(string reply, string json)
        {
            string file = Path.Combine(dataDir, "replies", reply + ".json");
            File.WriteAllText(file, json);
            if (!written.Contains(file)) written.Add(file);
        }

        /// <summary>Closes the panels above the main screen as their back buttons do.</summary>
        public static void ToMainScreen()
        {
            DOAUIPanelManager panels = DOAUIPanelManager.Instance;
            for (int i = 0; i < 20 && (panels.CurMainOpenPanelVo != ModuleVoAssemble.GameMain
                || panels.GetLastPanel() != ModuleVoAssemble.GameMain); i++)
            {
                // A person presses back once the game takes touches again (an effect or rows animating in close them).
                TakesTouches();
                // The wait may have brought the main screen back (a view's close reopens it): then there is nothing to close.
                if (panels.CurMainOpenPanelVo == ModuleVoAssemble.GameMain && panels.GetLastPanel() == ModuleVoAssemble.GameMain) break;
                // No main panel while the main screen tops the stack: the game is bringing it back; closing it would end it.
                if (panels.CurMainOpenPanelVo == null && panels.GetLastPanel() == ModuleVoAssemble.GameMain) { }
                else if (panels.CurMainOpenPanelVo != null && panels.GetLastPanel() != panels.CurMainOpenPanelVo) panels.CloseAllAlert();
                else panels.BackPanel();
                Player.Host.Wait(15);
            }
            Assert.True(panels.CurMainOpenPanelVo == ModuleVoAssemble.GameMain, "the main screen is not on top");
            Player.Host.Wait(5);
        }

        /// <summary>Waits until the object is shown (and ready, when asked), then taps it as a person does.</summary>
        public static GameObject Click(string name, Func<GameObject, bool> ready = null)
        {
            GameObject target = null;
            Assert.True(RunUntil(() => (target = Player.Host.FindActive(name)) != null && (ready == null || ready(target))),
                name + " was not shown");
            Click(target);
            return target;
        }

        /// <summary>Pages the main screen's up-right group to the button, as a person does, and taps it. The group also
        /// pages itself every 10 s while a hidden button has a red point, so a button seen may be gone at the tap:
        /// look again until the tap lands.</summary>
        public static void ClickUpRight(string button)
        {
            Player.Host.Wait(45);
            Assert.True(RunUntil(() =>
            {
                if (Player.Host.FindActive(button) != null) return Player.Host.Click(button);
                Player.Host.Click("sub_btn_upright_change");
                Player.Host.Wait(10);
                return false;
            }), button + " was not shown");
            Player.Host.Wait(1);
        }

        /// <summary>Taps this object (an item of a list, where several share a name) once it is shown.</summary>
        public static void Click(GameObject target)
        {
            Assert.True(RunUntil(() => target.activeInHierarchy), target.name + " was not shown");
            // A person looks before tapping: a panel ignores taps for a moment after it opens (FirstSetNameView 1 s).
            Player.Host.Wait(45);
            // While the game's input is closed (rows or a panel animating in) the tap reaches nothing: tap again.
            Assert.True(RunUntil(() => Player.Host.Click(target)), target.name + " took no tap: the game's input stayed closed");
            Player.Host.Wait(1);
        }

        /// <summary>The active component of that type, once shown; null when it does not show within the step time.</summary>
        public static T Shown<T>() where T : Component
        {
            T found = null;
            RunUntil(() => (found = Active<T>()) != null);
            return found;
        }

        // GetComponents, not GetComponent: on a placeholder prefab GetComponent of a missing component adds it.
        public static T Active<T>() where T : Component
        {
            return EngineHost.AllObjects().Select(go => go.GetComponents<Component>().OfType<T>().FirstOrDefault())
                .FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy);
        }

        /// <summary>The texts the object and its active children show.</summary>
        public static string[] Texts(Component root)
        {
            return root.GetComponentsInChildren<Text>(false).Select(t => t.text).ToArray();
        }

        /// <summary>
        /// Runs frames at the player's real-time pace until the condition holds, for a bounded game time: the bound
        /// counts frames, so a busy machine, whose frames fall behind the clock, gets as many frames as an idle one.
        /// </summary>
        public static bool RunUntil(Func<bool> done)
        {
            for (int frame = 0; frame < stepTime.TotalSeconds / EngineHost.FrameDelta; frame++)
            {
                if (done()) return true;
                Player.Host.Wait(1);
            }
            return done();
        }

        /// <summary>Runs frames until the game takes touches (its input, closed by an effect, a fly-in or a request in flight, is open).</summary>
        public static bool TakesTouches()
        {
            return RunUntil(() => Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycastScript.Instance.isOpen > 0);
        }

        /// <summary>Runs frames until the one-line alert (PupOnlyText) shows the text.</summary>
        public static bool Alerted(string text)
        {
            return RunUntil(() =>
            {
                PupOnlyText pup = Active<PupOnlyText>();
                return pup != null && Texts(pup).Contains(text);
            });
        }

        /// <summary>The server's push of the player's VIP level, waited for until the game holds it.</summary>
        public static void SyncVip(int level)
        {
            Server.Push(game.common.Command.SYNC_VIP_INFO, "{ \"type\": \"MsgPb.SyncVipInfo\", \"fields\": { \"level\": " + level + " } }");
            Assert.True(RunUntil(() => game.modules.vip.VipDataManager.Instance.VipLevel == level), "the VIP level was not synced");
        }

        internal static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
