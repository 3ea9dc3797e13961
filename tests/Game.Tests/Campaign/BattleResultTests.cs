using System.Linq;
using game.modules.battle;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// A level's battle played to its end as the player does (fight button, auto fight): the heroes beat the level's
    /// monster, the game reports the stars it earned (REQ_PASS_MISS) and shows them, then the award the server answers.
    /// </summary>
    [Collection("Game")]
    public class BattleResultTests
    {
        [Fact]
        public void LevelPlayedToItsEndShowsItsStarsAndTheServersAward()
        {
            GameServer.Server server = StartLevel("{ \"type\": \"MsgPb.retPassMiss\", \"fields\": { \"exp\": 30, \"gold\": 240, \"hero_exp\": 50,"
                + " \"award\": [ { \"itemid\": 3, \"itemnum\": 2 }, { \"itemid\": 4020201, \"itemnum\": 1 } ] } }");
            try
            {
                // The player turns auto fight on; the two heroes beat the monster in the first round.
                AutoFight();
                UIBattleGradeView grade = ShownAtBattleEnd<UIBattleGradeView>();
                Assert.NotNull(grade);
                Assert.Contains(game.common.Command.REQ_PASS_MISS, server.Requests);
                Assert.Contains("1-2 " + TextCsv.Load("level_name_102"), GameSession.Texts(grade));
                // All three stars: the win, over 30 % HP left, fewer than 10 rounds.
                Assert.True(new[] { "Text_dc1", "Text_dc2", "Text_dc3" }.All(n => grade.transform.Find(n).gameObject.activeSelf));

                UIBattleResultShowView award = OpenAward();
                Assert.NotNull(award);
                // The server's exp and gold, each hero's exp, and the two items with their counts.
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Count(t => t == "+50") == 2
                    && GameSession.Texts(award).Contains("2") && GameSession.Texts(award).Contains("1")), string.Join(" | ", GameSession.Texts(award)));
                Assert.Contains("30", GameSession.Texts(award));
                Assert.Contains("240", GameSession.Texts(award));
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void RefusedPassShowsTheLoseViewWithItsRoundAndWaysToGrowStronger()
        {
            GameServer.Server server = StartLevel("{ \"type\": \"MsgPb.retPassMiss\", \"fields\": { \"retcode\": 1 } }");
            try
            {
                AutoFight();
                BattleResultLoseView lose = ShownAtBattleEnd<BattleResultLoseView>();
                Assert.NotNull(lose);
                Assert.Null(GameSession.Active<UIBattleGradeView>());
                // The rounds fought, and the shortcuts of the unlocked functions (heroes, equipment, team talent).
                Assert.Contains(TextCsv.Load("UI_Levellose_countround", 1), GameSession.Texts(lose));
                Assert.True(new[] { "ImportItem_1", "ImportItem_2", "ImportItem_3" }.All(n => lose.transform.Find(n).gameObject.activeInHierarchy));
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        // A first clear: the award's tap goes back to the chapter, whose level shows its new stars (each with its effect,
        // the input closed meanwhile) and takes taps again.
        [Fact]
        public void FirstClearGoesBackToTheChapterWithTheLevelsNewStarsAndTheChapterTakesTaps()
        {
            GameServer.Server server = StartLevel("{ \"type\": \"MsgPb.retPassMiss\", \"fields\": { \"gold\": 240 } }");
            try
            {
                AutoFight();
                Assert.NotNull(ShownAtBattleEnd<UIBattleGradeView>());
                // The server's push of the level passed with its stars.
                server.Push(game.common.Command.RET_SINGLE_MISS, "{ \"type\": \"MsgPb.retMiss\", \"fields\": { \"missid\": 102, \"star_num\": 3 } }");
                Assert.True(GameSession.RunUntil(() => CampaignDataManager.Instance.LevelIsPass(102)));
                UIBattleResultShowView award = OpenAward();
                GameSession.Click(award.name, go => go.GetComponents<game.common.ui.events.UIEventListener>().Any(l => l.enabled));
                // Level 102 asks a player not yet in the fan group to join, once (common fans_level); its close goes on to the chapter.
                Assert.True(GameSession.RunUntil(() => GameSession.Active<game.modules.fans.JoinFansView>() != null || GameSession.Active<UIChapterView>() != null));
                if (GameSession.Active<game.modules.fans.JoinFansView>() != null) GameSession.Click("Btn_close");
                Assert.NotNull(GameSession.Shown<UIChapterView>());
                UnityEngine.Transform level = Player.Host.FindActive("Panel_level_2").transform;
                Assert.True(GameSession.RunUntil(() => new[] { "Image_star1", "Image_star2", "Image_star3" }.All(n => level.Find(n).gameObject.activeSelf)));
                GameSession.Click("Panel_level_3");
                Assert.NotNull(GameSession.Shown<UINormalLevelInfoView>());
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
                CampaignDataManager.Instance.Setdata(UserManager.Instance.UserInfo.chapinfos, UserManager.Instance.UserInfo.missinfos);
            }
        }

        // A battle outlasts one wait step: the view its end shows, within four.
        internal static T ShownAtBattleEnd<T>() where T : UnityEngine.Component
        {
            T view = null;
            for (int i = 0; i < 4 && view == null; i++) view = GameSession.Shown<T>();
            return view;
        }

        // The grade view's hero, once it takes taps, opens the award view.
        internal static UIBattleResultShowView OpenAward()
        {
            GameSession.Click("Image_hero", go => go.GetComponents<game.common.ui.events.UIEventListener>().Any(l => l.enabled));
            return GameSession.Shown<UIBattleResultShowView>();
        }

        // Auto fight stays on from one battle to the next (BattleManager.IsAutoAttack): the button turns it on only when off.
        internal static void AutoFight()
        {
            if (!BattleManager.Instance.IsAutoAttack) GameSession.Click("btn_zd");
        }

        // Enough stamina, the server's answer to the level's pass, then the campaign's second level (or the one asked) is fought.
        internal static GameServer.Server StartLevel(string passReply, int level = 2)
        {
            GameServer.Server server = GameSession.Open();
            server.Push(game.common.Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 60 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 60));
            GameSession.Reply("RET_PASS_MISS", passReply);

            GameSession.Click("btn_fight");
            GameSession.Click("Panel_level_" + level);
            GameSession.Click("btn_level_zd");
            Assert.NotNull(GameSession.Shown<BattleHeadPanelView>());
            return server;
        }
    }
}
