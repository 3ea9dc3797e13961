using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using game.common;
using game.modules.DailyActivity;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// Daily activities hub in the running game: the main screen's daily button opens the hub
    /// (UIDailyActivityMainView) with a card for each dungeon of daily_show row 2 that the login's REQ_ACTIVITY_INFO
    /// reply holds (shipped reply: gold 1 try used, exp 2, common's 3 tries each); a card's click opens its dungeon
    /// through DailyActivityManager.OnDailyItemClick, which refuses a dungeon that is shut, cooling down or used up.
    /// </summary>
    [Collection("Game")]
    public class DailyActivityTests
    {
        static UIDailyActivityMainView OpenHub()
        {
            GameSession.Open();
            GameSession.Click("btn_rchd_110901");
            UIDailyActivityMainView hub = GameSession.Shown<UIDailyActivityMainView>();
            Assert.NotNull(hub);
            return hub;
        }

        // A dungeon's card, its start, its first difficulty and the auto fight won, to the grade with its three stars earned.
        static UIAcitvityGradeView FightWon<T>(string card) where T : UnityEngine.Component
        {
            GameSession.Click(card);
            Assert.NotNull(GameSession.Shown<T>());
            GameSession.Click("Btn_kstz");
            Assert.NotNull(GameSession.Shown<UIDailyActivitySelectView>());
            GameSession.Click("Imagel_daily_select/cell");
            Assert.NotNull(GameSession.Shown<game.modules.battle.BattleHeadPanelView>());
            // The enemy's name: custome_level 101's enemy_info, hero 1001's look.
            Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Text_Battle_user2_name")?.GetComponent<UnityEngine.UI.Text>().text
                == TextCsv.Load("hero_name_1001")), "the enemy's name is not shown");
            Game.Tests.Campaign.BattleResultTests.AutoFight();
            UIAcitvityGradeView grade = Game.Tests.Campaign.BattleResultTests.ShownAtBattleEnd<UIAcitvityGradeView>();
            Assert.NotNull(grade);
            Assert.True(new[] { "Text_dc1", "Text_dc2", "Text_dc3" }.All(n => grade.transform.Find(n).gameObject.activeSelf), "the three stars are not earned");
            return grade;
        }

        // The grade takes a tap once its stars are shown and hands over to the dungeon's result, which shows the award: its texts.
        static string[] GradeThenResult<T>(UIAcitvityGradeView grade) where T : UnityEngine.Component
        {
            Assert.True(GameSession.RunUntil(() => grade.transform.Find("Text_finish_continue").gameObject.activeSelf), "the grade takes no tap");
            GameSession.Click(grade.gameObject);
            T result = GameSession.Shown<T>();
            Assert.NotNull(result);
            Assert.Null(GameSession.Active<UIAcitvityGradeView>());
            Assert.True(GameSession.RunUntil(() => result.transform.Find("Content").childCount == 1), "the award is not shown");
            return GameSession.Texts(result);
        }

        [Fact]
        public void DailyButtonOpensTheHubWithACardForEachDungeon()
        {
            UIDailyActivityMainView hub = OpenHub();
            Assert.True(GameSession.RunUntil(() => hub.GetComponentsInChildren<game.modules.dailyactivity.main.DailyMainItem>(false).Length == 5),
                "the hub shows no card for each dungeon");
            string[] texts = GameSession.Texts(hub);
            Assert.Contains(TextCsv.Load("Auto_UIEveryDayPrefab_new_1"), texts);
            Assert.Contains(TextCsv.Load("daily_intro_gold"), texts);
            Assert.Contains(TextCsv.Load("UI_daily_gold_challage1", 2, 3), texts);
            Assert.Contains(TextCsv.Load("UI_daily_gold_challage1", 1, 3), texts);
        }

        // A VIP function of extra goddess tries (vip_counter row 1: one more) raises the goddess card's tries to 4.
        [Fact]
        public void AVipExtraGoddessTryRaisesTheGoddessCardsTries()
        {
            VipObj vip = StaticData.GetList<VipObj>()[0];
            string[] functions = vip.functions;
            vip.functions = functions.Concat(new[] { (int)MsgPb.VipFuncType.VipFuncType_GoddessFightAddCount + "%1" }).ToArray();
            try
            {
                OpenHub();
                Assert.True(GameSession.RunUntil(() => GameSession.Texts(Player.Host.FindActive("ActivityRoot/Card1").transform)
                    .Contains(TextCsv.Load("UI_daily_gold_challage1", 4, 4))), "the goddess card does not count the VIP's extra try");
            }
            finally
            {
                vip.functions = functions;
            }
        }

        [Fact]
        public void GoldCardOpensTheGoldDungeonWithItsLineUp()
        {
            UIDailyActivityMainView hub = OpenHub();
            GameSession.Click("ActivityRoot/Card0/Click");
            UIDailyActivityGoldView gold = GameSession.Shown<UIDailyActivityGoldView>();
            Assert.NotNull(gold);
            Assert.Equal(DailyActivityType.DailyGold, DailyActivityManager.Instance.CurDailyActivityType);
            Assert.True(GameSession.RunUntil(() => gold.GetComponentsInChildren<Assets.Scripts.game.modules.Arena.Rank.UIArenaHeroHead>(false).Length == 6),
                "the line-up's slots are not shown");
            // The gold line-up was asked for (REQ_ACT_FORMATION) and its push, of the asked type, filled it.
            Assert.Contains(Command.REQ_ACT_FORMATION, GameSession.Server.Requests);
            Assert.Equal(3, EmbattleDataManager.Instance.GetPosByHeroId(EmbattleType.ACTIVITYGOLD, 1002));
            Assert.Contains(TextCsv.Load("UI_daily_gold_challage2"), GameSession.Texts(gold));
        }

        [Fact]
        public void GoddessCardOpensTheGoddessBattlefield()
        {
            OpenHub();
            GameSession.Click("ActivityRoot/Card1/Click");
            DailyGodnessView view = GameSession.Shown<DailyGodnessView>();
            Assert.NotNull(view);
            Assert.Equal(DailyActivityType.DailyGodnessFight, DailyActivityManager.Instance.CurDailyActivityType);
            Assert.Contains(TextCsv.Load("Auto_UIDailyGodnessPrefab_1"), GameSession.Texts(view));
        }

        // The battlefield's start offers its difficulties (daily_woman_level); a difficulty asks REQ_BEAUTY_FIGHT_START,
        // and a start the server refuses (its code 4) alerts with that code's tip and loads no battle.
        [Fact]
        public void ARefusedGoddessFightAlertsAndLoadsNoBattle()
        {
            OpenHub();
            GameSession.Reply("RET_BEAUTY_FIGHT_START", "{ \"type\": \"MsgPb.RetBeautyFightStart\", \"fields\": { \"retcode\": 4 } }");
            GameSession.Click("ActivityRoot/Card1/Click");
            Assert.NotNull(GameSession.Shown<DailyGodnessView>());
            GameSession.Click("Btn_kstz");
            Assert.NotNull(GameSession.Shown<UIDailyActivitySelectView>());
            int starts = GameSession.Server.Requests.Count(r => r == Command.REQ_BEAUTY_FIGHT_START);
            GameSession.Click("Imagel_daily_select/cell");
            Assert.True(GameSession.Alerted(TextCsv.Load("Tips_activity_3")), "no alert of the refused start");
            Assert.Equal(starts + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_BEAUTY_FIGHT_START));
            Assert.Equal(1, DailyActivityManager.Instance.CurDiffcultId);
            Assert.Null(GameSession.Active<game.modules.loading.UILoadingView>());
        }

        // A goddess fight won (difficulty 1: level 101's monster, auto fight) with all its HP left earns the three stars of
        // daily_level_list row 2 (10 %, 50 %, 90 % HP) and opens difficulty 2; REQ_BEAUTY_FIGHT_END's award follows the grade
        // panel, which shows the stars one by one and takes a tap only then: the battlefield's result shows the rounds, the
        // HP left and the award.
        [Fact]
        public void AGoddessFightWonShowsItsGradeThenItsResult()
        {
            OpenHub();
            MsgPb.ActivityInfoItem goddess = DailyActivityManager.Instance.ActivityInfoItemList[(int)DailyActivityType.DailyGodnessFight];
            int maxPass = goddess.max_pass_id;
            int[] stars = goddess.star.ToArray();
            GameSession.Reply("RET_BEAUTY_FIGHT_END", "{ \"type\": \"MsgPb.RetBeautyFightEnd\", \"fields\": { \"award\": { \"item_awards\": ["
                + " { \"item_id\": 4020201, \"num\": 2 } ] } } }");
            try
            {
                UIAcitvityGradeView grade = FightWon<DailyGodnessView>("ActivityRoot/Card1/Click");
                Assert.Contains(Command.REQ_BEAUTY_FIGHT_END, GameSession.Server.Requests);
                Assert.Equal(1d, game.modules.battle.BattleManager.Instance.battleView.CurrentMyHp / game.modules.battle.BattleManager.Instance.battleView.User1TotalHp);
                Assert.Equal(3, goddess.star[0]);
                Assert.Equal(maxPass + 1, goddess.max_pass_id);
                Assert.False(grade.transform.Find("Text_finish_continue").gameObject.activeSelf);

                string[] texts = GradeThenResult<game.modules.battle.DailyGodnessResultView>(grade);
                Assert.Contains(TextCsv.Load("daily_result_2", game.modules.battle.BattleManager.Instance.battleProcessController.CurBand), texts);
                Assert.Contains("100%", texts);
            }
            finally
            {
                goddess.star.Clear();
                goddess.star.AddRange(stars);
                goddess.max_pass_id = maxPass;
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        [Fact]
        public void VirtualCardFetchesTheBattlesPoolBeforeItsViewOpens()
        {
            OpenHub();
            // The pool is read as ten tiles (DailyVirtualBattleView.HeroNum): a tile without a hero is 0.
            GameSession.Reply("RET_VR_MAINDATA", "{ \"type\": \"MsgPb.ret_vr_main\", \"fields\": { \"boss\": [ 1002 ], \"teamer\": [ 1001, 1002, 0, 0, 0, 0, 0, 0, 0, 0 ],"
                + " \"chgtimes\": 2, \"max_difficulty\": 4 } }");
            GameSession.Click("ActivityRoot/Card2/Click");
            DailyVirtualBattleView view = GameSession.Shown<DailyVirtualBattleView>();
            Assert.NotNull(view);
            Assert.Contains(Command.REQ_VR_MAINDATA, GameSession.Server.Requests);
            Assert.Equal(4, DailyActivityManager.Instance.virtualData.max_difficulty);
            Assert.Equal(new[] { 1001, 1002, 0, 0, 0, 0, 0, 0, 0, 0 }, DailyActivityManager.Instance.virtualData.teamer.ToArray());
        }

        // A pool led by a hero other than 1001/1002 (1003's fight portrait) fills every tile after it.
        [Fact]
        public void APoolWithHero1003FillsAllItsTiles()
        {
            OpenHub();
            GameSession.Reply("RET_VR_MAINDATA", "{ \"type\": \"MsgPb.ret_vr_main\", \"fields\": { \"boss\": [ 1002 ],"
                + " \"teamer\": [ 1003, 1001, 0, 0, 0, 0, 0, 0, 0, 0 ], \"max_difficulty\": 1 } }");
            try
            {
                GameSession.Click("ActivityRoot/Card2/Click");
                Assert.NotNull(GameSession.Shown<DailyVirtualBattleView>());
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Panel_hero_2") != null && Player.Host.FindActive("Panel_hero_3") == null),
                    "the pool's tiles after hero 1003 are not filled");
                // Random fill puts the pool's two heroes in the line-up, whose six slots outnumber them.
                GameSession.Click("Panel_hero_sj");
                DailyVirtualBattleView view = GameSession.Active<DailyVirtualBattleView>();
                Assert.True(GameSession.RunUntil(() => Slot(view, "Imagel_select_hero_1") && Slot(view, "Imagel_select_hero_2")),
                    "random fill does not fill the line-up from a pool of two");
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }

        // The virtual battle's pool (RET_VR_MAINDATA's teamer, one tile a hero, ten tiles) fills the line-up slot by slot;
        // a start with no hero picked alerts and lists no difficulty; with two picked the start lists daily_virtual_battle's
        // difficulties and a difficulty opens the line-up screen (Embattle) with the picks, named at the fixed quality 25 the
        // view gives them; its back button leaves to the battle's page, whose back button leaves to the hub.
        [Fact]
        public void VirtualPicksFillTheLineUpAndADifficultyOpensItsEmbattle()
        {
            OpenHub();
            string saved = Assets.Scripts.lib.localData.LocalAccountData.GetString(DailyVirtualBattleView.EMBATTLE_VIRTUAL);
            GameSession.Reply("RET_VR_MAINDATA", "{ \"type\": \"MsgPb.ret_vr_main\", \"fields\": { \"boss\": [ 1002 ],"
                + " \"teamer\": [ 1001, 1002, 0, 0, 0, 0, 0, 0, 0, 0 ], \"max_difficulty\": 1 } }");
            try
            {
                // An empty line-up as the page saves it (an empty string would keep the page's last picks).
                Assets.Scripts.lib.localData.LocalAccountData.SetString(DailyVirtualBattleView.EMBATTLE_VIRTUAL, "0$0$0$0$0$0");
                GameSession.Click("ActivityRoot/Card2/Click");
                DailyVirtualBattleView view = GameSession.Shown<DailyVirtualBattleView>();
                Assert.NotNull(view);
                Assert.Null(Player.Host.FindActive("Panel_hero_3"));
                GameSession.Click("Button_tz");
                Assert.True(GameSession.Alerted(TextCsv.Load("Localize_Text_Manual_Replace_32")), "no alert of an empty line-up");
                Assert.Null(GameSession.Active<UIDailyActivitySelectView>());

                GameSession.Click("Panel_hero_1");
                GameSession.Click("Panel_hero_2");
                Assert.True(new[] { 1, 2 }.All(i => Slot(view, "Imagel_select_hero_" + i)) && !Slot(view, "Imagel_select_hero_3") && Slot(view, "Image_jy_hero1"),
                    "the picks and the boss are not in their slots");
                GameSession.Click("Button_tz");
                UIDailyActivitySelectView select = GameSession.Shown<UIDailyActivitySelectView>();
                Assert.NotNull(select);
                Assert.Contains(TextCsv.Load("daily_virtual_difficulty_1"), GameSession.Texts(select));
                GameSession.Click("Imagel_daily_select/cell");
                game.modules.embattle.UIEmbattleView embattle = GameSession.Shown<game.modules.embattle.UIEmbattleView>();
                Assert.NotNull(embattle);
                Assert.True(DOAUIPanelManager.Instance.CurMainOpenPanelVo == jalvonia.game.common.ui.ModuleVoAssemble.Embattle);
                Assert.True(GameSession.RunUntil(() => new[] { "hero_name_1001", "hero_name_1002" }
                    .All(name => GameSession.Texts(embattle).Any(t => t.Contains(TextCsv.Load(name))))), "the picks are not in the line-up");
                Assert.Equal(1, DailyActivityManager.Instance.CurDiffcultId);

                // The back button leaves the line-up to the virtual battle's page, and the page to the daily hub.
                GameSession.Click("btn_black");
                Assert.NotNull(GameSession.Shown<DailyVirtualBattleView>());
                GameSession.Click("btn_black");
                Assert.NotNull(GameSession.Shown<UIDailyActivityMainView>());
                Assert.True(DOAUIPanelManager.Instance.CurMainOpenPanelVo == jalvonia.game.common.ui.ModuleVoAssemble.dailyActivityMain);
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
                Assets.Scripts.lib.localData.LocalAccountData.SetString(DailyVirtualBattleView.EMBATTLE_VIRTUAL, saved);
            }
        }

        // The virtual battle's line-up (Embattle) for its first difficulty, with heroes 1001 and 1002 picked against boss 1002.
        static game.modules.embattle.UIEmbattleView VirtualLineUp()
        {
            OpenHub();
            Assets.Scripts.lib.localData.LocalAccountData.SetString(DailyVirtualBattleView.EMBATTLE_VIRTUAL, "1001$1002$0$0$0$0");
            GameSession.Reply("RET_VR_MAINDATA", "{ \"type\": \"MsgPb.ret_vr_main\", \"fields\": { \"boss\": [ 1002 ],"
                + " \"teamer\": [ 1001, 1002, 0, 0, 0, 0, 0, 0, 0, 0 ], \"max_difficulty\": 1 } }");
            GameSession.Click("ActivityRoot/Card2/Click");
            GameSession.Click("Button_tz");
            GameSession.Click("Imagel_daily_select/cell");
            return GameSession.Shown<game.modules.embattle.UIEmbattleView>();
        }

        // The line-up's fight button starts the virtual battle (REQ_VR_FT_BEGIN); won, REQ_VR_FT_FINISH's award follows the
        // grade (stars by the heroes left, daily_level_list row 3), and the battle's result shows the survivors and the award.
        [Fact]
        public void AVirtualBattleFoughtFromItsLineUpShowsItsResult()
        {
            try
            {
                Assert.NotNull(VirtualLineUp());
                GameSession.Reply("RET_VR_FT_FINISH", "{ \"type\": \"MsgPb.ret_vr_finish\", \"fields\": { \"award\": [ { \"itemid\": 4020201, \"num\": 2 } ] } }");
                GameSession.Click("Fight");
                Assert.Contains(Command.REQ_VR_FT_BEGIN, GameSession.Server.Requests);
                Game.Tests.Campaign.BattleResultTests.AutoFight();
                UIAcitvityGradeView grade = Game.Tests.Campaign.BattleResultTests.ShownAtBattleEnd<UIAcitvityGradeView>();
                Assert.NotNull(grade);
                Assert.Contains("Win with 3 heroes standing", GameSession.Texts(grade));
                Assert.Contains(Command.REQ_VR_FT_FINISH, GameSession.Server.Requests);
                Assert.Contains(TextCsv.Load("daily_result_1", 2), GradeThenResult<UIDailyVirtualResultView>(grade));
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        // A slot of the virtual line-up shows a hero when its head's portrait is on.
        static bool Slot(DailyVirtualBattleView view, string slot)
        {
            Assets.Scripts.game.modules.Arena.Rank.UIArenaHeroHead head = view.GetComponentsInChildren<UnityEngine.Transform>(true)
                .Single(t => t.name == slot).GetComponentInChildren<Assets.Scripts.game.modules.Arena.Rank.UIArenaHeroHead>(true);
            return head.GetComponentsInChildren<UnityEngine.Transform>(true).First(t => t.name == "Image_hero_icon").gameObject.activeSelf;
        }

        [Fact]
        public void DriftCardOpensTheSlideEntrance()
        {
            OpenHub();
            GameSession.Click("ActivityRoot/Card3/Click");
            DailyDriftEntranceView view = GameSession.Shown<DailyDriftEntranceView>();
            Assert.NotNull(view);
            Assert.Equal(DailyActivityType.DailyDrift, DailyActivityManager.Instance.CurDailyActivityType);
            Assert.Contains(TextCsv.Load("Auto_UIDailySlidePrefab_1"), GameSession.Texts(view));
        }

        [Fact]
        public void ExpCardOpensTheExperienceDungeon()
        {
            OpenHub();
            GameSession.Click("ActivityRoot/Card4/Click");
            UIDailyActivityExpView view = GameSession.Shown<UIDailyActivityExpView>();
            Assert.NotNull(view);
            Assert.Equal(DailyActivityType.DailyExp, DailyActivityManager.Instance.CurDailyActivityType);
            Assert.Contains(TextCsv.Load("UI_daily_exp_challage3"), GameSession.Texts(view));
        }

        // A three-star difficulty (the drift's, daily_drift row 1) shows its sweep button in the difficulty list; the
        // sweep asks REQ_ACTIVITY_SAODANG and shows the runs, each with its share of the gold; a sweep refused while
        // the dungeon cools down alerts and shows none.
        [Fact]
        public void AThreeStarDifficultyIsSweptAndASweepWhileCoolingAlerts()
        {
            OpenHub();
            MsgPb.ActivityInfoItem drift = DailyActivityManager.Instance.ActivityInfoItemList[(int)DailyActivityType.DailyDrift];
            drift.star.Add(3);
            try
            {
                GameSession.Reply("RET_ACTIVITY_SAODANG", "{ \"type\": \"MsgPb.retMissAward\", \"fields\": { \"retcode\": 5 } }");
                GameSession.Click("ActivityRoot/Card3/Click");
                Assert.NotNull(GameSession.Shown<DailyDriftEntranceView>());
                if (Player.Host.FindActive("Button_Know") != null) GameSession.Click("Button_Know");
                GameSession.Click("btn_kstz");
                GameSession.Click("Btn_cyan_sd");
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_pool_cd1")), "no alert that the dungeon cools down");
                Assert.Null(GameSession.Active<UIMopUpView>());

                GameSession.Reply("RET_ACTIVITY_SAODANG", "{ \"type\": \"MsgPb.retMissAward\", \"fields\": { \"retcode\": 0, \"complete_num\": 2,"
                    + " \"gold\": 100, \"award\": [ { \"award\": [ { \"itemid\": 3, \"itemnum\": 5 } ] }, { \"award\": [ { \"itemid\": 4020201, \"itemnum\": 1 } ] } ] } }");
                int sweeps = GameSession.Server.Requests.Count(r => r == Command.REQ_ACTIVITY_SAODANG);
                GameSession.Click("Btn_cyan_sd");
                UIMopUpView view = GameSession.Shown<UIMopUpView>();
                Assert.NotNull(view);
                Assert.Equal(sweeps + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_ACTIVITY_SAODANG));
                // A row a run, with no closing row of extra awards; the view offers no second sweep.
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<MopUpItemCell>(false).Length == 2
                    && GameSession.Texts(view).Count(t => t == "x50") == 2 && Player.Host.FindActive("btn_qd") != null), "the sweep's runs are not shown");
                Assert.Null(Player.Host.FindActive("btn_sd2"));
            }
            finally
            {
                drift.star.Clear();
                if (GameSession.Active<UIMopUpView>() != null) GameSession.Click("btn_mopup_close");
            }
        }

        // The sweep-all button shows from level 20 or VIP 3 (common row 1's daily_activity_mopup): below both the hub
        // offers none; at level 20 it asks REQ_ACTIVITY_SAODANG_ALL and shows a row for each dungeon swept, and a
        // sweep-all the server refuses (nothing to sweep) alerts and shows none.
        [Fact]
        public void SweepAllShowsFromLevel20AndSweepsEachDungeon()
        {
            OpenHub();
            Assert.Null(Player.Host.FindActive("Button_yjsd"));
            GameSession.Server.Push(Command.RET_LV_CHANGE, "{ \"type\": \"MsgPb.RoleLvChg\", \"fields\": { \"lv\": 20 } }");
            try
            {
                Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.level == 20));
                GameSession.Reply("RET_ACTIVITY_SAODANG_ALL", "{ \"type\": \"MsgPb.RetActivitySaoDangAll\", \"fields\": { \"retcode\": 1 } }");
                SwitchTabs();
                GameSession.Click("Button_yjsd");
                Assert.True(GameSession.Alerted(TextCsv.Load("UI_Common_Text_248")), "no alert that nothing is left to sweep");
                Assert.Null(GameSession.Active<UIMopUpView>());

                GameSession.Reply("RET_ACTIVITY_SAODANG_ALL", "{ \"type\": \"MsgPb.RetActivitySaoDangAll\", \"fields\": { \"items\": ["
                    + " { \"itemid\": [ 4040001 ], \"count\": [ 100 ], \"type\": 0 }, { \"itemid\": [ 4020201 ], \"count\": [ 1 ], \"type\": 4 } ] } }");
                int sweeps = GameSession.Server.Requests.Count(r => r == Command.REQ_ACTIVITY_SAODANG_ALL);
                GameSession.Click("Button_yjsd");
                UIMopUpView view = GameSession.Shown<UIMopUpView>();
                Assert.NotNull(view);
                Assert.Equal(sweeps + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_ACTIVITY_SAODANG_ALL));
                Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<MopUpItemCell>(false).Length == 2), "a row for each swept dungeon is not shown");
            }
            finally
            {
                if (GameSession.Active<UIMopUpView>() != null) GameSession.Click("btn_mopup_close");
                GameSession.Server.Push(Command.RET_LV_CHANGE, "{ \"type\": \"MsgPb.RoleLvChg\", \"fields\": { \"lv\": 1 } }");
                GameSession.RunUntil(() => UserManager.Instance.UserInfo.level == 1);
                // The level-up to 20 the sweep showed is forgotten: level 1 is the one a level-up counts from, as at login.
                game.modules.upgrade.UpgradeDataManager.Instance.Dispose();
                game.modules.upgrade.UpgradeDataManager.Instance.Setup(1);
                SwitchTabs();
                Assert.Null(Player.Host.FindActive("Button_yjsd"));
            }
        }

        // Below level 20 the sweep-all button shows from VIP 3 (vip rows 0-3): not at VIP 2, at VIP 3 it does.
        [Fact]
        public void SweepAllShowsFromVip3BelowLevel20()
        {
            OpenHub();
            try
            {
                GameSession.SyncVip(2);
                SwitchTabs();
                Assert.Null(Player.Host.FindActive("Button_yjsd"));
                GameSession.SyncVip(3);
                SwitchTabs();
                Assert.True(GameSession.RunUntil(() => Player.Host.FindActive("Button_yjsd") != null), "VIP 3 shows no sweep-all");
            }
            finally
            {
                GameSession.SyncVip(0);
                SwitchTabs();
                Assert.Null(Player.Host.FindActive("Button_yjsd"));
                GameSession.ToMainScreen();
            }
        }

        // The hub redraws its dungeons' tab (and its sweep-all button) when the player comes back to it from another tab.
        static void SwitchTabs()
        {
            GameSession.Click("Panle_btn2");
            GameSession.Click("Panle_btn1");
        }

        // A dungeon the server shuts and one whose tries are used up stay shut with their alert.
        [Fact]
        public void ShutOrUsedUpDungeonsDoNotOpen()
        {
            OpenHub();
            DailyActivityManager daily = DailyActivityManager.Instance;
            MsgPb.ActivityInfoItem gold = daily.ActivityInfoItemList[(int)DailyActivityType.DailyGold];
            int joins = gold.join_times;
            try
            {
                gold.enabled = false;
                daily.OnDailyItemClick(DailyActivityType.DailyGold);
                Assert.True(GameSession.Alerted(TextCsv.Load("level_banner_limited_tips")), "no alert that the dungeon is shut");

                gold.enabled = true;
                gold.join_times = daily.GetActivityLevelTime(DailyActivityType.DailyGold);
                daily.OnDailyItemClick(DailyActivityType.DailyGold);
                Assert.True(GameSession.Alerted(TextCsv.Load("Tips_pool_time1")), "no alert that the tries are used up");
                Assert.Null(GameSession.Active<UIDailyActivityGoldView>());
            }
            finally
            {
                gold.enabled = true;
                gold.join_times = joins;
            }
        }

        // A gold dungeon fight won (difficulty 1 of daily_gold_level: level 101's monster, auto fight) takes all the enemy's
        // HP, the three stars of daily_level_list row 1 (10 %, 50 %, 90 % of it), which REQ_GOLD_ISLAND_END reports and
        // which open difficulty 2; the grade panel takes a tap once its stars are shown and hands the reply's gold and award
        // to the gold result, which shows the damage, its share and the award.
        [Fact]
        public void AGoldFightWonShowsItsGradeThenItsResult()
        {
            OpenHub();
            MsgPb.ActivityInfoItem gold = DailyActivityManager.Instance.ActivityInfoItemList[(int)DailyActivityType.DailyGold];
            int maxPass = gold.max_pass_id;
            int[] stars = gold.star.ToArray();
            GameSession.Reply("RET_GOLD_ISLAND_END", "{ \"type\": \"MsgPb.RetGoldIslandEnd\", \"fields\": { \"gold_num\": 300, \"awards\": { \"item_awards\": ["
                + " { \"item_id\": 4020201, \"num\": 2 } ] } } }");
            try
            {
                UIAcitvityGradeView grade = FightWon<UIDailyActivityGoldView>("ActivityRoot/Card0/Click");
                Assert.Contains(Command.REQ_GOLD_ISLAND_START, GameSession.Server.Requests);
                Assert.Contains(Command.REQ_GOLD_ISLAND_END, GameSession.Server.Requests);
                Assert.Equal(0d, game.modules.battle.BattleManager.Instance.battleView.CurrentEnemyHp);
                int harm = (int)game.modules.battle.BattleManager.Instance.battleView.User2TotalHp;
                Assert.Equal(3, gold.star[0]);
                Assert.Equal(maxPass + 1, gold.max_pass_id);

                string[] texts = GradeThenResult<UIDailyActivityGoldFinishView>(grade);
                Assert.Contains(harm.ToString(), texts);
                Assert.Contains("100%", texts);
                Assert.Contains("300", texts);
            }
            finally
            {
                gold.star.Clear();
                gold.star.AddRange(stars);
                gold.max_pass_id = maxPass;
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }

        // An exp dungeon fight won (difficulty 1 of daily_exp_level: level 101's monster, auto fight) takes all the enemy's
        // HP, the three stars of daily_level_list row 5 (10 %, 50 %, 90 % of it), which REQ_EXP_ACT_FINISH reports; the
        // grade panel takes a tap once its stars are shown and hands the reply's award to the exp result, which shows the
        // damage, its share and the award.
        [Fact]
        public void AnExpFightWonShowsItsGradeThenItsResult()
        {
            OpenHub();
            MsgPb.ActivityInfoItem exp = DailyActivityManager.Instance.ActivityInfoItemList[(int)DailyActivityType.DailyExp];
            int maxPass = exp.max_pass_id;
            int[] stars = exp.star.ToArray();
            GameSession.Reply("RET_EXP_ACT_FINISH", "{ \"type\": \"MsgPb.RetExpActResult\", \"fields\": { \"award\": [ { \"itemid\": 4020201, \"itemnum\": 2 } ] } }");
            try
            {
                UIAcitvityGradeView grade = FightWon<UIDailyActivityExpView>("ActivityRoot/Card4/Click");
                Assert.Contains(Command.REQ_EXP_ACT_BEGIN, GameSession.Server.Requests);
                Assert.Contains(Command.REQ_EXP_ACT_FINISH, GameSession.Server.Requests);
                Assert.Equal(0d, game.modules.battle.BattleManager.Instance.battleView.CurrentEnemyHp);
                int harm = (int)game.modules.battle.BattleManager.Instance.battleView.User2TotalHp;

                string[] texts = GradeThenResult<UIDailyExpResultView>(grade);
                Assert.Contains(harm.ToString(), texts);
                Assert.Contains("100%", texts);
            }
            finally
            {
                exp.star.Clear();
                exp.star.AddRange(stars);
                exp.max_pass_id = maxPass;
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }
    }
}
