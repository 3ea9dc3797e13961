using game.common;
using game.modules.guild.guildInfo;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Guild log: the info view's log tab asks for the log's first page (REQ_CONSORTIA_LOGGER) and shows its entries
        // newest first, each day under one date title, an entry a row with its society_log_message text.
        [Fact]
        public void LogTabShowsTheEntriesUnderTheirDays()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_LOGGER", Msg("RetConsortiaLogger", "\"retcode\": 0, \"page_nr\": 0, \"total_page\": 1, \"items\": ["
                + " { \"type\": 1, \"time\": 1764936000, \"params\": [ \"Ines\" ] }, { \"type\": 1, \"time\": 1765022400, \"params\": [ \"Marlow\" ] },"
                + " { \"type\": 1, \"time\": 1765022460, \"params\": [ \"Tove\" ] } ]"));
            int logs = Sent(Command.REQ_CONSORTIA_LOGGER);

            InfoTab("btn_log");
            WidgetGuildLog page = GameSession.Shown<WidgetGuildLog>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => page.GetComponentsInChildren<WidgetSingleLogText>(false).Length == 3), "no row an entry");
            Assert.Equal(logs + 1, Sent(Command.REQ_CONSORTIA_LOGGER));
            Assert.Equal(new[] { "12-06", "Tove joined the guild", "Marlow joined the guild", "12-05", "Ines joined the guild" },
                System.Array.FindAll(GameSession.Texts(page), t => !t.Contains(":")));
        }
    }
}
