/*
 * Drives the promotion flow end to end. Canned member-list and change-position replies are set up,
 * then the member tab and Ines's row are tapped. Polling waits until the list is asked for again
 * and the row carries the new position. Request counts are read just before the tap, so the
 * assertions check only the requests that tap caused.
 */
using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildInfo;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Positions: the leader taps a member's row on the member tab and promotes the elite to vice chairman
        // (REQ_CONSORTIA_CHANGE_POSITION); once accepted the details offer the leader's seat next and the member list is
        // asked for again, its row showing the new position.
        [Fact]
        public void LeaderPromotesAMemberAndTheRowShowsTheNewPosition()
        {
            GameSession.Open();
            InGuild(3, ", \"position\": 3");
            // The string stops in the middle of Ines's item, right at her position. Each reply
            // closes it with its own value: 1 for the first list and 2 after the promotion.
            string members = "\"retcode\": 0, \"page_nr\": 0, \"total_page\": 1, \"items\": [ { \"id\": 1, \"name\": \"tester\", \"level\": 7, \"position\": 3 },"
                + " { \"id\": 9002, \"name\": \"Ines\", \"level\": 12, \"position\": ";
            GameSession.Reply("RET_CONSORTIA_MEMBER_LIST", Msg("RetConsortiaMemberList", members + "1 } ]"));
            ClickHallButton("btn_hall");
            WidgetGuildMBR page = GameSession.Shown<WidgetGuildMBR>();
            Assert.NotNull(page);
            WidgetSingleMBR[] rows = null;
            // The lambda stores the rows it finds, so once the wait succeeds rows holds the last
            // poll's two rows. rows[1] is taken as Ines, the reply's second item.
            Assert.True(GameSession.RunUntil(() => (rows = page.GetComponentsInChildren<WidgetSingleMBR>(false)).Length == 2), "no row a member");
            GameSession.Click(rows[1].gameObject);
            UIGuildMemberDetails details = GameSession.Shown<UIGuildMemberDetails>();
            Assert.NotNull(details);
            // The leader-seat text is hidden before the change and is checked again at the end,
            // where it must be shown.
            Assert.False(details.transform.Find("Text_elevate_position_leader").gameObject.activeSelf);

            GameSession.Reply("RET_CONSORTIA_CHANGE_POSITION", Msg("RetConsortiaChangePosition", "\"retcode\": 0"));
            GameSession.Reply("RET_CONSORTIA_MEMBER_LIST", Msg("RetConsortiaMemberList", members + "2 } ]"));
            int changes = Sent(Command.REQ_CONSORTIA_CHANGE_POSITION), lists = Sent(Command.REQ_CONSORTIA_MEMBER_LIST);
            GameSession.Click("btn_elevate_position");
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_MEMBER_LIST) == lists + 1
                && page.GetComponentsInChildren<WidgetSingleMBR>(false)
                    .Any(row => GameSession.Texts(row).Contains("Ines") && GameSession.Texts(row).Contains(GuildTextConst.GuildCommonUserText2))),
                "the row shows not the new position");
            Assert.Equal(changes + 1, Sent(Command.REQ_CONSORTIA_CHANGE_POSITION));
            Assert.True(details.transform.Find("Text_elevate_position_leader").gameObject.activeSelf);
        }
    }
}
