using System.Linq;
using game.common.ui.events;
using game.modules.gameLogin;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// Choosing a server (ServerListView): the player-info panel's exit goes back to the login panel, whose
    /// server button lists the stand-in's servers, zones 1 and 2. My servers hold zone 1 (played), the recommended list
    /// zone 2; a tap on a row sends it up to the view (SuperListCell's CellClick), which chooses that zone for the login.
    /// </summary>
    [Collection("Game")]
    public class ServerListTests
    {
        static void ToLoginPanel()
        {
            GameSession.Click("Panel_frame_information");
            GameSession.Click("exit_btn");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameLogin
                && Player.Host.FindActive("Login_blackbg") != null), "the login panel did not open again");
            GameSession.Click("Button_IKonw", go => go.GetComponents<UIEventListener>().Any(l => l.enabled));
        }

        // A tap on a row chooses its zone for the login, which then enters the game there.
        static void ChooseAndLogIn(GameObject row, string name)
        {
            GameSession.Click(row);
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Text_qu_name") != null
                && Player.Host.FindActive("Text_qu_name").GetComponent<Text>().text == name), "the login does not show " + name);
            GameSession.Click("Login_blackbg", go => go.GetComponents<Image>().Any(image => image.raycastTarget));
            GameSession.Click("btn_go");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain
                && GameSession.Active<game.modules.gamemain.GameMainView>() != null), "the main screen did not open");
            // The main screen asks for its notices and activities as it opens: let them be answered.
            Player.Host.Wait(90);
        }

        [Fact]
        public void AnotherServerIsChosenAndLoggedInTo()
        {
            GameSession.Open();
            ToLoginPanel();
            GameSession.Click("Panel_xuanqu");
            // The recommended list's first row: zone 2 (My servers may hold it too once it was played).
            GameObject row = null;
            Assert.True(GameSession.RunUntil(() => (row = Player.Host.FindActive("Panel_list_tjfwq/cell", 1)) != null), "the servers are not listed");
            Assert.Equal(new[] { "2", "Local 2" }, new[] { "Text_right_num", "Text_right_name" }
                .Select(name => row.transform.Find(name).GetComponent<Text>().text).ToArray());
            ChooseAndLogIn(row, "Local 2");
            Assert.Equal(2, GameLoginManager.Instance.currentServer.gamezone);
        }

        // No server played yet: "My servers" lists no row (its cell template stays hidden), the first row is the
        // recommended zone 2.
        [Fact]
        public void NoServerPlayedLeavesMyServersEmpty()
        {
            GameSession.Open();
            ToLoginPanel();
            string[] played = GameLoginManager.Instance.OldServer;
            GameLoginManager.Instance.OldServer = new string[0];
            try
            {
                GameSession.Click("Panel_xuanqu");
                GameObject row = null;
                Assert.True(GameSession.RunUntil(() => (row = Player.Host.FindActive("cell", 1)) != null), "the servers are not listed");
                Assert.Equal("Panel_list_tjfwq", row.transform.parent.name);
                ChooseAndLogIn(row, "Local 2");
            }
            finally
            {
                GameLoginManager.Instance.OldServer = played;
            }
        }
    }
}
