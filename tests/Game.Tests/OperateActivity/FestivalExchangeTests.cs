/*
 * Drives the activity centre's exchange, candy shop and candy task pages against scripted server
 * replies. OpenExchange is the common path: it pushes an open notice for an activity id and waits
 * until the manager reports the activity open. It then registers the details and claim replies
 * before the clicks that send those requests, and clicks through the up-right button and the
 * activity's tab. Row and Child then find the listed cells and their parts. Dispose closes
 * activities 16, 17, 18 and 56 after every test, so that each test in the shared "Game" collection
 * starts with them closed.
 */
using System;
using System.Linq;
using game.common;
using game.common.manager;
using game.modules.operateactivity.oacandies;
using game.modules.operateactivity.OAGoodExchange;
using MsgPb;
using UnityEngine;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Festival exchange: while the server has the exchange open (activity 18, pushed open here), the activity
    /// centre lists its tab (operate_activity row 18); the tab's page asks for the rows, each a cost (extra 0) and a
    /// reward. A row the bag can pay (4020201 x3, the player's own) comes first; its exchange sends
    /// REQ_DYNAMIC_ACTIVITY_GET_AWARD with the row's index and shows the reward. The chip exchange (activity 56) has its own
    /// page and cells for the same rows.
    /// </summary>
    [Collection("Game")]
    public class FestivalExchangeTests : IDisposable
    {
        /// <summary>
        /// Row 1 costs three of 4020201 and row 2 costs five; the item marked extra 1 is each row's
        /// reward. Tests pass 1 for the page as first shown and 0 for the page read again after an
        /// exchange.
        /// </summary>
        static string Rows(int leftOfFirst)
        {
            return "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"activity_desc\": \"Trade for festival goods\", \"units\": [ "
                + "{ \"index\": 1, \"left\": " + leftOfFirst + ", \"right\": 1, \"items\": [ { \"item_id\": 4020201, \"item_num\": 3 }, { \"item_id\": 4020202, \"item_num\": 1, \"extra\": 1 } ] }, "
                + "{ \"index\": 2, \"left\": 2, \"right\": 2, \"items\": [ { \"item_id\": 4020201, \"item_num\": 5 }, { \"item_id\": 4020204, \"item_num\": 1, \"extra\": 1 } ] } ] } }";
        }

        /// <summary>
        /// The cell is assigned inside the polled predicate so it can be returned once found. Only
        /// cells active in the hierarchy count, which skips the hidden template and cells of pages
        /// already closed. If none shows up, the test fails with "&lt;cost&gt; is not listed".
        /// </summary>
        internal static T Row<T>(string cost) where T : Component
        {
            T cell = null;
            Assert.True(GameSession.RunUntil(() => (cell = UnityEngine.Object.FindObjectsOfType<T>()
                .FirstOrDefault(c => c.gameObject.activeInHierarchy && GameSession.Texts(c).Contains(cost))) != null), cost + " is not listed");
            return cell;
        }

        static UIOACandiesExchangeCell Row(string cost)
        {
            return Row<UIOACandiesExchangeCell>(cost);
        }

        /// <summary>
        /// Inactive children are searched too, so markers that are hidden until an exchange can
        /// still be found; First throws when no child has the name.
        /// </summary>
        internal static GameObject Child(Component cell, string name)
        {
            return cell.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
        }

        /// <summary>
        /// The order matters. The tab exists only once the activity is open, and the replies must
        /// be registered before the clicks that ask for them. A null rows falls back to Rows(1),
        /// and exchangeReply answers whichever exchange the test makes.
        /// </summary>
        internal static void OpenExchange(string exchangeReply, int id = 18, string rows = null)
        {
            GameSession.Open().Push(Command.NTF_DYNAMIC_ACTIVITY,
                "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 1, \"activity_id\": " + id + ", \"special_units\": { \"id\": " + id + ", \"endtime\": 2000000000 } } }");
            // The notice is handled on later frames, so the test polls until the manager sees the
            // activity open before going on.
            Assert.True(GameSession.RunUntil(() => OperateActivityManager.Instance.InquireOAIsOpen((DynamicActivityId)id)));
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", rows ?? Rows(1));
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", exchangeReply);
            // The tab's name carries the activity id, for example tab_18 or tab_56.
            GameSession.ClickUpRight("btn_hd_220300");
            GameSession.Click("tab_" + id);
        }

        /// <summary>
        /// xUnit calls this after each test, so an activity a test opened does not leak into the
        /// next one.
        /// </summary>
        public void Dispose()
        {
            CloseActivities(16, 17, 18, 56);
        }

        /// <summary>Back to the main screen, then the server closes those of the activities still open.</summary>
        internal static void CloseActivities(params int[] ids)
        {
            // Back on the main screen no activity page stays open while its activity is closed.
            GameSession.ToMainScreen();
            // Only the ids still open are sent a close notice (ntf_type 2, where opening used 1),
            // and the test waits for each one to close in turn.
            foreach (int id in ids.Where(i => OperateActivityManager.Instance.InquireOAIsOpen((DynamicActivityId)i)))
            {
                GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY,
                    "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 2, \"activity_id\": " + id + " } }");
                Assert.True(GameSession.RunUntil(() => !OperateActivityManager.Instance.InquireOAIsOpen((DynamicActivityId)id)));
            }
        }

        /// <summary>
        /// The claim grants one 4020202, the reward of row 1, so the popup can be checked for that
        /// item's name.
        /// </summary>
        const string Award = "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0, "
            + "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 1 } ] } } }";

        [Fact]
        public void TheCentresExchangeTabListsTheRowsAndExchangesOne()
        {
            OpenExchange(Award);
            Assert.NotNull(GameSession.Shown<UIOACandiesExchangeView>());
            // The cell prints the cost as the item's name followed by "x3".
            string cost = TextCsv.Load("item_name_4020201") + "x3";
            UIOACandiesExchangeCell row = Row(cost);
            Assert.Contains("Trade for festival goods", GameSession.Texts(GameSession.Active<UIOACandiesExchangeView>()));
            Assert.Equal(row.transform.parent.GetChild(1), row.transform);   // the payable row first (after the template)
            Assert.Equal("(0/1)", row.TxtDH.text);
            // The claims already sent are counted first, so the check after the click proves the
            // click sent exactly one.
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            // This is registered before the click, so the page's refresh after the exchange reads
            // rows whose first left is 0.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Rows(0));   // the server's rows after the exchange
            GameSession.Click(row.BtnDH);
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4020202"))), "the reward is not shown");
            Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
            // The cell is looked up again, because the refreshed page may rebind its cells.
            Assert.True(GameSession.RunUntil(() => Child(Row(cost), "Image_ydh").activeSelf), "the row is not shown exchanged");
            Assert.False(Row(cost).BtnDH.activeSelf);
        }

        [Fact]
        public void TheCentresGoodsTabExchangesARow()
        {
            // Activity 56 shows the same rows in its own view, where an exchanged row shows
            // BtnYDH.
            OpenExchange(Award, 56);
            Assert.NotNull(GameSession.Shown<UIOAGoodExchangeView>());
            string cost = TextCsv.Load("item_name_4020201") + "x3";
            UIOAGoodExchangeCell row = Row<UIOAGoodExchangeCell>(cost);
            Assert.Equal("(0/1)", row.TxtDH.text);
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Rows(0));
            GameSession.Click(row.BtnDH);
            Assert.NotNull(GameSession.Shown<UIAcquireGoodsView>());
            Assert.True(GameSession.RunUntil(() => Row<UIOAGoodExchangeCell>(cost).BtnYDH.activeSelf), "the row is not shown exchanged");
        }

        // The candy shop (activity 16): a box a unit (right the old price, left the price, award_state the buys left); a
        // box with no buys left can't be bought, a box the reply lacks is hidden.
        [Fact]
        public void TheCentresCandyShopTabShowsTheBoxesOfTheReply()
        {
            // Box 0 sells at 20 (was 50) with two buys left, and box 1 has award_state 0, so it is
            // sold out. Only two units come, so the third box is hidden.
            OpenExchange(Award, 16, "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"count_down\": 3600, \"units\": [ "
                + "{ \"index\": 0, \"left\": 20, \"right\": 50, \"award_state\": 2, \"items\": [ { \"item_id\": 4020201, \"item_num\": 1 } ] }, "
                + "{ \"index\": 1, \"left\": 30, \"right\": 60, \"award_state\": 0, \"items\": [ { \"item_id\": 4020202, \"item_num\": 1 } ] } ] } }");
            UIOACandiesBoxView page = GameSession.Shown<UIOACandiesBoxView>();
            Assert.NotNull(page);
            // The page fills only once the reply arrives, so the first price is polled before the
            // rest is read.
            Assert.True(GameSession.RunUntil(() => page.Awards[0].Price.text == "20"), "the first box is not shown");
            Assert.Equal(new[] { "50", "2" }, new[] { page.Awards[0].OriginalPrice.text, page.Awards[0].Times.text });
            Assert.True(page.Awards[0].BtnGM.activeSelf);
            Assert.True(page.Awards[1].BtnGMDis.activeSelf && !page.Awards[1].BtnGM.activeSelf, "the sold-out box can be bought");
            Assert.False(page.Awards[2].gameObject.activeSelf);
        }

        // The candy tasks (activity 17): the claimable task first, then the others by progress.
        [Fact]
        public void TheCentresCandyTasksTabListsTheTaskToClaimFirst()
        {
            // The task with index 4 (award_state 1, 2 of 2 done) comes second in the reply but
            // must be listed first.
            OpenExchange(Award, 17, "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"activity_desc\": \"Tasks for candies\", \"units\": [ "
                + "{ \"index\": 3, \"left\": 1, \"right\": 4, \"award_state\": 0, \"award_desc\": \"Buy stamina 4 times\", \"items\": [ { \"item_id\": 4020202, \"item_num\": 1 } ] }, "
                + "{ \"index\": 4, \"left\": 2, \"right\": 2, \"award_state\": 1, \"award_desc\": \"Win 2 arena fights\", \"items\": [ { \"item_id\": 4020202, \"item_num\": 1 } ] } ] } }");
            UIOACandiesSendView page = GameSession.Shown<UIOACandiesSendView>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains("Tasks for candies")), "the tasks are not shown");
            // Passing false leaves out inactive cells, so only the filled rows are compared.
            UIOACandiesSendCell[] cells = page.GetComponentsInChildren<UIOACandiesSendCell>(false);
            Assert.Equal(new[] { "Win 2 arena fights", "Buy stamina 4 times" }, cells.Select(c => c.TextDesc.text));
            Assert.Equal(new[] { true, false }, cells.Select(c => c.BtnGet.activeSelf));
            Assert.Contains(TextCsv.Load("item_name_4020202"), cells[0].transform.Find("UIGoodsPrefab1/Text_goods_item").GetComponent<UnityEngine.UI.Text>().text);
        }

        // Rules the exchange rests on.

        [Fact]
        public void TooFewItemsSendNothingAndARefusedExchangeKeepsTheRow()
        {
            // ret_code 1 refuses every exchange in this test.
            OpenExchange("{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 1 } }");
            Assert.NotNull(GameSession.Shown<UIOACandiesExchangeView>());
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            // Row 2 costs five of 4020201, more than the bag holds, so only its disabled button
            // shows.
            UIOACandiesExchangeCell dear = Row(TextCsv.Load("item_name_4020201") + "x5");
            Assert.False(dear.BtnDH.activeSelf);
            GameSession.Click(dear.BtnDHDis);
            Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_165")), "no alert of too few items");
            // The pause gives a request sent by mistake time to reach the count.
            Player.Host.Wait(30);
            Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));

            UIOACandiesExchangeCell row = Row(TextCsv.Load("item_name_4020201") + "x3");
            GameSession.Click(row.BtnDH);
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD) > sent), "the exchange was not sent");
            Player.Host.Wait(30);
            // After the refusal the row's count and its exchange button stay as they were, and no
            // reward popup opens.
            Assert.Equal("(0/1)", row.TxtDH.text);
            Assert.True(row.BtnDH.activeSelf, "the refused row lost its exchange");
            Assert.Null(GameSession.Active<UIAcquireGoodsView>());
        }
    }
}
