/*
 * Pushes a SHOW_AWARD_LIST message from the session's server, with no request from the client, and
 * checks the acquired-goods popup it raises over the main screen. The test polls until one item
 * name appears and only then reads the remaining texts once. The second test sends item 4020201
 * twice, with 2 and 3, and expects its name exactly once.
 */
using System.Linq;
using game.common;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Server award notifications: an award the server pushes (SHOW_AWARD_LIST, ShowAwardDataManager) opens
    /// the acquired-goods popup over the main screen with each item it carries; the same item twice is shown once,
    /// its counts added.
    /// </summary>
    [Collection("Game")]
    public class AwardPushTests
    {
        [Fact]
        public void AnAwardPushShowsThePopupWithItsItems()
        {
            GameSession.Open().Push(Command.SHOW_AWARD_LIST, "{ \"type\": \"MsgPb.ShowAwardList\", \"fields\": { \"award\": { \"item_awards\": ["
                + "{ \"item_id\": 4020201, \"num\": 2 }, { \"item_id\": 4020202, \"num\": 3 } ] } } }");
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4020202"))),
                "the award's items are not shown: " + string.Join("|", GameSession.Texts(popup)));
            // Checked only after the other name has appeared, so both items are expected in the
            // same filled popup.
            Assert.Contains(TextCsv.Load("item_name_4020201"), GameSession.Texts(popup));
        }

        [Fact]
        public void TheSameItemTwiceIsShownOnceWithItsCountsAdded()
        {
            GameSession.Open().Push(Command.SHOW_AWARD_LIST, "{ \"type\": \"MsgPb.ShowAwardList\", \"fields\": { \"award\": { \"item_awards\": ["
                + "{ \"item_id\": 4020201, \"num\": 2 }, { \"item_id\": 4020201, \"num\": 3 } ] } } }");
            UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(popup);
            string name = TextCsv.Load("item_name_4020201");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(name)), "the award's item is not shown");
            // The texts are read once here, so both checks below see the same snapshot.
            string[] texts = GameSession.Texts(popup);
            Assert.True(texts.Count(t => t == name) == 1, "the item is shown twice: " + string.Join("|", texts));
            // The two entries of 2 and 3 add up to 5, which some text in the popup must contain.
            Assert.True(texts.Any(t => t.Contains("5")), "the counts are not added: " + string.Join("|", texts));
        }
    }
}
