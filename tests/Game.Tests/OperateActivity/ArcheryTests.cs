using System.Linq;
using game.common;
using game.modules.battle;
using game.modules.guide;
using game.modules.operateActivity.OAArrow;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Archery: the main screen's btn_sj opens the loading panel, which loads the map, the player, the monsters
    /// and the effects of the activity_arrow_level row, then OAArrowView; the view asks for the round (RET_ARROW_START)
    /// and shows its arrows, score and kills beside the names of the activity_arrow_monster rows.
    /// </summary>
    [Collection("Game")]
    public class ArcheryTests
    {
        static OAArrowView Open(int arrows)
        {
            GameSession.Open();
            GameSession.Reply("RET_ARROW_START", "{ \"type\": \"MsgPb.RetArrowStart\", \"fields\": { \"retcode\": 0, \"data\": { " +
                "\"has_join\": true, \"result\": { \"score\": 120, \"left_arrow_cnt\": " + arrows + ", " +
                "\"kill_cnt\": [ { \"id\": 1, \"count\": 4 }, { \"id\": 2, \"count\": 2 } ] } } } }");
            GameSession.ClickUpRight("btn_sj");
            OAArrowView view = GameSession.Shown<OAArrowView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(arrows.ToString())), "the round was not shown");
            return view;
        }

        [Fact]
        public void ArcheryButtonOpensTheRoundOfTheReply()
        {
            OAArrowView view = Open(35);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("120", texts);   // score
            Assert.Equal(new[] { "Straw target", "Balloon rider" }, new[] { "Text_monster_name_1", "Text_monster_name_2" }
                .Select(n => view.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text));
            Assert.Equal(new[] { "4", "2" }, new[] { "Text_monster_killCount_1", "Text_monster_killCount_2" }
                .Select(n => view.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text));
            Assert.Equal(35, OAArrowManager.Instance.ArrowCount);

            // The activity closing during the intro returns to the main screen, which takes taps again.
            string ntf = "{ \"type\": \"MsgPb.NtfDynamicActivity\", \"fields\": { \"activity_id\": 48, \"special_units\": { \"id\": 48, \"endtime\": 2000000000 }, \"ntf_type\": ";
            try
            {
                GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY, ntf + "2 } }");
                Assert.True(GameSession.RunUntil(() => GameSession.Active<OAArrowView>() == null), "the closed activity stayed open");
                Assert.True(GameSession.TakesTouches(), "the main screen takes no taps");
            }
            finally { GameSession.Server.Push(Command.NTF_DYNAMIC_ACTIVITY, ntf + "1 } }"); }
        }

        // A tapped monster is shot: an arrow is spent and the shot synced with the server; a refused sync ends the round at the main screen.
        [Fact]
        public void ARefusedShotSyncReturnsToTheMainScreen()
        {
            OAArrowView view = Open(7);
            GameSession.Reply("RET_ARROW_ACTION", "{ \"type\": \"MsgPb.RetArrowAction\", \"fields\": { \"retcode\": 2 } }");
            int synced = GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_ACTION);
            // A shot is a tap on a monster: the hero shoots once the intro has ended and the game takes touches again.
            Assert.True(GameSession.TakesTouches(), "the intro did not end");
            ReadTheGuide();
            GameSession.Click("arrow_monster_01(Clone)");
            Assert.Equal("6", view.transform.Find("Text_kunai_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<OAArrowView>() == null
                && DOAUIPanelManager.Instance.GetLastPanel() == ModuleVoAssemble.GameMain), "the refused round stayed open");
            Assert.Equal(synced + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_ACTION));
        }

        // The archery's picture guide opens over the round until the player has read it.
        static void ReadTheGuide()
        {
            Assert.True(GameSession.RunUntil(() => UIPictureGuideManager.Instance.IsShowed((int)EnumPictureGuideType.ENUM_TYPE_ARROW)
                || Player.Host.FindActive("Button_Know") != null), "the guide was not shown");
            if (Player.Host.FindActive("Button_Know") != null) GameSession.Click("Button_Know");
        }

        static OAArrowBuyView Buy()
        {
            Open(35);
            ReadTheGuide();
            GameSession.Click("Panel_icon_kunai");
            OAArrowBuyView buy = GameSession.Shown<OAArrowBuyView>();
            Assert.NotNull(buy);
            string[] texts = GameSession.Texts(buy);
            Assert.Contains("50", texts);   // diamonds (activity_buy_arrow row 1)
            Assert.Contains("10", texts);   // arrows
            return buy;
        }

        static string Diamonds(int num)
        {
            return "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 1, \"num\": " + num + " } }";
        }

        // Buying arrows: without the diamonds a recharge is offered and nothing is sent; a buy the server refuses
        // keeps the buy view and the count of buys.
        [Fact]
        public void AnUnpaidBuyOffersRechargeAndARefusedBuyKeepsTheView()
        {
            Buy();
            int diamonds = UserManager.Instance.UserInfo.ticket;
            Assert.True(diamonds < 50);
            int bought = GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_BUY);
            GameSession.Click("btn_gm");
            UICommonDialog dialog = GameSession.Shown<UICommonDialog>();
            Assert.NotNull(dialog);
            Assert.Contains(TextCsv.Load("text_recharge"), GameSession.Texts(dialog));
            Assert.Equal(bought, GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_BUY));

            try
            {
                GameSession.Server.Push(Command.RET_MONEY_CHANGE, Diamonds(100));
                Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.ticket == 100), "no diamonds were given");
                OAArrowBuyView buy = Buy();
                GameSession.Reply("RET_ARROW_BUY", "{ \"type\": \"MsgPb.RetArrowBuy\", \"fields\": { \"retcode\": 2 } }");
                GameSession.Click("btn_gm");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_BUY) == bought + 1), "no buy was sent");
                Player.Host.Wait(30);
                Assert.True(buy.gameObject.activeInHierarchy);
                Assert.Equal(0, OAArrowManager.Instance.BuyTimes);
            }
            finally
            {
                GameSession.Server.Push(Command.RET_MONEY_CHANGE, Diamonds(diamonds));
                Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.ticket == diamonds), "the diamonds were not taken back");
            }
        }

        static OAArrowRankView Rank(string reply)
        {
            Open(35);
            ReadTheGuide();
            GameSession.Reply("RET_ARROW_RANK", "{ \"type\": \"MsgPb.RetArrowRank\", \"fields\": { " + reply + " } }");
            GameSession.Click("Button_ph");
            OAArrowRankView rank = GameSession.Shown<OAArrowRankView>();
            Assert.NotNull(rank);
            return rank;
        }

        static string Text(OAArrowRankView rank, string name)
        {
            return rank.transform.Find(name).GetComponent<UnityEngine.UI.Text>().text;
        }

        // The ranking takes the player's score of this round (120): above the list's last (100) it takes that place and
        // is ranked by it; a player the server has unranked (-1) is shown so.
        [Fact]
        public void TheRankingPutsThePlayersScoreInPlace()
        {
            OAArrowRankView rank = Rank("\"self_rank\": 5, \"items\": [ { \"role_id\": 7, \"name\": \"Ann\", \"score\": 300, \"icon\": 1, \"rank\": 1 }, " +
                "{ \"role_id\": 8, \"name\": \"Bob\", \"score\": 100, \"icon\": 1, \"rank\": 2 } ]");
            Assert.True(GameSession.RunUntil(() => Text(rank, "Text_pm_num") == "2"), "the player's rank was not shown");
            Assert.Equal("120", Text(rank, "Text_score"));

            rank = Rank("\"self_rank\": -1, \"items\": [ { \"role_id\": 7, \"name\": \"Ann\", \"score\": 300, \"icon\": 1, \"rank\": 1 } ]");
            Assert.True(GameSession.RunUntil(() => Text(rank, "Text_pm_num") == TextCsv.Load("UI_Common_Text_212")), "not shown unranked");
        }

        static string Awards(int state)
        {
            return "{ \"type\": \"MsgPb.RetDynamicActivity\", \"fields\": { \"ret_code\": 0, \"units\": [ { \"index\": 1, \"left\": 120, \"right\": 100, " +
                "\"award_state\": " + state + ", \"award_desc\": \"Score 100\", \"items\": [ { \"item_id\": 4010001, \"item_num\": 5 } ] } ] } }";
        }

        // The award list offers a reached score award (state 1); claiming sends its index, kept as claimed.
        [Fact]
        public void AReachedAwardIsClaimed()
        {
            Open(35);
            ReadTheGuide();
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Awards(1));
            GameSession.Click("Button_jl");
            OAArrowAwardView view = GameSession.Shown<OAArrowAwardView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Score 100")), "the award was not listed");
            GameSession.Reply("RET_DYNAMIC_ACTIVITY_GET_AWARD", "{ \"type\": \"MsgPb.RetDynamicActivityGetAward\", \"fields\": { \"ret_code\": 0, " +
                "\"activity_id\": 48, \"index\": 1, \"award\": { \"item_awards\": [ { \"item_id\": 4010001, \"num\": 5 } ] } } }");
            GameSession.Reply("RET_DYNAMIC_ACTIVITY", Awards(2));
            int claims = GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD);
            GameSession.Click("btn_get");
            Assert.True(GameSession.RunUntil(() => OAArrowManager.Instance.AlreadyGetAward.Contains(1)), "the award was not claimed");
            Assert.Equal(claims + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD));
        }

        // A friend is sent arrows from the send list: the send is recorded and the sends left (activity_arrow's 5) go down.
        [Fact]
        public void AFriendIsSentArrows()
        {
            Open(35);
            ReadTheGuide();
            GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1, \"friend_list\": [ " +
                "{ \"extend_info\": { \"base_info\": { \"id\": 9001, \"name\": \"Alice\", \"portrait\": 1 }, \"vip_level\": 2, \"level\": 8, \"type\": 1 } } ] } }");
            GameSession.Click("Button_sb");
            OAArrowSendView view = GameSession.Shown<OAArrowSendView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Alice")), "the friend was not listed");
            Assert.Contains("5/5", GameSession.Texts(view));
            GameSession.Reply("RET_ARROW_SEND", "{ \"type\": \"MsgPb.RetArrowSend\", \"fields\": { \"retcode\": 0 } }");
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_SEND);
            GameSession.Click("btn_sb");
            Assert.True(GameSession.RunUntil(() => OAArrowManager.Instance.AlreadySendPlayer.Contains(9001)), "the send was not recorded");
            Assert.Equal(sent + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_SEND));
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("4/5")), "the sends left did not go down");
        }
    }
}
