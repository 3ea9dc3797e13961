using System;
using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using game.common;
using game.modules.dailyactivity.swimmingpool;
using game.modules.guild;
using game.modules.guild.guildScene;
using game.modules.loading;
using jalvonia.game.common.manager;
using MsgPb;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// Swimming pool race in the running game: in a guild, the main screen's guild button opens the guild
    /// hall, whose pool opens the race's start panel (UIDailySwimmingView) after the pool's data
    /// (REQ_SWIMMING_POOL_PARTY_INFO), with the swims left of common's pool_level_time (3) and the islands' awards;
    /// once the day's swims are used up the cooldown is cleared and the race does not start. With a swimsuit of a
    /// heroine (item 4150001, bikini of hero 1002) the start goes through the loading screen (the pool row's tip) to
    /// the swimsuit choice, whose start asks REQ_SWIMMING_POOL_PARTY_START and loads the race with the server's best
    /// score; without one the start alerts and loads nothing. In the race (daily_poor_common's two rounds, each of
    /// daily_pool_level's two islands; the first race under guide_activity's guide) a press of an island's colour with
    /// its touch jumps onto it, one of another colour falls into the water; the race's end (last round won, fall, or
    /// the rival first) is reported (REQ_SWIMMING_POOL_PARTY_END) and its result shown. Each test leaves the player
    /// guildless and without the swimsuit again, on the main screen.
    /// </summary>
    [Collection("Game")]
    public class SwimmingTests : IDisposable
    {
        const string Swimsuit = "{ \"type\": \"MsgPb.Additem\", \"fields\": { \"packtype\": 1, \"item\": { \"uid\": 4150001, \"itemid\": 4150001, \"num\": 1 } } }";
        const string SwimsuitGone = "{ \"type\": \"MsgPb.Delitem\", \"fields\": { \"packtype\": 1, \"uid\": 4150001 } }";

        static void Guild(string fields)
        {
            GameSession.Reply("RET_CONSORTIA_INFO", "{ \"type\": \"MsgPb.RetConsortiaInfo\", \"fields\": { " + fields + " } }");
            RetConsortiaInfo info = null;
            GuildManager.Instance.SetData(r => info = r);
            Assert.True(GameSession.RunUntil(() => info != null), "no guild info");
        }

        static UIDailySwimmingView OpenPool(string pool)
        {
            GameSession.Open();
            Guild("\"retcode\": 0, \"id\": 42, \"name\": \"Gamma\", \"level\": 3, \"icon\": 1, \"people_count\": 12, \"position\": 2, \"has_read_notice\": true");
            GameSession.Reply("RET_SWIMMING_POOL_PARTY_INFO", "{ \"type\": \"MsgPb.RetSwimmingPoolPartyInfo\", \"fields\": { " + pool + " } }");
            Player.Host.Wait(30);
            if (Player.Host.FindActive("sub_btn_gh_110700") == null) GameSession.Click("btn_rightdown_change");
            GameSession.Click("sub_btn_gh_110700");
            Assert.NotNull(GameSession.Shown<GuildSceneView>());
            GameSession.Click("btn_pool/btn_normal");
            UIDailySwimmingView view = GameSession.Shown<UIDailySwimmingView>();
            Assert.NotNull(view);
            return view;
        }

        public void Dispose()
        {
            GameSession.ToMainScreen();
            if (BagManager.Instance.GetItemDataByTid(4150001).num > 0)
            {
                GameSession.Server.Push(Command.RET_DELITEM, SwimsuitGone);
                Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4150001).num == 0), "the swimsuit stayed in the bag");
                // The start counts the heroines with a swimsuit again only when it knew none: count them now.
                SwimmingManager.Instance.GetSwimmingRole();
            }
            Guild("\"retcode\": 1");
        }

        [Fact]
        public void GuildPoolOpensTheRaceWithTheSwimsLeft()
        {
            UIDailySwimmingView view = OpenPool("\"join_times\": 1, \"max_score\": 77");
            Assert.Contains(TextCsv.Load("UI_daily_gold_challage", 2, 3), GameSession.Texts(view));
            Assert.Equal(77, SwimmingManager.Instance.PoolInfo.max_score);
            Assert.Equal(3, view.GetComponentsInChildren<ItemCell>(false).Length);
        }

        [Fact]
        public void UsedUpSwimsClearTheCooldownAndTheRaceDoesNotStart()
        {
            UIDailySwimmingView view = OpenPool("\"left_cd_sec\": 50, \"join_times\": 3");
            Assert.Equal(0, SwimmingManager.Instance.PoolInfo.left_cd_sec);
            Assert.Contains(TextCsv.Load("UI_daily_gold_challage", 0, 3), GameSession.Texts(view));
            GameSession.Click("btn_kstz");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_pool_time1")), "no alert that the swims are used up");
            Assert.Null(GameSession.Active<UISwimmingPropView>());
        }

        static UISwimmingBattleView Race()
        {
            OpenPool("\"max_score\": 77");
            GameSession.Server.Push(Command.RET_ADDITEM, Swimsuit);
            Assert.True(GameSession.RunUntil(() => BagManager.Instance.GetItemDataByTid(4150001).num == 1), "the swimsuit did not reach the bag");
            GameSession.Click("btn_kstz");
            UILoadingView loading = GameSession.Shown<UILoadingView>();
            Assert.NotNull(loading);
            Assert.Contains(TextCsv.Load("loading_tips_pool_01"), GameSession.Texts(loading));
            UISwimmingPropView choice = GameSession.Shown<UISwimmingPropView>();
            Assert.NotNull(choice);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(choice).Contains(TextCsv.Load("item_name_4150001"))), "the swimsuit is not shown");
            Assert.Contains(TextCsv.Load("hero_name_1002"), GameSession.Texts(choice));
            GameSession.Click("btn_ks");
            UISwimmingBattleView race = GameSession.Shown<UISwimmingBattleView>();
            Assert.NotNull(race);
            Assert.Contains(Command.REQ_SWIMMING_POOL_PARTY_START, GameSession.Server.Requests);
            return race;
        }

        [Fact]
        public void ASwimsuitLeadsThroughTheChoiceToTheRaceWithTheBestScore()
        {
            UISwimmingBattleView race = Race();
            Assert.Equal(4150001, SwimmingManager.Instance.PoolInfo.clothes_id);
            Assert.Contains("77", GameSession.Texts(race));
        }

        // The race after its opening camera and the ready-go, played without the first race's guide (restored after).
        static void Play(Action<UISwimmingBattleView> play)
        {
            UISwimmingBattleView race = Race();
            bool guide = SwimmingManager.Instance.isGuide;
            SwimmingManager.Instance.isGuide = false;
            try
            {
                Assert.True(GameSession.RunUntil(() => SwimmingManager.Instance.GameStatus == SwimmingStatus.Start), "the race did not start");
                play(race);
            }
            finally
            {
                SwimmingManager.Instance.isGuide = guide;
            }
        }

        // A press of the colour's button, and the player standing on the island it leads to.
        static void Land(string colour, int island)
        {
            GameSession.Click(colour);
            Assert.True(GameSession.RunUntil(() => SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex == island
                && SwimmingManager.Instance.playerRoleStatus == RoleStatus.Idle), "the player did not land on island " + island);
        }

        // The race's end as the game leaves it: reported, the result shown (its round, its texts); a tap goes back to the pool.
        static void Finish(SwimmingStatus status, int round, int island, params string[] texts)
        {
            UISwimmingFinishView result = GameSession.Shown<UISwimmingFinishView>();
            Assert.NotNull(result);
            Assert.Equal(status, SwimmingManager.Instance.GameStatus);
            Assert.Contains(Command.REQ_SWIMMING_POOL_PARTY_END, GameSession.Server.Requests);
            Assert.Contains(TextCsv.Load("UI_pool_round", round, island), GameSession.Texts(result));
            Assert.All(texts, text => Assert.Contains(text, GameSession.Texts(result)));
            GameSession.Click(result.gameObject);
            Assert.NotNull(GameSession.Shown<UIDailySwimmingView>());
        }

        /// <summary>
        /// The first race (no guide mark yet) shows guide_activity row 201 after the ready-go, pointing at the green
        /// button: a press of another colour neither jumps nor ends it; the right press jumps, ends the guide for good
        /// (marked) and hides it.
        /// </summary>
        [Fact]
        public void TheFirstRaceShowsItsGuideUntilTheRightPress()
        {
            Race();
            try
            {
                Assert.True(SwimmingManager.Instance.isGuide);
                UISwimmingPoolGuideView guide = GameSession.Shown<UISwimmingPoolGuideView>();
                Assert.NotNull(guide);
                Assert.Contains(TextCsv.Load("guide_activity_201"), GameSession.Texts(guide));
                GameSession.Click("RedRoot");
                Player.Host.Wait(60);
                Assert.Equal(0, SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex);
                Assert.True(guide.gameObject.activeInHierarchy, "a wrong press ended the guide");
                Land("GreenRoot", 1);
                Assert.False(SwimmingManager.Instance.isGuide);
                Assert.False(guide.gameObject.activeInHierarchy);
            }
            finally
            {
                SwimmingManager.Instance.isGuide = true;
            }
        }

        // Round 1 (of daily_poor_common's two) won by its two right jumps: round 2 starts, the player back at the start.
        static void WinRound1(UISwimmingBattleView race)
        {
            Land("GreenRoot", 1);
            Assert.Contains("10", GameSession.Texts(race));
            GameSession.Click("RedRoot");
            Assert.True(GameSession.RunUntil(() => SwimmingManager.Instance.CurTurnIndex == 2 && SwimmingManager.Instance.GameStatus == SwimmingStatus.Start),
                "round 2 did not start");
            Assert.Equal(0, SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex);
            Assert.Contains("2/2", GameSession.Texts(race));
        }

        /// <summary>
        /// A short press of the first island's colour (green, touch 1) lands on it for its 10 points, the red one on
        /// the last island wins the round (the rival waits 2 s on each island); the last round won wins the race: the
        /// end is reported and the result shows the server's score; a tap on it goes back to the pool.
        /// </summary>
        [Fact]
        public void RightJumpsWinBothRoundsAndShowTheResult()
        {
            Play(race =>
            {
                WinRound1(race);
                Land("GreenRoot", 1);
                GameSession.Reply("RET_SWIMMING_POOL_PARTY_END", "{ \"type\": \"MsgPb.RetSwimmingPoolPartyEnd\", \"fields\": { \"score\": 30 } }");
                GameSession.Click("RedRoot");
                Finish(SwimmingStatus.PrefectWin, 2, 2, "30");
            });
        }

        /// <summary>
        /// In round 2, a player who stands on an island while the rival lands on the last one first loses: the race
        /// ends there (reported) and the result shows the round and the player's island.
        /// </summary>
        [Fact]
        public void InRound2TheRivalLandingFirstEndsTheRace()
        {
            Play(race =>
            {
                WinRound1(race);
                GameSession.Reply("RET_SWIMMING_POOL_PARTY_END", "{ \"type\": \"MsgPb.RetSwimmingPoolPartyEnd\", \"fields\": { \"score\": 20 } }");
                Land("GreenRoot", 1);
                Finish(SwimmingStatus.NpcWin, 2, 1, "20");
            });
        }

        /// <summary>
        /// A press of another colour than the island's is a short jump: the player falls into the water, the race
        /// ends on the spot (reported) and the result shows the round at the start.
        /// </summary>
        [Fact]
        public void APressOfTheWrongColourFallsAndEndsTheRace()
        {
            Play(race =>
            {
                GameSession.Reply("RET_SWIMMING_POOL_PARTY_END", "{ \"type\": \"MsgPb.RetSwimmingPoolPartyEnd\", \"fields\": { } }");
                GameSession.Click("RedRoot");
                Finish(SwimmingStatus.FallWater, 1, 0);
            });
        }

        [Fact]
        public void WithoutASwimsuitTheStartAlertsAndLoadsNothing()
        {
            OpenPool("");
            GameSession.Click("btn_kstz");
            Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_31")), "no alert that no heroine has a swimsuit");
            Assert.Null(GameSession.Active<UILoadingView>());
            Assert.Null(GameSession.Active<UISwimmingPropView>());
        }
    }
}
