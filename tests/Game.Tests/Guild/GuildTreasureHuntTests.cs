using System.Linq;
using game.common;
using game.common.ui;
using game.modules.guild;
using game.modules.guild.guildTreasure;
using game.modules.guild.guildTreasure.treasureInfo;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.Guild
{
    public partial class GuildManagerTests
    {
        // Treasure hunt, finished: a tap on area 1, whose hunt is done (hero 1001, no time left), opens the hunt's view with
        // the area's awards (hang_get_awardtype), the hunt's log (a drop log row a find, newest first) and the collect
        // button, not the hunt's choices. A refused collect shows nothing and keeps the hero on the hunt; a collect the
        // server takes shows the finds, the same item's merged, and frees the hero.
        [Fact]
        public void TappingAFinishedHuntShowsItsLogAndCollectsItsFinds()
        {
            GameSession.Open();
            InGuild(3);
            try
            {
                GuildTreasureHuntInfoView view = OpenHunt(1001, 0, " { \"item_id\": 4010001, \"num\": 2, \"time\": 1000, \"extra_param\": [ 1 ] },"
                    + " { \"item_id\": 4010001, \"num\": 3, \"time\": 2000, \"extra_param\": [ 1 ] }", "Image_bx");
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WGTreasureHuntLogText>(false).Length == 2), "the log shows no row a find");
                string[] log = view.GetComponentsInChildren<WGTreasureHuntLogText>(false).Select(row => row.GetComponent<UnityEngine.UI.Text>().text).ToArray();
                ItemQualityType quality = (ItemQualityType)StaticData.GetData<ItemObj>(4010001).item_frame;
                string found = UICommonString.GetTextWithQualityColor(quality, "[" + TextCsv.Load("item_name_4010001") + "]");
                Assert.EndsWith(TextCsv.Load("treasure_drop_log_1", found, UICommonString.GetTextWithQualityColor(quality, "3")), log[0]);
                Assert.EndsWith(TextCsv.Load("treasure_drop_log_1", found, UICommonString.GetTextWithQualityColor(quality, "2")), log[1]);
                Assert.Equal(2, view.GetComponentsInChildren<TreasureAwardCell>(false).Length);
                Assert.True(GameSession.RunUntil(() => view.transform.Find("HeroTrans").GetComponentInChildren<game.modules.gamemain.MainRole>() != null
                    && view.transform.Find("Image_map").childCount == 1), "no hero on the hunt or no effect of its finish on the map");
                Assert.Equal("00:00:00", view.transform.Find("Text_log_time_num").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(new[] { true, false, true, false, false }, new[] { "btn_get", "btn_no_get", "Image_has_treasured", "btn_treasure", "Panel_time" }
                    .Select(name => view.transform.Find(name).gameObject.activeSelf).ToArray());

                int ends = Sent(Command.REQ_CONSORTIA_TREASURE_END);
                GameSession.Reply("RET_CONSORTIA_TREASURE_END", Msg("RetConsortiaTreasureEnd", "\"retcode\": 2"));
                GameSession.Click("btn_get");
                Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_TREASURE_END) == ends + 1), "no collect was sent");
                Player.Host.Wait(30);
                Assert.Null(GameSession.Active<UIAcquireGoodsView>());
                Assert.Contains(1001, GuildManager.Instance.IsTreasureHeros);

                GameSession.Reply("RET_CONSORTIA_TREASURE_END", Msg("RetConsortiaTreasureEnd", "\"retcode\": 0"));
                GameSession.Click("btn_get");
                UIAcquireGoodsView got = GameSession.Shown<UIAcquireGoodsView>();
                Assert.NotNull(got);
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(got).Contains(TextCsv.Load("item_name_4010001"))), "the finds are not shown");
                Assert.Single(GameSession.Texts(got), text => text == TextCsv.Load("item_name_4010001"));
                Assert.Contains("5", GameSession.Texts(got));
                Assert.DoesNotContain(1001, GuildManager.Instance.IsTreasureHeros);
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // Treasure hunt, running: area 1's hunt with an hour left shows the hunting mark on the map; its view counts the
        // time down, shows the not-yet button instead of the collect, no finished effect, and logs only the finds whose
        // time has come (not one stamped later than the server's time). Not started (no hero): the view shows the
        // hero's place to fill and the hunt's choices and start button, not the log, the hero or the collect.
        [Fact]
        public void TappingARunningHuntCountsItsTimeDownAndANotStartedOneOffersTheHunt()
        {
            GameSession.Open();
            InGuild(3);
            try
            {
                GuildTreasureHuntInfoView view = OpenHunt(1001, 3600, " { \"item_id\": 4010001, \"num\": 2, \"time\": 1000, \"extra_param\": [ 1 ] },"
                    + " { \"item_id\": 4010001, \"num\": 3, \"time\": 4000000000, \"extra_param\": [ 1 ] }", "Image_xbz");
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WGTreasureHuntLogText>(false).Length == 1), "the log shows no row for the find");
                Player.Host.Wait(30);
                Assert.Single(view.GetComponentsInChildren<WGTreasureHuntLogText>(false));
                Assert.True(GameSession.RunUntil(() => view.transform.Find("HeroTrans").GetComponentInChildren<game.modules.gamemain.MainRole>() != null), "no hero on the hunt");
                Assert.Equal(0, view.transform.Find("Image_map").childCount);
                Assert.Equal(new[] { false, true, true, false, false, false }, new[] { "btn_get", "btn_no_get", "Image_treasuring", "Image_has_treasured", "btn_treasure", "Panel_time" }
                    .Select(name => view.transform.Find(name).gameObject.activeSelf).ToArray());
                UnityEngine.UI.Text time = view.transform.Find("Text_log_time_num").GetComponent<UnityEngine.UI.Text>();
                Assert.True(GameSession.RunUntil(() => time.text == "00:59:58"), "the time left is not counted down from 01:00:00");

                GameSession.ToMainScreen();
                view = OpenHunt(0, 0, "", "Image_select");
                Assert.Equal(new[] { true, false, false, true, true, false, false, false }, new[] { "btn_add", "Image_hero", "Panel_treasure_state",
                    "btn_treasure", "Panel_time", "Panel_log", "btn_get", "btn_no_get" }.Select(name => view.transform.Find(name).gameObject.activeSelf).ToArray());
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // Treasure hunt, started: a hero chosen for area 1, the time and yield tabs show each patrol's cost
        // (society_treasure_area_patrol, time tab * 10 + yield tab); the 4-hour middle-yield patrol's 2000 gold is counted
        // from the player's purse (gold is a currency item): short of it the start is refused with a hint, with it the
        // start is sent (REQ_CONSORTIA_TREASURE_START) and the view counts its four hours down.
        [Fact]
        public void AHeroChosenStartsTheChosenPatrol()
        {
            GameSession.Open();
            InGuild(3);
            int gold = jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold;
            try
            {
                GuildTreasureHuntInfoView view = OpenHunt(0, 0, "", "Image_select");
                GameSession.Click("btn_add");
                WGTreasureHuntChoseHero choice = GameSession.Shown<WGTreasureHuntChoseHero>();
                Assert.NotNull(choice);
                TreasureHeroCell[] heroes = null;
                Assert.True(GameSession.RunUntil(() => (heroes = choice.GetComponentsInChildren<TreasureHeroCell>(false)).Length > 0), "no row a hero");
                GameSession.Click(heroes[0].gameObject);
                GameSession.Click("btn_qd");
                Assert.True(GameSession.RunUntil(() => view.transform.Find("Image_hero").gameObject.activeSelf), "no hero chosen");

                UnityEngine.UI.Text cost = view.transform.Find("Text_time_currency_num").GetComponent<UnityEngine.UI.Text>();
                foreach (string[] tap in new[] { new[] { "tab_8h", "1000" }, new[] { "tab_level_2", "4000" }, new[] { "tab_4h", "2000" } })
                {
                    GameSession.Click(tap[0]);
                    Assert.True(GameSession.RunUntil(() => cost.text == tap[1]), tap[0] + " does not show its patrol's cost");
                }
                GameSession.Reply("RET_CONSORTIA_TREASURE_START", Msg("RetConsortiaTreasureStart", "\"retcode\": 0"));
                int starts = Sent(Command.REQ_CONSORTIA_TREASURE_START);
                Gold(1999);
                GameSession.Click("btn_treasure");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_186", TextCsv.Load("item_name_1"))), "no hint of the gold short");
                Assert.Equal(starts, Sent(Command.REQ_CONSORTIA_TREASURE_START));
                Gold(2000);
                GameSession.Click("btn_treasure");
                Assert.True(GameSession.Alerted(GuildTextConst.TreasureHuntInfoText1), "no hint that the hunt started");
                Assert.Equal(starts + 1, Sent(Command.REQ_CONSORTIA_TREASURE_START));
                Assert.True(view.transform.Find("btn_no_get").gameObject.activeSelf);
                UnityEngine.UI.Text time = view.transform.Find("Text_log_time_num").GetComponent<UnityEngine.UI.Text>();
                Assert.True(GameSession.RunUntil(() => time.text == "03:59:59"), "the four hours are not counted down");
            }
            finally
            {
                Gold(gold);
                GameSession.ToMainScreen();
            }
        }

        static void Gold(int num)
        {
            GameSession.Server.Push(Command.RET_MONEY_CHANGE, "{ \"type\": \"MsgPb.MoneyChg\", \"fields\": { \"type\": 0, \"num\": " + num + " } }");
            Assert.True(GameSession.RunUntil(() => jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold == num), "the gold was not given");
        }

        // The hall's wharf button with area 1's hunt (this hero, time left and finds) from the server: the map shows the
        // hunt's mark on the area, and a tap on the area opens the hunt's view.
        static GuildTreasureHuntInfoView OpenHunt(int hero, int leftTime, string finds, string mark)
        {
            GameSession.Reply("RET_CONSORTIA_TREASURE_INFO", Msg("RetConsortiaTreasureInfo", "\"retcode\": 0, \"challenge_times\": 0, \"items\": ["
                + " { \"area_id\": 1, \"hero_id\": " + hero + ", \"boss_hp\": 0, \"left_time\": " + leftTime + ", \"award\": { \"item_awards\": [" + finds + " ] } } ]"));
            ClickHallButton("btn_wharf");
            GuildTreasureView map = GameSession.Shown<GuildTreasureView>();
            Assert.NotNull(map);
            Assert.True(GameSession.RunUntil(() => map.transform.Find("Image_treasure_area_1/" + mark).gameObject.activeSelf), "the map shows no " + mark + " on the hunt's area");
            TapTreasureArea(map, 1);
            GuildTreasureHuntInfoView view = GameSession.Shown<GuildTreasureHuntInfoView>();
            Assert.NotNull(view);
            return view;
        }
    }
}
