using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using game.common.ui.events;
using game.modules.gamemain;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Start
{
    /// <summary>
    /// The start job: the player builds the first scene (ShellRoot) and runs the frame loop against the
    /// server stand-in on loopback; the chain goes through logo, update and game to the login panel, and
    /// after a player's clicks (update notice, start, enter) to the main screen with the user's data.
    /// </summary>
    [Collection("Start")]
    public class StartChainTests
    {
        static readonly TimeSpan StepTime = TimeSpan.FromSeconds(60);

        [Fact]
        public void StartReachesLoginThenMainScreenWithTheUsersNameAndLevel()
        {
            string userReply = File.ReadAllText(Path.Combine(GameServer.Server.DefaultDataDir, "replies", "RET_USERINFO.json"));
            string name = Regex.Match(userReply, "\"charname\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;
            string level = Regex.Match(userReply, "\"level\"\\s*:\\s*(\\d+)").Groups[1].Value;
            string persistent = Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N"));
            string hosts = Environment.GetEnvironmentVariable("UNITY_HOSTS");
            string account = Environment.GetEnvironmentVariable("GAME_TEST_ACCOUNT");
            EngineHost.Reset();
            using (var server = GameServer.Server.Start(0, 0, GameServer.Server.DefaultDataDir))
            {
                server.Log = null;
                try
                {
                    Environment.SetEnvironmentVariable("UNITY_HOSTS", "patch.example=127.0.0.1:" + server.HttpPort
                        + ",203.0.113.10=127.0.0.1:" + server.HttpPort);
                    Environment.SetEnvironmentVariable("GAME_TEST_ACCOUNT", "start-test");
                    Player.Host.Start(persistent);

                    Assert.True(RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameLogin),
                        "the login panel did not open");

                    // The update notice's button takes touches once its notice request is answered and
                    // lets the start button work; the start button waits for the server list (its image
                    // takes touches then); enter is FirstSetNameView's.
                    ClickWhenShown("Button_IKonw", go => go.GetComponents<UIEventListener>().Any(l => l.enabled));
                    ClickWhenShown("Login_blackbg", go => go.GetComponents<Image>().Any(image => image.raycastTarget));
                    ClickWhenShown("btn_go", go => true);

                    Assert.True(RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain
                        && MainTexts().Contains(name)), "the main screen did not open with the user's name");
                    Assert.Equal(name, UserManager.Instance.UserInfo.charname);
                    Assert.Equal(level, UserManager.Instance.UserInfo.level.ToString());
                    Assert.Contains(level, MainTexts());
                    Assert.Contains(game.common.Command.REQLOINUSER, server.Requests);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("UNITY_HOSTS", hosts);
                    Environment.SetEnvironmentVariable("GAME_TEST_ACCOUNT", account);
                    EngineHost.Reset();
                }
            }
        }

        static string[] MainTexts()
        {
            // FindObjectsOfType: GetComponent on a placeholder object would add the view to it.
            GameMainView view = UnityEngine.Object.FindObjectsOfType<GameMainView>()
                .FirstOrDefault(v => v != null && v.gameObject.activeInHierarchy);
            return view == null ? new string[0] : view.GetComponentsInChildren<Text>(true).Select(t => t.text).ToArray();
        }

        static void ClickWhenShown(string name, Func<GameObject, bool> ready)
        {
            GameObject target = null;
            Assert.True(RunUntil(() => (target = Player.Host.FindActive(name)) != null && ready(target)), name + " was not shown");
            // A person looks before tapping: a panel ignores taps for a moment after it opens (FirstSetNameView 1 s).
            Player.Host.Wait(45);
            Assert.True(Player.Host.Click(name));
            Player.Host.Wait(1);
        }

        /// <summary>Runs frames (at the player's real-time pace) until the condition holds, for a bounded time.</summary>
        static bool RunUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.Elapsed < StepTime)
            {
                if (done()) return true;
                Player.Host.Wait(1);
            }
            return done();
        }
    }
}
