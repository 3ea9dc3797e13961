using game.common;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Trial tower (part P7) in the running game: the main screen's trial button opens the hub on its challenge tab
    /// (daily_show row 3: tower, team dungeon, star-stone tasks, world boss); the tower's card asks for the tower's
    /// main data (REQ_CLIMBINFO) and opens the tower (UITrialMainView) on the floor the reply gives (the floor below
    /// while its income waits), with the player's points summed.
    /// </summary>
    [Collection("Game")]
    public class TrialTests
    {
        [Fact]
        public void TrialButtonOpensTheChallengesAndTheTowerCardTheTower()
        {
            GameSession.Open();
            GameSession.Reply("RET_CLIMBINFO", "{ \"type\": \"MsgPb.RetCliMain\", \"fields\": { \"cur_id\": 5, \"finish_all\": false,"
                + " \"last_have_income\": true, \"score\": 10, \"score_day\": 3 } }");
            GameSession.Click("btn_sl_110900");
            UIDailyActivityMainView hub = GameSession.Shown<UIDailyActivityMainView>();
            Assert.NotNull(hub);
            Assert.Contains(TextCsv.Load("Auto_UIEveryDayPrefab_new_3"), GameSession.Texts(hub));
            Assert.Contains(TextCsv.Load("daily_intro_wboss"), GameSession.Texts(hub));

            GameSession.Click("TrialRoot/Card0/Click");
            UITrialMainView tower = GameSession.Shown<UITrialMainView>();
            Assert.NotNull(tower);
            Assert.Contains(Command.REQ_CLIMBINFO, GameSession.Server.Requests);
            Assert.Equal(4, TrialManager.Instance.CurShowTrialId);
            Assert.Equal(13, TrialManager.Instance.PlayerIntegral);
        }
    }
}
