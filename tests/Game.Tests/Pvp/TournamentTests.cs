using System;
using System.Linq;
using game.common;
using game.modules.battle.Tournament.element;
using game.modules.battle.tournament.view;
using game.modules.operateactivity.oatodayactivity;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules.battle;
using UnityEngine;
using Xunit;

namespace Game.Tests.Pvp
{
    /// <summary>
    /// Tournament: opened by config jumps only (WrapView JTournamentView): the main screen's today-activity
    /// list has a row that jumps there (today_notice.csv); TournamentManager.TryOpenTournament asks for the season
    /// (REQ_ROOMPLAYERSEASONINFO), keeps the room data and the game type, and opens UITournamentMainView.
    /// </summary>
    [Collection("Game")]
    public class TournamentTests
    {
        const string Season = "{ \"type\": \"MsgPb.RetRoomPlayerSeasonInfo\", \"fields\": { \"retcode\": RET, \"gameType\": 2,"
            + " \"roominfo\": { \"score\": 1200, \"level\": 3, \"smallLevel\": 1, \"heroIds\": [ 1001, 1002 ] } } }";

        static void JumpToTournament()
        {
            GameSession.Click("btn_jryg");
            Assert.NotNull(GameSession.Shown<TodayActivityView>());
            // Each row of the list has its own jump button: tap the tournament row's one, as a person does.
            TodayActivityCell row = null;
            Assert.True(GameSession.RunUntil(() => (row = EngineHost.AllObjects().SelectMany(go => go.GetComponents<TodayActivityCell>())
                .FirstOrDefault(c => c.gameObject.activeInHierarchy && GameSession.Texts(c).Contains(TextCsv.Load("today_notice_tournament_desc")))) != null),
                "no tournament row");
            // Open all day: its name without the not-open mark.
            Assert.Contains(TextCsv.Load("today_notice_tournament"), GameSession.Texts(row));
            GameSession.Click(row.transform.Find("btn_get").gameObject);
        }

