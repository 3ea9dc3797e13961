using System;
using System.IO;
using System.Linq;
using game.common;
using game.modules.guild;
using Game.Tests.P9;
using MsgPb;
using Xunit;

namespace Game.Tests.P8
{
    /// <summary>
    /// Guild jobs (part P8) through GuildManager as their views call it: each request goes to the server stand-in,
    /// whose reply file the test gives, and the reply, handed back by the network dispatch, updates the manager's
    /// state before it reaches the view's callback.
    /// </summary>
    [Collection("Engine")]
    public class GuildManagerTests
    {
        static string Reply(string type, string fields)
        {
            return "{ \"type\": \"MsgPb." + type + "\", \"fields\": { " + fields + " } }";
        }

        // Runs body with a fresh GuildManager (its constructor reads the common table, loaded by the harness).
        static void Run(string[] replies, Action<GameServer.Server, GuildManager> body)
        {
            Run(replies, new string[0], body);
        }

        static void Run(string[] replies, string[] tables, Action<GameServer.Server, GuildManager> body)
        {
            P9Game.Run(replies, tables, server =>
            {
                GuildManager.Instance.Dispose();
                try
                {
                    body(server, GuildManager.Instance);
                }
                finally
                {
                    GuildManager.Instance.Dispose();
                }
            });
        }

