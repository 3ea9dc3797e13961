using System.Linq;
using game.common;
using game.common.ui;
using game.modules.guild;
using game.modules.guild.guildTreasure;
using game.modules.guild.guildTreasure.treasureInfo;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.P8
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
                GameSession.Reply("RET_CONSORTIA_TREASURE_INFO", Msg("RetConsortiaTreasureInfo", "\"retcode\": 0, \"challenge_times\": 0, \"items\": ["
                    + " { \"area_id\": 1, \"hero_id\": 1001, \"boss_hp\": 0, \"left_time\": 0, \"award\": { \"item_awards\": ["
                    + " { \"item_id\": 4010001, \"num\": 2, \"time\": 1000, \"extra_param\": [ 1 ] },"
                    + " { \"item_id\": 4010001, \"num\": 3, \"time\": 2000, \"extra_param\": [ 1 ] } ] } } ]"));
                ClickHallButton("btn_wharf");
                GuildTreasureView map = GameSession.Shown<GuildTreasureView>();
                Assert.NotNull(map);
                Assert.True(GameSession.RunUntil(() => map.transform.Find("Image_treasure_area_1/Image_bx").gameObject.activeSelf), "the map shows no finished hunt");

                TapTreasureArea(map, 1);
                GuildTreasureHuntInfoView view = GameSession.Shown<GuildTreasureHuntInfoView>();
                Assert.NotNull(view);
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
    }
}
