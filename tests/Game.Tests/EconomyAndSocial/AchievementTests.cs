/*
 * Drives the running game from the team menu into the achievement screen and checks its tabs, rows
 * and claim flow against the data the test session loads. OpenAchievements taps through the menu
 * and waits until two named rows are listed; Rows and Tabs read only the active children of the
 * active AchievementView, so they are called while that view is shown. Each test opens a session
 * first and returns to the main screen in its finally block, so the next test in the collection
 * starts from there. For a claim, the reply is set with GameSession.Reply before the tap that
 * sends the request.
 */
using System.Linq;
using Game.Tests.MainScreen;
using game.common;
using game.modules.achievement;
using UnityEngine;
using Xunit;

namespace Game.Tests.EconomyAndSocial
{
    /// <summary>
    /// Achievements: the team menu's achievement card (WrapView(JAchievement) -> AchievementView) shows a tab
    /// per category and subcategory of achievement.csv, asks for the player's records (REQUEST_ACHIEVEMENT_LIST) and
    /// lists the subcategory's rows, the claimable first, each with its name, condition and progress, and the finished
    /// count of all; claiming a row (REQUEST_ACHIEVEMENT_GET_AWARD) shows its award in the acquired-goods popup.
    /// </summary>
    [Collection("Game")]
    public class AchievementTests
    {
        [Fact]
        public void AchievementCardListsTheTabsRowsAndProgress()
        {
            GameSession.Open();
            try
            {
                AchievementView view = OpenAchievements();
                // One category, "Growth", with two subcategories; each tab's label comes from its
                // Text_normal_name child.
                Assert.Equal(new[] { "Growth" }, Tabs(AchievementTabType.BigType).Select(t => Name(t)).ToArray());
                Assert.Equal(new[] { "Levels", "Battles" }, Tabs(AchievementTabType.SubType).Select(t => Name(t)).ToArray());
                // The finished count spans all achievements: 2 of 3 here, not just the shown
                // subcategory's rows.
                Assert.Equal("2/3", MainScreenMenuTests.Text(view, "Text_num_progress"));
                AchievementItemCell[] rows = Rows();
                Assert.Equal(new[] { "First steps", "Seasoned" }, rows.Select(r => MainScreenMenuTests.Text(r, "Text_achievement_item_name")).ToArray());
                Assert.Equal("Reach level 20", MainScreenMenuTests.Text(rows[1], "Text_achievement_item_desc"));
                // Progress shows the current value, 7, coloured, over the target of 20.
                Assert.Equal("<color=#cb9840>7</color>/20", MainScreenMenuTests.Text(rows[1], "Text_achievement_item_progress"));
                // The first row's condition is met, so its claim button shows; the second, still
                // at 7/20, shows the unfinished mark instead.
                Assert.True(MainScreenMenuTests.Child(rows[0], "Image_achievement_item_btn_get").activeSelf);
                Assert.True(MainScreenMenuTests.Child(rows[1], "Image_achievement_item_btn_unfinished").activeSelf);

                // The second subcategory: its one row, its award already taken.
                GameSession.Click(Tabs(AchievementTabType.SubType)[1].gameObject);
                // The list is polled rather than read at once after the tab click, and the name is
                // checked too, so the first subcategory's rows are not mistaken for the second's.
                Assert.True(GameSession.RunUntil(() => Rows().Length == 1
                    && MainScreenMenuTests.Text(Rows()[0], "Text_achievement_item_name") == "First win"), "the second tab's row is not listed");
                Assert.True(MainScreenMenuTests.Child(Rows()[0], "Image_achievement_item_btn_finish").activeSelf);
            }
            finally { GameSession.ToMainScreen(); }
        }

        [Fact]
        public void ClaimingShowsTheAwardAndARefusedClaimShowsNone()
        {
            GameSession.Open();
            try
            {
                OpenAchievements();
                GameSession.Reply("RET_ACHIEVEMENT_GET_AWARD", "{ \"type\": \"MsgPb.RetAchievementGetAward\", \"fields\": { \"id\": 1001, \"result\": 1 } }");
                // The request count before the tap lets Skip(sent) see only requests sent after
                // it, so an earlier claim request cannot satisfy the check.
                int sent = GameSession.Server.Requests.Length;
                GameSession.Click(MainScreenMenuTests.Child(Rows()[0], "Image_achievement_item_btn_get"));
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Skip(sent).Contains(Command.REQUEST_ACHIEVEMENT_GET_AWARD)), "no claim sent");
                // The reply's result of 1 is a refusal: after the wait no popup is open and the
                // row still offers its claim.
                Player.Host.Wait(30);
                Assert.Null(GameSession.Active<UIAcquireGoodsView>());
                Assert.True(MainScreenMenuTests.Child(Rows()[0], "Image_achievement_item_btn_get").activeSelf);

                // A result of 0 accepts the same claim, which opens the acquired-goods popup with
                // the award's item.
                GameSession.Reply("RET_ACHIEVEMENT_GET_AWARD", "{ \"type\": \"MsgPb.RetAchievementGetAward\", \"fields\": { \"id\": 1001, \"result\": 0 } }");
                GameSession.Click(MainScreenMenuTests.Child(Rows()[0], "Image_achievement_item_btn_get"));
                UIAcquireGoodsView popup = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(popup);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(popup).Contains(TextCsv.Load("item_name_4020201"))), "the award is not shown");
                // The claimed row now shows as finished, after the unfinished one.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(Rows()[1], "Image_achievement_item_btn_finish").activeSelf), "the claimed row is not finished");
            }
            finally { GameSession.ToMainScreen(); }
        }

        static AchievementView OpenAchievements()
        {
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter3");
            AchievementView view = GameSession.Shown<AchievementView>();
            Assert.NotNull(view);
            // Waiting for a non-empty name as well as two cells makes sure the rows are filled,
            // not merely created.
            Assert.True(GameSession.RunUntil(() => Rows().Length == 2
                && MainScreenMenuTests.Text(Rows()[0], "Text_achievement_item_name") != ""), "the rows are not listed");
            return view;
        }

        static AchievementItemCell[] Rows()
        {
            // The false argument leaves out inactive cells, so only rows on screen are counted.
            return GameSession.Active<AchievementView>().GetComponentsInChildren<AchievementItemCell>(false);
        }

        static AchievementTabBtn[] Tabs(AchievementTabType type)
        {
            // Both tab kinds share the component; the achievementTabBtnType field splits
            // categories from subcategories.
            return GameSession.Active<AchievementView>().GetComponentsInChildren<AchievementTabBtn>(false)
                .Where(t => t.achievementTabBtnType == type).ToArray();
        }

        static string Name(Component tab)
        {
            return MainScreenMenuTests.Text(tab, "Text_normal_name");
        }
    }
}
