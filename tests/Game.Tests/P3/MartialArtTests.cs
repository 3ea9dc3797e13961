using System.Linq;
using game.common;
using game.modules.materialArtStudy;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.P3
{
    /// <summary>
    /// Martial-art study, opened from the team menu's card. The shipped replies list study 1 open and study 2 locked;
    /// asking for a study's attributes gets them pushed (naming the study asked for) before the error-code reply.
    /// corps_study_stage.csv: study 1 raises attack and defence to 100 + 1 a player level, study 2 needs level 10.
    /// </summary>
    [Collection("Game")]
    public class MartialArtTests
    {
        [Fact]
        public void MartialArtCardOpensTheFirstStudyWithTheAttributesTheServerSaved()
        {
            UIMartialArtStudyView view = OpenStudy();
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS)), "the study's attributes were not asked for");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("30/101")), "the saved attack is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Fist study", texts);
            Assert.Contains("Attack", texts);
            Assert.Contains("Defence", texts);
            Assert.Contains("12/101", texts);
        }

        [Fact]
        public void LockedStudyShowsTheConditionThePlayerLacksInsteadOfAttributes()
        {
            UIMartialArtStudyView view = OpenStudy();
            GameSession.Click(view.GetComponentsInChildren<UIMartialArtStudyLockItem>().First(cell => cell.index == 1).gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Karate study")), "the second study was not shown");
            Assert.False(MainScreenMenuTests.Child(view, "Panel_power").activeSelf);
            Assert.True(MainScreenMenuTests.Child(view, "Panel_lock").activeSelf);
            Assert.Equal("1.Reach player level 10", MainScreenMenuTests.Text(view, "Text_1"));
            Assert.Equal("1/10", MainScreenMenuTests.Text(view, "Text_value_1"));
            Assert.False(MainScreenMenuTests.Child(view, "Panel_tj2").activeSelf);
        }

        [Fact]
        public void AStudyThatCanGrowIsOnlyOfferedWhenThePlayerCanPayItsCost()
        {
            UIMartialArtStudyView view = OpenStudy();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("30/101")), "the saved attack is not shown");
            // corps_study_consume.csv: a try costs 1000 gold and 10 martial-art points; the player has neither.
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            Assert.False(MartialArtManager.Instance.MartialArtCanLevelUp());
            int gold = user.gold, points = user.martial_arts;
            try
            {
                user.gold = 1000;
                user.martial_arts = 9;
                Assert.False(MartialArtManager.Instance.MartialArtCanLevelUp());
                user.martial_arts = 10;
                Assert.True(MartialArtManager.Instance.MartialArtCanLevelUp());
            }
            finally
            {
                user.gold = gold;
                user.martial_arts = points;
            }
        }

        static UIMartialArtStudyView OpenStudy()
        {
            GameSession.Open();
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter6");
            UIMartialArtStudyView view = GameSession.Shown<UIMartialArtStudyView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
