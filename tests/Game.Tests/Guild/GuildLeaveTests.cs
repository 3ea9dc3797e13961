using game.common;
using game.modules.battle;
using game.modules.guild;
using game.modules.guild.guildList;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Leaving the guild: a member's leave button on the info view's member tab asks first, then sends the player's
        // own leave (REQ_CONSORTIA_LEAVE); a refused leave keeps the guild; an accepted one drops it and opens the list.
        [Fact]
        public void MemberLeavesTheGuild()
        {
            GameSession.Open();
            InGuild(3);
            ClickHallButton("btn_hall");
            Assert.NotNull(GameSession.Shown<game.modules.guild.guildInfo.GuildInfoView>());
            GameSession.Reply("RET_CONSORTIA_LEAVE", Msg("RetConsortiaLeave", "\"retcode\": 1"));
            int leaves = Sent(Command.REQ_CONSORTIA_LEAVE);
            GameSession.Click("btn_leave");
            Assert.NotNull(GameSession.Shown<UICommonDialog>());
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_LEAVE) == leaves + 1), "the leave was not sent");
            Player.Host.Wait(30);
            Assert.True(GuildManager.Instance.HasGuild);
            Assert.Null(GameSession.Active<GuildListView>());

            GameSession.Reply("RET_CONSORTIA_LEAVE", Msg("RetConsortiaLeave", "\"retcode\": 0"));
            GameSession.Click("btn_leave");
            Assert.NotNull(GameSession.Shown<UICommonDialog>());
            GameSession.Click("btn_confirm");
            Assert.NotNull(GameSession.Shown<GuildListView>());
            Assert.False(GuildManager.Instance.HasGuild);
            Assert.Equal(leaves + 2, Sent(Command.REQ_CONSORTIA_LEAVE));
        }
    }
}
