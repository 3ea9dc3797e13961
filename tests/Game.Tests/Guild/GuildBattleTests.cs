using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildbattle;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // The battle info's wins and losses of each position: the view shows them instead of the line-up counts from
        // each position's battle hour on (12:00 to 16:00 by the server's time of day, which these tests take from now).
        const string WinTimes = ", \"self_win_times\": [ 0, 0, 0 ], \"rival_win_times\": [ 0, 0, 0 ],"
            + " \"self_lose_times\": [ 0, 0, 0 ], \"rival_lose_times\": [ 0, 0, 0 ]";

        // Guild battle: a guild in this season's battle opens the battle view from the hall's battle button, with the
        // own and the rival guild and their scores from the battle info; the reports button without any report says so.
        [Fact]
        public void HallButtonOpensTheGuildBattle()
        {
            GameSession.Open();
            InGuild(3, ", \"join_consortia_battle_match\": true");
            GameSession.Reply("RET_CONSORTIA_BATTLE_INFO", Msg("RetConsortiaBattleInfo", "\"retcode\": 0, \"battle_position_count\": [ 3, 2, 1 ],"
                + " \"rival_consortia_name\": \"Night Falcons\", \"rival_battle_position_count\": [ 4, 2, 1 ], \"self_battle_score\": 12, \"rival_battle_score\": 9" + WinTimes));
            ClickHallButton("btn_battle");
            UIGuildBattleView view = GameSession.Shown<UIGuildBattleView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Night Falcons")), "the rival guild is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Gamma", texts);
            Assert.Contains("12", texts);
            Assert.Contains("9", texts);
            Assert.Equal(12, GuildManager.Instance.BattleIntegral);

            int reports = Sent(Command.REQ_CONSORTIA_BATTLE_REPORT_LIST);
            GameSession.Click("btn_zb");
            Assert.True(GameSession.Alerted(GuildTextConst.BattleText4), "no hint that there are no reports");
            Assert.Equal(reports + 1, Sent(Command.REQ_CONSORTIA_BATTLE_REPORT_LIST));
            Assert.Null(GameSession.Active<UIGuildBattleReport>());
        }

        // Season awards: the battle view's award button lists the season tasks (daily_task rows of class 4) with their
        // group's progress (REQ_DAILY_TASK_LIST, class 4), the award waiting to be taken first, and counts it.
        [Fact]
        public void BattleAwardButtonListsTheSeasonTasksWaitingFirst()
        {
            GameSession.Open();
            InGuild(3, ", \"join_consortia_battle_match\": true");
            GameSession.Reply("RET_DAILY_TASK_LIST", Msg("RetDailyTaskList", "\"dailytask\": ["
                + " { \"progress\": 3, \"items\": [ { \"task_id\": 40001, \"state\": 0 } ] },"
                + " { \"progress\": 12, \"items\": [ { \"task_id\": 40002, \"state\": 1 } ] } ]"));
            GameSession.Reply("RET_CONSORTIA_BATTLE_INFO", Msg("RetConsortiaBattleInfo", "\"retcode\": 0,"
                + " \"battle_position_count\": [ 3, 2, 1 ], \"rival_battle_position_count\": [ 4, 2, 1 ]" + WinTimes));
            ClickHallButton("btn_battle");
            Assert.NotNull(GameSession.Shown<UIGuildBattleView>());
            int lists = Sent(Command.REQ_DAILY_TASK_LIST);
            GameSession.Click("btn_jl");
            UIGuildSeasonAwardView view = GameSession.Shown<UIGuildSeasonAwardView>();
            Assert.NotNull(view);
            WidgetSingleSeasonAward[] rows = null;
            Assert.True(GameSession.RunUntil(() => (rows = view.GetComponentsInChildren<WidgetSingleSeasonAward>(false)).Length == 2
                && GuildManager.Instance.CanGetFeatsAwardNum == 1), "the season tasks are not listed");
            Assert.Equal(lists + 1, Sent(Command.REQ_DAILY_TASK_LIST));
            Assert.Equal(new[] { "10/10", "3/5" }, rows.Select(r => r.transform.Find("Text_slider_num").GetComponent<UnityEngine.UI.Text>().text).ToArray());
            Assert.True(rows[0].transform.Find("btn_lq").gameObject.activeSelf);
            Assert.True(rows[1].transform.Find("btn_lq_grey").gameObject.activeSelf);
        }

        // Battle reports: the reports button lists the reply's reports a row each, with each side's points by position
        // (society_battle_currency row 1: a won soldier 1, a won captain 3, a commander's empty rival slot 3) and the
        // two guilds' totals.
        [Fact]
        public void ReportsButtonListsTheReportsWithTheirPoints()
        {
            GameSession.Open();
            InGuild(3, ", \"join_consortia_battle_match\": true");
            GameSession.Reply("RET_CONSORTIA_BATTLE_INFO", Msg("RetConsortiaBattleInfo", "\"retcode\": 0, \"battle_position_count\": [ 3, 2, 1 ],"
                + " \"rival_battle_position_count\": [ 4, 2, 1 ]" + WinTimes));
            GameSession.Reply("RET_CONSORTIA_BATTLE_REPORT_LIST", Msg("RetConsortiaBattleReportList", "\"retcode\": 0, \"report_total\": 3,"
                + " \"rival_consortia_name\": \"Night Falcons\", \"items\": ["
                + " { \"self\": { \"role_id\": 501, \"name\": \"Vesna\", \"icon\": 1 }, \"rival\": { \"role_id\": 601, \"name\": \"Doran\", \"icon\": 2 }, \"winner_role_id\": 501, \"battle_position\": 1 },"
                + " { \"self\": { \"role_id\": 502, \"name\": \"Kalle\", \"icon\": 2 }, \"rival\": { \"role_id\": 602, \"name\": \"Mira\", \"icon\": 1 }, \"winner_role_id\": 602, \"battle_position\": 2 },"
                + " { \"self\": { \"role_id\": 503, \"name\": \"Ottar\", \"icon\": 1 }, \"winner_role_id\": 503, \"battle_position\": 3 } ]"));
            ClickHallButton("btn_battle");
            Assert.NotNull(GameSession.Shown<UIGuildBattleView>());
            GameSession.Click("btn_zb");
            UIGuildBattleReport view = GameSession.Shown<UIGuildBattleReport>();
            Assert.NotNull(view);
            WidgetSingleReport[] rows = null;
            Assert.True(GameSession.RunUntil(() => (rows = view.GetComponentsInChildren<WidgetSingleReport>(false)).Length == 3), "no row a report");
            Assert.Equal(new[] { "Vesna", "1", "Doran", "0" }, Points(rows[0]));
            Assert.Equal(new[] { "Kalle", "0", "Mira", "3" }, Points(rows[1]));
            Assert.Equal(new[] { "4", "3" }, new[] { "Text_myself_zjf_num", "Text_rival_zjf_num" }
                .Select(n => view.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text).ToArray());
        }

        // A report row's names and points, own side first.
        static string[] Points(WidgetSingleReport row)
        {
            return new[] { "Panel_myself", "Panel_rival" }.SelectMany(side => new[] { "Text_myself_name", "Text_myself_jf_num" }
                .Select(n => row.transform.Find(side + "/" + n).GetComponent<UnityEngine.UI.Text>().text)).ToArray();
        }
    }
}
