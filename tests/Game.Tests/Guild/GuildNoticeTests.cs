/*
 * Drives a leader's edit of the guild notice through the game session. The player enters the guild
 * at position 3 with an unread notice, opens the notice board from the guild button, and then
 * opens the editor. A new text is confirmed twice: first against a refusing reply, then against an
 * accepting one. Sent-request counts, alerts, the manager's stored notice and the board text show
 * each outcome.
 */
using game.common;
using game.modules.guild;
using game.modules.guild.guildNotice;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Notice board editing: the leader's edit button on the hall's unread notice opens the editor with the notice;
        // a new text confirmed is sent (REQ_CONSORTIA_CHANGE_NOTICE): refused, the editor stays with a hint; accepted,
        // the editor closes and the board shows the new notice.
        [Fact]
        public void LeaderEditsTheGuildNotice()
        {
            GameSession.Open();
            InGuild(3, ", \"position\": 3, \"notice\": \"Meet at eight\", \"has_read_notice\": false");
            GameSession.Reply("RET_CONSORTIA_NOTICE_AND_INTRODUCE", Msg("RetConsortiaNoticeAndIntroduce",
                "\"retcode\": 0, \"notice\": \"Meet at eight\", \"chairman_name\": \"Marlow\""));
            ClickGuildButton();
            GuildNoticeView board = GameSession.Shown<GuildNoticeView>();
            Assert.NotNull(board);
            GameSession.Click("btn_edit_notice");
            WGChangeTextByType editor = GameSession.Shown<WGChangeTextByType>();
            Assert.NotNull(editor);
            // The editor's input field starts filled with the current notice.
            Assert.Equal("Meet at eight", editor.transform.Find("edit").GetComponent<UnityEngine.UI.InputField>().text);

            Assert.True(Player.Host.Type("edit", "Meet at nine"));
            GameSession.Reply("RET_CONSORTIA_CHANGE_NOTICE", Msg("RetConsortiaChangeNotice", "\"retcode\": 1"));
            // Baseline count, so each confirm is checked to send exactly one change request.
            int changes = Sent(Command.REQ_CONSORTIA_CHANGE_NOTICE);
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.Alerted(GuildTextConst.GuildCheckJoinText7), "no hint that the change was refused");
            Assert.Equal(changes + 1, Sent(Command.REQ_CONSORTIA_CHANGE_NOTICE));
            Assert.NotNull(GameSession.Active<WGChangeTextByType>());
            // A refused change (retcode 1) keeps the old notice in the manager.
            Assert.Equal("Meet at eight", GuildManager.Instance.Notice);

            // Retcode 0 is the accepted case, set up before the click that sends the request.
            GameSession.Reply("RET_CONSORTIA_CHANGE_NOTICE", Msg("RetConsortiaChangeNotice", "\"retcode\": 0"));
            GameSession.Click("btn_confirm");
            // RunUntil waits for the editor to close rather than checking once right after the
            // click.
            Assert.True(GameSession.RunUntil(() => GameSession.Active<WGChangeTextByType>() == null), "the editor did not close");
            Assert.Equal(changes + 2, Sent(Command.REQ_CONSORTIA_CHANGE_NOTICE));
            Assert.Equal("Meet at nine", GuildManager.Instance.Notice);
            Assert.Contains("Meet at nine", GameSession.Texts(board));
        }
    }
}
