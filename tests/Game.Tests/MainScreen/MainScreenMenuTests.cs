using System.Linq;
using game.common;
using game.modules.gamemain;
using game.modules.gamemain.settingsinfo;
using game.modules.loading;
using jalvonia.game.common.manager;
using UnityEngine;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The menus on the main screen: the athletics, team and supply hubs and the player-info panel, each opened
    /// with the main screen's own button; every function is unlocked for the session's player (level 1, "player").
    /// </summary>
    [Collection("Game")]
    public class MainScreenMenuTests
    {
        [Fact]
        public void AthleticsButtonOpensTheCompetitiveMenuWithArenaAndLadderOpen()
        {
            GameSession.Open();
            GameSession.Click("btn_jj_110800");
            UICompetitiveGameView view = GameSession.Shown<UICompetitiveGameView>();
            Assert.NotNull(view);
            Assert.False(Child(view, "Panel_arena_lock").activeSelf);
            Assert.False(Child(view, "Panel_combat_lock").activeSelf);
            Assert.False(Child(view, "Image_tournament_zsr").activeSelf);
        }

        [Fact]
        public void TeamButtonOpensTheTeamMenuWithTheAlbumOpenForToday()
        {
            GameSession.Open();
            ClickMenu("sub_btn_zd_110100");
            UIZdSubMenuView view = GameSession.Shown<UIZdSubMenuView>();
            Assert.NotNull(view);
            // The cards with a lock state: talent, achievements, hall of glory, martial arts, album (titles has none).
            foreach (int card in new[] { 2, 3, 4, 6, 7 })
                Assert.False(Child(view, "Panel_btnEnter_lock" + card).activeSelf, "card " + card + " is locked");
            // album_common.csv opens the album all day: the card counts down the time left instead of the hours.
            Assert.Contains(GameSession.Texts(view), t => t.StartsWith(TextCsv.Load("UI_album_limit_time2")));
            Assert.False(Child(view, "Text_open_time_root").activeSelf);
        }

        [Fact]
        public void SupplyButtonOpensTheSupplyMenuWithTheChestCardOpen()
        {
            GameSession.Open();
            ClickMenu("sub_btn_bj_110400");
            UISupplyMenuView view = GameSession.Shown<UISupplyMenuView>();
            Assert.NotNull(view);
            Assert.False(Child(view, "Panel_zbbj_lock").activeSelf);
            Assert.True(Child(view, "Panel_xsqy_lock").activeSelf);
            // Back on the main screen the group's first page is turned up again, as the other jobs' tests expect it.
            GameSession.ToMainScreen();
            ClickMenuPage("sub_btn_js_110200");
        }

        [Fact]
        public void PlayerFrameOpensThePlayerInfoWithNameLevelAndId()
        {
            GameSession.Open();
            GameSession.Click("Panel_frame_information");
            SettingsInfoView view = GameSession.Shown<SettingsInfoView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("player")), "the info page shows no name");
            Assert.Equal("1", Text(view, "Text_lv_num"));
            Assert.Equal("1", Text(view, "Text_id_num"));
        }

        [Fact]
        public void AdvisorButtonOpensGetStrongerWithTheLevelsRecommendedPower()
        {
            GameSession.Open();
            GameSession.Click("btn_wybq");
            game.modules.bianqiang.wybq view = GameSession.Shown<game.modules.bianqiang.wybq>();
            Assert.NotNull(view);
            // player_level_exp.csv: level 1 recommends the first of its combat values above the player's power.
            Assert.Equal("100000000", Text(view, "Text_tjzdl_num"));
            Assert.Equal(UserManager.Instance.GetPlayerFightPower().ToString(), Text(view, "Text_dqzdl_num"));
        }

        [Fact]
        public void GmBoxStaysHiddenWhileTheConfigDoesNotShowIt()
        {
            GameSession.Open();
            GameMainView main = GameSession.Active<GameMainView>();
            // The shipped local.xml has isShowGM 0: the GM input and its send button are not shown.
            Assert.Equal(0, game.common.config.ConfigurationData.Instance.isShowGM);
            Assert.False(Child(main, "InputField").activeSelf);
            Assert.False(Child(main, "Button").activeSelf);
        }

        [Fact]
        public void FunctionNoticeShowsTheComingFunctionAndOpensItsPopUp()
        {
            GameSession.Open();
            // main_rightNotice.csv: one function notice, shown from level 1 until level 10.
            GameMainView main = GameSession.Active<GameMainView>();
            Assert.True(Child(main, "Panel_notice_function").activeInHierarchy);
            Assert.Equal("Hall of Glory", Text(main, "Text_gnmc"));
            Assert.Equal("Opens at level 10", Text(main, "Text_func_state"));
            GameSession.Click("Image_sidebar_frame2");
            game.modules.gamemain.notice.RightNoticePopUp popUp = GameSession.Shown<game.modules.gamemain.notice.RightNoticePopUp>();
            Assert.NotNull(popUp);
            Assert.Equal("Train your first-strike team.", Text(popUp, "Text_introduce"));
            Assert.Equal("Opens at level 10", Text(popUp, "Text_level"));
        }

        [Fact]
        public void ActivityNoticeShowsTheWorldBossUntilTappedAndOpensIt()
        {
            GameSession.Open();
            // main_rightNotice.csv row 2: the world boss notice (type 6), open all day, every day.
            GameMainView main = GameSession.Active<GameMainView>();
            Assert.True(Child(main, "Panel_notice_activity").activeInHierarchy);
            Assert.Equal("World Boss", Text(main, "Text_hdmc"));
            Assert.Equal("Open all day", Text(main, "Text_act_state"));
            GameSession.Click("Image_sidebar_frame1");
            Assert.NotNull(GameSession.Shown<game.modules.WorldBoss.WorldBossView>());
            // The tap is recorded for today: the notice is not shown again.
            Assert.False(Child(main, "Panel_notice_activity").activeSelf);
        }

        // The main screen's hero takes taps on its body (HeroBodyTrigger): a tap on its head plays the head pose.
        [Fact]
        public void ATapOnTheMainScreensHeroPlaysThePoseOfThePartTapped()
        {
            GameSession.Open();
            UIRole role = MainGameManager.Instance.uiRole;
            Assert.True(GameSession.RunUntil(() => MainGameManager.Instance.openTouch && !role.IsPlayingAnim), "the hero takes no taps");
            GameSession.Click("MainRole/head");
            Assert.True(role.IsPlayingAnim, "the tap on the hero played no pose");
        }

        // A level-4 player (player_level_exp row 4: 66 stamina at most) sees the main screen's stamina against that cap.
        [Fact]
        public void ALevel4PlayerSeesTheStaminaCapOfTheLevel()
        {
            GameServer.Server server = GameSession.Open();
            int phy = UserManager.Instance.UserInfo.phy;
            server.Push(Command.RET_LV_CHANGE, "{ \"type\": \"MsgPb.RoleLvChg\", \"fields\": { \"lv\": 4 } }");
            try
            {
                Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.level == 4));
                server.Push(Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 30 } }");
                MainResouceView bar = GameSession.Shown<MainResouceView>();
                Assert.True(GameSession.RunUntil(() => Text(bar, "Text_vitality_num") == "30/66"), "the stamina of level 4 is not shown");
                GameSession.ToMainScreen();
            }
            finally
            {
                server.Push(Command.RET_LV_CHANGE, "{ \"type\": \"MsgPb.RoleLvChg\", \"fields\": { \"lv\": 1 } }");
                server.Push(Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": " + phy + " } }");
                GameSession.RunUntil(() => UserManager.Instance.UserInfo.level == 1 && UserManager.Instance.UserInfo.phy == phy);
            }
        }

        /// <summary>Taps a button of the main screen's lower-right group, turning its page first when the button is
        /// on the other page (the group shows six of its ten buttons at a time).</summary>
        internal static void ClickMenu(string name)
        {
            ClickMenuPage(name);
            GameSession.Click(name);
        }

        internal static void ClickMenuPage(string name)
        {
            for (int i = 0; i < 3 && Player.Host.FindActive(name) == null; i++)
            {
                GameSession.Click("btn_rightdown_change");
                Player.Host.Wait(10);
            }
        }

        internal static GameObject Child(Component view, string name)
        {
            return view.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }

        internal static string Text(Component view, string name)
        {
            return Child(view, name).GetComponent<UnityEngine.UI.Text>().text;
        }
    }
}