        // A shipped config table with row `id` set (added, or changed where the table holds it) to the given cells.
        static string[] Row(string table, int id, params string[] cells)
        {
            var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "csv", table + ".csv")).ToList();
            string[] header = lines[0].Split(',');
            int at = lines.FindIndex(l => l.StartsWith(id + ","));
            string[] row = at > 0 ? lines[at].Split(',') : header.Select(c => "").ToArray();
            row[Array.IndexOf(header, "ID")] = id.ToString();
            for (int i = 0; i + 1 < cells.Length; i += 2)
                row[Array.IndexOf(header, cells[i])] = cells[i + 1];
            if (at > 0) lines[at] = string.Join(",", row); else lines.Add(string.Join(",", row));
            return new[] { table, string.Join("\n", lines) + "\n" };
        }

        // What a guild's info needs: its level's row and the guild battle's times and rounds.
        static string[] GuildTables()
        {
            string times = "10:00;12:00";
            return Row("society_level", 1, "people_num", "30")
                .Concat(Row("society_battle_currency", 1, "registration_time", times, "adjustment_time", times, "pioneer_time", times,
                    "reggie_time", times, "command_time", times, "vacuum_time", times))
                .Concat(Row("system_unlock", 10905, "system_unlock_lv", "4%1"))
                .Concat(Row("common", 1, "society_battle_round", "5", "society_battle_rest", "2")).ToArray();
        }

        static T Await<T>(Action<Action<T>> request) where T : class
        {
            T reply = null;
            request(r => reply = r);
            Assert.True(P9Game.RunUntil(() => reply != null), "no reply reached the callback");
            return reply;
        }

        // Guild list (GuildListView.ReqGuildListData): the page's guilds reach the view.
        [Fact]
        public void GuildListReachesTheView()
        {
            Run(new[] { "RET_CONSORTIA_LIST", Reply("RetConsortiaList", "\"page_nr\": 0, \"total_page\": 1, \"items\": [ { \"id\": 7, \"name\": \"Alpha\", \"level\": 2 }, { \"id\": 9, \"name\": \"Beta\", \"level\": 3 } ]") },
                (server, guild) =>
            {
                RetConsortiaList list = Await<RetConsortiaList>(cb => guild.ReqGuildListData(new ReqConsortiaList { page_nr = 0 }, cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_LIST }, server.Requests);
                Assert.Equal(new[] { "Alpha", "Beta" }, list.items.Select(i => i.name));
            });
        }

        // Guild list view as the main screen opens it without a guild: it asks for page 0 and shows the reply's page
        // (before the reply it shows its own placeholder page, 2/1).
        [Fact]
        public void GuildListViewShowsTheFirstPage()
        {
            P9Game.Run(new[] { "RET_CONSORTIA_LIST", Reply("RetConsortiaList", "\"page_nr\": 0, \"total_page\": 1, \"items\": [ { \"id\": 7, \"name\": \"Alpha\", \"level\": 1 }, { \"id\": 9, \"name\": \"Beta\", \"level\": 1 } ]") },
                Row("society_level", 1, "people_num", "30"), server =>
            {
                GuildManager.Instance.Dispose();
                // The player's data as the login leaves it (the resource bar over the panel reads it).
                var userInfo = typeof(jalvonia.game.common.manager.UserManager).GetField("_userInfo", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                userInfo.SetValue(jalvonia.game.common.manager.UserManager.Instance, new MainUserData { level = 1 });
                try
                {
                    jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildListView);
                    game.modules.guild.guildList.GuildListView view = null;
                    Assert.True(P9Game.RunUntil(() => (view = P9Game.Active<game.modules.guild.guildList.GuildListView>()) != null
                        && P9Game.Text(view.gameObject, "text_page") == "1/1"), "the first page was not shown: " + (view == null ? "no view" : P9Game.Text(view.gameObject, "text_page")));
                    Assert.Equal(new[] { Command.REQ_CONSORTIA_LIST }, server.Requests);
                }
                finally
                {
                    GuildManager.Instance.Dispose();
                    userInfo.SetValue(jalvonia.game.common.manager.UserManager.Instance, null);
                }
            }, "Assets/Prefabs/GUI/UIGuildListPrefabNew.prefab");
        }

        // Guild create: a created guild is loaded (REQ_CONSORTIA_INFO) before the view's callback runs.
        [Fact]
        public void CreatedGuildIsLoadedBeforeTheCallback()
        {
            Run(new[] { "RET_CONSORTIA_CREATE", Reply("RetConsortiaCreate", "\"retcode\": 0, \"consortia_id\": 42"),
                "RET_CONSORTIA_INFO", Reply("RetConsortiaInfo", "\"retcode\": 0, \"id\": 42, \"name\": \"Gamma\", \"level\": 1, \"people_count\": 1") },
                GuildTables(), (server, guild) =>
            {
                Await<RetConsortiaCreate>(cb => guild.ReqGuildCreate(new ReqConsortiaCreate { name = "Gamma" }, cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_CREATE, Command.REQ_CONSORTIA_INFO }, server.Requests);
                Assert.True(guild.HasGuild);
                Assert.Equal("Gamma", guild.Name);
                Assert.Equal(1, guild.CurrentPeopleCount);
                Assert.Equal(30, guild.MaxPeopleCount);
            });
        }

        // Guild info with no guild (the shipped reply: retcode 1): the player is marked guildless.
        [Fact]
        public void NoGuildReplyLeavesThePlayerGuildless()
        {
            Run(new string[0], (server, guild) =>
            {
                RetConsortiaInfo info = Await<RetConsortiaInfo>(cb => guild.ReqGuildInfo(new ReqConsortiaInfo(), cb));
                Assert.Equal(1, info.retcode);
                Assert.False(guild.HasGuild);
            });
        }

        // Guild members (WidgetGuildMBR): the member list's totals replace the cached counts.
        [Fact]
        public void MemberListSetsTheGuildTotals()
        {
            Run(new[] { "RET_CONSORTIA_MEMBER_LIST", Reply("RetConsortiaMemberList", "\"retcode\": 0, \"total\": 12, \"elite_count\": 3, \"sub_chairman_count\": 2, \"force_value\": 9000, \"items\": [ { }, { } ]") },
                (server, guild) =>
            {
                RetConsortiaMemberList list = Await<RetConsortiaMemberList>(cb => guild.ReqGuildMemberList(new ReqConsortiaMemberList(), cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_MEMBER_LIST }, server.Requests);
                Assert.Equal(2, list.items.Count);
                Assert.Equal(12, guild.CurrentPeopleCount);
                Assert.Equal(3, guild.EliteNum);
                Assert.Equal(2, guild.ViceChairmanNum);
                Assert.Equal(9000, guild.FightPower);
            });
        }

        // Contribution: a donation's totals come from the reply; a refused one changes nothing.
        [Fact]
        public void ContributionTotalsComeFromTheReplyAndARefusalKeepsThem()
        {
            Run(new[] { "RET_CONSORTIA_CONTRIBUTE", Reply("RetConsortiaContribute", "\"retcode\": 0, \"today_contribute\": 30, \"today_contribute_times\": 1, \"total_contribute\": 130, \"today_exp\": 5, \"total_exp\": 50") },
                (server, guild) =>
            {
                Await<RetConsortiaContribute>(cb => guild.ReqGuildContribute(new ReqConsortiaContribute(), cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_CONTRIBUTE }, server.Requests);
                Assert.Equal(30, guild.SelfTodayTotalLiveness);
                Assert.Equal(1, guild.TodayContributeTimes);
                Assert.Equal(130, guild.SelfTotalLiveness);
            });
            Run(new[] { "RET_CONSORTIA_CONTRIBUTE", Reply("RetConsortiaContribute", "\"retcode\": 3, \"today_contribute\": 30, \"today_contribute_times\": 1") },
                (server, guild) =>
            {
                Await<RetConsortiaContribute>(cb => guild.ReqGuildContribute(new ReqConsortiaContribute(), cb));
                Assert.Equal(0, guild.SelfTodayTotalLiveness);
                Assert.Equal(0, guild.TodayContributeTimes);
            });
        }

        // Notice board: the new notice is kept from the request once the server accepts it.
        [Fact]
        public void ChangedNoticeIsKept()
        {
            Run(new[] { "RET_CONSORTIA_CHANGE_NOTICE", Reply("RetConsortiaChangeNotice", "\"retcode\": 0") },
                (server, guild) =>
            {
                Await<RetConsortiaChangeNotice>(cb => guild.ReqChangeGuildNotice(new ReqConsortiaChangeNotice { notice = "meet at eight" }, cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_CHANGE_NOTICE }, server.Requests);
                Assert.Equal("meet at eight", guild.Notice);
            });
        }

        // Training centre: slots without a hero are counted as empty, each id once.
        [Fact]
        public void TrainingInfoCountsTheEmptySlots()
        {
            Run(new[] { "RET_CONSORTIA_TRAIN_INFO", Reply("RetConsortiaTrainInfo", "\"retcode\": 0, \"items\": [ { \"id\": 1, \"hero_id\": 5 }, { \"id\": 2, \"hero_id\": 0 }, { \"id\": 3, \"hero_id\": 0 } ]") },
                (server, guild) =>
            {
                Await<RetConsortiaTrainInfo>(cb => guild.ReqGuildTrainInfo(new ReqConsortiaTrainInfo(), cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_TRAIN_INFO }, server.Requests);
                Assert.Equal(2, guild.EmptyTrainItemCount);
                Assert.Equal(new[] { 2, 3 }, guild.EmptyTrainID);
            });
        }

        // Treasure hunt (a guild member's, so the guild info is loaded first): areas whose boss is beaten are
        // unlocked and counted as free or finished.
        [Fact]
        public void TreasureInfoCountsFreeAndFinishedAreas()
        {
            Run(new[] { "RET_CONSORTIA_INFO", Reply("RetConsortiaInfo", "\"retcode\": 0, \"id\": 42, \"level\": 0"), "RET_CONSORTIA_TREASURE_INFO", Reply("RetConsortiaTreasureInfo", "\"retcode\": 0, \"items\": [ { \"area_id\": 1, \"hero_id\": 0, \"boss_hp\": 0 }, { \"area_id\": 2, \"hero_id\": 5, \"boss_hp\": 0, \"left_time\": 0 }, { \"area_id\": 3, \"hero_id\": 0, \"boss_hp\": 100 } ]") },
                GuildTables(),
                (server, guild) =>
            {
                Await<RetConsortiaInfo>(cb => guild.SetData(cb));
                Await<RetConsortiaTreasureInfo>(cb => guild.ReqGuildTreasureInfo(new ReqConsortiaTreasureInfo(), cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_INFO, Command.REQ_CONSORTIA_TREASURE_INFO }, server.Requests);
                Assert.Equal(new[] { 1, 2 }, guild.UnlockTreasureArea);
                Assert.Equal(1, guild.FreeTreasureAreaCount);
                Assert.Equal(1, guild.EndTreasureAreaCount);
                Assert.Contains(5, guild.IsTreasureHeros);
            });
        }

        // Lottery: the day's draws come from the lottery info.
        [Fact]
        public void LotteryInfoSetsTheDraws()
        {
            Run(new[] { "RET_CONSORTIA_LOTTERY_INFO", Reply("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 4") },
                (server, guild) =>
            {
                Await<RetConsortiaLotteryInfo>(cb => guild.ReqGuildLotteryInfo(new ReqConsortiaLotteryInfo(), cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_LOTTERY_INFO }, server.Requests);
                Assert.Equal(4, guild.LotteryTimes);
            });
        }

        // Boss levels: the challenges left come from the mission info.
        [Fact]
        public void BossMissionInfoSetsTheChallenges()
        {
            Run(new[] { "RET_CONSORTIA_BOSS_MISSION_INFO", Reply("RetConsortiaBossMissionInfo", "\"retcode\": 0, \"challenge_times\": 3") },
                (server, guild) =>
            {
                Await<RetConsortiaBossMissionInfo>(cb => guild.ReqGuildBossMissionInfo(new ReqConsortiaBossMissionInfo(), cb));
                Assert.Equal(new[] { Command.REQ_CONSORTIA_BOSS_MISSION_INFO }, server.Requests);
                Assert.Equal(3, guild.BossLevelChallengeTimes);
            });
        }
    }
}
