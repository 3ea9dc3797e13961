using System.Linq;
using game.common;
using game.modules.ranking;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Ranking lists: the main screen's ranking button (WrapView(JTotalRank) -> UITotalRankingListView) opens
    /// on the power page's formation list (REQ_RANK_LIST, the shipped reply: two players); the player's own entry is
    /// merged into the list by its power when it reaches the ranklist row's floor. Each page tab asks for its own list.
    /// </summary>
    [Collection("Game")]
    public class RankingTests : System.IDisposable
    {
        // The player leaves by the back button (btn_black): the view's Back() readies its next open for a caller's page
        // (the guild hall's rank button opens the guild page).
        public void Dispose()
        {
            if (GameSession.Active<UITotalRankingListView>() != null) GameSession.Click("btn_black");
        }

        [Fact]
        public void RankingButtonOpensTheFormationListWithThePlayerRankedByPower()
        {
            UITotalRankingListView view = OpenRanking();
            UIPowerXDSubCell[] rows = null;
            Assert.True(GameSession.RunUntil(() => (rows = view.GetComponentsInChildren<UIPowerXDSubCell>(false)).Length == 3),
                "the formation list does not show the two players and the player");
            Assert.Equal(new[] { "Alice", "Bob", "player" }, rows.Select(r => Text(r, "Text_list_xd_name")).ToArray());
            Assert.Equal(new[] { "52000", "48000", "1200" }, rows.Select(r => Text(r, "Text_list_xd_zdl")).ToArray());
            Assert.Contains(Command.REQ_RANK_LIST, GameSession.Server.Requests);
            Assert.False(view.transform.Find("Panel_zdl/list_zdl_xd/Text_xd_rank_wsb").gameObject.activeSelf,
                "the ranked player is shown as not ranked");
        }

        [Fact]
        public void EachPageTabAsksForItsOwnList()
        {
            UITotalRankingListView view = OpenRanking();
            // Arena page: the arena's ranking (REQ_AREA_RANK), a guildless player's guild shown as such.
            GameSession.Click("yeqian_jj");
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UICompetitionJJCSubCell>(false).Length == 2),
                "the arena page does not list the two players");
            Assert.Contains(Command.REQ_AREA_RANK, GameSession.Server.Requests);
            Assert.Contains("No guild", GameSession.Texts(view));
            Assert.Empty(view.GetComponentsInChildren<UIPowerXDSubCell>(false));
            // Trial tower sub-tab of the same page (REQ_CLIM_RANK).
            GameSession.Click("yeqian_zjsl");
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UICompetitionZJSLSubCell>(false).Length == 2),
                "the tower tab does not list the two climbers");
            Assert.Contains(Command.REQ_CLIM_RANK, GameSession.Server.Requests);
            // Guild page: the guilds by power (REQ_CONSORTIA_RANK); the player has no guild.
            GameSession.Click("yeqian_gh");
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UIGuildGHZDLSubCell>(false).Length == 2),
                "the guild page does not list the two guilds");
            Assert.Contains(Command.REQ_CONSORTIA_RANK, GameSession.Server.Requests);
            Assert.Contains("Red Lions", GameSession.Texts(view));
            Assert.True(view.transform.Find("Panel_gh/list_gh_ghzdl/Text_ghzdl_no_guild").gameObject.activeSelf,
                "a guildless player is not told so");
        }

        [Fact]
        public void APlayerBelowTheFloorIsNotRankedAndARefusedListShowsNone()
        {
            GameSession.Open();
            // Power 0 is under ranklist row 1's floor (1): the list stays as the server sent it.
            GameSession.Reply("RET_RANK_LIST_FORMAT_POWER_LIST", "{ \"type\": \"MsgPb.RetRankListTotalPowerList\", \"fields\": { \"rank_list\": ["
                + "{ \"user_id\": 9001, \"user_name\": \"Alice\", \"user_icon\": 1, \"user_total_power\": 52000, \"rank\": 1 },"
                + "{ \"user_id\": 9002, \"user_name\": \"Bob\", \"user_icon\": 1, \"user_total_power\": 48000, \"rank\": 2 } ],"
                + "\"rank_self\": { \"user_id\": 1, \"user_name\": \"player\", \"user_icon\": 1, \"user_total_power\": 0 } } }");
            UITotalRankingListView view = OpenRanking(false);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UIPowerXDSubCell>(false).Length == 2),
                "the list does not hold only the two players");
            Assert.True(GameSession.RunUntil(() => view.transform.Find("Panel_zdl/list_zdl_xd/Text_xd_rank_wsb").gameObject.activeSelf),
                "the player under the floor is not shown as not ranked");

            GameSession.Open();
            GameSession.Reply("RET_RANK_LIST_FORMAT_POWER_LIST", "{ \"type\": \"MsgPb.RetRankListTotalPowerList\", \"fields\": { \"retcode\": 1 } }");
            view = OpenRanking(false);
            string alert = TextCsv.Load("UI_common_abnormal_1");
            Assert.True(GameSession.RunUntil(() => Object.FindObjectsOfType<Text>().Any(t => t.text == alert)), "no error alert was shown");
            Assert.Empty(view.GetComponentsInChildren<UIPowerXDSubCell>(false));
        }

        static UITotalRankingListView OpenRanking(bool open = true)
        {
            if (open) GameSession.Open();
            GameSession.Click("btn_ph_210400");
            UITotalRankingListView view = GameSession.Shown<UITotalRankingListView>();
            Assert.NotNull(view);
            return view;
        }

        static string Text(Component cell, string name)
        {
            return cell.transform.Find(name).GetComponent<Text>().text;
        }
    }
}
