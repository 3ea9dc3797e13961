/*
 * Opens the martial-art study view and checks what it shows and sends. Every test gets there
 * through OpenStudy: the session opens, a team-menu button is clicked, then the study card. Each
 * test waits on the view's texts, the server's request log or the manager's data. Canned replies
 * are set with GameSession.Reply before the click that sends their request. Tests that change the
 * player's gold, points or level save the old values first and put them back in finally. Leave, or
 * ClearData plus ToMainScreen, drops the study data, so the next open asks the server for it
 * again.
 */
using System.Linq;
using game.common;
using game.modules.materialArtStudy;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// Martial-art study, opened from the team menu's card. The shipped replies list study 1 open and study 2 locked;
    /// asking for a study's attributes gets them pushed (naming the study asked for) before the error-code reply.
    /// corps_study_stage.csv: study 1 raises attack and defence to 100 + 1 a player level, study 2 needs level 10.
    /// </summary>
    [Collection("Game")]
    public class MartialArtTests
    {
        /// <summary>
        /// The saved values arrive after the view opens. The test first waits for the attribute
        /// request, then for the text, and only then reads the rest of the texts.
        /// </summary>
        [Fact]
        public void MartialArtCardOpensTheFirstStudyWithTheAttributesTheServerSaved()
        {
            UIMartialArtStudyView view = OpenStudy();
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS)), "the study's attributes were not asked for");
            // The value is shown as saved over cap. The cap is 101: at player level 1 (the "1/10"
            // in the locked-study test), 100 + 1 × 1 = 101.
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("30/101")), "the saved attack is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Fist study", texts);
            Assert.Contains("Attack", texts);
            Assert.Contains("Defence", texts);
            // Defence uses the same cap, so the saved 12 is shown as 12/101.
            Assert.Contains("12/101", texts);
        }

        [Fact]
        public void LockedStudyShowsTheConditionThePlayerLacksInsteadOfAttributes()
        {
            UIMartialArtStudyView view = OpenStudy();
            // Study cells are indexed from 0, so index 1 is the second study, which the shipped
            // replies list as locked.
            GameSession.Click(view.GetComponentsInChildren<UIMartialArtStudyLockItem>().First(cell => cell.index == 1).gameObject);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Karate study")), "the second study was not shown");
            Assert.False(MainScreenMenuTests.Child(view, "Panel_power").activeSelf);
            Assert.True(MainScreenMenuTests.Child(view, "Panel_lock").activeSelf);
            Assert.Equal("1.Reach player level 10", MainScreenMenuTests.Text(view, "Text_1"));
            // The value reads current/needed: the player is at level 1 of the 10 required.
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
            // With the session's own gold and points, growth is refused before any values are
            // changed.
            Assert.False(MartialArtManager.Instance.MartialArtCanLevelUp());
            // The originals are kept so that finally can restore them. Later tests in the same
            // session read the same UserInfo.
            int gold = user.gold, points = user.martial_arts;
            try
            {
                user.gold = 1000;
                // Enough gold but one point short is still refused. Both costs must be covered.
                user.martial_arts = 9;
                Assert.False(MartialArtManager.Instance.MartialArtCanLevelUp());
                user.martial_arts = 10;
                // Exactly 10 points with 1000 gold is accepted, so a balance equal to the cost is
                // enough.
                Assert.True(MartialArtManager.Instance.MartialArtCanLevelUp());
            }
            finally
            {
                user.gold = gold;
                user.martial_arts = points;
            }
        }

        /// <summary>
        /// PROPS is replaced with the list of tried values. The id of 1 ties the pushed try to the
        /// first study.
        /// </summary>
        const string Tries = "{ \"type\": \"MsgPb.ResponseTemporaryMartialArtsData\", \"fields\": { \"id\": 1, \"prop_list\": [ PROPS ] } }";

        // Study 1 tried once (its cost, corps_study_consume row 1, paid): the pushed try shows on the attribute rows;
        // save sends the try to be kept and shows the saved values the server pushes.
        [Fact]
        public void AStudyTriedOnceShowsTheTryAndSaveKeepsIt()
        {
            UIMartialArtStudyView view = OpenSavedStudy();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold, points = user.martial_arts;
            try
            {
                user.gold = 1000;
                user.martial_arts = 10;
                // Type 1 is the attack row: the saved-values reply later turns type 1's 35 into
                // "35/101". The try's values are shown as signed changes.
                GameSession.Reply("RESPONSE_MARTIAL_ARTS_TEMPORARY_DATA", Tries.Replace("PROPS", "{ \"type\": 1, \"value\": 5 }, { \"type\": 2, \"value\": -2 }"));
                GameSession.Click("Btn_study");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("+5")), "the try is not shown");
                Assert.Contains("-2", GameSession.Texts(view));
                Assert.Contains(Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS_TRAINING, GameSession.Server.Requests);
                // The try's cost comes as an item change (money_chg, CT_MARTIALART_POINT 9): the points paid are taken off.
                GameSession.Server.Push(Command.NOTIFY_ITEM_CHANGE, "{ \"type\": \"MsgPb.ItemUseChg\", \"fields\": { \"money_chg\": [ { \"type\": 9, \"num_chg\": -10 } ] } }");
                // The 10 points set above less the 10 paid leaves 0.
                Assert.True(GameSession.RunUntil(() => user.martial_arts == 0), "the points paid were not taken off");

                // The saved values are the old ones plus the try: attack 30 + 5 = 35 and defence
                // 12 − 2 = 10.
                GameSession.Reply("RESPONSE_FIGHT_TEAM_SCOUR_MARTIAL_ARTS", "{ \"type\": \"MsgPb.ResponseFightTeamScourMartialArts\", \"fields\": { \"id\": 1,"
                    + " \"data_list\": [ { \"type\": 1, \"value\": 35 }, { \"type\": 2, \"value\": 10 } ] } }");
                GameSession.Click("Btn_save");
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("35/101")), "the kept try is not shown");
                // Once saved, the try's signed changes leave the attribute rows.
                Assert.DoesNotContain("+5", GameSession.Texts(view));
                Assert.Contains(Command.REQUEST_MARTIAL_ARTS_SAVE_TEMPORARY_DATA, GameSession.Server.Requests);
            }
            finally
            {
                // Leave also clears the study data, so the try does not carry into the next test.
                Leave(gold, points);
            }
        }

        // Ten tries cost ten times a try: short of it alerts and asks nothing; paid, the ten pushed tries show one row
        // each, a row kept adds its values to the compare rows, and save sends the kept rows' indices.
        [Fact]
        public void TenTriesShowARowEachAndSaveSendsTheKeptOnes()
        {
            UIMartialArtStudyView view = OpenSavedStudy();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            int gold = user.gold, points = user.martial_arts;
            try
            {
                user.gold = 1000;
                // Ten tries cost 10 × 1000 = 10000 gold and 10 × 10 = 100 points. The 100 points
                // cover it, but 1000 gold does not.
                user.martial_arts = 100;
                int tries = GameSession.Server.Requests.Count(r => r == Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS_TRAINING);
                GameSession.Click("Btn_study_ten");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_corps_lack")), "no alert of the cost");
                // The training request count is unchanged, so the refusal happened before anything
                // was sent.
                Assert.Equal(tries, GameSession.Server.Requests.Count(r => r == Command.REQUEST_FIGHT_TEAM_SCOUR_MARTIAL_ARTS_TRAINING));

                // 10000 gold now exactly meets the ten tries' gold cost.
                user.gold = 10000;
                // This builds twenty props: for each try i from 1 to 10, attack +i and defence −1.
                GameSession.Reply("RESPONSE_MARTIAL_ARTS_TEMPORARY_DATA", Tries.Replace("PROPS", string.Join(", ", Enumerable.Range(1, 10)
                    .Select(i => "{ \"type\": 1, \"value\": " + i + " }, { \"type\": 2, \"value\": -1 }"))));
                GameSession.Click("Btn_study_ten");
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<game.modules.materialartstudy.UIMartialTenDataItem>(false).Length == 10),
                    "the ten tries are not shown");
                // The rows follow the pushed order, so the third row holds try 3 with attack +3.
                game.modules.materialartstudy.UIMartialTenDataItem third = view.GetComponentsInChildren<game.modules.materialartstudy.UIMartialTenDataItem>(false)[2];
                Assert.Contains("3", GameSession.Texts(third));
                // The row's first Toggle keeps the try. The compare rows then add its +3.
                third.GetComponentsInChildren<UnityEngine.UI.Toggle>(true)[0].isOn = true;
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("+3")), "the kept row is not added up");

                GameSession.Click("Btn_save");
                Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQUEST_MARTIAL_ARTS_SAVE_TEMPORARY_DATA)), "nothing was kept");
                // After saving, the ten rows are removed, so no inactive row is counted.
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<game.modules.materialartstudy.UIMartialTenDataItem>(false).Length == 0),
                    "the tries are still shown");
            }
            finally
            {
                Leave(gold, points);
            }
        }

        // The first locked study, its conditions met (study 2: player level 10), offers its unlock; the unlock
        // (REQUEST_FIGHT_TEAM_SCOUR_UNLOCK_MARTIAL_ARTS) opens it.
        [Fact]
        public void TheNextStudyIsUnlockedOnceItsConditionsAreMet()
        {
            UIMartialArtStudyView view = OpenStudy();
            MsgPb.MainUserData user = UserManager.Instance.UserInfo;
            // The level is kept for finally; the test raises it to meet study 2's condition.
            int level = user.level;
            try
            {
                GameSession.Click(view.GetComponentsInChildren<UIMartialArtStudyLockItem>().First(cell => cell.index == 1).gameObject);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Karate study")), "the second study was not shown");
                // At level 1 the condition is unmet, so no unlock button is offered.
                Assert.False(MainScreenMenuTests.Child(view, "Btn_unlock").activeSelf);
                user.level = 10;
                // Setting the level alone does not redraw the shown study. Selecting study 1 and
                // then study 2 again rebuilds its lock panel at the new level.
                GameSession.Click(view.GetComponentsInChildren<UIMartialArtStudyLockItem>().First(cell => cell.index == 0).gameObject);
                GameSession.Click(view.GetComponentsInChildren<UIMartialArtStudyLockItem>().First(cell => cell.index == 1).gameObject);
                GameSession.Click("Btn_unlock");
                // The attribute panel replacing the lock panel shows the study is open.
                Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Child(view, "Panel_power").activeSelf), "the study was not unlocked");
                Assert.Contains(Command.REQUEST_FIGHT_TEAM_SCOUR_UNLOCK_MARTIAL_ARTS, GameSession.Server.Requests);
                // The manager's list is indexed like the cells, so entry 1 is the second study.
                Assert.True(MartialArtManager.Instance.MaterialArtItemList[1].curIsOpen);
            }
            finally
            {
                user.level = level;
                // The unlock is kept in the manager, so its data is cleared for the next test.
                MartialArtManager.Instance.ClearData();
                GameSession.ToMainScreen();
            }
        }

        // Study 1 shown with the attributes the server saved.
        static UIMartialArtStudyView OpenSavedStudy()
        {
            // Waiting for the saved attack makes sure the server's attributes are loaded before
            // the caller acts.
            UIMartialArtStudyView view = OpenStudy();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("30/101")), "the saved attack is not shown");
            return view;
        }

        // The player's gold and points given back, the studies' data forgotten (asked again at the next open).
        static void Leave(int gold, int points)
        {
            UserManager.Instance.UserInfo.gold = gold;
            UserManager.Instance.UserInfo.martial_arts = points;
            // The studies' data is dropped, so the next OpenStudy asks for it again.
            MartialArtManager.Instance.ClearData();
            GameSession.ToMainScreen();
        }

        static UIMartialArtStudyView OpenStudy()
        {
            // The main-screen menu's button opens the team menu, whose Image_btnEnter6 card opens
            // the study view.
            GameSession.Open();
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter6");
            UIMartialArtStudyView view = GameSession.Shown<UIMartialArtStudyView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
