using game.common;
using game.modules.ranking;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Guild rank: the hall's rank button opens the ranking on the guild power page, which asks for the guilds
        // (REQ_CONSORTIA_RANK) and lists the reply's guilds under the player's own guild and its place (self_rank + 1).
        [Fact]
        public void HallButtonOpensTheGuildRankWithTheOwnGuild()
        {
            GameSession.Open();
            InGuild(3, ", \"force_value\": 90000");
            GameSession.Reply("RET_CONSORTIA_RANK", Msg("RetConsortiaRank", "\"page_nr\": 0, \"total_page\": 1, \"self_rank\": 4, \"items\": ["
                + " { \"id\": 501, \"name\": \"Red Lions\", \"icon\": 1, \"level\": 3, \"force_value\": 150000, \"chairman_name\": \"Alice\" },"
                + " { \"id\": 502, \"name\": \"Blue Sharks\", \"icon\": 1, \"level\": 2, \"force_value\": 120000, \"chairman_name\": \"Bob\" } ]"));
            int ranks = Sent(Command.REQ_CONSORTIA_RANK);
            ClickHallButton("btn_rank");
            UITotalRankingListView view = GameSession.Shown<UITotalRankingListView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UIGuildGHZDLSubCell>(false).Length == 2), "the guilds are not listed");
            Assert.Equal(ranks + 1, Sent(Command.REQ_CONSORTIA_RANK));
            string[] texts = GameSession.Texts(view);
            foreach (string shown in new[] { "Red Lions", "Blue Sharks", "Gamma", "Marlow", "90000", "5" }) Assert.Contains(shown, texts);
            Assert.False(view.transform.Find("Panel_gh/list_gh_ghzdl/Text_ghzdl_no_guild").gameObject.activeSelf);
            GameSession.Click("btn_black");
        }
    }
}
