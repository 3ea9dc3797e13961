using System.Linq;
using game.common;
using game.modules.battle;
using game.modules.guild;
using game.modules.guild.guildInfo;
using game.modules.guild.guildinfo;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // The guild info view (the hall's hall button) on one of its tabs.
        static GuildInfoView InfoTab(string tab)
        {
            ClickHallButton("btn_hall");
            GuildInfoView view = GameSession.Shown<GuildInfoView>();
            Assert.NotNull(view);
            GameSession.Click(tab);
            return view;
        }

        // Contribution: the info view's contribution tab shows the guild's liveness, the contributions left today, the
        // three contribution cards (society_contribute) and the four boxes' needs (society_daily_contribute); a box whose
        // need is met opens with its awards (their items shown), and taking it marks it taken.
        [Fact]
        public void ContributionTabShowsTheCardsAndABoxIsTaken()
        {
            GameSession.Open();
            InGuild(3, ", \"today_contribute\": 350, \"contribute_award\": 1, \"player_today_contribute_times\": 1");
            InfoTab("btn_contribution");
            WidgetGuildContribution page = GameSession.Shown<WidgetGuildContribution>();
            Assert.NotNull(page);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(page).Contains("1000")), "the boxes' needs are not shown");
            string[] texts = GameSession.Texts(page);
            foreach (string shown in new[] { "350", "2/3", "10", "150", "80", "100", "300", "600" }) Assert.Contains(shown, texts);

            GameSession.Reply("RET_CONSORTIA_CONTRIBUTE_AWARD", Msg("RetConsortiaContributeAward", "\"retcode\": 0"));
            int awards = Sent(Command.REQ_CONSORTIA_CONTRIBUTE_AWARD);
            GameSession.Click("node_gift_2");
            ContributeBoxView box = GameSession.Shown<ContributeBoxView>();
            Assert.NotNull(box);
            Assert.True(box.transform.Find("data_model_2").gameObject.activeSelf);
            Assert.False(box.transform.Find("data_model_3").gameObject.activeSelf);
            Assert.Contains(GameSession.Texts(box), t => t.Contains(TextCsv.Load("item_name_4010001")));
            GameSession.Click("btn_get");
            Assert.True(GameSession.RunUntil(() => GuildManager.Instance.GuildContributeGiftType[1]), "the box was not marked taken");
            Assert.Equal(awards + 1, Sent(Command.REQ_CONSORTIA_CONTRIBUTE_AWARD));
            DOAUIPanelManager.Instance.CloseAllAlert();
        }

        // A contribution the player can't pay (no gold) offers to buy gold and sends nothing; a box whose need is not
        // met offers no get button.
        [Fact]
        public void ContributionTheCostCantPayAndAnUnmetBoxSendNothing()
        {
            GameSession.Open();
            InGuild(3, ", \"today_contribute\": 350");
            InfoTab("btn_contribution");
            Assert.NotNull(GameSession.Shown<WidgetGuildContribution>());
            int contributes = Sent(Command.REQ_CONSORTIA_CONTRIBUTE);
            GameSession.Click("node_card_1/btn_contribute");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.GetLastPanel() == ModuleVoAssemble.commonDialog), "no offer to buy gold");
            Assert.Equal(contributes, Sent(Command.REQ_CONSORTIA_CONTRIBUTE));
            DOAUIPanelManager.Instance.CloseAllAlert();

            GameSession.Click("node_gift_3");
            ContributeBoxView box = GameSession.Shown<ContributeBoxView>();
            Assert.NotNull(box);
            Assert.False(box.transform.Find("btn_get").gameObject.activeSelf);
            Assert.True(box.transform.Find("btn_can_not_get").gameObject.activeSelf);
            DOAUIPanelManager.Instance.CloseAllAlert();
        }

        // Hero-fragment exchange: the info view's exchange tab lists the members' asks, a row each with the asked hero's
        // fragment (hero.csv fragment_id) and the fragments given so far of the hero's need, the player's own ask without
        // a give button and another's that the player's bag can't serve marked so; asks left today from the guild info.
        [Fact]
        public void ExchangeTabListsTheMembersAsks()
        {
            GameSession.Open();
            InGuild(3, ", \"consortia_exchange_get_times\": 1");
            GameSession.Reply("RET_CONSORTIA_EXCHANGE_LIST", Msg("RetConsortiaExchangeList", "\"retcode\": 0, \"total_page\": 1, \"items\": ["
                + " { \"role_id\": 1, \"name\": \"tester\", \"level\": 7, \"icon\": 1, \"get_count\": 3, \"hero_id\": 1001 },"
                + " { \"role_id\": 9002, \"name\": \"Ines\", \"level\": 12, \"icon\": 1, \"get_count\": 4, \"hero_id\": 1002 } ]"));
            InfoTab("btn_exchange");
            GuildExchangePage page = GameSession.Shown<GuildExchangePage>();
            Assert.NotNull(page);
            GuildExchangeItem[] rows = null;
            Assert.True(GameSession.RunUntil(() => (rows = page.GetComponentsInChildren<GuildExchangeItem>(false)).Length == 2), "no row an ask");
            Assert.Contains(">" + TextCsv.Load("hero_name_1001") + "<", GameSession.Texts(rows[0])[0]);
            Assert.Contains(">" + TextCsv.Load("hero_name_1002") + "<", GameSession.Texts(rows[1])[0]);
            Assert.Equal(new[] { "tester", "7", "0", "3/10" }, GameSession.Texts(rows[0]).Skip(1));
            Assert.Equal(new[] { "Ines", "12", GuildTextConst.DebrisNotEnough, "0", "4/10" }, GameSession.Texts(rows[1]).Skip(1));
            Assert.Contains("1/2", GameSession.Texts(page));
        }

        // Fragment ask-for: the exchange tab's ask button opens a cell a hero with its fragments of the next star's need
        // (hero_star); a hero chosen and confirmed asks the guild for its fragments (REQ_CONSORTIA_EXCHANGE_GET), counts
        // today's asks and closes the view.
        [Fact]
        public void ExchangeAskForAHerosFragmentsIsSent()
        {
            GameSession.Open();
            InGuild(3, ", \"consortia_exchange_get_times\": 1");
            InfoTab("btn_exchange");
            Assert.NotNull(GameSession.Shown<GuildExchangePage>());
            GameSession.Reply("RET_CONSORTIA_EXCHANGE_GET", Msg("RetConsortiaExchangeGet", "\"retcode\": 0"));
            int asks = Sent(Command.REQ_CONSORTIA_EXCHANGE_GET);
            GameSession.Click("Btn_askFor");
            GuildExchangeAskForView view = GameSession.Shown<GuildExchangeAskForView>();
            Assert.NotNull(view);
            GuildExchangeAskForCell[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<GuildExchangeAskForCell>(false)).Length == 2
                && GameSession.Texts(view).Contains("0/20")), "no cell a hero");
            string[] texts = GameSession.Texts(view);
            foreach (string shown in new[] { "0/10", "7", "12" }) Assert.Contains(shown, texts);

            GameSession.Click(cells[0].gameObject);
            Assert.NotNull(GameSession.Shown<UICommonDialog>());
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => GuildManager.Instance.ExchangeTodayAskForCount == 2), "the ask was not counted");
            Assert.Equal(asks + 1, Sent(Command.REQ_CONSORTIA_EXCHANGE_GET));
            Assert.True(GameSession.RunUntil(() => GameSession.Active<GuildExchangeAskForView>() == null), "the view stays open");
        }

        // An ask when today's asks are used up is refused with a hint and opens nothing.
        [Fact]
        public void ExchangeAskWhenTodaysAsksAreUsedUpIsRefused()
        {
            GameSession.Open();
            InGuild(3, ", \"consortia_exchange_get_times\": 2");
            InfoTab("btn_exchange");
            Assert.NotNull(GameSession.Shown<GuildExchangePage>());
            GameSession.Click("Btn_askFor");
            Assert.True(GameSession.Alerted(GuildTextConst.TodayAskForCountNotEnough), "no hint that today's asks are used up");
            Assert.Null(GameSession.Active<game.modules.guild.guildinfo.GuildExchangeAskForView>());
        }
    }
}
