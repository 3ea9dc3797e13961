using System;
using System.Linq;
using game.common;
using game.modules.guild;
using game.modules.guild.guildbosslevel;
using game.modules.guild.guildTreasure.boss;
using game.modules.guild.guildInfo;
using game.modules.guild.guildLottery;
using game.modules.guild.guildredpacket;
using game.modules.guild.guildTrainingCenter;
using game.modules.guild.guildList;
using game.modules.guild.guildNotice;
using game.modules.guild.guildScene;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.Guild
{
    /// <summary>
    /// Guild jobs in the running game: the main screen's guild button opens the guild list when the player
    /// has no guild (the shipped player: RET_CONSORTIA_INFO retcode 1) and the guild hall when the server sends a guild;
    /// btn_qlg opens the group-buy. The hall's buttons open the guild's functions (members, impeachment vote, training,
    /// boss levels, the amusement hall's lottery and red packets); their rules are tested through GuildManager, which
    /// each of their views calls. Each test leaves the player guildless again.
    /// </summary>
    [Collection("Game")]
    public partial class GuildManagerTests : IDisposable
    {
        static string Msg(string type, string fields)
        {
            return "{ \"type\": \"MsgPb." + type + "\", \"fields\": { " + fields + " } }";
        }

        static T Await<T>(Action<Action<T>> request) where T : class
        {
            T reply = null;
            request(r => reply = r);
            Assert.True(GameSession.RunUntil(() => reply != null), "no reply reached the callback");
            return reply;
        }

        // The guild info as the login loads it, from the reply the server holds now.
        static RetConsortiaInfo Load()
        {
            return Await<RetConsortiaInfo>(cb => GuildManager.Instance.SetData(cb));
        }

        // The server sends the player's guild (of this level, with these further fields) and the manager loads it.
        static void InGuild(int level, string fields = "")
        {
            GameSession.Reply("RET_CONSORTIA_INFO", Msg("RetConsortiaInfo", "\"retcode\": 0, \"id\": 42, \"name\": \"Gamma\", \"level\": " + level
                + ", \"icon\": 1, \"people_count\": 12, \"chairman_name\": \"Marlow\", \"chairman_role_id\": 9001, \"position\": 2, \"has_read_notice\": true" + fields));
            Load();
            Assert.True(GuildManager.Instance.HasGuild);
        }

        // The main screen's guild button, on the bottom right row's second page when the first is shown.
        static void ClickGuildButton()
        {
            Player.Host.Wait(30);
            if (Player.Host.FindActive("sub_btn_gh_110700") == null) GameSession.Click("btn_rightdown_change");
            GameSession.Click("sub_btn_gh_110700");
        }

        // The guild hall (the player in a guild) and one of its function buttons.
        static void ClickHallButton(string button)
        {
            ClickGuildButton();
            Assert.NotNull(GameSession.Shown<GuildSceneView>());
            GameSession.Click(button + "/btn_normal");
        }

        static int Sent(Command request)
        {
            return GameSession.Server.Requests.Count(r => r == request);
        }

        public void Dispose()
        {
            // The session's player has no gold: gold a test synced is taken back.
            if (UserManager.Instance.UserInfo.gold != 0) Gold(0);
            GameSession.Reply("RET_CONSORTIA_INFO", Msg("RetConsortiaInfo", "\"retcode\": 1"));
            Load();
        }

        // Guild list: without a guild the guild button opens the list, which shows the reply's page with a cell a guild
        // (the apply level of each; a guild above the player's level says so).
        [Fact]
        public void GuildButtonWithoutAGuildOpensTheGuildList()
        {
            GameSession.Open();
            Assert.Equal(1, Load().retcode);
            Assert.False(GuildManager.Instance.HasGuild);
            GameSession.Reply("RET_CONSORTIA_LIST", Msg("RetConsortiaList", "\"page_nr\": 0, \"total_page\": 1, \"items\": ["
                + " { \"id\": 7, \"name\": \"Alpha\", \"level\": 1, \"icon\": 1, \"apply_level\": 1, \"people_count\": 5 },"
                + " { \"id\": 9, \"name\": \"Beta\", \"level\": 2, \"icon\": 1, \"apply_level\": 9, \"people_count\": 7 } ]"));
            int lists = Sent(Command.REQ_CONSORTIA_LIST);

            ClickGuildButton();
            GuildListView view = GameSession.Shown<GuildListView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetSingleGuildInfo>(false).Length == 2),
                "the list shows no cell for each guild");
            Assert.Equal(lists + 1, Sent(Command.REQ_CONSORTIA_LIST));
            string[] texts = GameSession.Texts(view);
            Assert.Contains("1/1", texts);
            Assert.Contains(string.Format(GuildTextConst.MoreThanLevel, 9), texts);
            Assert.Contains(GuildTextConst.SingleGuildInfoText1, texts);
        }

        // The list's rows show each guild of the shipped reply (name, level, leader); a row's tap opens the guild's
        // details with its leader, members, power and introduction.
        [Fact]
        public void GuildListRowsShowTheirGuildsAndARowItsDetails()
        {
            GameSession.Open();
            Load();
            ClickGuildButton();
            GuildListView view = GameSession.Shown<GuildListView>();
            Assert.NotNull(view);
            WidgetSingleGuildInfo[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<WidgetSingleGuildInfo>(false)).Length == 2), "the list is not shown");
            Assert.Equal(new[] { "Harbour Lions", "3", "Marlow" }, new[] { "text_name", "text_level", "text_leader" }
                .Select(n => cells[0].transform.Find(n).GetComponent<UnityEngine.UI.Text>().text));
            Assert.Equal(new[] { "Night Falcons", "2" }, new[] { "text_name", "text_level" }
                .Select(n => cells[1].transform.Find(n).GetComponent<UnityEngine.UI.Text>().text));

            GameSession.Click(cells[1].gameObject);
            WidgetGuildDetails details = GameSession.Shown<WidgetGuildDetails>();
            Assert.NotNull(details);
            string[] texts = GameSession.Texts(details);
            Assert.Contains("Night Falcons", texts);
            Assert.Contains("Ines", texts);
            Assert.Contains("31000", texts);
            Assert.Contains("Daily boss runs", texts);
        }

        // Guild hall: with a guild the guild button opens the hall, which reloads the guild.
        [Fact]
        public void GuildButtonWithAGuildOpensTheHall()
        {
            GameSession.Open();
            InGuild(3);
            int infos = Sent(Command.REQ_CONSORTIA_INFO);

            ClickGuildButton();
            Assert.NotNull(GameSession.Shown<GuildSceneView>());
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_INFO) == infos + 1), "the hall did not reload the guild");
            Assert.Equal("Gamma", GuildManager.Instance.Name);
        }

        // Guild research: the hall's research button opens the four halos, the guild's own (train_skill) with the level
        // its next step needs, the others locked at their first step's guild level (society_skill).
        [Fact]
        public void HallButtonOpensTheResearch()
        {
            GameSession.Open();
            InGuild(3, ", \"train_skill\": [ { \"id\": 10001, \"type\": 1 } ]");
            ClickHallButton("btn_strc");
            game.modules.guild.guildSTRC.GuildSTRCView view = GameSession.Shown<game.modules.guild.guildSTRC.GuildSTRCView>();
            Assert.NotNull(view);
            game.modules.guild.guildSTRC.WidgetSingleGuildSkill[] cards = null;
            Assert.True(GameSession.RunUntil(() => (cards = view.GetComponentsInChildren<game.modules.guild.guildSTRC.WidgetSingleGuildSkill>(false)).Length == 4),
                "no card a halo");
            Assert.Contains(string.Format(GuildTextConst.SingleGuildSkillText2, 4), GameSession.Texts(cards[0]));
            Assert.Contains(string.Format(GuildTextConst.SingleGuildSkillText3, 3), GameSession.Texts(cards[1]));
            Assert.Contains(string.Format(GuildTextConst.SingleGuildSkillText3, 5), GameSession.Texts(cards[3]));
            Assert.False(cards[0].transform.Find("Image_gj_lock").gameObject.activeSelf);
            Assert.True(cards[1].transform.Find("Image_gj_lock").gameObject.activeSelf);
        }

        // Treasure hunt: the hall's wharf button opens the map, which asks for the guild's areas: a finished hunt, a boss
        // (its area opened by the beaten one before it), and an area above the guild's level (society_treasure_area).
        // A tap on the map finds its area by the areas' 2D shapes: the locked one opens nothing, the boss's opens the
        // boss view with the boss's HP left (of the monster's), today's tries left and the area's awards.
        [Fact]
        public void HallButtonOpensTheTreasureMap()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_TREASURE_INFO", Msg("RetConsortiaTreasureInfo", "\"retcode\": 0, \"challenge_times\": 1, \"items\": ["
                + " { \"area_id\": 1, \"hero_id\": 5, \"boss_hp\": 0, \"left_time\": 0 }, { \"area_id\": 2, \"hero_id\": 0, \"boss_hp\": 25 } ]"));
            int infos = Sent(Command.REQ_CONSORTIA_TREASURE_INFO);
            ClickHallButton("btn_wharf");
            game.modules.guild.guildTreasure.GuildTreasureView view = GameSession.Shown<game.modules.guild.guildTreasure.GuildTreasureView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_TREASURE_INFO) == infos + 1
                && view.transform.Find("Image_treasure_area_2/Image_boss").gameObject.activeSelf), "the map shows no boss in the second area");
            Assert.True(view.transform.Find("Image_treasure_area_1/Image_bx").gameObject.activeSelf);
            Assert.Equal(string.Format(GuildTextConst.TreasureSceneBtnText1, 5), view.transform.Find("Image_treasure_area_3/Text_lock").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(view.transform.Find("Image_treasure_area_3/Image_lock").gameObject.activeSelf);

            TapTreasureArea(view, 3);
            Player.Host.Wait(30);
            Assert.Null(GameSession.Active<GuildTreasureHuntBossView>());
            TapTreasureArea(view, 2);
            GuildTreasureHuntBossView boss = GameSession.Shown<GuildTreasureHuntBossView>();
            Assert.NotNull(boss);
            Assert.Equal(new[] { "25/50", "2", "5", "20" }, new[] { "Text_hp_num", "Text_time_num", "text_currency_num", "Text_guild_num" }
                .Select(name => boss.transform.Find(name).GetComponent<UnityEngine.UI.Text>().text).ToArray());
        }

        // A person's tap on the middle of the map area's shape, where the UI camera shows it.
        static void TapTreasureArea(game.modules.guild.guildTreasure.GuildTreasureView view, int area)
        {
            UnityEngine.PolygonCollider2D shape = view.transform.Find("Image_treasure_area_" + area + "/collider").GetComponent<UnityEngine.PolygonCollider2D>();
            UnityEngine.Vector2 middle = shape.points.Aggregate(UnityEngine.Vector2.zero, (sum, point) => sum + point) / shape.points.Length;
            UnityEngine.Vector3 screen = DOALayerManager.Instance.CameraUi1.WorldToScreenPoint(shape.transform.TransformPoint(middle));
            Assert.True(screen.x > 0 && screen.x < UnityEngine.Screen.width && screen.y > 0 && screen.y < UnityEngine.Screen.height, "the area is off the screen");
            Player.Host.Wait(45);
            UnityEngine.Input.SetMousePosition(new UnityEngine.Vector3(screen.x, screen.y, 0f));
            UnityEngine.Input.SetMouseButton(0, true);
            Player.Host.Wait(1);
            UnityEngine.Input.SetMouseButton(0, false);
            Player.Host.Wait(1);
        }

        // Guild battle: a guild that has not entered this season's battle gets the hint, not the battle view.
        [Fact]
        public void GuildBattleNeedsTheGuildToHaveEntered()
        {
            GameSession.Open();
            InGuild(3);
            ClickHallButton("btn_battle");
            Assert.True(GameSession.Alerted(GuildTextConst.BattleText14), "no hint that the guild has not entered");
            Assert.Null(GameSession.Active<game.modules.guild.guildbattle.UIGuildBattleView>());
        }

        // Notice board: an unread notice opens over the hall with the leader's name.
        [Fact]
        public void HallShowsTheUnreadGuildNotice()
        {
            GameSession.Open();
            InGuild(3, ", \"notice\": \"Meet at eight\", \"has_read_notice\": false");
            GameSession.Reply("RET_CONSORTIA_NOTICE_AND_INTRODUCE", Msg("RetConsortiaNoticeAndIntroduce",
                "\"retcode\": 0, \"notice\": \"Meet at eight\", \"chairman_name\": \"Marlow\""));

            ClickGuildButton();
            GuildNoticeView view = GameSession.Shown<GuildNoticeView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => Sent(Command.REQ_CONSORTIA_NOTICE_AND_INTRODUCE) > 0
                && GameSession.Texts(view).Contains(GuildTextConst.GuildNoticeText1)), "the notice's reply was not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Meet at eight", texts);
            Assert.Contains(GuildTextConst.GuildNoticeText2 + "<color=#FFB24FFF>Marlow</color>", texts);
        }

        // Group-buy: while it runs, btn_qlg opens it with the guild's score and goods.
        [Fact]
        public void GroupBuyButtonOpensTheGroupBuy()
        {
            GameSession.Open();
            GameSession.Reply("RET_CONSORTIA_BUY_INFO", Msg("RetConsortiaBuyInfo", "\"ret_code\": 0, \"time_beg\": 0, \"time_end\": 2000000000, \"current_integral\": 340,"
                + " \"buy_units\": [ { \"index\": 1, \"item_id\": 4020201, \"item_num\": 1 }, { \"index\": 2, \"item_id\": 4020202, \"item_num\": 2 } ]," + ScoreChests));
            GuildHappyShopProxy.Instance.StateChange();
            Assert.True(GameSession.RunUntil(() => GuildHappyShopProxy.Instance.SocietyScore == 340), "no group-buy info");

            GameSession.ClickUpRight("btn_qlg");
            SocietyHappyShopView view = GameSession.Shown<SocietyHappyShopView>();
            Assert.NotNull(view);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("340", texts);
            Assert.Contains("No guild", texts);
            Assert.Equal(2, GuildHappyShopProxy.Instance.FindShopList().Count);
        }

        // Guild create (from the list): the player's diamonds (none) don't pay for a guild, so nothing is sent.
        [Fact]
        public void CreatingAGuildTheRuleCantPayIsRefusedBeforeTheRequest()
        {
            GameSession.Open();
            Load();
            int creates = Sent(Command.REQ_CONSORTIA_CREATE);
            ClickGuildButton();
            Assert.NotNull(GameSession.Shown<GuildListView>());
            GameSession.Click("btn_create");
            Assert.NotNull(GameSession.Shown<WidgetGuildCreate>());
            Assert.True(Player.Host.Type("input_guild_name", "Gamma"));
            GameSession.Click("UIGuildMemberCreateNamePrefabNew(Clone)/btn_create");
            Assert.True(GameSession.Alerted(GuildTextConst.GuildSingleBadgeText6), "no alert that the player can't pay");
            Assert.Equal(creates, Sent(Command.REQ_CONSORTIA_CREATE));
        }

        // A guild's functions need a guild, then the guild level their row of society_level unlocks them at.
        [Fact]
        public void GuildFunctionsNeedAGuildAndItsLevel()
        {
            GameSession.Open();
            Load();
            GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Lottery);
            Assert.True(GameSession.Alerted(GuildTextConst.GuildManagerText1), "no alert that the player has no guild");

            InGuild(1);
            GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Lottery);
            Assert.True(GameSession.Alerted(string.Format(GuildTextConst.GuildManagerText2, 2)), "no alert of the lottery's guild level");
            Assert.Null(GameSession.Active<game.modules.guild.guildLottery.GuildLotteryView>());
        }

        // Guild create: a created guild is loaded (REQ_CONSORTIA_INFO) before the view's callback runs; a refused one
        // loads nothing.
        [Fact]
        public void CreatedGuildIsLoadedAndARefusedOneIsNot()
        {
            GameSession.Open();
            Load();
            GameSession.Reply("RET_CONSORTIA_CREATE", Msg("RetConsortiaCreate", "\"retcode\": 1"));
            int infos = Sent(Command.REQ_CONSORTIA_INFO);
            Await<RetConsortiaCreate>(cb => GuildManager.Instance.ReqGuildCreate(new ReqConsortiaCreate { name = "Gamma" }, cb));
            Assert.Equal(infos, Sent(Command.REQ_CONSORTIA_INFO));
            Assert.False(GuildManager.Instance.HasGuild);

            GameSession.Reply("RET_CONSORTIA_CREATE", Msg("RetConsortiaCreate", "\"retcode\": 0, \"consortia_id\": 42"));
            GameSession.Reply("RET_CONSORTIA_INFO", Msg("RetConsortiaInfo", "\"retcode\": 0, \"id\": 42, \"name\": \"Gamma\", \"level\": 1, \"people_count\": 1"));
            Await<RetConsortiaCreate>(cb => GuildManager.Instance.ReqGuildCreate(new ReqConsortiaCreate { name = "Gamma" }, cb));
            Assert.Equal(infos + 1, Sent(Command.REQ_CONSORTIA_INFO));
            Assert.True(GuildManager.Instance.HasGuild);
            Assert.Equal("Gamma", GuildManager.Instance.Name);
            Assert.Equal(1, GuildManager.Instance.CurrentPeopleCount);
            Assert.Equal(30, GuildManager.Instance.MaxPeopleCount);
        }

        // Contribution: a refused donation changes nothing; an accepted one's totals come from the reply.
        [Fact]
        public void ContributionTotalsComeFromTheReplyAndARefusalKeepsThem()
        {
            GameSession.Open();
            InGuild(3);
            int today = GuildManager.Instance.SelfTodayTotalLiveness, times = GuildManager.Instance.TodayContributeTimes;
            GameSession.Reply("RET_CONSORTIA_CONTRIBUTE", Msg("RetConsortiaContribute", "\"retcode\": 3, \"today_contribute\": 77, \"today_contribute_times\": 2"));
            Await<RetConsortiaContribute>(cb => GuildManager.Instance.ReqGuildContribute(new ReqConsortiaContribute(), cb));
            Assert.Equal(today, GuildManager.Instance.SelfTodayTotalLiveness);
            Assert.Equal(times, GuildManager.Instance.TodayContributeTimes);

            GameSession.Reply("RET_CONSORTIA_CONTRIBUTE", Msg("RetConsortiaContribute", "\"retcode\": 0, \"today_contribute\": 30, \"today_contribute_times\": 1, \"total_contribute\": 130, \"today_exp\": 5, \"total_exp\": 50"));
            Await<RetConsortiaContribute>(cb => GuildManager.Instance.ReqGuildContribute(new ReqConsortiaContribute(), cb));
            Assert.Equal(30, GuildManager.Instance.SelfTodayTotalLiveness);
            Assert.Equal(1, GuildManager.Instance.TodayContributeTimes);
            Assert.Equal(130, GuildManager.Instance.SelfTotalLiveness);
        }

        // Notice board editing: the new notice is kept from the request once the server accepts it.
        [Fact]
        public void ChangedNoticeIsKept()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_CHANGE_NOTICE", Msg("RetConsortiaChangeNotice", "\"retcode\": 0"));
            Await<RetConsortiaChangeNotice>(cb => GuildManager.Instance.ReqChangeGuildNotice(new ReqConsortiaChangeNotice { notice = "meet at nine" }, cb));
            Assert.Equal("meet at nine", GuildManager.Instance.Notice);
        }

        // Treasure hunt: areas whose boss is beaten are unlocked and counted as free or finished.
        [Fact]
        public void TreasureInfoCountsFreeAndFinishedAreas()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_TREASURE_INFO", Msg("RetConsortiaTreasureInfo", "\"retcode\": 0, \"items\": [ { \"area_id\": 1, \"hero_id\": 0, \"boss_hp\": 0 }, { \"area_id\": 2, \"hero_id\": 5, \"boss_hp\": 0, \"left_time\": 0 }, { \"area_id\": 3, \"hero_id\": 0, \"boss_hp\": 100 } ]"));
            Await<RetConsortiaTreasureInfo>(cb => GuildManager.Instance.ReqGuildTreasureInfo(new ReqConsortiaTreasureInfo(), cb));
            Assert.Equal(new[] { 1, 2 }, GuildManager.Instance.UnlockTreasureArea);
            Assert.Equal(1, GuildManager.Instance.FreeTreasureAreaCount);
            Assert.Equal(1, GuildManager.Instance.EndTreasureAreaCount);
            Assert.Contains(5, GuildManager.Instance.IsTreasureHeros);
        }

        // The boss levels of a level-3 guild, two of today's challenges used, as the hall's boss button opens them.
        static GuildBossMainView OpenBossLevels(string fields = "")
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_BOSS_MISSION_INFO", Msg("RetConsortiaBossMissionInfo", "\"retcode\": 0, \"last_pass_mission_id\": 0,"
                + " \"self_left_hp\": 25, \"rival_left_hp\": 40, \"rival_consortia_name\": \"Night Falcons\", \"match_state\": 1, \"challenge_times\": 2" + fields));
            ClickHallButton("btn_boss");
            GuildBossMainView view = GameSession.Shown<GuildBossMainView>();
            Assert.NotNull(view);
            return view;
        }

        // The level cards: the current level's and the next.
        static SingleLevelItem[] Cards(GuildBossMainView view)
        {
            SingleLevelItem[] cards = null;
            Assert.True(GameSession.RunUntil(() => (cards = view.GetComponentsInChildren<SingleLevelItem>(false)).Length == 2), "no card for the level and the next");
            return cards;
        }

        // Boss levels: the hall's boss button opens the boss levels with the current level's boss (society_boss_level),
        // the own and the rival guild's boss HP (of the monster's) and today's challenges; a card a level (the next locked),
        // each with its clear ranking.
        [Fact]
        public void HallButtonOpensTheBossLevels()
        {
            GuildBossMainView view = OpenBossLevels();
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("Night Falcons")), "the rival guild is not shown");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("50%", texts);
            Assert.Contains("80%", texts);
            Assert.Contains(TextCsv.Load(StaticData.GetData<SocietyBossLevelObj>(1).society_boss_name), texts);
            Assert.Equal(2, GuildManager.Instance.BossLevelChallengeTimes);
            SingleLevelItem[] cards = Cards(view);
            Assert.Contains(GuildTextConst.GuildBossText1, GameSession.Texts(cards[1]));

            // A level's rank button: the guilds that cleared it first, and the own guild's place.
            GameSession.Reply("RET_CONSORTIA_BOSS_PASS_RANK_LIST", Msg("RetConsortiaBossPassRankList", "\"items\": ["
                + " { \"id\": 7, \"icon\": 1, \"name\": \"Alpha\", \"rank\": 0 }, { \"id\": 9, \"icon\": 1, \"name\": \"Beta\", \"rank\": 3 } ],"
                + " \"self_item\": { \"id\": 42, \"icon\": 1, \"rank\": 4 }"));
            GameSession.Click(cards[0].transform.Find("Button_ph").gameObject);
            GuildBossBeClearRankView rank = GameSession.Shown<GuildBossBeClearRankView>();
            Assert.NotNull(rank);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(rank).Contains("Beta")), "the clear ranking is not shown");
            Assert.Equal(new[] { "Alpha", "4", "Beta", "5", "Gamma" }, GameSession.Texts(rank).Where(t => t != null && !t.Contains("-")).ToArray());
            DOAUIPanelManager.Instance.CloseAllAlert();

            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.guildSceneView
                && GameSession.Active<GuildSceneView>() != null), "the boss levels did not go back to the hall");
            Player.Host.Wait(60);
        }

        // Boss fight screen: a tap on the current level's card opens it with the boss's introduction and its awards
        // (society_boss_level row 1); society_boss_common's open hours (all day) let the challenge through.
        [Fact]
        public void BossLevelCardOpensTheFightScreen()
        {
            GameSession.Click(Cards(OpenBossLevels())[0].gameObject);
            GuildBossFightView fight = GameSession.Shown<GuildBossFightView>();
            Assert.NotNull(fight);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(fight).Contains(TextCsv.Load("society_boss_introduction_1"))), "the boss's introduction is not shown");
            DOAUIPanelManager.Instance.BackPanel();
            Player.Host.Wait(60);
        }

        // Boss fight after three revives: the card shows the revive boost (society_revert_buff's last entry, as past its
        // end: the second buff it names, 20 %); the fight screen's challenge, accepted (REQ_CONSORTIA_BOSS_MANUAL_BATTLE_START),
        // fights the level's stage (society_boss_level's society_level) against the boss's health left, the heroes with the
        // boost's buffs; the fight's end reports the damage (REQ_CONSORTIA_BOSS_MANUAL_BATTLE_END) and the settlement shows the reply's.
        [Fact]
        public void BossChallengeFightsTheStageAndSettlesTheDamage()
        {
            GuildBossMainView view = OpenBossLevels(", \"reset_times\": 3");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(Cards(view)[0]).Contains(string.Format(GuildTextConst.GuildBossText9, 20))), "the card shows no revive boost");
            GameSession.Reply("RET_CONSORTIA_BOSS_MISSION_DETAIL", Msg("RetConsortiaBossMissionDetail", "\"retcode\": 0, \"boss_left_hp\": 25"));
            GameSession.Reply("RET_CONSORTIA_BOSS_MANUAL_BATTLE_START", Msg("RetConsortiaBossManualBattleStart", "\"retcode\": 0"));
            GameSession.Reply("RET_CONSORTIA_BOSS_MANUAL_BATTLE_END", Msg("RetConsortiaBossBattleResult", "\"retcode\": 0,"
                + " \"result\": { \"hurt_hp\": [ 25 ], \"items\": [ { \"awards\": [ { \"item_id\": 4020201, \"num\": 2 } ] } ] }"));
            GameSession.Click(Cards(view)[0].gameObject);
            Assert.NotNull(GameSession.Shown<GuildBossFightView>());
            int ends = Sent(Command.REQ_CONSORTIA_BOSS_MANUAL_BATTLE_END);

            GameSession.Click("Btn_kstz");
            Assert.True(GameSession.RunUntil(() => game.modules.battle.BattleManager.Instance.battleRoleController?.GetRoleByIndex(6) != null), "no fight");
            Assert.Contains(Enumerable.Range(0, 6).Select(AssemblyCSharp.BattleRoleDataManager.Instance.getRoleData).Where(hero => hero != null)
                .SelectMany(hero => hero.BuffList), buff => buff.buffObj.ID == 9100022);
            Campaign.BattleResultTests.AutoFight();
            GuildBossBattleSettlementView settlement = Campaign.BattleResultTests.ShownAtBattleEnd<GuildBossBattleSettlementView>();
            Assert.NotNull(settlement);
            Assert.Contains("25", GameSession.Texts(settlement));
            Assert.Equal(ends + 1, Sent(Command.REQ_CONSORTIA_BOSS_MANUAL_BATTLE_END));
            GameSession.Click("btn_close");
            Assert.NotNull(GameSession.Shown<GuildBossFightView>());
        }

        // Research: the hall's research button lists the four auras, the treasure aura with its bonus (society_skill
        // row 40001: 50 tenths of a percent).
        [Fact]
        public void ResearchShowsTheTreasureAurasBonus()
        {
            GameSession.Open();
            InGuild(3);
            ClickHallButton("btn_strc");
            game.modules.guild.guildSTRC.GuildSTRCView view = GameSession.Shown<game.modules.guild.guildSTRC.GuildSTRCView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<game.modules.guild.guildSTRC.WidgetSingleGuildSkill>(false).Length == 4), "the auras are not listed");
            Assert.Contains(TextCsv.Load("Guild_skill_desc_4", 5f), GameSession.Texts(view));
        }

        // Members: the hall's hall button opens the guild info on its member tab, a cell a member of the reply's page.
        [Fact]
        public void HallButtonOpensTheMemberList()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_MEMBER_LIST", Msg("RetConsortiaMemberList", "\"retcode\": 0, \"page_nr\": 0, \"total_page\": 1, \"items\": ["
                + " { \"id\": 9001, \"name\": \"Marlow\", \"level\": 30, \"position\": 3, \"total_contribute\": 900 },"
                + " { \"id\": 9002, \"name\": \"Ines\", \"level\": 12, \"position\": 1, \"total_contribute\": 40 } ]"));

            ClickHallButton("btn_hall");
            GuildInfoView view = GameSession.Shown<GuildInfoView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetSingleMBR>(false).Length == 2), "the list shows no cell for each member");
            string[] texts = GameSession.Texts(view);
            Assert.Contains("Marlow", texts);
            Assert.Contains("Ines", texts);
            Assert.Contains(GuildTextConst.GuildCommonUserText1, texts);
            Assert.Contains("900", texts);
        }

        // Impeachment: the hall shows the vote another member called against the leader; a vote for it is sent and kept.
        [Fact]
        public void HallShowsTheImpeachmentVoteAndTakesTheVote()
        {
            GameSession.Open();
            InGuild(3, ", \"impeachment_id\": 9002, \"impeachment_name\": \"Ines\"");
            GameSession.Reply("RET_CONSORTIA_IMPEACHMENT_VOTE", Msg("RetConsortiaImpeachmentVote", "\"retcode\": 0"));
            int votes = Sent(Command.REQ_CONSORTIA_IMPEACHMENT_VOTE);

            ClickGuildButton();
            NodeGuildKickLeader view = GameSession.Shown<NodeGuildKickLeader>();
            Assert.NotNull(view);
            Assert.Contains(TextCsv.Load("Auto_UIGuildMemberImpeachmentPrefab_2", "Marlow", "Ines", "Ines"), GameSession.Texts(view));
            GameSession.Click("btn_suppose");
            Assert.True(GameSession.RunUntil(() => GuildManager.Instance.HasImpeachment), "the vote was not taken");
            Assert.Equal(votes + 1, Sent(Command.REQ_CONSORTIA_IMPEACHMENT_VOTE));
        }

        // Training centre: the hall's training button opens the centre (through its loading screen), a slot a row of
        // society_train with the hero the reply seats there; a seat without a hero counts as empty.
        [Fact]
        public void HallButtonOpensTheTrainingCentre()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_TRAIN_INFO", Msg("RetConsortiaTrainInfo", "\"retcode\": 0, \"items\": ["
                + " { \"id\": 1, \"hero_id\": 1001 }, { \"id\": 2, \"hero_id\": 1002 }, { \"id\": 3, \"hero_id\": 0 } ]"));

            ClickHallButton("btn_train");
            GuildTrainingCenterView view = GameSession.Shown<GuildTrainingCenterView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<WidgetSingleTrainingHero>(false).Length == 2
                && GameSession.Texts(view).Any(t => t.Contains(HeroName(1002)))), "the slots show no seated heroes");
            Assert.Contains(GameSession.Texts(view), t => t.Contains(HeroName(1001)));
            Assert.Equal(new[] { 3 }, GuildManager.Instance.EmptyTrainID);

            // Back to the hall as a person leaves the centre, and the hall settled, before the next test goes on.
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.guildSceneView
                && GameSession.Active<GuildSceneView>() != null), "the centre did not go back to the hall");
            Player.Host.Wait(60);
        }

        static string HeroName(int id)
        {
            return TextCsv.Load(StaticData.GetData<HeroObj>(id).name);
        }

        // Lottery: the amusement hall's lottery opens with the draws left of the guild level's row and the free draws left.
        [Fact]
        public void AmusementHallOpensTheLottery()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_LOTTERY_INFO", Msg("RetConsortiaLotteryInfo", "\"retcode\": 0, \"lottery_times\": 0, \"lottery_prize_times\": 1"));

            ClickHallButton("btn_bar");
            GameSession.Click("Panel_lottery");
            GuildLotteryView view = GameSession.Shown<GuildLotteryView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("3/4")), "the draws left are not shown");
            Assert.Equal("1", view.transform.Find("Panel_mfcycs/Text_free_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(view.transform.Find("Panel_mfcycs").gameObject.activeSelf);
            Assert.Equal(0, GuildManager.Instance.LotteryTimes);
        }

        // Red packets: the amusement hall's red packets open on the guild's packets, with the reply's gold packet.
        [Fact]
        public void AmusementHallOpensTheRedPackets()
        {
            GameSession.Open();
            InGuild(3);
            GameSession.Reply("RET_CONSORTIA_HONGBAO_INFO", Msg("RetConsortiaHongbaoInfo", "\"retcode\": 0, \"grab_times\": 2, \"grab_total_times\": 5, \"gold_hongbao_state\": 1,"
                + " \"consortia_hongbao_info\": [ { \"id\": 1, \"state\": 1, \"res_type\": 1, \"res_num\": 5000, \"hongbao_left\": 3, \"hongbao_total\": 10, \"lucky_name\": \"Ines\" },"
                + " { \"id\": 2, \"state\": 1, \"res_type\": 2, \"res_num\": 300, \"hongbao_left\": 0, \"hongbao_total\": 10, \"lucky_name\": \"Marlow\" } ]"));

            ClickHallButton("btn_bar");
            GameSession.Click("Panel_redpacket");
            GuildPacketMainView view = GameSession.Shown<GuildPacketMainView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains("5000")), "the gold packet is not shown");
            Assert.Contains("Ines", GameSession.Texts(view));
            Assert.Equal(RedPacketStatus.Got, GuildManager.Instance.GuildGoldReadPacketStatus);
            Assert.Equal(2, GuildManager.Instance.LeftGrabRedPacketTimes);
            // The gold packet, already grabbed: its count left, its stamp and no effect; the research packet, not sent,
            // keeps its effect hidden.
            UnityEngine.Transform gold = view.transform.Find("Panel_ghhb/Panel_red_packet_gold");
            Assert.Equal("<color=#58FF59FF>3</color>/10", gold.Find("Text_hb_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal(new[] { true, false, false }, new[] { gold.Find("Image_yqg"), gold.Find("eff"),
                view.transform.Find("Panel_ghhb/Panel_red_packet_research/eff") }.Select(t => t.gameObject.activeSelf).ToArray());
        }

        // A refused impeachment vote leaves the vote open, and a refused red packet info keeps the last counts.
        [Fact]
        public void RefusedVoteAndRedPacketInfoChangeNothing()
        {
            GameSession.Open();
            InGuild(3, ", \"impeachment_id\": 9002");
            GameSession.Reply("RET_CONSORTIA_IMPEACHMENT_VOTE", Msg("RetConsortiaImpeachmentVote", "\"retcode\": 2"));
            Await<RetConsortiaImpeachmentVote>(cb => GuildManager.Instance.ReqGuildImpeachmentVote(new ReqConsortiaImpeachmentVote { agree = true }, cb));
            Assert.False(GuildManager.Instance.HasImpeachment);

            int grabs = GuildManager.Instance.LeftGrabRedPacketTimes;
            GameSession.Reply("RET_CONSORTIA_HONGBAO_INFO", Msg("RetConsortiaHongbaoInfo", "\"retcode\": 1, \"grab_times\": 9"));
            Await<RetConsortiaHongbaoInfo>(cb => GuildManager.Instance.ReqGuildRedPacketInfo(new ReqConsortiaHongbaoInfo(), cb));
            Assert.Equal(grabs, GuildManager.Instance.LeftGrabRedPacketTimes);
        }
    }
}
