/*
 * Tests the main screen's operating activity buttons and OperateActivityManager together. Each
 * test opens a session, registers the replies the server will give, and clicks a button whose page
 * sends the matching requests. The test then polls until the page shows that reply's values. The
 * manager's set of open activities outlives a test, so the test that closes the golden egg
 * restores the list in a finally block. Pages may still show an earlier test's reply, which is why
 * several tests wait for a text unique to their own reply.
 */
using System.Linq;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.manager;
using game.modules.goldenegg;
using game.modules.operateactivity.oalogintime;
using game.modules.operateactivity.oatodayactivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using UnityEngine;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Operating activities: the main screen asks for the open activities as it opens (the server stand-in's
    /// RET_DYNAMIC_ACTIVITY_LIST) and shows a button in its up-right group for each open one, six at a time (its change
    /// button pages them); each button opens its activity, which asks for its details (RET_DYNAMIC_ACTIVITY).
    /// </summary>
    [Collection("Game")]
    public class OperateActivityTests
    {
        /// <summary>
        /// Two tiers: the first has award_state 2, and the second (award_state 1, "20 minutes") is
        /// the one a test claims.
        /// </summary>
        const string OnlineAward = "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
            "\"activity_desc\": \"Stay online for gifts\", \"count_down\": 3600, \"units\": [ " +
            "{ \"index\": 1, \"right\": 600, \"award_state\": 2, \"award_desc\": \"10 minutes\" }, " +
            "{ \"index\": 2, \"right\": 1200, \"award_state\": 1, \"award_desc\": \"20 minutes\" } ] } }";

        [Fact]
        public void OnlineAwardButtonOpensItsTiers()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", OnlineAward);
            GameSession.ClickUpRight("btn_zxjl");
            UIOALoginTimeView view = GameSession.Shown<UIOALoginTimeView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Stay online for gifts")),
                "the page did not show the activity");
            // The tiers live in the list named Image_list_fanwei, with one active cell for each
            // unit in the reply.
            SuperList list = view.GetComponentsInChildren<SuperList>(true).First(l => l.gameObject.name == "Image_list_fanwei");
            Assert.True(GameSession.RunUntil(() => list.GetComponentsInChildren<SuperListCell>(false).Length == 2),
                "the page does not list the two tiers");
        }

        [Fact]
        public void AReachedOnlineTierIsClaimedAndShowsItsItems()
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", OnlineAward);
            // The claim reply names index 2, the tier that gets clicked, and grants three of
            // 4020202 for the popup to show.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { " +
                "\"index\": 2, \"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 3 } ] } } }");
            GameSession.ClickUpRight("btn_zxjl");
            UIOALoginTimeView view = GameSession.Shown<UIOALoginTimeView>();
            Assert.NotNull(view);
            UIOALoginTimeCell cell = null;
            Assert.True(GameSession.RunUntil(() => (cell = view.GetComponentsInChildren<UIOALoginTimeCell>()
                .FirstOrDefault(c => GameSession.Texts(c).Contains("20 minutes"))) != null), "the reached tier is not listed");
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            // btn_get is searched among inactive children too, so the reference survives being
            // hidden after the claim.
            GameObject get = cell.GetComponentsInChildren<Transform>(true).First(t => t.name == "btn_get").gameObject;
            GameSession.Click(get);
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4020202"))), "the award is not shown");
            Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
            // A claimed tier hides its get button and shows Image_got.
            Assert.False(get.activeSelf);
            Assert.True(cell.GetComponentsInChildren<Transform>(true).First(t => t.name == "Image_got").gameObject.activeSelf, "the tier is not shown claimed");
        }

        [Fact]
        public void GoldenEggButtonOpensTheHammersAndCost()
        {
            GameSession.Open();
            // With today_hammer_cnt 4 of today_hammer_limit 10, the page shows 10 - 4 = 6 hammers
            // still to earn today. It also shows left_hammer_cnt 3 and a cost of 50 for each
            // smash.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"activity_desc\": \"Smash the golden eggs\", \"count_down\": 3600, " +
                "\"units\": [ { \"index\": 1, \"award_state\": 1 }, { \"index\": 2, \"award_state\": 2 } ], " +
                "\"gold_egg_extra_param\": { \"left_hammer_cnt\": 3, \"today_hammer_cnt\": 4, \"everytimes_consume_hammer_cnt\": 1, " +
                "\"today_hammer_limit\": 10, \"everytimes_consume_items\": [ { \"item_id\": 2, \"num\": 50 } ] } } }");
            GameSession.ClickUpRight("btn_zjd");
            GoldenEgg view = GameSession.Shown<GoldenEgg>();
            Assert.NotNull(view);
            // The page keeps the last test's reply until this one comes: wait for this reply's cost.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Smash the golden eggs") && GameSession.Texts(view).Contains("50")),
                "the page did not show the activity");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("3", texts);   // hammers left
            Assert.Contains("50", texts);  // diamonds a smash
            Assert.Contains("6", texts);   // hammers still to earn today
        }

        /// <summary>
        /// The hammer count is put into the description, so the wait below matches this reply and
        /// not a page left from before. Each smash costs 0, so only hammers limit it. A null
        /// smashReply registers no claim reply. The first egg is clicked before the view is
        /// returned.
        /// </summary>
        static GoldenEgg Eggs(int hammers, string smashReply)
        {
            GameSession.Open();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, " +
                "\"activity_desc\": \"Smash the golden eggs with " + hammers + "\", \"count_down\": 3600, \"units\": [ { \"index\": 1, \"award_state\": 1 } ], " +
                "\"gold_egg_extra_param\": { \"left_hammer_cnt\": " + hammers + ", \"everytimes_consume_hammer_cnt\": 1, " +
                "\"today_hammer_limit\": 10, \"everytimes_consume_items\": [ { \"item_id\": 2, \"num\": 0 } ] } } }");
            if (smashReply != null) GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", smashReply);
            GameSession.ClickUpRight("btn_zjd");
            GoldenEgg view = GameSession.Shown<GoldenEgg>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Smash the golden eggs with " + hammers)), "the page did not show the activity");
            GameSession.Click(view.JinDans[0]);
            return view;
        }

        [Fact]
        public void ASmashedEggUsesAHammerAndShowsItsAward()
        {
            // One hammer is used for each smash (everytimes_consume_hammer_cnt 1), so 3 becomes 2.
            // today_awards 30 becomes the day's gain shown.
            GoldenEgg view = Eggs(3, "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0, " +
                "\"award\": { \"item_awards\": [ { \"item_id\": 4020202, \"num\": 3 } ] }, " +
                "\"gold_egg_extra_award\": { \"today_awards\": [ { \"item_id\": 2, \"num\": 30 } ] } } }");
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4020202"))), "the award is not shown");
            Assert.Equal("2", view.TxtShengYuChuiZi.text);   // hammers left
            Assert.Equal("30", view.TxtShouYi.text);         // today's gain
            Assert.True(view.JinDanSuiPian[0].activeSelf, "the egg is not shown smashed");
        }

        [Fact]
        public void NoHammerSendsNoSmashAndARefusedSmashKeepsTheHammers()
        {
            // The claims are counted once, before either egg page, and both halves compare against
            // that count.
            int sent = GameSession.Open().Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            // With no hammers the click only alerts, and no smash request follows.
            Eggs(0, null);
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_recharge_egg")), "no alert that the hammers ran out");
            Player.Host.Wait(60);
            Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));

            // ret_code 5 refuses the smash, so the egg stays whole, the three hammers remain and
            // no popup opens.
            GoldenEgg view = Eggs(3, "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 5 } }");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD) > sent), "the smash was not sent");
            Assert.True(GameSession.RunUntil(() => view.JinDans[0].activeSelf && !view.JinDanSuiPian[0].activeSelf), "the refused smash did not leave the egg whole");
            Assert.Equal("3", view.TxtShengYuChuiZi.text);
            Assert.Null(GameSession.Active<UIAcquireGoodsView>());
        }

        [Fact]
        public void TodayButtonListsTheDaysActivities()
        {
            GameSession.Open();
            // No reply is registered here; the preview opens from the main screen's btn_jryg.
            GameSession.Click("btn_jryg");
            TodayActivityView view = GameSession.Shown<TodayActivityView>();
            Assert.NotNull(view);
            // today_notice row 4902: the archery activity, open all day (its name without the not-open mark).
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("today_notice_arrow_desc"))),
                "the preview does not list the archery activity");
            Assert.Contains(TextCsv.Load("today_notice_arrow"), GameSession.Texts(view));
        }

        [Fact]
        public void ATodayRowJumpsToItsActivity()
        {
            GameSession.Open();
            // The archery round reached through the jump reads this reply, so its page must show
            // 45 points and 9 arrows.
            GameSession.Reply("RET_ARROW_START", "{ \"type\": \"MsgPb.RetArrowStart\", \"fields\": { \"retcode\": 0, \"data\": { " +
                "\"has_join\": true, \"result\": { \"score\": 45, \"left_arrow_cnt\": 9 } } } }");
            GameSession.Click("btn_jryg");
            TodayActivityCell row = null;
            Assert.True(GameSession.RunUntil(() => (row = UnityEngine.Object.FindObjectsOfType<TodayActivityCell>().FirstOrDefault(c =>
                c.gameObject.activeInHierarchy && GameSession.Texts(c).Contains(TextCsv.Load("today_notice_arrow_desc")))) != null), "the archery row is not listed");
            // today_notice row 4902 jumps to its jump_to_uid, 33901 (JActivityArrow): the archery's loading, then its round.
            GameSession.Click(row.GetComponentsInChildren<Transform>(true).First(t => t.name == "btn_get").gameObject);
            game.modules.operateActivity.OAArrow.OAArrowView arrow = GameSession.Shown<game.modules.operateActivity.OAArrow.OAArrowView>();
            Assert.NotNull(arrow);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(arrow).Contains("9") && GameSession.Texts(arrow).Contains("45")), "the round was not shown");
        }

        // Rules the activity buttons rest on.

        [Fact]
        public void AClaimIsSentOnlyForAnOpenActivity()
        {
            GameServer.Server server = GameSession.Open();
            int sent = server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            RetDynamicActivityGetAward got = null;
            // Two claims are made, but the count must rise by only one, so the manager sends the
            // claim for just one of the two activities.
            OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_consume_money, 1, r => got = r);
            OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_online_award, 2, r => got = r);
            // got is set by whichever callback runs, so a reply to either claim ends the wait.
            Assert.True(GameSession.RunUntil(() => got != null), "the claim got no reply");
            Assert.Equal(sent + 1, server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
        }

        [Fact]
        public void ARefusedActivityInfoClosesTheGoldenEgg()
        {
            GameServer.Server server = GameSession.Open();
            // ret_code 3 refuses the details, so the golden egg page must close and leave the main
            // screen as the last panel.
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 3 } }");
            int asked = server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY);
            GameSession.ClickUpRight("btn_zjd");
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY) > asked), "the page asked for nothing");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<GoldenEgg>() == null
                && DOAUIPanelManager.Instance.GetLastPanel() == ModuleVoAssemble.GameMain), "the refused page stayed open");
        }

        [Fact]
        public void AClosedActivityLosesItsButtonAndARefusedListKeepsTheOpenOnes()
        {
            GameSession.Open();
            try
            {
                // The activity is closed through the manager alone, with no server notice.
                OperateActivityManager.Instance.CloseOperateActivity(DynamicActivityId.DynamicActivity_GoldEgg);
                Assert.False(OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_GoldEgg));
                // The change button is pressed six times, and btn_zjd must be absent from every
                // set of up-right buttons shown.
                for (int i = 0; i < 6; i++)
                {
                    Assert.Null(Player.Host.FindActive("btn_zjd"));
                    GameSession.Click("sub_btn_upright_change");
                }

                // A refused list (ret_code 2) listing only id 27 must not replace the open set:
                // online_award stays open and the golden egg stays closed.
                GameSession.Reply("RET_DYNAMIC_ACTIVITY_LIST", "{ \"type\": \"MsgPb.RetDynamicActivityList\", \"fields\": { \"ret_code\": 2, \"units\": [ { \"id\": 27 } ] } }");
                int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_LIST);
                OperateActivityManager.Instance.ReqEnableOAList();
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_LIST) > asked));
                // The pause lets the refused reply be handled before the open set is checked.
                Player.Host.Wait(30);
                Assert.True(OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_online_award));
                Assert.False(OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_GoldEgg));
            }
            finally
            {
                // The shipped list again, as the main screen had it.
                GameSession.Open();
                // The list is asked for again with the session's usual reply, so later tests find
                // the golden egg open. The wait's result is not asserted.
                OperateActivityManager.Instance.ReqEnableOAList();
                GameSession.RunUntil(() => OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_GoldEgg));
            }
        }
    }
}
