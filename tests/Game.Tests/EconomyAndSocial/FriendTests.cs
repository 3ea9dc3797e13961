using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.modules.friend;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Friends: the main screen's friend button (WrapView(JFriend) -> FriendTools.OpenFriendView -> FriendView)
    /// opens on the friend tab, which asks for the friend list (REQUEST_RELATIONSHIP_LIST: the list, today's stamina, then
    /// the result) and shows each friend with its level, the count against the friend table's limit and the stamina taken; a friend's row opens its detail, whose chat button opens the private chat with the friend
    /// and whose fight button opens the line-up compare (friendQCView), whose fight button plays the practice fight to its result.
    /// A friend's row sends stamina (REQUEST_PRESENT_ENERGY) and takes the stamina the friend sent (REQUEST_TAKE_ENERGY,
    /// the amount from the server's take-energy push). The request tab lists the incoming friend requests, each row
    /// accepting or refusing its request (REQUEST_FRIEND_INVITE_RESULT), which drops it from the list.
    /// </summary>
    [Collection("Game")]
    public class FriendTests
    {
        [Fact]
        public void FriendButtonOpensTheFriendListWithEachFriend()
        {
            GameSession.Open();
            GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1, \"friend_list\": ["
                + "{ \"extend_info\": { \"base_info\": { \"id\": 9001, \"name\": \"Alice\", \"portrait\": 1 }, \"level\": 8, \"type\": 1 } },"
                + "{ \"extend_info\": { \"base_info\": { \"id\": 9002, \"name\": \"Bob\", \"portrait\": 1 }, \"level\": 9, \"type\": 1 } } ] } }");

            GameSession.Click("btn_hy_310300");
            FriendView view = GameSession.Shown<FriendView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<FriendCell>(false).Length == 2),
                "the friend tab does not list the two friends");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Alice", texts);
            Assert.Contains("Bob", texts);
            Assert.Contains("2/50", texts);
            Assert.Contains("0/20", texts);
        }

        [Fact]
        public void AFriendsDetailOpensAPrivateChatWithTheFriend()
        {
            GameSession.Open();
            GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1, \"friend_list\": ["
                + "{ \"extend_info\": { \"base_info\": { \"id\": 9001, \"name\": \"Alice\", \"portrait\": 1 }, \"level\": 8, \"type\": 1 } } ] } }");
            try
            {
                GameSession.Click("btn_hy_310300");
                FriendCell cell = null;
                Assert.True(GameSession.RunUntil(() => (cell = Row(GameSession.Active<FriendView>(), "Alice")) != null), "the friend is not listed");
                GameSession.Click(cell.gameObject);
                // Alice has no VIP level: the detail hides only its VIP badge.
                FriendDetailView detail = GameSession.Shown<FriendDetailView>();
                Assert.NotNull(detail);
                Assert.Contains("Alice", GameSession.Texts(detail));
                GameSession.Click("Image_friend_detail_chat");
                Assert.NotNull(GameSession.Shown<game.modules.chat.ChatPrivateView>());
            }
            finally { GameSession.ToMainScreen(); }
        }

        // A friend's detail's fight button opens the line-up compare (friendQCView), which asks for both players' details
        // (REQ_DETAIL, the player's and the friend's); the server answers each with the asked id x 100 as its power.
        static FriendFightView OpenCompare()
        {
            GameSession.Open();
            GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1, \"friend_list\": ["
                + "{ \"extend_info\": { \"base_info\": { \"id\": 9001, \"name\": \"Alice\", \"portrait\": 1 }, \"level\": 8, \"type\": 1 } } ] } }");
            GameSession.Reply("RET_DETAIL", "{ \"type\": \"MsgPb.retDetail\", \"fields\": { \"power\": ${req.1}00, \"first_action\": 70 } }");
            GameSession.Click("btn_hy_310300");
            FriendCell cell = null;
            Assert.True(GameSession.RunUntil(() => (cell = Row(GameSession.Active<FriendView>(), "Alice")) != null), "the friend is not listed");
            GameSession.Click(cell.gameObject);
            Assert.NotNull(GameSession.Shown<FriendDetailView>());
            GameSession.Click("Image_friend_detail_fight");
            FriendFightView compare = GameSession.Shown<FriendFightView>();
            Assert.NotNull(compare);
            Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(compare, "Text_zdl_num2") == "900100"), "the friend's side is not shown");
            return compare;
        }

        [Fact]
        public void AFriendsFightButtonComparesBothLineups()
        {
            try
            {
                FriendFightView compare = OpenCompare();
                Assert.Equal("100", MainScreenMenuTests.Text(compare, "Text_zdl_num1"));
                Assert.Equal("70", MainScreenMenuTests.Text(compare, "Text_xsz_num1"));
                Assert.Equal("70", MainScreenMenuTests.Text(compare, "Text_xsz_num2"));
            }
            finally { GameSession.ToMainScreen(); }
        }

        // The compare's fight button asks for the fight (REQUEST_SOCIAL_FIGHT): one hero a side, the player's (mt1) wins in one
        // round; the fight is played and its end shows the winner and the loser.
        [Fact]
        public void TheComparesFightIsPlayedToItsResult()
        {
            try
            {
                OpenCompare();
                GameSession.Reply("RESPONSE_SOCIAL_FIGHT", "{ \"type\": \"MsgPb.ResponseSocialFight\", \"fields\": { \"seq\": { \"sucess_userid\": 1,"
                    + " \"mt1\": { \"userid\": 1, \"name\": \"player\", \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1001, \"uid\": 1001, \"pos\": 1, \"hp\": 100, \"lv\": 1, \"star\": 1, \"quality\": 1, \"fashion\": 100101 } ] },"
                    + " \"mt2\": { \"userid\": 9001, \"name\": \"Alice\", \"icon\": 1, \"pvp_data\": [ { \"heroid\": 1002, \"uid\": 2002, \"pos\": 1, \"hp\": 120, \"lv\": 1, \"star\": 1, \"quality\": 1, \"fashion\": 100201 } ] },"
                    + " \"seqs\": [ { \"seqs\": [ { \"userid\": 1, \"skills\": [ { \"from\": 1001, \"skill\": 100101,"
                    + " \"efs\": [ { \"targetid\": 2002, \"hp_dec\": -120 } ] } ] }, { \"userid\": 9001 } ] } ] } } }");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click("Btn_qc");
                FriendFightResultView result = Campaign.BattleResultTests.ShownAtBattleEnd<FriendFightResultView>();
                Assert.NotNull(result);
                Assert.Contains(Command.REQUEST_SOCIAL_FIGHT, GameSession.Server.Requests.Skip(sent));
                Assert.Equal("player", MainScreenMenuTests.Text(result, "Text_winner_name"));
                Assert.Equal("Alice", MainScreenMenuTests.Text(result, "Text_lose_name"));
                GameSession.Click("Btn_tc");
            }
            finally { GameSession.ToMainScreen(); }
        }

        [Fact]
        public void AFriendsRowSendsAndTakesStamina()
        {
            GameSession.Open();
            GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1, \"friend_list\": ["
                + "{ \"is_take\": 1, \"is_present\": 1, \"extend_info\": { \"base_info\": { \"id\": 9001, \"name\": \"Alice\", \"portrait\": 1 }, \"level\": 8, \"type\": 1 } } ] } }");
            try
            {
                GameSession.Click("btn_hy_310300");
                FriendCell cell = null;
                Assert.True(GameSession.RunUntil(() => (cell = Row(GameSession.Active<FriendView>(), "Alice")) != null), "the friend is not listed");
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(MainScreenMenuTests.Child(cell, "Image_friend_cell_sendPhysical"));
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_friend_give")), "the sent stamina is not told");
                Assert.Contains(Command.REQUEST_PRESENT_ENERGY, GameSession.Server.Requests.Skip(sent));

                // The server tells the amount taken before it answers the take.
                GameSession.Server.Push(Command.RESPONSE_TAKE_ENERGY_RESULT,
                    "{ \"type\": \"MsgPb.ResponseTakeEnergyResult\", \"fields\": { \"type\": 2, \"left_count\": 18, \"count\": 2 } }");
                GameSession.Click(MainScreenMenuTests.Child(cell, "Image_friend_cell_getPhysical"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<PupWithIcon>() != null
                    && GameSession.Texts(GameSession.Active<PupWithIcon>()).Contains("+2")), "the taken stamina is not shown");
                Assert.Contains(Command.REQUEST_TAKE_ENERGY, GameSession.Server.Requests.Skip(sent));
                Assert.Contains("2/20", GameSession.Texts(GameSession.Active<FriendView>()));
            }
            finally { GameSession.ToMainScreen(); }
        }

        [Fact]
        public void TheRequestTabAcceptsAndRefusesIncomingRequests()
        {
            GameSession.Open();
            GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 1 } }");
            try
            {
                GameSession.Click("btn_hy_310300");
                FriendView view = GameSession.Shown<FriendView>();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("0/50")), "the friend tab is not shown");
                GameSession.Reply("RESPONSE_RELATIONSHIP_LIST", "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": 3, \"friend_list\": ["
                    + "{ \"extend_info\": { \"base_info\": { \"id\": 9003, \"name\": \"Carol\", \"portrait\": 1 }, \"level\": 5, \"type\": 3 } },"
                    + "{ \"extend_info\": { \"base_info\": { \"id\": 9004, \"name\": \"Dave\", \"portrait\": 1 }, \"level\": 6, \"type\": 3 } } ] } }");
                GameSession.Click("tab_apply");
                // An accept also drops the player from the blacklist and the recommendations, which the server has sent.
                foreach (int type in new[] { 2, 4 })
                    GameSession.Server.Push(Command.RESPONSE_RELATIONSHIP_LIST, "{ \"type\": \"MsgPb.ReponseRelationshipList\", \"fields\": { \"type\": " + type + " } }");
                Assert.True(GameSession.RunUntil(() => Rows(view).Length == 2), "the two requests are not listed");
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "tab_apply").GetComponentsInChildren<Assets.Scripts.utils.RedDot>().Length == 1), "the request tab has no red dot");

                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(MainScreenMenuTests.Child(Row(view, "Carol"), "Image_friend_cell_agree"));
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_friend_agree")), "the accepted request is not told");
                Assert.True(GameSession.RunUntil(() => Rows(view).Length == 1 && Row(view, "Dave") != null), "the accepted request stays listed");
                GameSession.Click(MainScreenMenuTests.Child(Row(view, "Dave"), "Image_friend_cell_refuse"));
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_friend_refuse")), "the refused request is not told");
                Assert.True(GameSession.RunUntil(() => Rows(view).Length == 0), "the refused request stays listed");
                Assert.Equal(2, GameSession.Server.Requests.Skip(sent).Count(r => r == Command.REQUEST_FRIEND_INVITE_RESULT));
            }
            finally { GameSession.ToMainScreen(); }
        }

        static FriendCell[] Rows(FriendView view)
        {
            return view.GetComponentsInChildren<FriendCell>(false);
        }

        static FriendCell Row(FriendView view, string name)
        {
            return Rows(view).FirstOrDefault(c => GameSession.Texts(c).Contains(name));
        }
    }
}
