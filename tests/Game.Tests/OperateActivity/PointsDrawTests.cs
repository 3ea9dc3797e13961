/*
 * Tests the limited-time points draw screen reached from the main screen. OpenDraw starts a
 * session, presses btn_xsjf and returns the shown view, which each test then drives with clicks
 * and canned server replies. The tests check the ranking and reward texts, a draw and its result
 * popup, the rule and chest popups, that a refused info reply opens nothing, and that closing
 * activity 19 during the roulette closes the view and gives input back. Tests that change the
 * player's ticket put it back in finally, and the last test reopens activity 19 and waits until
 * the client sees it open.
 */
using System.Linq;
using game.common;
using game.common.manager;
using game.modules.operateactivity.oadrawcard;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Limited-time points draw: the main screen's btn_xsjf (while activity 19 is open) asks for the draw
    /// (REQ_DYNAMIC_PT_INFO) and opens UIOADrawCardView on a good reply: the rank rewards, the point chests, the
    /// featured hero of the first rank reward, and the points ranking (REQ_RANK_LIST type 7, RET_RANK_LIST_CKINFO).
    /// </summary>
    [Collection("Game")]
    public class PointsDrawTests
    {
        /// <summary>
        /// Shared opening for tests that use the default replies; a test that needs other info or
        /// draw replies sets them itself before pressing btn_xsjf.
        /// </summary>
        static UIOADrawCardView OpenDraw()
        {
            GameSession.Open();
            GameSession.ClickUpRight("btn_xsjf");
            UIOADrawCardView view = GameSession.Shown<UIOADrawCardView>();
            // Fails here, before any text check, when no view came up.
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void PointsDrawButtonShowsTheRankingAndRewards()
        {
            UIOADrawCardView view = OpenDraw();
            // The shipped replies: two players ahead, the player 3rd with 100 points; hero 1001 featured.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Kasumi")), "the ranking was not shown");
            // Read again after the wait so the checks below see the full ranking, not an earlier
            // partial snapshot.
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Reina", texts);
            Assert.Contains("900", texts);
            Assert.Contains("100", texts);
            // The expected label comes from the text table with "3" as its argument, so this check
            // follows the table's wording for the player's place.
            Assert.Contains(TextCsv.Load("dwa_currency_64", "3"), texts);
            // Checks the parsed reply held by the manager: the first rank reward lists item
            // 2051001 exactly once.
            Assert.Equal(1, OADrawCardManager.Instance.retptInfo.rank_awards[0].items.Count(i => i.item_id == 2051001));
            Assert.Contains(Command.REQ_DYNAMIC_PT_INFO, GameSession.Server.Requests);
        }

        // A diamond draw hides the view while the roulette turns; at its end (drawCardAnimStop) the result opens, and
        // its confirm button goes back to the draw.
        [Fact]
        public void ADrawShowsItsResultAfterTheRouletteAndGoesBack()
        {
            UIOADrawCardView view = OpenDraw();
            // The ticket is saved and set to 10000 so the diamond draw is affordable, then
            // restored in finally so later tests in the collection see the player's own value.
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            user.ticket = 10000;
            try
            {
                // Set before btn_gm1 is clicked: a successful draw (retcode 0) giving one item
                // 4020204.
                GameSession.Reply("RET_DYNAMIC_PT_CK", "{ \"type\": \"MsgPb.RetBuyPt\", \"fields\": { \"retcode\": 0, " +
                    "\"items\": [ { \"flag\": 0, \"itemid\": 4020204, \"num\": 1 } ] } }");
                GameSession.Click("btn_gm1");
                UIOADrawCardShowItem result = GameSession.Shown<UIOADrawCardShowItem>();
                Assert.NotNull(result);
                Assert.Contains(Command.REQ_DYNAMIC_PT_CK, GameSession.Server.Requests);
                // btn_qd confirms the result; the wait then needs both the popup gone and the
                // view's btn_gm1 active in hierarchy, which shows the hidden draw view is visible
                // again.
                GameSession.Click("btn_qd");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIOADrawCardShowItem>() == null
                    && MainScreen.MainScreenMenuTests.Child(GameSession.Active<UIOADrawCardView>(), "btn_gm1").activeInHierarchy), "the draw was not shown again");
            }
            finally
            {
                user.ticket = ticket;
            }
        }

        // The rule button shows the draw's rule text; a point chest shows its award; a box draw (cktype 1, one free)
        // asks REQ_DYNAMIC_PT_CK and shows what it gave over the result's background.
        [Fact]
        public void TheRuleAChestAndADrawsResultAreShown()
        {
            GameSession.Open();
            // Replies are set before the button is pressed: a box draw (cktype 1) with one free
            // draw, one point chest at 100 points holding 1000 of item 3, and one rank reward.
            GameSession.Reply("RET_DYNAMIC_PT_INFO", "{ \"type\": \"MsgPb.RetptInfo\", \"fields\": { \"cktype\": 1, \"free_times\": 1,"
                + " \"time_end\": 2000000000, \"text_desc\": \"Draw and score\", \"pt_awards\": [ { \"index\": 1, \"right\": 100,"
                + " \"award_state\": 1, \"items\": [ { \"item_id\": 3, \"item_num\": 1000 } ] } ],"
                + " \"rank_awards\": [ { \"left\": 1, \"right\": 1, \"items\": [ { \"item_id\": 2051001, \"item_num\": 1 } ] } ] } }");
            // The draw reply carries no retcode field and gives 777 of item 3, the number looked
            // for in the result at the end.
            GameSession.Reply("RET_DYNAMIC_PT_CK", "{ \"type\": \"MsgPb.RetBuyPt\", \"fields\": { \"items\": [ { \"itemid\": 3, \"num\": 777 } ] } }");
            GameSession.ClickUpRight("btn_xsjf");
            Assert.NotNull(GameSession.Shown<UIOADrawCardView>());

            GameSession.Click("Button_rule");
            UIOADrawCardRuleView rule = GameSession.Shown<UIOADrawCardRuleView>();
            Assert.NotNull(rule);
            Assert.Contains("Draw and score", GameSession.Texts(rule));
            GameSession.Click("btn_close");
            // Waits for the rule popup to close so the next click lands on the draw view.
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIOADrawCardRuleView>() == null), "the rule stayed open");

            GameSession.Click("Panel_box1");
            UIOADrawCardInteralAward chest = GameSession.Shown<UIOADrawCardInteralAward>();
            Assert.NotNull(chest);
            Assert.Contains("1000", GameSession.Texts(chest));
            GameSession.Click("Btn_close_popup");
            // Same wait for the chest popup, before the draw button is pressed.
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIOADrawCardInteralAward>() == null), "the chest stayed open");

            GameSession.Click("btn_gm1");
            UIOADrawCardShowItem result = GameSession.Shown<UIOADrawCardShowItem>();
            Assert.NotNull(result);
            Assert.Contains(Command.REQ_DYNAMIC_PT_CK, GameSession.Server.Requests);
            // On failure the message lists every text the result shows.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(result).Contains("777")), string.Join(" | ", GameSession.Texts(result)));
            GameSession.Click("btn_qd");
        }

        // Rules the draw rests on.

        [Fact]
        public void ARefusedDrawInfoOpensNothing()
        {
            GameServer.Server server = GameSession.Open();
            // ret_code 2 marks the info request as refused.
            GameSession.Reply("RET_DYNAMIC_PT_INFO", "{ \"type\": \"MsgPb.RetptInfo\", \"fields\": { \"ret_code\": 2 } }");
            // Requests are counted before the click, so the wait below needs a new info request
            // and not one sent at opening.
            int asked = server.Requests.Count(r => r == Command.REQ_DYNAMIC_PT_INFO);
            GameSession.ClickUpRight("btn_xsjf");
            Assert.True(GameSession.RunUntil(() => server.Requests.Count(r => r == Command.REQ_DYNAMIC_PT_INFO) > asked), "the draw was not asked for");
            // Gives the client time to handle the refusal before checking that nothing opened.
            Player.Host.Wait(30);
            Assert.Null(GameSession.Active<UIOADrawCardView>());
            // Also checks the panel manager did not take the draw module as its current main
            // panel.
            Assert.NotEqual(ModuleVoAssemble.oaDrawCard, DOAUIPanelManager.Instance.CurMainOpenPanelVo);
        }

        [Fact]
        public void AClosedDrawLeavesItsView()
        {
            UIOADrawCardView view = OpenDraw();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int ticket = user.ticket;
            // Waits before reading isOpen so the opening settles; the value is a baseline that is
            // lower while the roulette shuts input.
            Player.Host.Wait(45);
            int input = Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycastScript.Instance.isOpen;
            try
            {
                // Closed while a draw's roulette turns (input shut), the draw gives the input back.
                user.ticket = 10000;
                // No draw reply is set here, so the default one answers.
                GameSession.Click("btn_gm1");
                Assert.True(GameSession.RunUntil(() => Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycastScript.Instance.isOpen < input), "the roulette did not start");
                // ntf_type 2 for activity 19 closes the draw while its roulette turns.
                GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY,
                    "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 2, \"activity_id\": 19 } }");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<UIOADrawCardView>() == null), "the closed draw stayed open");
                Assert.True(GameSession.RunUntil(() => Assets.Scripts.lib.superGraphicRaycast.SuperGraphicRaycastScript.Instance.isOpen == input), "the input stayed shut");
                Assert.True(DOALayerManager.Instance.BackButtonLayer.activeSelf, "the back button stayed hidden");
            }
            finally
            {
                user.ticket = ticket;
                // ntf_type 1 with special_units reopens activity 19, and the wait holds until the
                // manager reports it open again.
                GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY,
                    "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"ntf_type\": 1, \"activity_id\": 19, \"special_units\": { \"id\": 19 } } }");
                GameSession.RunUntil(() => OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_kp));
            }
        }
    }
}
