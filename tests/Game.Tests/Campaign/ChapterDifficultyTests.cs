/*
 * Drives the campaign view through its elite and nightmare switches and checks what the chapter
 * and level info panels show, and what they refuse. OpenDifficulty always starts from a fresh
 * session and the fight button, then presses the switch. The chosen difficulty lives on
 * CampaignDataManager rather than the view, so each test puts its body in try/finally and calls
 * BackToNormal even after a failed assert; otherwise the next test in the shared "Game" collection
 * would open in elite or nightmare. EliteBuyTests reuses both helpers.
 */
using System.Linq;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.Campaign
{
    /// <summary>
    /// The campaign view's difficulty switches, against the server stand-in's user data: elite chapter 1001 (level 1101
    /// passed with its three attempts used, 1102 open) and nightmare chapter 2001 (level 2101 passed, 2102 from player
    /// level 99). Each test switches back to the normal difficulty before it leaves, as the player does.
    /// </summary>
    [Collection("Game")]
    public class ChapterDifficultyTests
    {
        /// <summary>
        /// Builds an assert's failure message from the view's texts; a null view gives "(not
        /// shown)" instead of throwing inside the message.
        /// </summary>
        static string Shows(UnityEngine.Component view)
        {
            return view == null ? "(not shown)" : string.Join(" | ", GameSession.Texts(view));
        }

        // The fight button opens the campaign in its normal difficulty; the switch (btn_jy, btn_em) opens the other.
        internal static UIChapterView OpenDifficulty(string button)
        {
            GameSession.Open();
            GameSession.Click("btn_fight");
            // Checks that the normal view opened before pressing the switch, so a failure points
            // at the fight button and not at the switch.
            Assert.NotNull(GameSession.Shown<UIChapterView>());
            GameSession.Click(button);
            return GameSession.Shown<UIChapterView>();
        }

        // The difficulty is the campaign's, not the view's: the normal switch takes it back before the view closes.
        internal static void BackToNormal()
        {
            // Tests that end on an alert, such as the buy offer or the level-too-high tip, leave
            // it open; it is closed here so none carries into the next test.
            DOAUIPanelManager.Instance.CloseAllAlert();
            // The normal switch is pressed only while the difficulty is still changed and the
            // chapter view is active; if the view is gone there is no click, and the wait below
            // fails instead.
            if (CampaignDataManager.Instance.CurChapterDiffType != ChapterDiffType.NormalDiff && GameSession.Active<UIChapterView>() != null)
                GameSession.Click("btn_pt");
            Assert.True(GameSession.RunUntil(() => CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff));
            // Runs only once normal difficulty is confirmed, so the main screen is reached with
            // the campaign reset.
            GameSession.ToMainScreen();
        }

        [Fact]
        public void EliteSwitchShowsTheEliteChapterAndALevelsStaminaAttemptsAndDrops()
        {
            UIChapterView view = OpenDifficulty("btn_jy");
            try
            {
                // Waits until the elite chapter's name and the text 3/6 both show, so the switch
                // has rebuilt the view with elite data before a card is pressed.
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("chapter_name_1001"))
                    && GameSession.Texts(view).Contains("3/6")), Shows(view));
                // The second card is level 1102, the open elite level; its header below is "1-2 "
                // followed by the level's loaded name.
                GameSession.Click("Panel_level_2");
                UIHardLevelInfoView info = GameSession.Shown<UIHardLevelInfoView>();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(info).Contains("1-2 " + TextCsv.Load("level_name_1102"))), Shows(info));
                // Its stamina, all three of the day's attempts left, and its two drops.
                Assert.Contains("6", GameSession.Texts(info));
                Assert.Contains("3/3", GameSession.Texts(info));
                // Passing false counts only active item heads, so hidden slots are left out of the
                // two drops.
                Assert.Equal(2, info.GetComponentsInChildren<UIItemHead>(false).Length);
            }
            finally
            {
                BackToNormal();
            }
        }

        [Fact]
        public void EliteLevelWithItsAttemptsUsedOffersToBuyMoreAndEntersNothing()
        {
            OpenDifficulty("btn_jy");
            try
            {
                GameServer.Server server = GameSession.Server;
                // Stamina is pushed to 60 first, so a low stamina can't be why the fight is
                // refused; only the used attempts remain as the reason.
                server.Push(game.common.Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 60 } }");
                Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 60));
                // The entry request count is taken before the click; an equal count afterwards
                // shows that no entry was sent.
                int entered = server.Requests.Count(r => r == game.common.Command.REQ_ENTERY_MISS);

                GameSession.Click("Panel_level_1");
                UIHardLevelInfoView info = GameSession.Shown<UIHardLevelInfoView>();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(info).Contains("0/3")), Shows(info));
                // With all attempts used, the info shows its add button, which opens the buy
                // dialog.
                Assert.True(info.transform.Find("btn_add").gameObject.activeSelf);
                GameSession.Click("btn_level_zd");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_pvp_buychallenge1")));
                Assert.Equal(entered, server.Requests.Count(r => r == game.common.Command.REQ_ENTERY_MISS));
            }
            finally
            {
                BackToNormal();
            }
        }

        [Fact]
        public void NightmareSwitchShowsTheLevelCardsAndAnOpenCardOpensItsInfo()
        {
            UIChapterView view = OpenDifficulty("btn_em");
            try
            {
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(TextCsv.Load("chapter_name_2001"))
                    && view.GetComponentsInChildren<UILevelEMInfoItem>(false).Length == 2), Shows(view));
                // A card opens on its "Click" child, not the card root; card 0 is level 2101.
                GameSession.Click(view.GetComponentsInChildren<UILevelEMInfoItem>(false)[0].transform.Find("Click").gameObject);
                game.modules.campaign.newSript.UIEmLevelInfoView info = GameSession.Shown<game.modules.campaign.newSript.UIEmLevelInfoView>();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(info).Contains("1-1 " + TextCsv.Load("level_name_2101"))), Shows(info));
                // A tap on the panel's full-screen close area closes it.
                GameSession.Click(Assets.Scripts.lib.publicTools.PublicTools.FindChild(info.gameObject, "close"));
                Assert.True(GameSession.RunUntil(() => GameSession.Active<game.modules.campaign.newSript.UIEmLevelInfoView>() == null), "the close area does not close the level info");
            }
            finally
            {
                BackToNormal();
            }
        }

        [Fact]
        public void NightmareLevelAboveThePlayersLevelAlertsAndOpensNothing()
        {
            UIChapterView view = OpenDifficulty("btn_em");
            try
            {
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<UILevelEMInfoItem>(false).Length == 2), Shows(view));
                // Card 1 is level 2102; the expected tip is the text formatted with 99, the player
                // level the level asks for.
                GameSession.Click(view.GetComponentsInChildren<UILevelEMInfoItem>(false)[1].transform.Find("Click").gameObject);
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_changeChapter_4", 99)));
                // Active, not Shown, checks that no info panel is open without waiting for one.
                Assert.Null(GameSession.Active<game.modules.campaign.newSript.UIEmLevelInfoView>());
            }
            finally
            {
                BackToNormal();
            }
        }
    }
}
