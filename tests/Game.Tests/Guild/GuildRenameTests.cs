using game.common;
using game.modules.guild;
using game.modules.guild.guildInfo;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Guild rename: the leader's pen on the info view's member tab opens the rename with the guild's name; a name
        // is cut to five letters and sent (REQ_CONSORTIA_CHANGE_NAME): one another guild holds is refused with a hint
        // and the rename stays open; an accepted one closes it.
        [Fact]
        public void LeaderRenamesTheGuild()
        {
            GameSession.Open();
            InGuild(3, ", \"position\": 3");
            ClickHallButton("btn_hall");
            Assert.NotNull(GameSession.Shown<GuildInfoView>());
            GameSession.Click("Image_jbxx_pen");
            UIGuildChangeGuildNameView view = GameSession.Shown<UIGuildChangeGuildNameView>();
            Assert.NotNull(view);
            InputField input = view.transform.Find("change_name_input").GetComponent<InputField>();
            Assert.Equal("Gamma", input.text);

            Assert.True(Player.Host.Type("change_name_input", "Deltaforce"));
            Assert.Equal("Delta", input.text);
            GameSession.Reply("RET_CONSORTIA_CHANGE_NAME", Msg("RetConsortiaChangeName", "\"retcode\": 2"));
            int renames = Sent(Command.REQ_CONSORTIA_CHANGE_NAME);
            GameSession.Click(view.transform.Find("btn_confirm").gameObject);
            Assert.True(GameSession.Alerted(GuildTextConst.GuildChangeGuildNameText3), "no hint that the name is taken");
            Assert.Equal(renames + 1, Sent(Command.REQ_CONSORTIA_CHANGE_NAME));
            Assert.NotNull(GameSession.Active<UIGuildChangeGuildNameView>());

            GameSession.Reply("RET_CONSORTIA_CHANGE_NAME", Msg("RetConsortiaChangeName", "\"retcode\": 0"));
            GameSession.Click(view.transform.Find("btn_confirm").gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIGuildChangeGuildNameView>() == null), "the rename did not close");
            Assert.Equal(renames + 2, Sent(Command.REQ_CONSORTIA_CHANGE_NAME));
        }
    }
}
