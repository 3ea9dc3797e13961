/*
 * The arena tests share one pattern. Each opens a game session, queues canned replies with
 * GameSession.Reply (the opponent list from AreaList, fight sequences from Fight, and report,
 * points and claim replies), and opens the arena through OpenArena. It then taps buttons and
 * checks the shown view's texts, ArenaDataManager's state and the commands the stub server
 * recorded. Commands are counted before a tap and compared after it, so requests from earlier
 * steps or tests don't count. OpenPoints and ChallengeTheFirstOpponent bundle the set-up several
 * tests repeat: they leave the points page open, or the skip-battle dialog asking.
 */
using System.Linq;
using Assets.Scripts.game.modules.Arena.Award;
using Assets.Scripts.game.modules.Arena.BattleLog;
using Assets.Scripts.game.modules.Arena.Integral;
using Assets.Scripts.game.modules.Arena.Main;
using Assets.Scripts.game.modules.Arena.Result;
using Assets.Scripts.game.modules.Arena.Rule;
using game.common;
using game.modules.arena;
using game.modules.battle;
using game.modules.gamemain;
using game.modules.loading;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using UnityEngine;
using Xunit;

namespace Game.Tests.Pvp
{
    /// <summary>
    /// Arena: the main screen's athletics button opens the competitive hub; its arena card jumps
    /// (WrapView JArenaMain) to ArenaDataManager.OpenArenaMainView, which asks for the list (REQ_AREA_LIST); the
    /// RET_AREA_LIST push keeps it and opens UIArenaMainView, which shows the opponents by pages of five.
    /// </summary>
    [Collection("Game")]
    public class ArenaTests
    {
        /// <summary>
        /// Builds the RetAreaList JSON with five entries ranked 1 to 5 in the order of names.
        /// "player" (rank 3) gets targetId 1, the userid Fight gives the player's side; the others
        /// get 200 + index (alpha 200, bravo 201, delta 203, echo 204). Power is 1000 × (5 −
        /// index), from alpha's 5000 down to echo's 1000. top_rank is 3.
        /// </summary>
        static string AreaList(int challengesLeft, int refreshesLeft = 0)
        {
            string[] names = { "alpha", "bravo", "player", "delta", "echo" };
            string items = string.Join(", ", names.Select((name, i) => "{ \"rank\": " + (i + 1) + ", \"icon\": 1, \"targetId\": "
                + (name == "player" ? 1 : 200 + i) + ", \"fashion\": 100101, \"name\": \"" + name + "\", \"power\": " + (1000 * (5 - i)) + " }"));
            return "{ \"type\": \"MsgPb.RetAreaList\", \"fields\": { \"chg_num_left\": " + challengesLeft + ", \"chg_cd\": 0, \"fresh_num\": " + refreshesLeft + ","
                + " \"buy_num\": 0, \"top_rank\": 3, \"area_list\": [ " + items + " ] } }";
        }

        // The challenge's reply: one hero a side; in the one round the player's hero (mt1) deals that damage to alpha's, whose half does nothing.
        static string Fight(int winner, int damage)
        {
            // winner becomes sucess_userid: 1 is the player, 200 is alpha. hp_dec is the negated
            // damage, so Fight(1, 120) takes all 120 of alpha's HP, and Fight(200, 30) leaves
            // alpha 90. The second entry, for userid 200, has no skills.
            return "{ \"type\": \"MsgPb.RetBt\", \"fields\": { \"retcode\": 0, \"seq\": { \"sucess_userid\": " + winner + ","
                + " \"mt1\": { \"userid\": 1, \"name\": \"player\", \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1001, \"uid\": 1001, \"pos\": 1, \"hp\": 100, \"lv\": 1, \"star\": 1, \"quality\": 1, \"fashion\": 100101 } ] },"
                + " \"mt2\": { \"userid\": 200, \"name\": \"alpha\", \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1002, \"uid\": 2002, \"pos\": 1, \"hp\": 120, \"lv\": 1, \"star\": 1, \"quality\": 1, \"fashion\": 100201 } ] },"
                + " \"seqs\": [ { \"seqs\": [ { \"userid\": 1, \"skills\": [ { \"from\": 1001, \"skill\": 100101,"
                + " \"efs\": [ { \"targetid\": 2002, \"hp_dec\": " + (-damage) + " } ] } ] }, { \"userid\": 200 } ] } ] } } }";
        }