        [Fact]
        public void RankingButtonShowsThePlayersOfTheRankReply()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            GameSession.Reply("RET_ROOMSCORERANK", "{ \"type\": \"MsgPb.RetRoomScoreRank\", \"fields\": { \"retcode\": 0, \"userInfo\": ["
                + " { \"userid\": 300, \"icon\": 1, \"name\": \"fighter-one\", \"wincnt\": 9, \"bigLevel\": 3, \"smallLevel\": 1, \"score\": 2100 },"
                + " { \"userid\": 301, \"icon\": 1, \"name\": \"fighter-two\", \"wincnt\": 7, \"bigLevel\": 2, \"smallLevel\": 2, \"score\": 1800 } ] } }");
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            GameSession.Click("Image_ph");
            UITournamentRankingView ranking = GameSession.Shown<UITournamentRankingView>();
            Assert.NotNull(ranking);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(ranking).Contains("fighter-two")),
                "no ranking: " + string.Join(",", GameSession.Texts(ranking)));
            string[] texts = GameSession.Texts(ranking);
            Assert.Contains("fighter-one", texts);
            Assert.Contains("2100", texts);
            Assert.Contains(TextCsv.Load("room_dan_3_1"), texts);      // the tier of room_settlement.csv
            Assert.Contains(TextCsv.Load("room_dan_2_2"), texts);
        }

        [Fact]
        public void TodayActivityJumpOpensTheTournamentWithTheSeason()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            TournamentManager tournament = TournamentManager.Instance;
            Assert.Equal(1200, tournament.TournamentInfo.score);
            Assert.Equal(TournamentGameType.PowerInherit, tournament.tournamentGameType);
            Assert.Equal(new[] { 1001, 1002 }, tournament.TournamentInfo.heroIds.ToArray());
            Assert.Equal(ModuleVoAssemble.UITournamentMain, DOAUIPanelManager.Instance.CurMainOpenPanelVo);
            // The season's new heroes tip: a row a hero, with its name.
            UITournamentNewHeroView tip = GameSession.Shown<UITournamentNewHeroView>();
            Assert.NotNull(tip);
            Assert.Equal(new[] { TextCsv.Load("hero_name_1001"), TextCsv.Load("hero_name_1002") }, tip.transform.Find("Panel_list").GetComponentsInChildren<UnityEngine.UI.Text>(false)
                .Where(text => text.name == "Text_hero_name").Select(text => text.text).ToArray());
        }

        // The cross-server shop (type 15): three of goods 1501 left, goods 1502 sold out (shop_group.csv rows).
        const string Shop = "{ \"type\": \"MsgPb.ResponseCrossSvrShopItemList\", \"fields\": { \"shop_type\": 15, \"item_list\": ["
            + " { \"id\": 1501, \"pos\": 1, \"off_sale\": 100, \"count\": 2, \"total_buy_cnt\": 3, \"item_cd\": 3600 },"
            + " { \"id\": 1502, \"pos\": 2, \"off_sale\": 100, \"count\": 1, \"cur_buy_cnt\": 1, \"total_buy_cnt\": 1, \"item_cd\": 3600 } ] } }";

        static UITournamentShopView OpenShop(string goods = Shop, int count = 2)
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            GameSession.Reply("RESPONSE_CROSSSVR_SHOP_ITEM_LIST", goods);
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            GameSession.Click("Image_sd");
            UITournamentShopView shop = GameSession.Shown<UITournamentShopView>();
            Assert.NotNull(shop);
            Player.Host.Wait(10);
            Assert.True(GameSession.RunUntil(() => shop.GetComponentsInChildren<UITournamentShopItemCell>().Length == count), "not " + count + " goods");
            return shop;
        }

        static UITournamentShopItemCell Goods(UITournamentShopView shop, string name)
        {
            return shop.GetComponentsInChildren<UITournamentShopItemCell>().Single(c => GameSession.Texts(c).Any(t => t.Contains(name)));
        }

        [Fact]
        public void ShopButtonShowsTheGoodsAndWhatIsLeftOfThem()
        {
            UITournamentShopView shop = OpenShop();
            Assert.Contains(TextCsv.Load("UI_room_14", 3, 3), GameSession.Texts(Goods(shop, TextCsv.Load("item_name_4020201") + "X2")));
            Assert.Contains(TextCsv.Load("UI_room_14", 0, 1), GameSession.Texts(Goods(shop, TextCsv.Load("item_name_4020202") + "X1")));
            Assert.Contains("600", GameSession.Texts(shop));                 // two at shop_group.csv's price of 300
        }

        [Fact]
        public void SoldOutGoodsShowANoticeInsteadOfTheirDetail()
        {
            UITournamentShopView shop = OpenShop();
            GameSession.Click(Goods(shop, TextCsv.Load("item_name_4020202") + "X1").gameObject);
            Assert.True(GameSession.Alerted(TextCsv.Load("UI_room_15")), "no sold-out notice");
            Assert.Null(GameSession.Active<UITournamentShopGoodsDetailView>());
        }

        [Fact]
        public void EmptyShopShowsNoGoodsRow()
        {
            OpenShop("{ \"type\": \"MsgPb.ResponseCrossSvrShopItemList\", \"fields\": { \"shop_type\": 15, \"item_list\": [] } }", 0);
        }

        // A tap on goods opens their detail: a buy the tournament coins do not pay for (2 x 300) is refused without a
        // request; one they pay for is sent (REQUEST_SHOP_BUY_ITEM), the refreshed list closes the detail.
        [Fact]
        public void GoodsAreBoughtWithTheCoinsAndRefusedWithoutThem()
        {
            MsgPb.MainUserData user = null;
            int coins = 0;
            try
            {
                UITournamentShopView shop = OpenShop();
                user = UserManager.Instance.UserInfo;
                coins = user.crossCoin;
                user.crossCoin = 599;
                GameSession.Click(Goods(shop, TextCsv.Load("item_name_4020201") + "X2").gameObject);
                UITournamentShopGoodsDetailView detail = GameSession.Shown<UITournamentShopGoodsDetailView>();
                Assert.NotNull(detail);
                Assert.Contains(TextCsv.Load("item_desc_two_4020201"), GameSession.Texts(detail));
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("btn_buy_goods");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_shop_room1")), "no notice of the missing coins");
                Assert.DoesNotContain(Command.REQUEST_SHOP_BUY_ITEM, GameSession.Server.Requests.Skip(sent));

                user.crossCoin = 600;
                GameSession.Click("btn_buy_goods");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_shop_successbuy")), "no notice of the buy");
                Assert.Contains(Command.REQUEST_SHOP_BUY_ITEM, GameSession.Server.Requests.Skip(sent));
                Assert.Null(GameSession.Active<UITournamentShopGoodsDetailView>());
            }
            finally
            {
                if (user != null) user.crossCoin = coins;
            }
        }

        [Fact]
        public void AwardButtonShowsThePersonalRankRewards()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            GameSession.Click("Image_jl");
            UITournamentAwardView award = GameSession.Shown<UITournamentAwardView>();
            Assert.NotNull(award);
            // room_reward.csv: two personal tiers (type 1) and one guild tier; the personal tab opens first.
            Assert.True(GameSession.RunUntil(() => award.GetComponentsInChildren<UITournamentRuleAwardItem>().Length == 2),
                "no rewards: " + string.Join(",", GameSession.Texts(award)));
            string[] texts = GameSession.Texts(award);
            Assert.Contains(TextCsv.Load("UI_pvp_rule6", 1), texts);
            Assert.Contains(TextCsv.Load("UI_pvp_rule6", 10), texts);
        }

        [Fact]
        public void RefusedSeasonKeepsTheTournamentClosed()
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "1"));
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_ROOMPLAYERSEASONINFO);
            JumpToTournament();
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(
                r => r == Command.REQ_ROOMPLAYERSEASONINFO) > asked), "no season request");
            Player.Host.Wait(30);
            Assert.Null(GameSession.Active<UITournamentMainView>());
            Assert.NotEqual(ModuleVoAssemble.UITournamentMain, DOAUIPanelManager.Instance.CurMainOpenPanelVo);
        }

        // Opens the tournament (its fight window is open all week, room_common.csv) and taps the fight button: the
        // match view asks for a room (REQ_MATCHROOM) and waits for an opponent.
        static UITournamentMatchView OpenMatch(int matchCode)
        {
            GameSession.Open();
            GameSession.Reply("RET_ROOMPLAYERSEASONINFO", Season.Replace("RET", "0"));
            GameSession.Reply("RET_MATCHROOM", "{ \"type\": \"MsgPb.RetMatchRoom\", \"fields\": { \"retcode\": " + matchCode + ", \"roomId\": 9 } }");
            GameSession.Reply("RET_CANCELROOM", "{ \"type\": \"MsgPb.RetCancelRoom\", \"fields\": { \"retcode\": 0 } }");
            JumpToTournament();
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
            int asked = GameSession.Server.Requests.Count(r => r == Command.REQ_MATCHROOM);
            GameSession.Click("Btn_ttdz");     // the ranked fight: fewer played than room_common.csv's effective_score
            UITournamentMatchView match = GameSession.Shown<UITournamentMatchView>();
            Assert.NotNull(match);
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_MATCHROOM) > asked), "no room asked for");
            // The room's pushes count only once its reply is read (a push may overtake it on the wire).
            if (matchCode == 0) Assert.True(GameSession.RunUntil(() => TournamentManager.Instance.RoomId == 9), "no room");
            return match;
        }

        [Fact]
        public void FightButtonAsksForARoomAndItsCancelGoesBack()
        {
            UITournamentMatchView match = OpenMatch(0);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(match).Contains("2s")), "no waiting counter");
            Assert.Equal(9UL, TournamentManager.Instance.RoomId);
            GameSession.Click("Btn_qxpp");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UITournamentMatchView>() == null), "still matching");
            Assert.Equal(Command.REQ_CANCELROOM, GameSession.Server.Requests.Last());
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
        }

        static void ConfirmsAndGoesBack(string text)
        {
            UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
            Assert.NotNull(dialog);
            Assert.Contains(TextCsv.Load(text), GameSession.Texts(dialog));
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UITournamentMatchView>() == null), "still matching");
            Assert.NotNull(GameSession.Shown<UITournamentMainView>());
        }

        [Fact]
        public void RefusedOrServerCancelledRoomShowsWhyAndGoesBack()
        {
            OpenMatch(2);                                   // any refusal but 1: the general notice
            ConfirmsAndGoesBack("UI_room_47");
            OpenMatch(0);
            GameSession.Server.Push(Command.RET_AUTOCANCELROOM, "{ \"type\": \"MsgPb.RetAutoCancelRoom\", \"fields\": { \"roomId\": 9 } }");
            ConfirmsAndGoesBack("UI_room_27");
        }

        [Fact]
        public void FoundMatchShowsTheOpponentAndLetsThePlayerPickAFighter()
        {
            UITournamentMatchView match = OpenMatch(0);
            ulong me = UserManager.Instance.UserInfo.charid;
            try
            {
                // The room's two players and its pool of two heroes; the player picks first, one hero.
                GameSession.Server.Push(Command.RET_MATCHROOMBCAST, "{ \"type\": \"MsgPb.RetMatchRoomBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                    + " \"roomplayerinfos\": [ { \"userId\": " + me + ", \"name\": \"player\", \"score\": 1200, \"status\": 2, \"firstAct\": 2 },"
                    + " { \"userId\": 500, \"name\": \"rival\", \"icon\": 1, \"score\": 1000, \"status\": 2, \"firstAct\": 1 } ],"
                    + " \"roomHeroInfos\": [ { \"heroId\": 1001, \"isKnown\": 1 }, { \"heroId\": 1002, \"isKnown\": 1 } ], \"turnUserId\": " + me + ", \"selectHeroNum\": 1 } }");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(match).Contains("rival")), "no opponent");
                UITournamentChooseFighterView choose = GameSession.Shown<UITournamentChooseFighterView>();
                Assert.NotNull(choose);
                Assert.Contains(TextCsv.Load("UI_room_36", "1"), GameSession.Texts(choose));      // the player's turn: one to pick
                UITournamentChooseCell[] pool = choose.GetComponentsInChildren<UITournamentChooseCell>();
                Assert.Equal(2, pool.Length);
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("Button_confirm");            // nothing picked yet: a notice, no confirm sent
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_27")), "no pick-first notice");
                Assert.DoesNotContain(Command.REQ_ROOMHEROCONFIRM, GameSession.Server.Requests.Skip(sent));
                GameSession.Click(pool.Single(c => c.HeroInfo.heroId == 1002).gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Last() == Command.REQ_ROOMHEROACTION), "no pick sent");
                // The room tells both players of the pick: the hero joins the player's side.
                GameSession.Server.Push(Command.RET_ROOMHEROACTIONBCAST, "{ \"type\": \"MsgPb.RetRoomHeroActionBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                    + " \"userId\": " + me + ", \"selectHeroid\": 1002 } }");
                Assert.True(GameSession.RunUntil(() => TournamentManager.Instance.OwnerHeroList.Any(h => h.heroId == 1002)), "no pick shown");
                Assert.True(TournamentManager.Instance.IsSelectHeroMax());
                // Confirmed, the room passes the turn to the rival: the player waits.
                GameSession.Click("Button_confirm");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Last() == Command.REQ_ROOMHEROCONFIRM), "no confirm sent");
                GameSession.Server.Push(Command.RET_ROOMHEROCONFIRMBCAST, "{ \"type\": \"MsgPb.RetRoomHeroConfirmBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                    + " \"turnUserId\": 500, \"selectHeroNum\": 1 } }");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(choose).Contains(TextCsv.Load("UI_room_37"))), "still the player's turn");
                Assert.False(choose.transform.Find("Button_confirm").gameObject.activeSelf);
            }
            finally
            {
                TournamentManager.Instance.Clear();
                GameSession.ToMainScreen();
            }
        }

        // How many of these requests the game has sent so far (the list holds every test's).
        static int Sent(Command request) { return GameSession.Server.Requests.Count(r => r == request); }

        // A found match of two sides, the player (the room's owner, first to act unless the rival is) and the rival, over
        // a pool of twelve (two heroes of the stand-in's data, six of each); each side takes six (the rival 1001 once: its
        // re-placing keeps its heroes by id), one pick at a time as the room tells of them, and the room ends the picking:
        // the fight's loading comes, then the battle's placing.
        static void PicksOverToTheBattle(ulong me, bool rivalFirst = false, bool robot = false)
        {
            string pool = string.Join(",", Enumerable.Range(0, 12).Select(i => " { \"heroId\": " + (i < 6 ? 1001 : 1002) + ", \"isKnown\": 1 }"));
            GameSession.Server.Push(Command.RET_MATCHROOMBCAST, "{ \"type\": \"MsgPb.RetMatchRoomBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                + " \"roomplayerinfos\": [ { \"userId\": " + me + ", \"name\": \"player\", \"icon\": 1, \"score\": 1200, \"status\": 2, \"firstAct\": " + (rivalFirst ? 1 : 2) + ", \"isOwner\": 1 },"
                + " { \"userId\": 500, \"name\": \"rival\", \"icon\": 1, \"score\": 1000, \"status\": 2, \"firstAct\": " + (rivalFirst ? 2 : 1) + ", \"userType\": " + (robot ? 1 : 0) + " } ],"
                + " \"roomHeroInfos\": [" + pool + " ], \"turnUserId\": " + me + ", \"selectHeroNum\": 1 } }");
            Assert.NotNull(GameSession.Shown<UITournamentChooseFighterView>());
            for (int i = 0; i < 6; i++)
            {
                foreach (string pick in new[] { me + ", \"selectHeroid\": 1001", "500, \"selectHeroid\": " + (i == 1 ? 1001 : 1002) })
                    GameSession.Server.Push(Command.RET_ROOMHEROACTIONBCAST, "{ \"type\": \"MsgPb.RetRoomHeroActionBcast\", \"fields\": { \"retcode\": 0,"
                        + " \"roomId\": 9, \"userId\": " + pick + " } }");
            }
            Assert.True(GameSession.RunUntil(() => TournamentManager.Instance.OppHeroList.Count == 6), "no picks shown");
            Assert.Equal(6, TournamentManager.Instance.OwnerHeroList.Count);
            GameSession.Server.Push(Command.RET_ROOM_STATUS_CHG, "{ \"type\": \"MsgPb.RetRoomStatusChg\", \"fields\": { \"retcode\": 0, \"roomId\": 9 } }");
            BattleTournamentLoadingView loading = GameSession.Shown<BattleTournamentLoadingView>();
            Assert.NotNull(loading);
            Assert.True(GameSession.RunUntil(() => BattleManager.Instance.battlePanelModel != null
                && BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pvt && GameSession.Active<BattleTournamentLoadingView>() == null), "no battle");
        }

        // The player places nothing: at the placing's end (room_common.csv) the game places four and confirms. Both sides
        // placed, the room's first confirm (embattle step 1) starts the fight with the rival's line-up of two.
        static void PlacedAndStarted(ulong me, int confirms)
        {
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM) > confirms), "no placing confirmed");
            Assert.Equal(4, TournamentManager.Instance.OwnerProcessNum());
            PlacingConfirmed(me, 1);
            Assert.True(GameSession.RunUntil(() => TournamentManager.Instance.IsStartBattle
                && BattleManager.Instance.battleRoleController.GetRoleByIndex(7) != null), "no fight");
        }

        // The room's confirm of both sides' placing at this embattle step.
        static void PlacingConfirmed(ulong me, int step)
        {
            GameSession.Server.Push(Command.RET_ROOMHEROEMBATTLECONFIRMBCAST, "{ \"type\": \"MsgPb.RetRoomHeroEmbattleConfirmBcast\", \"fields\": {"
                + " \"retcode\": 0, \"roomId\": 9, \"infos\": [ { \"userId\": " + me + ", \"status\": 5, \"curEmbattleStep\": " + step + ", \"pos\": [ 1001, 1001, 0, 1001, 1001, 0 ] },"
                + " { \"userId\": 500, \"status\": 5, \"curEmbattleStep\": " + step + ", \"pos\": [ 1002, 1001, 0, 0, 0, 0 ] } ] } }");
        }

        // A side's half-round: the room tells of it; the player's client (the room's owner) works it out and sends it,
        // and plays it from the room's next broadcast.
        static void HalfRound(ulong user, int halves, bool isPlayer = true)
        {
            GameSession.Server.Push(Command.RET_ROOMPVTCHANGEROUNDBCAST, "{ \"type\": \"MsgPb.RoomPvtChangeRound\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                + " \"pvtChangeRound\": { \"userId\": " + user + ", \"isPlayer\": " + (isPlayer ? "true" : "false") + " } } }");
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMBTHALFSEQ) > halves), "no half-round sent");
            GameSession.Server.Push(Command.RET_ROOMBTHALFSEQBCAST, "{ \"type\": \"MsgPb.RoomBtHalfSeq\", \"fields\": { \"retcode\": 0, \"roomId\": 9, \"btHalfSeq\": { } } }");
        }

        // The rival acts first: the player's client asks for no half-round, the rival's one comes from the room: the
        // rival's side attacks.
        static void RivalsHalfRound(int rounds, int halves)
        {
            Player.Host.Wait(30);
            Assert.Equal(rounds, Sent(Command.REQ_ROOMPVTCHANGEROUND));
            HalfRound(500, halves);
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Image_attack_opposite_side") != null
                && BattleManager.Instance.battleProcessController.SideAttack == 1), "not the rival's turn");
            Assert.Null(Player.Host.FindActive("Image_attack_our_side"));
        }

        // The player acts first: its client asks for the first half-round and plays the room's one: the player's side attacks.
        static void PlayersHalfRound(ulong me, int rounds, int halves)
        {
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPVTCHANGEROUND) > rounds), "no half-round asked for");
            HalfRound(me, halves);
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Image_attack_our_side") != null), "not the player's turn");
        }

        // The rival's side ends its turn (the room tells of it by the rival's battle-over).
        static void RivalsTurnEnds()
        {
            GameSession.Server.Push(Command.RET_ROOMBATTLEOVERBCAST, "{ \"type\": \"MsgPb.RqRoomBattleOverBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9, \"userId\": 500 } }");
        }

        // The rival acts first: a found match through the picks and both sides' placing to the rival's half-round, then
        // the test's own steps (given the player's id and the placing confirms, half-rounds asked for and half-rounds sent
        // before the match), then the fight's end.
        static void RivalActsFirst(Action<ulong, int, int, int> then)
        {
            OpenMatch(0);
            ulong me = UserManager.Instance.UserInfo.charid;
            int confirms = Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM), rounds = Sent(Command.REQ_ROOMPVTCHANGEROUND), halves = Sent(Command.REQ_ROOMBTHALFSEQ);
            try
            {
                PicksOverToTheBattle(me, true);
                PlacedAndStarted(me, confirms);
                RivalsHalfRound(rounds, halves);
                then(me, confirms, rounds, halves);
            }
            finally { EndFight(); }
        }

        [Fact]
        public void RivalsTurnEndsInAReplacingBeforeThePlayersTurn()
        {
            RivalActsFirst((me, confirms, rounds, halves) =>
            {
                // The rival's turn over, the player's client asks for its own half-round and plays the room's broadcast of it.
                RivalsTurnEnds();
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPVTCHANGEROUND) > rounds), "no half-round asked for");
                HalfRound(me, halves + 1);
                // Before its turn the player may place again in the middle of the fight; its confirm button sends the
                // placing as it stands (the placing's end would send it moved first, REQ_ROOMHEROEMBATTLE).
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Image_embattle_frame") != null), "no placing");
                Assert.Contains(TextCsv.Load("UI_room_34"), GameSession.Texts(GameSession.Active<BattleTournamentPanelSubView>()));
                Assert.Equal(1, BattleManager.Instance.battleProcessController.SideAttack);
                int moves = Sent(Command.REQ_ROOMHEROEMBATTLE);
                GameSession.Click("Button_confirm");
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM) > confirms + 1), "no placing confirmed");
                Assert.Equal(moves, Sent(Command.REQ_ROOMHEROEMBATTLE));
                Assert.Null(Player.Host.FindActive("Image_embattle_frame"));
                // The room's confirm of the later placing (embattle step 2): the player's turn.
                PlacingConfirmed(me, 2);
                Assert.True(GameSession.RunUntil(() => BattleManager.Instance.battleProcessController.SideAttack == 0), "not the player's turn");
                Assert.NotNull(Player.Host.FindActive("Image_attack_our_side"));
            });
        }

        [Fact]
        public void RivalsSkillSequencesPlayInTurnAndItsTurnEndsAfterThem()
        {
            RivalActsFirst((me, confirms, rounds, halves) =>
            {
                // Two of the player's placed heroes, each hit by one of the rival's heroes; the room sends both attacks and
                // the end of the rival's turn at once.
                BattleRoleController roles = BattleManager.Instance.battleRoleController;
                int[] targets = Enumerable.Range(0, 6).Where(i => roles.GetRoleByIndex(i) != null).Take(2).ToArray();
                int[] hp = targets.Select(i => roles.GetRoleByIndex(i).DataRole.CurrentHp).ToArray();
                for (int i = 0; i < 2; i++)
                    GameSession.Server.Push(Command.RET_ROOMPLAYERSKILLSEQBCAST, "{ \"type\": \"MsgPb.RoomPlayerSkillseq\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                        + " \"skillSeq\": { \"from\": " + (6 + i) + ", \"skill\": 100101, \"efs\": [ { \"targetid\": " + targets[i] + ", \"hp_dec\": -" + (30 + i * 10) + " } ] } } }");
                RivalsTurnEnds();
                // The attacks play one after the other, and only then does the player's client ask for its half-round.
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPVTCHANGEROUND) > rounds), "no half-round asked for");
                Assert.Equal(hp[0] - 30, roles.GetRoleByIndex(targets[0]).DataRole.CurrentHp);
                Assert.Equal(hp[1] - 40, roles.GetRoleByIndex(targets[1]).DataRole.CurrentHp);
            });
        }

        // The player taps a placed hero's head (the placing's heads bear the same names): its client sends the order; as
        // the room's owner it works the attack out from the room's broadcast of the order and sends it, and plays the
        // room's broadcast of the attack: the rival's hero is hit.
        static void Attack(ulong me, int hero)
        {
            BattleRole rival = BattleManager.Instance.battleRoleController.GetRoleByIndex(6);
            int hp = rival.DataRole.CurrentHp, orders = Sent(Command.REQ_ROOMPLAYERPVTATTACK), attacks = Sent(Command.REQ_ROOMPLAYERSKILLSEQ);
            GameSession.Click(EngineHost.AllObjects().Single(g => g.name == "Panel_Battle_hero_head_" + hero && g.activeInHierarchy && !g.GetComponent<BattleHeadView>().IsEmbattle));
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPLAYERPVTATTACK) > orders), "no order sent");
            GameSession.Server.Push(Command.RET_ROOMPLAYERPVTATTACKBCAST, "{ \"type\": \"MsgPb.RoomPlayerPvtattack\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                + " \"attackInfo\": { \"attack_userId\": " + me + ", \"source\": " + hero + ", \"target_source\": 6, \"combo\": 1, \"attack_type\": 1 } } }");
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPLAYERSKILLSEQ) > attacks), "no attack sent");
            GameSession.Server.Push(Command.RET_ROOMPLAYERSKILLSEQBCAST, "{ \"type\": \"MsgPb.RoomPlayerSkillseq\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                + " \"skillSeq\": { \"from\": " + hero + ", \"skill\": 100101, \"efs\": [ { \"targetid\": 6, \"hp_dec\": -10 } ] } } }");
            Assert.True(GameSession.RunUntil(() => rival.DataRole.CurrentHp == hp - 10), "no attack played");
        }

        [Fact]
        public void PlayersHeroesAttackInTurnAndTheRivalPlacesAgainBeforeItsTurn()
        {
            OpenMatch(0);
            ulong me = UserManager.Instance.UserInfo.charid;
            int confirms = Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM), rounds = Sent(Command.REQ_ROOMPVTCHANGEROUND), halves = Sent(Command.REQ_ROOMBTHALFSEQ);
            int overs = Sent(Command.REQ_ROOMBATTLEOVER);
            try
            {
                PicksOverToTheBattle(me);
                PlacedAndStarted(me, confirms);
                PlayersHalfRound(me, rounds, halves);
                // Each of the four placed heroes attacks once; after the last the player's turn is over.
                BattleRoleController roles = BattleManager.Instance.battleRoleController;
                int[] placed = Enumerable.Range(0, 6).Where(i => roles.GetRoleByIndex(i) != null).ToArray();
                Assert.Equal(4, placed.Length);
                foreach (int hero in placed)
                {
                    Assert.Equal(overs, Sent(Command.REQ_ROOMBATTLEOVER));
                    Attack(me, hero);
                }
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMBATTLEOVER) > overs), "the player's turn is not over");
                // The rival's half-round: the player waits while the rival may place again.
                HalfRound(500, halves + 1);
                BattleTournamentPanelSubView panel = GameSession.Active<BattleTournamentPanelSubView>();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(panel).Contains(TextCsv.Load("UI_room_30"))), "no wait for the rival's placing");
                Assert.NotNull(Player.Host.FindActive("Image_attack_opposite_side"));
                Assert.Equal(0, BattleManager.Instance.battleProcessController.SideAttack);
                // The rival moves its heroes one slot on and confirms (embattle step 2): the rival's turn.
                GameSession.Server.Push(Command.RET_ROOMHEROEMBATTLEBCAST, "{ \"type\": \"MsgPb.RetRoomHeroEmbattleBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                    + " \"userId\": 500, \"pos\": [ 0, 1002, 1001, 0, 0, 0 ] } }");
                Assert.True(GameSession.RunUntil(() => roles.GetRoleByIndex(8) != null && roles.GetRoleByIndex(6) == null), "the rival's heroes did not move");
                PlacingConfirmed(me, 2);
                Assert.True(GameSession.RunUntil(() => BattleManager.Instance.battleProcessController.SideAttack == 1), "not the rival's turn");
            }
            finally { EndFight(); }
        }

        // A robot rival (userType 1): the player's client places the robot's heroes as the placing opens, asks for the
        // robot's half-round and orders the robot's heroes one after the other with no tap, then ends the robot's turn.
        [Fact]
        public void RobotRivalIsPlacedAndOrderedByThePlayersClient()
        {
            OpenMatch(0);
            ulong me = UserManager.Instance.UserInfo.charid;
            int confirms = Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM), rounds = Sent(Command.REQ_ROOMPVTCHANGEROUND), halves = Sent(Command.REQ_ROOMBTHALFSEQ);
            int moves = Sent(Command.REQ_ROOMHEROEMBATTLE), orders = Sent(Command.REQ_ROOMPLAYERPVTATTACK), attacks = Sent(Command.REQ_ROOMPLAYERSKILLSEQ);
            int overs = Sent(Command.REQ_ROOMBATTLEOVER);
            try
            {
                PicksOverToTheBattle(me, true, true);
                // The robot's four are placed and confirmed before the player places any.
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM) > confirms), "no robot placing confirmed");
                Assert.Equal(moves + 1, Sent(Command.REQ_ROOMHEROEMBATTLE));
                Assert.Equal(4, TournamentManager.Instance.OppProcessNum());
                Assert.Equal(0, TournamentManager.Instance.OwnerProcessNum());
                PlacedAndStarted(me, confirms + 1);
                // The robot acts first: the client asks for its half-round (not the player's: isPlayer false) and the room relays it.
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPVTCHANGEROUND) > rounds), "no half-round asked for the robot");
                HalfRound(me, halves, false);
                Assert.True(GameSession.RunUntil(() => BattleManager.Instance.battleProcessController.SideAttack == 1
                    && Player.Host.FindActive("Image_attack_opposite_side") != null), "not the robot's turn");
                // Each of the robot's two heroes on the field is ordered in turn, the next once the room's attack is played.
                BattleRoleController roles = BattleManager.Instance.battleRoleController;
                int target = Enumerable.Range(0, 6).First(i => roles.GetRoleByIndex(i) != null);
                for (int hero = 6; hero < 8; hero++)
                {
                    int done = hero - 6, hp = roles.GetRoleByIndex(target).DataRole.CurrentHp;
                    Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPLAYERPVTATTACK) > orders + done), "no order for the robot's hero " + hero);
                    Assert.Equal(orders + done + 1, Sent(Command.REQ_ROOMPLAYERPVTATTACK));
                    GameSession.Server.Push(Command.RET_ROOMPLAYERPVTATTACKBCAST, "{ \"type\": \"MsgPb.RoomPlayerPvtattack\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                        + " \"attackInfo\": { \"attack_userId\": " + me + ", \"source\": " + hero + ", \"target_source\": " + target + ", \"combo\": 1, \"attack_type\": 1 } } }");
                    Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPLAYERSKILLSEQ) > attacks + done), "no attack sent");
                    GameSession.Server.Push(Command.RET_ROOMPLAYERSKILLSEQBCAST, "{ \"type\": \"MsgPb.RoomPlayerSkillseq\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                        + " \"skillSeq\": { \"from\": " + hero + ", \"skill\": 100101, \"efs\": [ { \"targetid\": " + target + ", \"hp_dec\": -10 } ] } } }");
                    Assert.True(GameSession.RunUntil(() => roles.GetRoleByIndex(target).DataRole.CurrentHp == hp - 10), "no attack played");
                }
                // Both heroes done, the client ends the robot's turn; the room's broadcast of it brings the player's half-round.
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMBATTLEOVER) > overs), "the robot's turn is not over");
                RivalsTurnEnds();
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMPVTCHANGEROUND) > rounds + 1), "no half-round asked for the player");
            }
            finally { EndFight(); }
        }

        // The finish view's quit goes back to the tournament.
        static void QuitToTournament()
        {
            GameSession.Click("btn_quit");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UITournamentFinishView>() == null
                && GameSession.Active<UITournamentMainView>() != null), "not back to the tournament");
        }

        // The fight's time and heartbeat are the manager's for later tests too (the ranking reads the time).
        static void EndFight()
        {
            TournamentManager.Instance.StartOrStopHeart(false);
            TournamentManager.Instance.LastBattleTime = 0;
            TournamentManager.Instance.Clear();
            GameSession.ToMainScreen();
        }

        [Fact]
        public void PlacedSidesFightUntilTheRoomSettlesAndTheWinIsShown()
        {
            OpenMatch(0);
            ulong me = UserManager.Instance.UserInfo.charid;
            int confirms = Sent(Command.REQ_ROOMHEROEMBATTLECONFIRM), rounds = Sent(Command.REQ_ROOMPVTCHANGEROUND), halves = Sent(Command.REQ_ROOMBTHALFSEQ);
            try
            {
                PicksOverToTheBattle(me);
                PlacedAndStarted(me, confirms);
                PlayersHalfRound(me, rounds, halves);
                // The room settles: the player won.
                GameSession.Server.Push(Command.RET_ROOMSETTLEMENTINFOBCAST, "{ \"type\": \"MsgPb.RetRoomSettlementInfoBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                    + " \"settlementInfo\": [ { \"userId\": " + me + ", \"isWin\": 1, \"killNum\": 6, \"aliveNum\": 4, \"score\": 1225, \"chgScore\": 25, \"level\": 3, \"smallLevel\": 1, \"name\": \"player\", \"icon\": 1 },"
                    + " { \"userId\": 500, \"isWin\": 0, \"killNum\": 2, \"score\": 975, \"chgScore\": -25, \"level\": 3, \"smallLevel\": 1, \"name\": \"rival\", \"icon\": 1 } ] } }");
                UITournamentFinishView finish = GameSession.Shown<UITournamentFinishView>();
                Assert.NotNull(finish);
                Assert.Equal(ModuleVoAssemble.UITournamentWin, DOAUIPanelManager.Instance.GetLastPanel());
                string[] texts = GameSession.Texts(finish);
                Assert.Contains("player", texts);
                Assert.Contains("rival", texts);
                // A ranked match (fewer than room_common.csv's effective_score fought): the season's score and wins take it.
                Assert.Equal(1225, TournamentManager.Instance.TournamentInfo.score);
                Assert.Equal(1, TournamentManager.Instance.TournamentInfo.wincnt);
                QuitToTournament();
            }
            finally { EndFight(); }
        }

        [Fact]
        public void SurrenderedBattleIsSettledUnfinishedAndTheLossShowsWhy()
        {
            OpenMatch(0);
            ulong me = UserManager.Instance.UserInfo.charid;
            int settlements = Sent(Command.REQ_ROOMSETTLEMENTINFO);
            try
            {
                PicksOverToTheBattle(me);
                // The player gives up (the dialog's give-up button): the battle stops and, unfinished, is sent to be settled.
                GameSession.Click("Button_surrender");
                UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
                Assert.NotNull(dialog);
                Assert.Contains(TextCsv.Load("UI_room_25"), GameSession.Texts(dialog));
                GameSession.Click("btn_cancel");
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_ROOMSETTLEMENTINFO) > settlements), "no settlement asked for");
                // The room settles it as unfinished by the player: the rival won.
                GameSession.Server.Push(Command.RET_ROOMSETTLEMENTINFOBCAST, "{ \"type\": \"MsgPb.RetRoomSettlementInfoBcast\", \"fields\": { \"retcode\": 0, \"roomId\": 9,"
                    + " \"settlementInfo\": [ { \"userId\": 500, \"isWin\": 1, \"aliveNum\": 6, \"score\": 1025, \"chgScore\": 25, \"level\": 3, \"smallLevel\": 1, \"name\": \"rival\", \"icon\": 1 },"
                    + " { \"userId\": " + me + ", \"isWin\": 0, \"aliveNum\": 6, \"failReason\": 1, \"score\": 1175, \"chgScore\": -25, \"level\": 3, \"smallLevel\": 1, \"name\": \"player\", \"icon\": 1 } ] } }");
                UITournamentFinishView finish = GameSession.Shown<UITournamentFinishView>();
                Assert.NotNull(finish);
                Assert.Equal(ModuleVoAssemble.UITournamentLose, DOAUIPanelManager.Instance.GetLastPanel());
                Assert.Contains(TextCsv.Load("UI_room_44"), GameSession.Texts(finish));      // lost by not finishing
                Assert.Equal(1175, TournamentManager.Instance.TournamentInfo.score);
                Assert.Equal(1, TournamentManager.Instance.TournamentInfo.losecnt);
                QuitToTournament();
            }
            finally { EndFight(); }
        }
    }
}
