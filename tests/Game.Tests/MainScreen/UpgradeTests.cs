using game.common;
using game.modules.upgrade;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The level-up popup, as the sweep results open it once the server has raised the player's level (its RET_LV_CHANGE
    /// push). player_level_exp.csv: level 1 holds 60 stamina at most, level 2 holds 62.
    /// </summary>
    [Collection("Game")]
    public class UpgradeTests
    {
        [Fact]
        public void ASweepAfterALevelUpShowsTheOldAndNewLevelAndStaminaCap()
        {
            GameServer.Server server = GameSession.Open();
            int phy = UserManager.Instance.UserInfo.phy;
            // Level 101 (three stars) swept once; its cost of 6 stamina is covered by the server's stamina push.
            GameSession.Reply("RET_SD_MISS", "{ \"type\": \"MsgPb.retMissAward\", \"fields\": { \"missid\": 101, \"retcode\": 0, "
                + "\"complete_num\": 1, \"exp\": 60, \"gold\": 100, \"award\": [ { \"award\": [ { \"itemid\": 4020201, \"itemnum\": 1 } ] } ] } }");
            server.Push(Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 60 } }");
            server.Push(Command.RET_LV_CHANGE, "{ \"type\": \"MsgPb.RoleLvChg\", \"fields\": { \"lv\": 2 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.level == 2 && UserManager.Instance.UserInfo.phy == 60));
            try
            {
                GameSession.Click("btn_fight");
                GameSession.Click("Panel_level_1");
                Assert.NotNull(GameSession.Shown<UINormalLevelInfoView>());
                GameSession.Click("btn_level_sd");
                UpgradeView view = GameSession.Shown<UpgradeView>();
                Assert.NotNull(view);
                Assert.Equal("1", MainScreenMenuTests.Text(view, "Text_zddj_num1"));
                Assert.Equal("2", MainScreenMenuTests.Text(view, "Text_zddj_num2"));
                Assert.Equal("60", MainScreenMenuTests.Text(view, "Text_tlsx_num1"));
                Assert.Equal("62", MainScreenMenuTests.Text(view, "Text_tlsx_num2"));
                // The stamina before the level-up: what the player holds less what level 2 gave.
                Assert.Equal("55", MainScreenMenuTests.Text(view, "Text_tl_num1"));
            }
            finally
            {
                // The sweep's view is closed by its own button, which hands its rows back for the next sweep.
                if (GameSession.Active<UIMopUpView>() != null) GameSession.Click("btn_mopup_close");
                server.Push(Command.RET_LV_CHANGE, "{ \"type\": \"MsgPb.RoleLvChg\", \"fields\": { \"lv\": 1 } }");
                server.Push(Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": " + phy + " } }");
                GameSession.RunUntil(() => UserManager.Instance.UserInfo.level == 1 && UserManager.Instance.UserInfo.phy == phy);
            }
        }
    }
}
