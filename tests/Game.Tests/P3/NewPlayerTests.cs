using System.Linq;
using game.common;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.P3
{
    /// <summary>
    /// A new player's naming (FirstSetNameView, part P3): the session's account has a role, so the test switches
    /// account as the native SDK does (its sign-in answer after the first one, SDKCallBack.OnLogin), and the server
    /// answers the new account's gateway login with no role (role_createflag 0).
    /// </summary>
    [Collection("Game")]
    public class NewPlayerTests
    {
        [Fact]
        public void AnAccountWithNoRoleNamesItsRoleAndReachesTheMainScreen()
        {
            GameSession.Open();
            GameSession.Reply("RETROLEINFO", "{ \"type\": \"MsgPb.RetRoleInfo\", \"fields\": { \"role_createflag\": 0, \"suid\": 1 } }");
            int created = GameSession.Server.Requests.Count(r => r == Command.REQCREATEROLE);
            GameObject.Find("SDKCallBackObj").SendMessage("OnLogin", "100000$session-test-new$");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameLogin
                && Player.Host.FindActive("Login_blackbg") != null), "the login panel did not open again");
            GameSession.Click("Button_IKonw", go => go.GetComponents<UIEventListener>().Any(l => l.enabled));
            GameSession.Click("Login_blackbg", go => go.GetComponents<Image>().Any(image => image.raycastTarget));
            Assert.NotNull(GameSession.Shown<game.modules.firstStart.FirstSetNameView>());
            Assert.True(Player.Host.Type("Image_xgnc_name_bg", "Newbie"), "the new player's name field is not shown");
            GameSession.Click("Image_wdly_shade");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain
                && GameSession.Active<game.modules.gamemain.GameMainView>() != null), "the main screen did not open");
            Assert.Equal(created + 1, GameSession.Server.Requests.Count(r => r == Command.REQCREATEROLE));
            // The main screen asks for its notices and activities as it opens: let them be answered.
            Player.Host.Wait(90);
        }
    }
}
