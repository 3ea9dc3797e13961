using System.Linq;
using game.common.manager;
using game.modules.title;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// Titles, opened from the team menu's card. title.csv: two titles won by rank, the ladder's (2001) and the
    /// arena's (2002); the page asks the ranks of the server as it opens and shows each beside its title.
    /// </summary>
    [Collection("Game")]
    public class TitleTests
    {
        [Fact]
        public void TitleCardListsTheRankTitlesWithTheRanksTheServerSent()
        {
            GameSession.Open();
            UITitleView view = OpenTitles();
            // The shipped RET_LADDER_RANK ranks the player 5th; the arena's reply names no rank.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Reach the ladder's top 10 (rank 5)")),
                "the ladder rank is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Reach the arena's top 10" + TitleTextConst.NoRanking(), texts);
            Assert.Contains("Attack <color=#00FF00FF>+50</color>", texts);
            Assert.Contains("HP <color=#00FF00FF>+200</color>", texts);
        }

        [Fact]
        public void ARefusedLadderRankIsNotShown()
        {
            GameSession.Open();
            GameSession.Reply("RET_LADDER_RANK", "{ \"type\": \"MsgPb.RetLadderRank\", \"fields\": { \"ret_code\": 1, \"self\": { \"rank\": 3 } } }");
            int before = TitleDataManager.Instance.ZBSRank;
            UITitleView view = OpenTitles();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Any(t => t.StartsWith("Reach the arena's top 10"))),
                "the titles are not listed");
            Player.Host.Wait(30);
            Assert.Equal(before, TitleDataManager.Instance.ZBSRank);
            Assert.DoesNotContain("Reach the ladder's top 10 (rank 3)", GameSession.Texts(view));
        }

        static UITitleView OpenTitles()
        {
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter5");
            UITitleView view = GameSession.Shown<UITitleView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
