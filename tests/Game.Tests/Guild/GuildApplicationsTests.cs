using game.common;
using game.modules.guild;
using game.modules.guild.guildInfo;
using game.modules.guild.guildinfo;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Applications: the info view's check tab (a vice chairman's) lists the applicants of the reply; agreeing to one
        // sends the answer (REQ_CONSORTIA_ACCEPT) and drops its row once accepted; a refusal the server turns down (the
        // applicant gone) says so and keeps the row.
        [Fact]
        public void CheckTabAnswersTheApplicants()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_APPLY_LIST", Msg("RetConsortiaApplyList", "\"retcode\": 0, \"page_nr\": 0, \"total_page\": 1, \"items\": ["
                + " { \"id\": 9101, \"name\": \"Orsolya\", \"level\": 20, \"icon\": 1 }, { \"id\": 9102, \"name\": \"Teodor\", \"level\": 15, \"icon\": 1 } ]"));
            InfoTab("btn_check");
            WidgetGuildCheckJoin page = GameSession.Shown<WidgetGuildCheckJoin>();
            Assert.NotNull(page);
            WidgetSingleApplyMBRInfo[] rows = null;
            Assert.True(GameSession.RunUntil(() => (rows = page.GetComponentsInChildren<WidgetSingleApplyMBRInfo>(false)).Length == 2), "no row an applicant");
            Assert.Contains("Orsolya", GameSession.Texts(page));
            int answers = Sent(Command.REQ_CONSORTIA_ACCEPT);

            GameSession.Reply("RET_CONSORTIA_ACCEPT", Msg("RetConsortiaAccept", "\"retcode\": 0"));
            GameSession.Click(rows[0].transform.Find("btn_agree").gameObject);
            Assert.True(GameSession.RunUntil(() => page.GetComponentsInChildren<WidgetSingleApplyMBRInfo>(false).Length == 1), "the accepted row stays");
            Assert.DoesNotContain("Orsolya", GameSession.Texts(page));

            GameSession.Reply("RET_CONSORTIA_ACCEPT", Msg("RetConsortiaAccept", "\"retcode\": 1"));
            GameSession.Click(rows[1].transform.Find("btn_refuse").gameObject);
            Assert.True(GameSession.Alerted(GuildTextConst.GuildCheckJoinText5), "no hint that the applicant is gone");
            Assert.Contains("Teodor", GameSession.Texts(page));
            Assert.Equal(answers + 2, Sent(Command.REQ_CONSORTIA_ACCEPT));
        }

        // A plain member's info view has no check tab: the applications page (kept hidden by the prefab until its tab
        // shows it) shows on no tab. The exchange tab's ask lists the player's two heroes under its description.
        [Fact]
        public void PlainMemberSeesNoApplicationsAndAsksUnderTheDescription()
        {
            GameSession.Open();
            GameSession.Reply("RET_CONSORTIA_INFO", Msg("RetConsortiaInfo", "\"retcode\": 0, \"id\": 42, \"name\": \"Gamma\", \"level\": 3,"
                + " \"icon\": 1, \"people_count\": 12, \"chairman_name\": \"Marlow\", \"chairman_role_id\": 9001, \"position\": 0, \"has_read_notice\": true"));
            Load();
            InfoTab("btn_member");
            Assert.Null(GameSession.Active<WidgetGuildCheckJoin>());
            GameSession.Click("btn_exchange");
            Assert.NotNull(GameSession.Shown<GuildExchangePage>());
            Assert.Null(GameSession.Active<WidgetGuildCheckJoin>());

            GameSession.Click("Btn_askFor");
            GuildExchangeAskForView ask = GameSession.Shown<GuildExchangeAskForView>();
            Assert.NotNull(ask);
            Assert.True(GameSession.RunUntil(() => ask.GetComponentsInChildren<GuildExchangeAskForCell>(false).Length == 2), "the heroes are not listed");
            Assert.Contains(TextCsv.Load("Guild_exchange_3"), GameSession.Texts(ask));
            DOAUIPanelManager.Instance.CloseAllAlert();
        }
    }
}
