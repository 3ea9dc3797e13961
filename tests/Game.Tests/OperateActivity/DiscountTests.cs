using System;
using System.IO;
using System.Linq;
using game.common;
using game.modules.operateactivity.oacandies;
using game.modules.operateactivity.oadiscount;
using UnityEngine;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Discounts: while the server has the discount open (activity 29, pushed open here), the activity centre
    /// lists its tab (operate_activity row 29); the tab's page asks for the goods (selling_pro_extra_param) and lists
    /// them. A buy asks the count (the candies' count popup) and sends REQ_DYNAMIC_ACTIVITY_GET_AWARD; goods the player
    /// may buy no more alert and send nothing.
    /// </summary>
    [Collection("Game")]
    public class DiscountTests : IDisposable
    {
        const string Goods = "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"activity_desc\": \"Goods at a discount\", "
            + "\"count_down\": 3600, \"selling_pro_extra_param\": { \"items\": [ "
            + "{ \"index\": 0, \"item_id\": 4020201, \"item_num\": 1, \"old_price\": 50, \"now_price\": 0, \"user_limit\": 2, \"svr_limit\": -1 }, "
            + "{ \"index\": 1, \"item_id\": 4020202, \"item_num\": 1, \"old_price\": 80, \"now_price\": 0, \"user_limit\": 0, \"svr_limit\": -1 } ] } } }";

        const string Bought = "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0 } }";

        static UIOADiscountCell Row(string name)
        {
            return FestivalExchangeTests.Row<UIOADiscountCell>(name);
        }

        static GameObject Buy(Component cell)
        {
            return FestivalExchangeTests.Child(cell, "btn_gm");
        }

        public void Dispose()
        {
            // The main screen asks for the daily recharge (activity 57) as it comes back and on an activity's push: its
            // answer (the shipped one) must have its units.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", File.ReadAllText(Path.Combine(GameServer.Server.DefaultDataDir, "replies", "RET_DYNAMIC_ACTIVITY.json")));
            FestivalExchangeTests.CloseActivities(29, 31);
        }

        [Fact]
        public void TheCentresDiscountTabListsTheGoodsAndBuysOne()
        {
            FestivalExchangeTests.OpenExchange(Bought, 29, Goods);
            UIOADiscountCell row = Row(TextCsv.Load("item_name_4020201"));
            Assert.Contains("Goods at a discount", GameSession.Texts(GameSession.Active<UIOADiscountView>()));
            Assert.Equal(new[] { TextCsv.Load("item_name_4020201"), "50", "0", "2 left to buy" },
                new[] { "Text_item_name", "Text_yj_num", "Text_xj_num", "Text_buy_num" }.Select(n => MainScreen.MainScreenMenuTests.Text(row, n)));
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);

            GameSession.Click(Buy(Row(TextCsv.Load("item_name_4020202"))));
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_operate_limit_05")), "no alert of the reached limit");
            Assert.Null(GameSession.Active<UIOACandiesBoxPopup>());

            GameSession.Click(Buy(row));
            UIOACandiesBoxPopup popup = GameSession.Shown<UIOACandiesBoxPopup>();
            Assert.NotNull(popup);
            GameSession.Click(popup.BtnGouMai.gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(row).Contains("1 left to buy")), "the bought goods kept their count");
            Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
        }

        static string Day(long beg, long end, int item)
        {
            return "{ \"time_beg\": " + beg + ", \"time_end\": " + end + ", \"items\": [ { \"index\": 0, \"item_id\": " + item
                + ", \"item_num\": 1, \"old_price\": 50, \"now_price\": 10, \"user_limit\": 1, \"svr_limit\": -1 } ] }";
        }

        // The week discount (activity 31): a tab a day; the page shows the goods of the day on sale (here the second),
        // a started day's tab shows that day's goods.
        [Fact]
        public void TheCentresWeekDiscountTabShowsTheDayOnSaleAndAnotherDaysGoods()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            FestivalExchangeTests.OpenExchange(Bought, 31, "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, \"selling_week_extra_param\": { \"infos\": [ "
                + Day(now - 172800, now - 86400, 4020201) + ", " + Day(now - 3600, 2000000000, 4020202) + " ] } } }");
            Assert.True(GameSession.RunUntil(() => UnityEngine.Object.FindObjectsOfType<UIOADiscountWeekCell>().Any(c => c.gameObject.activeInHierarchy
                && GameSession.Texts(c).Contains(TextCsv.Load("item_name_4020202")))), "the day on sale's goods are not listed");
            // A stock push that sells out the shown day's goods shows them sold out.
            GameSession.Server.Push(Command.NTF_SELLING_WEEK_TIMES, "{ \"type\": \"MsgPb.NtfSellingWeekTimes\", \"fields\": { \"times_info\": [ { \"id\": 1, \"index\": 0, \"times\": 0 } ] } }");
            Assert.True(GameSession.RunUntil(() => UnityEngine.Object.FindObjectsOfType<UIOADiscountWeekCell>().Any(c => c.gameObject.activeInHierarchy
                && GameSession.Texts(c).Contains(TextCsv.Load("Tips_operate_limit_07")))), "the sold-out goods are not shown sold out");
            GameSession.Click("dayNormalTabBtn_0");
            Assert.True(GameSession.RunUntil(() => UnityEngine.Object.FindObjectsOfType<UIOADiscountWeekCell>().Where(c => c.gameObject.activeInHierarchy)
                .Select(c => MainScreen.MainScreenMenuTests.Text(c, "Text_item_name")).SequenceEqual(new[] { TextCsv.Load("item_name_4020201") })), "the first day's goods are not listed");
        }
    }
}
