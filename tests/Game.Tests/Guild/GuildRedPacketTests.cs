/*
 * Exercises the guild red packet screens, reached from the hall's bar button and its
 * Panel_redpacket. The tests cover grabbing one of the guild's packets, sending one from the send
 * tab, and grabbing a member's packet on the grab tab. Each test stages the packet info and the
 * grab or send reply before opening the screen, and reads the request count just before the tap
 * that should send. It then waits for UIAcquireGoodsView to show the localized name of the award's
 * item 4020201 and checks that exactly one request went out.
 */
using System.Linq;
using game.common;
using game.modules.guild.guildredpacket;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Red packet grab: the guild's gold and diamond packets show their amounts and luckiest members; a tap on the
        // diamond packet that can still be had asks to grab it (REQ_CONSORTIA_GRAB_HONGBAO); after its opening effect
        // the reply's award is shown.
        [Fact]
        public void GrabbedRedPacketShowsItsAward()
        {
            GameSession.Open();
            InGuild(3);
            // There are two guild packets, read below by the panel they land in. The res_type 1
            // entry with 5000 goes to the gold panel, and the res_type 2 entry with 300 and
            // lucky_name Ines goes to the diamond panel. The diamond one has 4 of its 10 left.
            GameSession.Reply("RET_CONSORTIA_HONGBAO_INFO", Msg("RetConsortiaHongbaoInfo", "\"retcode\": 0, \"grab_times\": 2, \"grab_total_times\": 5, \"gold_hongbao_state\": 0, \"ticket_hongbao_state\": 0,"
                + " \"consortia_hongbao_info\": [ { \"id\": 1, \"char_id\": 9002, \"state\": 0, \"res_type\": 1, \"res_num\": 5000, \"hongbao_left\": 3, \"hongbao_total\": 10 },"
                + " { \"id\": 2, \"char_id\": 9002, \"state\": 0, \"res_type\": 2, \"res_num\": 300, \"hongbao_left\": 4, \"hongbao_total\": 10, \"lucky_name\": \"Ines\" } ]"));
            // The grab's reply is staged ahead of the tap. Its one item, 4020201, is what the
            // award view must name.
            GameSession.Reply("RET_CONSORTIA_GRAB_HONGBAO", Msg("RetConsortiaGrabHongbao", "\"retcode\": 0, \"award\": { \"item_awards\": [ { \"item_id\": 4020201, \"num\": 1 } ] }"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_redpacket");
            GuildPacketMainView view = GameSession.Shown<GuildPacketMainView>();
            Assert.NotNull(view);
            // The screen fills asynchronously, so the test polls until the gold packet's amount
            // 5000 appears among its texts.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("5000")), "the gold packet is not shown");
            Assert.Equal(new[] { "300", "Ines" }, new[] { "Text_total", "Text_lucky_name" }.Select(n =>
                view.transform.Find("Panel_ghhb/Panel_red_packet_diamond/" + n).GetComponent<UnityEngine.UI.Text>().text).ToArray());
            // Read just before the tap, so the later check counts only the grab that this tap
            // sends.
            int grabs = Sent(Command.REQ_CONSORTIA_GRAB_HONGBAO);

            GameSession.Click(view.transform.Find("Panel_ghhb/Panel_red_packet_diamond/red_packet").gameObject);
            UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(award);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4020201"))), "the award is not shown");
            Assert.Equal(grabs + 1, Sent(Command.REQ_CONSORTIA_GRAB_HONGBAO));
        }

        // Red packet send: the send tab's diamond packet opens the choice of packets (closed again), its gold packet the
        // choice of gold packets (society_redenvelopes); a packet the player's gold pays for is sent
        // (REQ_CONSORTIA_SEND_HONGBAO), the choice closes and the reply's award is shown; closed, the send page counts the
        // send.
        [Fact]
        public void SentRedPacketShowsItsAward()
        {
            GameSession.Open();
            InGuild(3);
            // A pushed money change of type 0 sets the player's gold to 100, which covers the gold
            // packet's cost of 100 checked below. The wait makes sure it is applied before the
            // screen opens.
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 0, \"num\": 100 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.gold == 100), "the gold was not synced");
            // One send out of one allowed, so the send tab's counter starts at 1/1.
            GameSession.Reply("RET_CONSORTIA_HONGBAO_INFO", Msg("RetConsortiaHongbaoInfo", "\"retcode\": 0, \"send_times\": 1, \"send_total_times\": 1"));
            GameSession.Reply("RET_CONSORTIA_SEND_HONGBAO", Msg("RetConsortiaSendHongbao", "\"retcode\": 0, \"award\": { \"item_awards\": [ { \"item_id\": 4020201, \"num\": 1 } ] }"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_redpacket");
            GuildPacketMainView view = GameSession.Shown<GuildPacketMainView>();
            Assert.NotNull(view);
            GameSession.Click("btn_fhb");
            GameSession.Click(view.transform.Find("Panel_fhb/Panel_red_packet_diamond/red_packet").gameObject);
            GuildRedPacketSelectView choice = GameSession.Shown<GuildRedPacketSelectView>();
            Assert.NotNull(choice);
            // The wait confirms the close button dismisses the diamond packets' choice before the
            // gold packet is tapped.
            GameSession.Click(choice.transform.Find("Btn_close").gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<GuildRedPacketSelectView>() == null), "the diamond packets' choice did not close");
            GameSession.Click(view.transform.Find("Panel_fhb/Panel_red_packet_gold/red_packet").gameObject);
            choice = GameSession.Shown<GuildRedPacketSelectView>();
            Assert.NotNull(choice);
            // The gold packet's cost and total (society_redenvelopes row 1) in their item slots.
            Assert.Equal(new[] { "100", "5000" }, new[] { "Image_icon_spend", "Image_icon_ze" }.Select(n =>
                choice.transform.Find("cell/" + n + "/Text_goods_num1").GetComponent<UnityEngine.UI.Text>().text).ToArray());
            int sends = Sent(Command.REQ_CONSORTIA_SEND_HONGBAO);

            // Button_fhb inside the gold choice sends the packet, and afterwards the choice itself
            // must be closed.
            GameSession.Click("Button_fhb");
            UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(award);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4020201"))), "the award is not shown");
            Assert.Equal(sends + 1, Sent(Command.REQ_CONSORTIA_SEND_HONGBAO));
            Assert.Null(GameSession.Active<GuildRedPacketSelectView>());
            UnityEngine.UI.Text count = view.transform.Find("Panel_fhb/Text_fhbcs_num").GetComponent<UnityEngine.UI.Text>();
            Assert.Equal("1/1", count.text);
            // The counter still reads 1/1 while the award is shown and drops to 0/1 only after
            // btn_qd is tapped, so it is polled.
            GameSession.Click("btn_qd");
            Assert.True(GameSession.RunUntil(() => count.text == "0/1"), "the send is not counted");
        }

        // Red packet grab tab: the members' packets, those that can still be had first, with their grabs left; a tap on
        // one's grab button asks to grab it (REQ_CONSORTIA_GRAB_HONGBAO) and the reply's award is shown.
        [Fact]
        public void GrabTabListsTheMembersPacketsAndGrabsOne()
        {
            GameSession.Open();
            InGuild(3);
            // The grab counter of 3 out of 4 shows as 3/4, and the grab_list entry's first two
            // params, Bram and 120, fill UI_Common_Text_260. Bram's packet has state 1 and Tove's
            // has state 0. Tove's is expected first, so the state 0 packet is listed before the
            // state 1 packet even though Bram comes first in the reply.
            GameSession.Reply("RET_CONSORTIA_HONGBAO_INFO", Msg("RetConsortiaHongbaoInfo", "\"retcode\": 0, \"grab_times\": 3, \"grab_total_times\": 4,"
                + " \"grab_list\": [ { \"type\": 1, \"params\": [ \"Bram\", \"120\", \"x\" ] } ],"
                + " \"person_hongbao_info\": [ { \"id\": 21, \"char_id\": 9002, \"state\": 1, \"res_type\": 1, \"hongbao_left\": 2, \"hongbao_total\": 5, \"ower_name\": \"Bram\" },"
                + " { \"id\": 22, \"char_id\": 9003, \"state\": 0, \"res_type\": 2, \"hongbao_left\": 4, \"hongbao_total\": 5, \"ower_name\": \"Tove\" } ]"));
            GameSession.Reply("RET_CONSORTIA_GRAB_HONGBAO", Msg("RetConsortiaGrabHongbao", "\"retcode\": 0, \"award\": { \"item_awards\": [ { \"item_id\": 4020201, \"num\": 1 } ] }"));
            ClickHallButton("btn_bar");
            GameSession.Click("Panel_redpacket");
            GuildPacketMainView view = GameSession.Shown<GuildPacketMainView>();
            Assert.NotNull(view);
            GameSession.Click("btn_qhb");
            RedPacketCell[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<RedPacketCell>(false)).Length == 2), "the grab tab lists no packets");
            // The name and hongbao_left/hongbao_total are read per cell in display order, so
            // Tove's 4/5 comes before Bram's 2/5.
            Assert.Equal(new[] { "Tove", "4/5", "Bram", "2/5" }, cells.SelectMany(c => new[] { "Text_name", "Text_hb_num" }
                .Select(n => c.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text)).ToArray());
            Assert.Equal("3/4", view.transform.Find("Panel_qhb/Text_qhbcs_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Contains(TextCsv.Load("UI_Common_Text_260", "Bram", "120"), GameSession.Texts(view));
            int grabs = Sent(Command.REQ_CONSORTIA_GRAB_HONGBAO);

            // cells[0] is Tove's state 0 packet, the one that can still be grabbed.
            GameSession.Click(cells[0].transform.Find("Button_qhb").gameObject);
            UIAcquireGoodsView award = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(award);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains(TextCsv.Load("item_name_4020201"))), "the award is not shown");
            Assert.Equal(grabs + 1, Sent(Command.REQ_CONSORTIA_GRAB_HONGBAO));
        }
    }
}
