using System.Linq;
using game.common;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// A new player's naming (FirstSetNameView): the session's account has a role, so the test switches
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
            NameANewRole("session-test-new");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain
                && GameSession.Active<game.modules.gamemain.GameMainView>() != null), "the main screen did not open");
            Assert.Equal(created + 1, GameSession.Server.Requests.Count(r => r == Command.REQCREATEROLE));
            // The main screen asks for its notices and activities as it opens: let them be answered.
            Player.Host.Wait(90);
        }

        /// <summary>
        /// A new player whose user data has demo_battle false plays the prologue (DemonstrationBattleManager) after
        /// naming: the demonstration battle, driven by its guide (GuideDemonstration, guide_battle rows), goes back to
        /// the name view (IsDemonstrationBack), which loads the main screen.
        /// </summary>
        [Fact]
        public void ANewPlayerPlaysThePrologueBattleBackToTheNameView()
        {
            GameSession.Open();
            GameSession.Reply("RETROLEINFO", "{ \"type\": \"MsgPb.RetRoleInfo\", \"fields\": { \"role_createflag\": 0, \"suid\": 1 } }");
            GameSession.Reply("RET_USERINFO", System.IO.File.ReadAllText(System.IO.Path.Combine(GameServer.Server.DefaultDataDir, "replies",
                "RET_USERINFO.json")).Replace("\"demo_battle\": true", "\"demo_battle\": false"));
            int battlesOk = GameSession.Server.Requests.Count(r => r == Command.REQ_DEMO_BATTLE_OK);
            NameANewRole("session-test-prologue");
            // The prologue battle: its guide's steps say which hero card to drag up (a big skill) and wait for the
            // battle to reach the next; the player taps the hero cards for small skills where the guide lets them.
            game.modules.battle.BattlePveProcessController battle = null;
            Assert.True(GameSession.RunUntil(() => (battle = game.modules.battle.BattleManager.Instance.battleProcessController
                as game.modules.battle.BattlePveProcessController) != null && GuideDemonstration.isStart), "the prologue battle did not start");
            // The first wave's enemy is named by its monster row (1000105).
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Text_Battle_user2_name")?.GetComponent<Text>().text == "Street Brawler"), "the enemy is not named");
            for (int frame = 0; frame < 400 && GuideDemonstration.isStart; frame++)
            {
                GuideBattleObj step = StaticData.GetData<GuideBattleObj>(GuideDemonstration.Instance.nowIndex);
                game.common.guide.GuideDialogAnimationBattleDemonstration talk = GameSession.Active<game.common.guide.GuideDialogAnimationBattleDemonstration>();
                if (step.type == 5 && talk != null && GameSession.Texts(talk).Any(text => !string.IsNullOrEmpty(text)))
                    Player.Host.Click("Text_talk");
                else if (battle.SideAttack == 0 && battle.State == 1 && step.type == 3)
                    Player.Host.Drag(Player.Host.FindActive(step.gameObjectNames[0].Replace('#', '/')), new Vector2(0f, 200f));
                else if (battle.SideAttack == 0 && battle.State == 2 && battle.CanSelectHero)
                {
                    int[] heroes = Enumerable.Range(0, 6).Where(r => AssemblyCSharp.BattleRoleDataManager.Instance.getRoleData(r) != null).ToArray();
                    int hero = heroes[frame % heroes.Length];
                    Player.Host.Click("Panel_Battle_hero" + (6 - hero) + "/Panel_Battle_hero_head_" + hero);
                }
                Player.Host.Wait(15);
            }
            Assert.False(GuideDemonstration.isStart, "the prologue's guide did not end");
            // The end's request waits behind one in flight (a heartbeat) when there is one.
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DEMO_BATTLE_OK) == battlesOk + 1));
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameMain
                && GameSession.Active<game.modules.gamemain.GameMainView>() != null), "the main screen did not open after the prologue");
            Player.Host.Wait(90);
        }

        /// <summary>Signs in again with a new account (no role), as the native SDK's sign-in answer does, and names its role.</summary>
        static void NameANewRole(string account)
        {
            GameObject.Find("SDKCallBackObj").SendMessage("OnLogin", "100000$" + account + "$");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.GameLogin
                && Player.Host.FindActive("Login_blackbg") != null), "the login panel did not open again");
            GameSession.Click("Button_IKonw", go => go.GetComponents<UIEventListener>().Any(l => l.enabled));
            GameSession.Click("Login_blackbg", go => go.GetComponents<Image>().Any(image => image.raycastTarget));
            Assert.NotNull(GameSession.Shown<game.modules.firstStart.FirstSetNameView>());
            Assert.True(Player.Host.Type("Image_xgnc_name_bg", "Newbie"), "the new player's name field is not shown");
            GameSession.Click("Image_wdly_shade");
        }
    }
}