        /// <summary>
        /// Taps the main screen's athletics button, checks that the hub is shown, then taps its
        /// arena card. The view Shown returns goes back to the caller, and every caller asserts it
        /// is not null.
        /// </summary>
        static UIArenaMainView OpenArena()
        {
            GameSession.Click("btn_jj_110800");
            Assert.NotNull(GameSession.Shown<UICompetitiveGameView>());
            GameSession.Click("Image_arena");
            return GameSession.Shown<UIArenaMainView>();
        }

        [Fact]
        public void AthleticsHubArenaCardOpensTheArenaWithItsOpponents()
        {
            GameSession.Open();
            // The list reply is queued before the arena opens, because the card's REQ_AREA_LIST is
            // answered from it.
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            UIArenaMainView view = OpenArena();
            Assert.NotNull(view);
            Assert.Contains(Command.REQ_AREA_LIST, GameSession.Server.Requests);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("alpha", texts);
            Assert.Contains("echo", texts);
            Assert.Contains("4/5", texts);      // challenges left of the free ones (common.csv pvp_free_challenge)
            // All five entries of the reply are kept in ArenaData.
            Assert.Equal(5, ArenaDataManager.Instance.ArenaData.area_list.Count);
        }

        // Two refreshes left of the most (pvp_refresh_times' last row: 5), the free one (common.csv pvp_free_refresh) used:
        // the next refresh is priced by the table's row 4 (5 - 2 + 1); the count and the opponents are shown.
        [Fact]
        public void TwoRefreshesLeftShowTheirCountAndTheOpponents()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4, 2));
            UIArenaMainView view = OpenArena();
            Assert.NotNull(view);
            string[] texts = GameSession.Texts(view);
            // The count is formatted into the table text as "2/5": refreshes left over the most.
            Assert.Contains(TextCsv.Load("UI_Common_Text_156", "2/5"), texts);
            Assert.Contains("alpha", texts);
        }

        [Fact]
        public void BattleLogButtonShowsTheReportsOfTheReply()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            // raider-one has rank_chg 2 and sucess true, shown as "+2"; raider-two has −1, shown
            // as "-1".
            GameSession.Reply("RET_AREA_REPORT", "{ \"type\": \"MsgPb.ret_btreport\", \"fields\": { \"max_beattack_id\": 12, \"items\": ["
                + " { \"icon\": 1, \"name\": \"raider-one\", \"power\": 4200, \"rank_chg\": 2, \"reportid\": 11, \"sucess\": true },"
                + " { \"icon\": 1, \"name\": \"raider-two\", \"power\": 3900, \"rank_chg\": -1, \"reportid\": 12 } ] } }");
            Assert.NotNull(OpenArena());
            // The log button is tapped only after both reports are in ArenaDataManager.LogData.
            Assert.True(GameSession.RunUntil(() => ArenaDataManager.Instance.LogData != null && ArenaDataManager.Instance.LogData.items.Count == 2));
            GameSession.Click("btn_zb");
            UIArenaBattleLogView log = GameSession.Shown<UIArenaBattleLogView>();
            Assert.NotNull(log);
            string[] texts = GameSession.Texts(log);
            Assert.Contains("raider-one", texts);
            Assert.Contains("+2", texts);
            Assert.Contains("raider-two", texts);
            Assert.Contains("-1", texts);
        }

        [Fact]
        public void RuleAndRewardButtonsShowThePlayersRankAndTheRewardTiers()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            Assert.NotNull(OpenArena());
            GameSession.Click("btn_gz");
            UIArenaRuleView rule = GameSession.Shown<UIArenaRuleView>();
            Assert.NotNull(rule);
            Assert.Contains(TextCsv.Load("UI_pvp_rule7", 3), GameSession.Texts(rule));      // the player's rank in the list
            Assert.Contains(TextCsv.Load("pvp_rank_name_1"), GameSession.Texts(rule));      // a tier of pvp_ranking_title.csv
            GameSession.Click("btn_close");

            // The reward button waits until AwardGetInfo has arrived.
            Assert.True(GameSession.RunUntil(() => ArenaDataManager.Instance.AwardGetInfo != null));
            GameSession.Click("btn_jl");
            UIArenaAwardView award = GameSession.Shown<UIArenaAwardView>();
            Assert.NotNull(award);
            string[] texts = GameSession.Texts(award);
            Assert.Contains(TextCsv.Load("UI_pvp_jiangli3", 10), texts);                   // the tiers of pvp_reward_list.csv
            Assert.Contains(TextCsv.Load("UI_pvp_jiangli3", 100), texts);
            Assert.Contains("3", texts);                                                    // the best rank (top_rank)
        }

        // The store button opens the shop on the arena shop's tab (ShopTool.OpenShop(ShopType_Arena)), which asks for its goods.
        [Fact]
        public void StoreButtonOpensTheShopOnTheArenaTab()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            Assert.NotNull(OpenArena());
            // Shop list requests are counted before the tap; exactly one more must follow it.
            int lists = GameSession.Server.Requests.Count(r => r == Command.REQUEST_SHOP_ITEM_LIST);
            GameSession.Click("btn_sd");
            game.modules.Shop.ShopBasicView shop = GameSession.Shown<game.modules.Shop.ShopBasicView>();
            Assert.NotNull(shop);
            Assert.Equal((int)ShopType.ShopType_Arena, shop.GetComponentInChildren<jalvonia.game.common.ui.tabButton.TabController>().CurrentIndex);
            // The check waits until three ShopItemCell components are found among the shop's
            // active children.
            Assert.True(GameSession.RunUntil(() => shop.GetComponentsInChildren<game.modules.Shop.ShopItemCell>(false).Length == 3), "the arena shop lists no goods");
            Assert.Equal(lists + 1, GameSession.Server.Requests.Count(r => r == Command.REQUEST_SHOP_ITEM_LIST));
        }

        // Opens the arena with the player's points (RET_AREA_DAYAWARD) and taps the points button.
        static UIArenaIntegralView OpenPoints(int points, int claimCode)
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            // The points reply carries the given points. claimCode becomes the retcode of the
            // claim reply, which is answered only when the page claims.
            GameSession.Reply("RET_AREA_DAYAWARD", "{ \"type\": \"MsgPb.ret_queryward\", \"fields\": { \"point\": " + points + " } }");
            GameSession.Reply("RET_AREA_GETDAYWARD", "{ \"type\": \"MsgPb.ret_dayaward\", \"fields\": { \"retcode\": " + claimCode + " } }");
            Assert.NotNull(OpenArena());
            // btn_jf is tapped only once integralAwardData holds exactly these points.
            Assert.True(GameSession.RunUntil(() => ArenaDataManager.Instance.integralAwardData != null
                && ArenaDataManager.Instance.integralAwardData.point == points), "no points");
            GameSession.Click("btn_jf");
            return GameSession.Shown<UIArenaIntegralView>();
        }

        [Fact]
        public void PointsButtonShowsThePointTiersAndClaimsAReachedOne()
        {
            // With 25 points, the tier of 20 is reached (20 ≤ 25) and the tier of 50 is not, so
            // exactly one cell shows its claim image.
            UIArenaIntegralView view = OpenPoints(25, 0);
            Assert.NotNull(view);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("25", texts);                   // the player's points
            Assert.Contains("20", texts);                   // the tiers of pvp_reward_integral.csv
            Assert.Contains("50", texts);
            // Only the reached tier (20) can be claimed; the one of 50 shows its "not reached" text.
            Assert.Single(view.GetComponentsInChildren<UIArenaIntegralCell>(), c => c.transform.Find("Image_integral_select").gameObject.activeSelf);
            GameSession.Click("Image_integral_select");
            Assert.True(GameSession.RunUntil(() => ArenaDataManager.Instance.IntergDataList.Single(t => t.id == 2).isGet), "tier not claimed");
            Assert.NotNull(GameSession.Shown<UIAcquireGoodsView>());
        }

        [Fact]
        public void RefusedPointsClaimLeavesTheTierClaimable()
        {
            Assert.NotNull(OpenPoints(25, 1));              // 1: already claimed on the server
            // Claim requests are counted so that the wait below sees this tap's request, not an
            // older one.
            int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_AREA_GETDAYWARD);
            GameObject claim = GameSession.Click("Image_integral_select");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_AREA_GETDAYWARD) > claims), "no claim");
            // A refusal changes nothing visible, so the reply gets 30 waits to be handled before
            // the state is checked.
            Player.Host.Wait(30);
            Assert.False(ArenaDataManager.Instance.IntergDataList.Single(t => t.id == 2).isGet);
            // The claim image tapped is still active: the tier stays claimable.
            Assert.True(claim.activeInHierarchy);
            Assert.Null(GameSession.Active<UIAcquireGoodsView>());
        }

        // Opens the arena with the challenge's reply (by default one the player wins) and taps the first opponent's challenge: the skip dialog asks.
        static void ChallengeTheFirstOpponent(string fight = null)
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(4));
            // By default the fight is Fight(1, 120): the player wins and alpha loses all 120 HP.
            GameSession.Reply("RET_BT_AREA_CODE", fight ?? Fight(1, 120));
            Assert.NotNull(OpenArena());
            // With IsSkipBattle false, the challenge asks through the skip dialog first; the
            // refused-challenge test sets it to true instead.
            ArenaDataManager.Instance.IsSkipBattle = false;
            GameSession.Click("btn_arena_user_tz");
            Assert.NotNull(GameSession.Shown<UIArenaSkipBattleView>());
        }

        [Fact]
        public void SkippedChallengeShowsTheResultAndAsksForTheListAgain()
        {
            ChallengeTheFirstOpponent();
            int lists = GameSession.Server.Requests.Count(r => r == Command.REQ_AREA_LIST);
            // btn_tg skips the fight. The alert is the table text formatted with alpha's name and
            // 10 points.
            GameSession.Click("btn_tg");
            string result = TextCsv.Load("UI_pvp_tips5", "alpha", 10);                      // common.csv pvp_win_integral
            Assert.True(GameSession.Alerted(result), "no result shown");
            // The skip must lead to another list request after the count taken above.
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_AREA_LIST) > lists));
        }

        [Fact]
        public void PlayedChallengeOpensThePvpLoadingWithBothLineups()
        {
            ChallengeTheFirstOpponent();
            // btn_qx plays the fight instead of skipping it.
            GameSession.Click("btn_qx");
            BattlePvpLoadingView loading = GameSession.Shown<BattlePvpLoadingView>();
            Assert.NotNull(loading);
            Assert.Equal(ModuleVoAssemble.PVPLoading, DOAUIPanelManager.Instance.CurMainOpenPanelVo);
            Assert.Equal(EBattleType.PVP, BattleManager.Instance.BattleType);
            // Fight gives one hero a side, so slot 1 is shown on both sides and slot 2 on the
            // right stays hidden.
            Assert.True(loading.transform.Find("Image_hero_left_1").gameObject.activeSelf);
            Assert.True(loading.transform.Find("Image_hero_right_1").gameObject.activeSelf);
            Assert.False(loading.transform.Find("Image_hero_right_2").gameObject.activeSelf);
        }

        [Fact]
        public void PlayedChallengeWonShowsBothNamesAndRanksAndGoesBackToTheArena()
        {
            ChallengeTheFirstOpponent();
            GameSession.Click("btn_qx");
            // The shared helper of the campaign's result tests waits for the battle to end and
            // returns the result view.
            UIArenaBattleWinnerView result = Campaign.BattleResultTests.ShownAtBattleEnd<UIArenaBattleWinnerView>();
            Assert.NotNull(result);
            string[] texts = GameSession.Texts(result);
            Assert.Contains("player", texts);
            Assert.Contains("alpha", texts);
            // The player (rank 3) beat the opponent of the first button, of rank 5: each keeps its rank.
            Assert.Equal("3", result.transform.Find("Text_winner_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("5", result.transform.Find("Text_lose_num").GetComponent<UnityEngine.UI.Text>().text);
            // List requests are counted before the result is closed; going back must ask again.
            int lists = GameSession.Server.Requests.Count(r => r == Command.REQ_AREA_LIST);
            Assert.True(GameSession.RunUntil(() => result.transform.Find("dianji_close").gameObject.activeSelf));    // taps close it after a moment
            GameSession.Click(result.gameObject);
            // Back on the arena, the battle's panel model must be cleared.
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIArenaMainView>() != null && BattleManager.Instance.battlePanelModel == null));
            Assert.True(GameSession.Server.Requests.Count(r => r == Command.REQ_AREA_LIST) > lists);
            // The fight's loading panel is gone from the stack: back leaves the arena for the hub, not for a new fight.
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UICompetitiveGameView>() != null && GameSession.Active<BattlePvpLoadingView>() == null));
        }

        [Fact]
        public void PlayedChallengeLostShowsTheLoseViewWithTheOpponentsHpLeft()
        {
            // Alpha wins with 30 damage taken: 120 − 30 = 90 HP left, and 90 / 120 is the 75% the
            // bar shows.
            ChallengeTheFirstOpponent(Fight(200, 30));
            GameSession.Click("btn_qx");
            BattleResultLoseView lose = Campaign.BattleResultTests.ShownAtBattleEnd<BattleResultLoseView>();
            Assert.NotNull(lose);
            // The rounds ran out with alpha alive: the bar shows the HP alpha kept (90 of 120).
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(lose).Contains("75%")), string.Join(" | ", GameSession.Texts(lose)));
            // The tap is sent only after one of the view's UIEventListener components is enabled.
            Assert.True(GameSession.RunUntil(() => lose.GetComponents<game.common.ui.events.UIEventListener>().Any(l => l.enabled)));
            GameSession.Click(lose.gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIArenaMainView>() != null && BattleManager.Instance.battlePanelModel == null));
        }

        [Fact]
        public void NoChallengesLeftOpensTheBuyPanelInsteadOfFighting()
        {
            GameSession.Open();
            // AreaList(0) leaves no challenges, so the tap opens the buy panel.
            GameSession.Reply("RET_AREA_LIST", AreaList(0));
            Assert.NotNull(OpenArena());
            int fights = GameSession.Server.Requests.Count(r => r == Command.REQ_BT_AREA);
            GameSession.Click("btn_arena_user_tz");
            Assert.NotNull(GameSession.Shown<UIArenaBuyNumView>());
            // No REQ_BT_AREA was added by the tap.
            Assert.Equal(fights, GameSession.Server.Requests.Count(r => r == Command.REQ_BT_AREA));
        }

        [Fact]
        public void ChallengeRefusedForNoAttemptsLeftCallsTheViewsCheckAndKeepsTheCount()
        {
            GameSession.Open();
            GameSession.Reply("RET_AREA_LIST", AreaList(3));
            // retcode 3 is the refusal the test name calls no attempts left.
            GameSession.Reply("RET_BT_AREA_CODE", "{ \"type\": \"MsgPb.RetBt\", \"fields\": { \"retcode\": 3 } }");
            Assert.NotNull(OpenArena());
            ArenaDataManager arena = ArenaDataManager.Instance;
            // IsSkipBattle true makes FightClick send its request at once, without the skip
            // dialog.
            arena.IsSkipBattle = true;
            bool checkedNum = false;
            RetBt rankChanged = null;
            // FightClick is called directly, and the two callbacks only record that they ran: the
            // check sets a flag, and the rank callback keeps the reply it is given.
            arena.FightClick(201, 3, 2, () => checkedNum = true, bt => rankChanged = bt);
            Assert.True(GameSession.RunUntil(() => checkedNum), "no attempt check");
            Assert.Equal(Command.REQ_BT_AREA, GameSession.Server.Requests.Last());
            // The refusal leaves the three challenges of the list unchanged, and the rank callback
            // never runs.
            Assert.Equal(3, arena.ArenaData.chg_num_left);
            Assert.Null(rankChanged);
        }
    }
}
