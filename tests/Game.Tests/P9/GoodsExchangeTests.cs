using System;
using System.Linq;
using game.common;
using game.common.manager;
using game.modules.operateactivity.OAGoodExchange;
using MsgPb;
using UnityEngine;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// Goods exchange (part P9): while the server has the chip exchange open (activity 56, pushed open here), the activity
    /// centre lists its tab (operate_activity row 56); the tab's page asks for the rows, each a cost (extra 0) and a reward.
    /// A row the player can pay (4020201 x3 from the bag) comes first; its exchange sends REQ_DYNAMIC_ACTIVITY_GET_AWARD
    /// with the row's index and shows the reward.
    /// </summary>
    [Collection("Game")]
    public class GoodsExchangeTests : IDisposable
    {
        static string Rows(int leftOfFirst)
        {
            return "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"activity_desc\": \"Trade for goods\", \"units\": [ "
                + "{ \"index\": 1, \"left\": 2, \"right\": 2, \"items\": [ { \"item_id\": 4020201, \"item_num\": 5 }, { \"item_id\": 4020204, \"item_num\": 1, \"extra\": 1 } ] }, "
                + "{ \"index\": 2, \"left\": " + leftOfFirst + ", \"right\": 1, \"items\": [ { \"item_id\": 4020201, \"item_num\": 3 }, { \"item_id\": 4020202, \"item_num\": 1, \"extra\": 1 } ] } ] } }";
        }

        static UIOAGoodExchangeCell Row(string cost)
        {
            UIOAGoodExchangeCell cell = null;
            Assert.True(GameSession.RunUntil(() => (cell = UnityEngine.Object.FindObjectsOfType<UIOAGoodExchangeCell>()
                .FirstOrDefault(c => c.gameObject.activeInHierarchy && GameSession.Texts(c).Contains(cost))) != null), cost + " is not listed");
            return cell;
        }

        static void OpenExchange(string exchangeReply)
        {
            GameSession.Open().Push(Command.NTF_DYNAMIC_ACTIVITY,
                "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 1, \"activity_id\": 56, \"special_units\": { \"id\": 56, \"endtime\": 2000000000 } } }");
            Assert.True(GameSession.RunUntil(() => OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_ChipExchange)));
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Rows(1));
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", exchangeReply);
            GameSession.ClickUpRight("btn_hd_220300");
            GameSession.Click("tab_56");
            Assert.NotNull(GameSession.Shown<UIOAGoodExchangeView>());
        }

        public void Dispose()
        {
            GameSession.ToMainScreen();
            GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY,
                "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 2, \"activity_id\": 56 } }");
            Assert.True(GameSession.RunUntil(() => !OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_ChipExchange)));
        }

        [Fact]
        public void TheCentresGoodsTabListsTheRowsAndExchangesOne()
        {
            OpenExchange("{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0, "
                + "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 1 } ] } } }");
            string cost = TextCsv.Load("item_name_4020201") + "x3";
            UIOAGoodExchangeCell row = Row(cost);
            Assert.Contains("Trade for goods", GameSession.Texts(GameSession.Active<UIOAGoodExchangeView>()));
            Assert.Equal(row.transform.parent.GetChild(1), row.transform);   // the payable row first (after the template)
            Assert.Equal("(0/1)", row.TxtDH.text);
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Rows(0));   // the server's rows after the exchange
            GameSession.Click(row.BtnDH);
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4020202"))), "the reward is not shown");
            Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
            Assert.True(GameSession.RunUntil(() => Row(cost).BtnYDH.activeSelf), "the row is not shown exchanged");
            Assert.False(Row(cost).BtnDH.activeSelf);
        }
    }
}
