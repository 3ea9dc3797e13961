using System.Linq;
using game.common;
using game.modules.gamemain.settingsinfo;
using game.modules.materialArtStudy;
using Xunit;

namespace Game.Tests.MainScreen
{
    /// <summary>
    /// The panels behind the main screen's menus: the team menu's hall-of-glory card and a hero's favour page,
    /// and from the player-info panel's settings tab the terms (the common rule view) and the gift-code exchange with
    /// its reward popup.
    /// </summary>
    [Collection("Game")]
    public class CommonUiTests
    {
        [Fact]
        public void HallOfGloryCardShowsTheFirstTeamWithTheHeroesItNames()
        {
            GameSession.Open();
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter4");
            game.modules.firstly.UISenteTeamView view = GameSession.Shown<game.modules.firstly.UISenteTeamView>();
            Assert.NotNull(view);
            // hero_firstly_team.csv: team 1 names heroes 1001, 1002 and 1003 and leaves two places empty.
            Assert.Contains("Fighters United", GameSession.Texts(view));
            Assert.Contains("Collect the whole team: first strike +10", GameSession.Texts(view));
            Assert.True(MainScreenMenuTests.Child(view, "Panel_troops3").activeSelf);
            Assert.False(MainScreenMenuTests.Child(view, "Panel_troops4").activeSelf);
        }

        [Fact]
        public void HallOfGloryHeroShowsItsFavourAndTheOneKeyGiftRaisesIt()
        {
            game.modules.firstly.FirstlyCultivateView view = OpenFavourPage();
            // Hero 1001 is owned at favour quality 1, level 0, no favour exp: its first level asks 20.
            Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(view, "Text_debris_num") == "0/20"), "the favour exp is not shown");
            Assert.Contains(TextCsv.Load("hero_name_1001"), MainScreenMenuTests.Text(view, "Text_name"));
            Assert.Equal("0", MainScreenMenuTests.Text(view, "Text_lv_num"));

            // The bag holds team 1's favour item 4020201, so the one-key gift is offered; the server
            // pushes the hero's new favour exp before its answer.
            GameSession.Server.Push(Command.RET_HERO_FEXP_CHG, "{ \"type\": \"MsgPb.HeroFexpChg\", \"fields\": { \"typeID\": 1001, \"exp\": 15 } }");
            GameSession.Reply("RET_ONEKEFIRST", "{ \"type\": \"MsgPb.RetFlOnekey\", \"fields\": { \"retcode\": 0 } }");
            GameSession.Click("btn_yjzs");
            Assert.True(GameSession.RunUntil(() => MainScreenMenuTests.Text(view, "Text_debris_num") == "15/20"), "the gift's exp is not shown");
            Assert.Contains(Command.REQ_ONKEYFIRST, GameSession.Server.Requests);
        }

        // A press on an exp item spends one at once (its picture flies to the favour bar, placed through the UI camera);
        // the release, which the item reads from the engine's mouse button, sends the spend.
        [Fact]
        public void HallOfGloryExpItemSendsItsSpendOnRelease()
        {
            OpenFavourPage();
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM);
            GameSession.Click(Player.Host.FindActive("Exp_item_cell(Clone)", 1));
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_USEITEM) == sent + 1),
                "the spend was not sent");
        }

        // Hero 1001's favour page: the team menu's hall of glory, its first hero.
        static game.modules.firstly.FirstlyCultivateView OpenFavourPage()
        {
            GameSession.Open();
            MainScreenMenuTests.ClickMenu("sub_btn_zd_110100");
            GameSession.Click("Image_btnEnter4");
            GameSession.Click("Panel_troops1");
            game.modules.firstly.FirstlyCultivateView view = GameSession.Shown<game.modules.firstly.FirstlyCultivateView>();
            Assert.NotNull(view);
            return view;
        }

        [Fact]
        public void TermsButtonOpensTheRuleViewAndCloseClosesIt()
        {
            OpenSettingsTab();
            GameSession.Click("clause_btn");
            UIRuleView rule = GameSession.Shown<UIRuleView>();
            Assert.NotNull(rule);
            Assert.Equal("Terms of service. Play fair.", MainScreenMenuTests.Text(rule, "Content"));
            Assert.Equal("Terms", MainScreenMenuTests.Text(rule, "Text_title_gzsm"));
            GameSession.Click("btn_close");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UIRuleView>() == null), "close did not close the rule view");
        }

        [Fact]
        public void GiftCodeShowsTheRewardsItBringsAndABadCodeIsNotSent()
        {
            OpenSettingsTab();
            GameSession.Click("key_btn");
            Assert.NotNull(GameSession.Shown<UIGiftExchangeCodeView>());
            int sent = GameSession.Server.Requests.Count(r => r == Command.REQ_USEACTCODE);
            Assert.True(Player.Host.Type("Panel_exchange", "lower-case"));
            GameSession.Click("btn_qd");
            Player.Host.Wait(30);
            Assert.Equal(sent, GameSession.Server.Requests.Count(r => r == Command.REQ_USEACTCODE));

            GameSession.Reply("RET_USEACTCODE", "{ \"type\": \"MsgPb.retUseActcode\", \"fields\": { \"retcode\": 0, \"items\": ["
                + "{ \"item_id\": 4020201, \"num\": 2 }, { \"item_id\": 4020202, \"num\": 3 } ] } }");
            Assert.True(Player.Host.Type("Panel_exchange", "GIFT2026"));
            GameSession.Click("btn_qd");
            UIAcquireGoodsView rewards = GameSession.Shown<UIAcquireGoodsView>();
            Assert.NotNull(rewards);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(rewards).Contains(TextCsv.Load("item_name_4020202"))),
                "the rewards are not shown");
            Assert.Contains(TextCsv.Load("item_name_4020201"), GameSession.Texts(rewards));
        }

        internal static void OpenSettingsTab()
        {
            GameSession.Open();
            GameSession.Click("Panel_frame_information");
            Assert.NotNull(GameSession.Shown<SettingsInfoView>());
            GameSession.Click("tab_settings");
        }
    }
}
