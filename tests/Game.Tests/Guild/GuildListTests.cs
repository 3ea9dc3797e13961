/*
 * Tests the guild list a guildless player sees. OpenGuildList loads the guild info the server
 * holds, presses the main screen's guild button and returns the shown list view. The tests check
 * three flows. Guilds of levels 4 and 5 get a cell each. A search replaces the rows with the
 * guilds in its reply. An application followed by the server's accept push carries the player into
 * the hall with the accepted guild loaded. Replies are queued before the clicks that send their
 * requests. OpenGuildList uses whatever list reply the server holds, and the search and apply
 * tests expect that reply to have two guilds.
 */
using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildList;
using game.modules.guild.guildScene;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // The guild list as a guildless player opens it from the main screen.
        static GuildListView OpenGuildList()
        {
            // Load reads whichever RET_CONSORTIA_INFO reply the server holds; guildless, the
            // button then opens the list, not the hall.
            Load();
            ClickGuildButton();
            GuildListView view = GameSession.Shown<GuildListView>();
            Assert.NotNull(view);
            return view;
        }

        // Guilds of levels 4 and 5 (society_level rows 4-5 give their member caps) list, a cell each.
        [Fact]
        public void GuildsOfLevels4And5List()
        {
            GameSession.Open();
            Load();
            // Queued before the button, so the list request that opening the view sends gets these
            // two guilds of levels 4 and 5.
            GameSession.Reply("RET_CONSORTIA_LIST", Msg("RetConsortiaList", "\"page_nr\": 0, \"total_page\": 1, \"items\": ["
                + " { \"id\": 11, \"name\": \"Delta\", \"level\": 4, \"icon\": 1, \"apply_level\": 1, \"people_count\": 20 },"
                + " { \"id\": 12, \"name\": \"Epsilon\", \"level\": 5, \"icon\": 1, \"apply_level\": 1, \"people_count\": 31 } ]"));
            ClickGuildButton();
            GuildListView view = GameSession.Shown<GuildListView>();
            Assert.NotNull(view);
            // Polled because the cells appear only after the list reply is handled.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetSingleGuildInfo>(false).Length == 2), "the list is not shown");
        }

        // Guild search: the list's search box sends the typed name (REQ_CONSORTIA_SEARCH) and the list shows the guilds
        // of its reply instead.
        [Fact]
        public void GuildListSearchListsTheFoundGuilds()
        {
            GameSession.Open();
            GuildListView view = OpenGuildList();
            // Waiting for the first two cells first makes the drop to one below show the search
            // reply, not a list still being built.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetSingleGuildInfo>(false).Length == 2), "the list is not shown");
            GameSession.Reply("RET_CONSORTIA_SEARCH", Msg("RetConsortiaSearch", "\"page_nr\": 0, \"total_page\": 1, \"items\": ["
                + " { \"id\": 7, \"name\": \"Alpha\", \"level\": 1, \"icon\": 1, \"apply_level\": 1, \"people_count\": 5 } ]"));
            int searches = Sent(Command.REQ_CONSORTIA_SEARCH);

            // Type returns whether the named input was found and filled, so a missing search box
            // fails here.
            Assert.True(Player.Host.Type("input_search", "Alpha"));
            GameSession.Click("btn_search");
            // One cell, the single guild of the search reply, replaces the earlier two.
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetSingleGuildInfo>(false).Length == 1), "the list shows not the found guild");
            Assert.Equal(searches + 1, Sent(Command.REQ_CONSORTIA_SEARCH));
            Assert.Contains("Alpha", GameSession.Texts(view));
        }

        // Joining: a row's apply button sends the application (REQ_CONSORTIA_APPLY), the player is told and the page
        // asked for again; when the guild accepts (RET_CONSORTIA_ACCEPT_NOTIFY) its guild is loaded and the hall opens.
        [Fact]
        public void AppliedPlayerIsTakenToTheHallOnceAccepted()
        {
            GameSession.Open();
            GuildListView view = OpenGuildList();
            WidgetSingleGuildInfo[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<WidgetSingleGuildInfo>(false)).Length == 2), "the list is not shown");
            GameSession.Reply("RET_CONSORTIA_APPLY", Msg("RetConsortiaApply", "\"retcode\": 0"));
            // Both counts are taken before the apply click, so the checks below prove one
            // application and one fresh page request.
            int applies = Sent(Command.REQ_CONSORTIA_APPLY), lists = Sent(Command.REQ_CONSORTIA_LIST);

            GameSession.Click(cells[0].transform.Find("btn_apply").gameObject);
            Assert.True(GameSession.Alerted(GuildTextConst.GuildListViewText5), "no hint that the application is sent");
            Assert.Equal(applies + 1, Sent(Command.REQ_CONSORTIA_APPLY));
            // The fresh list request follows the apply reply, so it is polled rather than checked
            // at once.
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_LIST) == lists + 1), "the page was not asked for again");

            // The info reply is queued before the accept push, so the guild load that the push
            // leads to gets guild 101, the id the push names.
            GameSession.Reply("RET_CONSORTIA_INFO", Msg("RetConsortiaInfo", "\"retcode\": 0, \"id\": 101, \"name\": \"Harbour Lions\", \"level\": 3, \"people_count\": 13, \"has_read_notice\": true"));
            GameSession.Server.Push(Command.RET_CONSORTIA_ACCEPT_NOTIFY, Msg("RetConsortiaAcceptNotify", "\"consortia_id\": 101"));
            Assert.NotNull(GameSession.Shown<GuildSceneView>());
            Assert.True(GuildManager.Instance.HasGuild);
            // The manager's name comes from the info reply, showing the guild was loaded after the
            // accept.
            Assert.Equal("Harbour Lions", GuildManager.Instance.Name);
        }
    }
}
