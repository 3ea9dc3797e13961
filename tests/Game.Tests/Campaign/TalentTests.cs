/*
 * Drives the team talent screens in a running game session. The tests set the player's gold and
 * talent points with money pushes, open the talent view and the root talent's level-up, click its
 * buttons, and then check the requests the client sent and the texts it shows. Talent pushes set
 * talent 110's level, and a reply scripted before a click decides whether the server accepts or
 * refuses. Each test saves the values it changes and restores them in finally, then closes alerts
 * and returns to the main screen, because the tests in the shared Game collection expect talent
 * 110 at level 2.
 */
using System.Linq;
using game.common;
using game.modules.team;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// Raising and resetting team talents: the first stage's root talent (110, level 2 of 10) opens its level-up
    /// (TeamFlairLevelUpView) with the next level's price from team_talent_develop.csv (10 gold, 1 talent point); the reset
    /// button (TeamFlairResetView) costs 500 diamonds. The server's pushes give the player gold and points and sync the
    /// talents, and take them back after.
    /// </summary>
    [Collection("Game")]
    public class TalentTests
    {
        /// <summary>
        /// Pushes a money change of one type; the tests use type 0 for gold and type 7 for talent
        /// points, as OpenLevelUp's wait on gold and tlpt shows.
        /// </summary>
        static void Money(int type, int num)
        {
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": " + type + ", \"num\": " + num + " } }");
        }

        /// <summary>
        /// Pushes a single-talent sync for talent 110, with its lv and info.state1 both set to the
        /// given level.
        /// </summary>
        static void Talent110(int level)
        {
            GameSession.Server.Push(Command.RET_TALSYN, "{ \"type\": \"Assets.Scripts.lib.superFunction.TalSyn\", \"fields\": {"
                + " \"msg\": { \"tlid\": 110, \"lv\": " + level + " }, \"info\": { \"state1\": " + level + " } } }");
            // Waits until TrainManager reports the new level, so that later steps don't read the
            // level before the push is handled.
            Assert.True(GameSession.RunUntil(() => game.common.manager.TrainManager.Instance.GetLvByTal(110) == level));
        }

        // The talent view from the team menu, and the root talent's level-up from its icon.
        static TeamFlairView OpenTalents()
        {
            GameSession.Click("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter2");
            TeamFlairView flair = GameSession.Shown<TeamFlairView>();
            // The wait for "2/10" makes sure the view has drawn the root talent's level before a
            // caller clicks into it or reads its texts.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(flair).Contains("2/10")));
            return flair;
        }

        /// <summary>
        /// Leaves the player with exactly the given gold and points; the wait checks equality, so
        /// each push sets the amount rather than adding to it.
        /// </summary>
        static TeamFlairLevelUpView OpenLevelUp(int gold, int points)
        {
            GameSession.Open();
            Money(0, gold);
            Money(7, points);
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.gold == gold && UserManager.Instance.UserInfo.tlpt == points));
            // The first child of Panel_main is the root talent's icon, and clicking it opens that
            // talent's level-up.
            GameSession.Click(OpenTalents().transform.Find("Panel_main").GetChild(0).gameObject);
            TeamFlairLevelUpView view = GameSession.Shown<TeamFlairLevelUpView>();
            Assert.NotNull(view);
            return view;
        }

        /// <summary>
        /// Requests pile up over the session, so callers compare this count before and after a
        /// click instead of looking for a single request.
        /// </summary>
        static int Asked()
        {
            return GameSession.Server.Requests.Count(r => r == Command.REQ_TALUP);
        }

        /// <summary>
        /// Puts back the saved gold and points and resets talent 110 to level 2, the level that
        /// OpenTalents waits for in the next test.
        /// </summary>
        static void TakeBack(int gold, int points)
        {
            Money(0, gold);
            Money(7, points);
            Talent110(2);
            DOAUIPanelManager.Instance.CloseAllAlert();
            GameSession.ToMainScreen();
        }

        [Fact]
        public void TalentIconOpensItsLevelUpAndALevelUpShowsTheSyncedLevelAndTheNextPrice()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold, points = user.tlpt;
            try
            {
                // With 100 gold and 5 points, the player can afford the next level's price.
                TeamFlairLevelUpView view = OpenLevelUp(100, 5);
                string[] texts = GameSession.Texts(view);
                Assert.Contains("2/10", texts);
                Assert.Contains(TextCsv.Load("team_talent_name_110"), texts);
                Assert.Contains("10", texts);
                Assert.Contains("1", texts);

                // The server syncs the raised talent before it answers.
                Talent110(3);
                // The request count is taken before the click, so the wait below proves that this
                // click sent exactly one REQ_TALUP.
                int asked = Asked();
                GameSession.Click(view.transform.Find("Btn_sj").gameObject);
                Assert.True(GameSession.RunUntil(() => Asked() == asked + 1));
                // Level 3 is priced from the second band: 20 gold.
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("3/10") && GameSession.Texts(view).Contains("20")),
                    string.Join(" | ", GameSession.Texts(view)));
                // The talent view behind the level-up also redraws to the synced level.
                Assert.Contains("3/10", GameSession.Texts(GameSession.Active<TeamFlairView>()));
            }
            finally
            {
                TakeBack(gold, points);
            }
        }

        [Fact]
        public void WithoutTalentPointsNothingIsAskedAndARefusedLevelUpKeepsTheLevel()
        {
            GameSession.Open();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold, points = user.tlpt;
            try
            {
                // With zero points, the level-up is refused on the client: it shows an alert and
                // the request count stays the same.
                TeamFlairLevelUpView view = OpenLevelUp(100, 0);
                int asked = Asked();
                GameSession.Click(view.transform.Find("Btn_sj").gameObject);
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_team_talent_czqn02")));
                Assert.Equal(asked, Asked());

                Money(7, 5);
                // user is the same UserInfo object the test captured at the start, and the points
                // push updates it in place, as this wait shows.
                Assert.True(GameSession.RunUntil(() => user.tlpt == 5));
                // The refusal (retcode 1) is scripted before the click, so the REQ_TALUP that the
                // click sends gets it as its answer.
                GameSession.Reply("RET_TALUP", "{ \"type\": \"MsgPb.RetTlup\", \"fields\": { \"retcode\": 1 } }");
                GameSession.Click(view.transform.Find("Btn_sj").gameObject);
                Assert.True(GameSession.RunUntil(() => Asked() == asked + 1));
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_81")));
                // A refused level-up leaves the shown level at 2/10.
                Assert.Contains("2/10", GameSession.Texts(view));
            }
            finally
            {
                TakeBack(gold, points);
            }
        }

        /// <summary>
        /// Pushes a full talent-list sync that holds only talent 110, then waits, as Talent110
        /// does, until the level is applied.
        /// </summary>
        static void Talents(int level)
        {
            GameSession.Server.Push(Command.RET_TALALLSYN, "{ \"type\": \"MsgPb.Talist\", \"fields\": { \"list\": [ { \"tlid\": 110, \"lv\": "
                + level + " } ], \"info\": { \"state1\": " + level + " } } }");
            Assert.True(GameSession.RunUntil(() => game.common.manager.TrainManager.Instance.GetLvByTal(110) == level));
        }

        [Fact]
        public void ResetShowsWhatItReturnsAndARefusalAlertsWhileAnAcceptedOneShowsTheTalentsReset()
        {
            GameServer.Server server = GameSession.Open();
            try
            {
                TeamFlairView flair = OpenTalents();
                GameSession.Click("Button_cztf");
                TeamFlairResetView reset = GameSession.Shown<TeamFlairResetView>();
                Assert.NotNull(reset);
                // The price, the points spent and the gold the two levels cost (10 each).
                Assert.True(new[] { "500", "2", "20" }.All(GameSession.Texts(reset).Contains), string.Join(" | ", GameSession.Texts(reset)));
                // The first reset is refused: it shows the Tips_clone_19 alert and talent 110
                // stays at level 2.
                GameSession.Reply("RET_TALRESET", "{ \"type\": \"MsgPb.RetTlup\", \"fields\": { \"retcode\": 1 } }");
                int asked = server.Requests.Count(r => r == Command.REQ_TALRESET);
                GameSession.Click("Btn_qd");
                Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == Command.REQ_TALRESET) == asked + 1));
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_clone_19")));
                Assert.Equal(2, game.common.manager.TrainManager.Instance.GetLvByTal(110));

                // The server resets the talents before it answers.
                GameSession.Reply("RET_TALRESET", "{ \"type\": \"MsgPb.RetTlup\", \"fields\": { \"retcode\": 0 } }");
                Talents(0);
                // The reset view is opened again for the second, accepted request.
                GameSession.Click("Button_cztf");
                GameSession.Click("Btn_qd");
                Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == Command.REQ_TALRESET) == asked + 2));
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(flair).Contains("0/10")), string.Join(" | ", GameSession.Texts(flair)));
            }
            finally
            {
                // Sets talent 110 back to level 2 after the reset brought it to 0.
                Talents(2);
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        // A locked stage whose root talent needs both another talent's level and points spent (row 220 given both here)
        // lists the two, one a line, under the lock panel's second text.
        [Fact]
        public void ALockedStageListsBothItsTalentAndItsPointsConditions()
        {
            GameSession.Open();
            // The row is changed in place in the shared static table, so its old arrays are saved
            // here and put back in finally.
            TeamTalentDevelopObj stage2 = StaticData.GetData<TeamTalentDevelopObj>(220);
            int[] talent = stage2.unlock_condition2, points = stage2.unlock_condition3;
            stage2.unlock_condition2 = new[] { 110, 5 };
            stage2.unlock_condition3 = new[] { 1, 9 };
            try
            {
                TeamFlairView flair = OpenTalents();
                GameSession.Click("Btn_zykz");
                // The expected text numbers each condition ("1、", "2、") and joins the two
                // conditions with a line break.
                string both = TextCsv.Load("UI_team_talent_unlock2", "1、", TextCsv.Load("team_talent_name_110"), 5) + "\n"
                    + TextCsv.Load("UI_team_talent_unlock3", "2、", 9);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(flair).Contains(both)), string.Join(" | ", GameSession.Texts(flair)));
            }
            finally
            {
                stage2.unlock_condition2 = talent;
                stage2.unlock_condition3 = points;
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }
    }
}
