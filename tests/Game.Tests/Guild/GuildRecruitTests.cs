using game.common;
using game.modules.guild;
using game.modules.guild.guildInfo;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // The recruit from the info view's check tab (a vice chairman's): its cost (society_recruit_cost) shown.
        static GuildRecruitInfoView OpenRecruit()
        {
            GameSession.Click("btn_apply");
            GuildRecruitInfoView view = GameSession.Shown<GuildRecruitInfoView>();
            Assert.NotNull(view);
            Assert.Equal("50", view.transform.Find("Text_cost_num").GetComponent<Text>().text);
            Assert.True(Player.Host.Type("input_content", "Come and join"));
            return view;
        }

        // Recruit: the check tab's recruit button opens the recruit with its diamond cost; the typed call is sent
        // (REQ_CONSORTIA_RECRUIT), the player told, the recruit closed and the day's recruits counted.
        [Fact]
        public void CheckTabRecruitsWithTheTypedCall()
        {
            GameSession.Open();
            InGuild(3);
            InfoTab("btn_check");
            Assert.NotNull(GameSession.Shown<WidgetGuildCheckJoin>());
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                GuildRecruitInfoView view = OpenRecruit();
                // A call with a blocked word is cleaned in the box; publishing again sends the cleaned call.
                Assert.True(Player.Host.Type("input_content", "Come admin"));
                GameSession.Click(view.transform.Find("btn_recruit").gameObject);
                Assert.True(GameSession.Alerted(GuildTextConst.RecruitInfoText1), "no hint that a word is blocked");
                GameSession.Reply("RET_CONSORTIA_RECRUIT", Msg("RetConsortiaRecruit", "\"retcode\": 0"));
                int recruits = Sent(Command.REQ_CONSORTIA_RECRUIT);
                GameSession.Click(view.transform.Find("btn_recruit").gameObject);
                Assert.True(GameSession.Alerted(GuildTextConst.RecruitInfoText2), "no hint that the call is sent");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<GuildRecruitInfoView>() == null), "the recruit did not close");
                Assert.Equal(recruits + 1, Sent(Command.REQ_CONSORTIA_RECRUIT));
                Assert.Equal(1, GuildManager.Instance.TodayRecruitTimes);
            }
            finally
            {
                user.ticket = ticket;
            }
        }

        // Too few diamonds offer a recharge and send nothing; a recruit the server refuses for want of money says so
        // and stays open.
        [Fact]
        public void RecruitNeedsTheDiamondsAndARefusalKeepsItOpen()
        {
            GameSession.Open();
            InGuild(3);
            InfoTab("btn_check");
            GuildRecruitInfoView view = OpenRecruit();
            int recruits = Sent(Command.REQ_CONSORTIA_RECRUIT);
            GameSession.Click(view.transform.Find("btn_recruit").gameObject);
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.GetLastPanel() == ModuleVoAssemble.commonDialog), "no offer to recharge");
            Assert.Equal(recruits, Sent(Command.REQ_CONSORTIA_RECRUIT));
            DOAUIPanelManager.Instance.CloseAllAlert();

            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 100;
            try
            {
                view = OpenRecruit();
                GameSession.Reply("RET_CONSORTIA_RECRUIT", Msg("RetConsortiaRecruit", "\"retcode\": 2"));
                GameSession.Click(view.transform.Find("btn_recruit").gameObject);
                Assert.True(GameSession.Alerted(GuildTextConst.GuildSingleBadgeText6), "no hint that the diamonds are short");
                Assert.Equal(recruits + 1, Sent(Command.REQ_CONSORTIA_RECRUIT));
                Assert.NotNull(GameSession.Active<GuildRecruitInfoView>());
                Assert.Equal(0, GuildManager.Instance.TodayRecruitTimes);
            }
            finally
            {
                user.ticket = ticket;
            }
        }
    }
}
