using System.Linq;
using game.modules.friend;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Friends (part P10): the main screen's friend button (WrapView(JFriend) -> FriendTools.OpenFriendView -> FriendView)
    /// opens on the friend tab, which asks for the friend list (REQUEST_RELATIONSHIP_LIST: the list, today's stamina, then
    /// the result) and shows each friend with its level, the count against the friend table's limit and the stamina taken; a friend's row opens its detail, whose chat button opens the private chat with the friend.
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
                Assert.True(GameSession.RunUntil(() => (cell = GameSession.Active<FriendView>().GetComponentsInChildren<FriendCell>(false).FirstOrDefault()) != null),
                    "the friend is not listed");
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
    }
}
