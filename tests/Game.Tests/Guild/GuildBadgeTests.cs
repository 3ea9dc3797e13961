using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildInfo;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Guild badge: the leader's badge button on the info view's member tab opens the owned badges (society_badge; the
        // server's icon list), the guild's own marked in use; another taken up is sent (REQ_CONSORTIA_CHANGE_ICON): a
        // change without the right is refused with a hint, an accepted one says so and reloads the list.
        [Fact]
        public void LeaderChangesTheGuildBadge()
        {
            GameSession.Open();
            InGuild(3, ", \"position\": 3");
            ClickHallButton("btn_hall");
            Assert.NotNull(GameSession.Shown<GuildInfoView>());
            GameSession.Click("change_icon");
            UIGuildBadgeView view = GameSession.Shown<UIGuildBadgeView>();
            Assert.NotNull(view);
            WidgetSingleBadge[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<WidgetSingleBadge>(false)).Length == 2), "no cell an owned badge");
            Assert.True(cells[0].transform.Find("has_use").gameObject.activeSelf);
            Assert.False(cells[0].transform.Find("btn_use").gameObject.activeSelf);
            Assert.True(cells[1].transform.Find("btn_use").gameObject.activeSelf);

            GameSession.Reply("RET_CONSORTIA_CHANGE_ICON", Msg("RetConsortiaChangeIcon", "\"retcode\": 1"));
            int changes = Sent(Command.REQ_CONSORTIA_CHANGE_ICON);
            GameSession.Click(cells[1].transform.Find("btn_use").gameObject);
            Assert.True(GameSession.Alerted(GuildTextConst.GuildSingleBadgeText4), "no hint that the change is not allowed");
            int lists = Sent(Command.REQ_CONSORTIA_ICON_LIST);
            GameSession.Reply("RET_CONSORTIA_CHANGE_ICON", Msg("RetConsortiaChangeIcon", "\"retcode\": 0"));
            GameSession.Click(cells[1].transform.Find("btn_use").gameObject);
            Assert.True(GameSession.Alerted(GuildTextConst.GuildSingleBadgeText3), "no hint that the badge is changed");
            Assert.Equal(changes + 2, Sent(Command.REQ_CONSORTIA_CHANGE_ICON));
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_ICON_LIST) == lists + 1), "the list was not reloaded");
        }
    }
}
