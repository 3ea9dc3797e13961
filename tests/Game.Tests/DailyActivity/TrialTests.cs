using System.Linq;
using game.common;
using game.modules.battle;
using game.modules.guide;
using game.modules.trial;
using jalvonia.game.common.manager;
using Xunit;

namespace Game.Tests.DailyActivity
{
    /// <summary>
    /// Trial tower in the running game: the main screen's trial button opens the hub on its challenge tab
    /// (daily_show row 3: tower, team dungeon, star-stone tasks, world boss); the tower's card asks for the tower's
    /// main data (REQ_CLIMBINFO) and opens the tower (UITrialMainView) on the floor the reply gives (the floor below
    /// while its income waits), with the player's points summed; its score awards open and close.
    /// </summary>
    [Collection("Game")]
    public class TrialTests
    {
        [Fact]
        public void TrialButtonOpensTheChallengesAndTheTowerCardTheTower()
        {
            GameSession.Open();
            GameSession.Reply("RET_CLIMBINFO", "{ \"type\": \"MsgPb.RetCliMain\", \"fields\": { \"cur_id\": 5, \"finish_all\": false,"
                + " \"last_have_income\": true, \"score\": 10, \"score_day\": 3 } }");
            GameSession.Click("btn_sl_110900");
            UIDailyActivityMainView hub = GameSession.Shown<UIDailyActivityMainView>();
            Assert.NotNull(hub);
            Assert.Contains(TextCsv.Load("Auto_UIEveryDayPrefab_new_3"), GameSession.Texts(hub));
            Assert.Contains(TextCsv.Load("daily_intro_wboss"), GameSession.Texts(hub));

            GameSession.Click("TrialRoot/Card0/Click");
            UITrialMainView tower = GameSession.Shown<UITrialMainView>();
            Assert.NotNull(tower);
            Assert.Contains(Command.REQ_CLIMBINFO, GameSession.Server.Requests);
            Assert.Equal(4, TrialManager.Instance.CurShowTrialId);
            Assert.Equal(13, TrialManager.Instance.PlayerIntegral);
            // The camera flies to the waiting prize; the fly-in ends before the tower may close (the fly-in's root goes with it).
            Assert.True(GameSession.RunUntil(() => UnityEngine.Camera.main.transform.parent == DOALayerManager.Instance.RootContainerLayer.transform),
                "the camera's fly-in did not end");
            // The score awards open from their button and close with their own (the view's Back).
            GameSession.Click("Btn_jl");
            Assert.NotNull(GameSession.Shown<UITrialAwardView>());
            GameSession.Click("btn_close");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<UITrialAwardView>() == null), "the award screen did not close");
        }

        // Floors cleared before (skip_num) at the player's one-key level (vip row 0's tower_level) offer the one-key
        // clear as the tower opens; its confirm asks REQ_CLIM_MULTI_SKIP, and the camera flies from floor 3 to its door
        // (floor 3's tower_camera3) and the tower moves up to the floor the reply gives.
        [Fact]
        public void TheOneKeyClearSkipsToTheFloorAfterTheClearedOnes()
        {
            GameSession.Open();
            GameSession.Reply("RET_CLIMBINFO", "{ \"type\": \"MsgPb.RetCliMain\", \"fields\": { \"cur_id\": 3, \"skip_num\": 4 } }");
            GameSession.Reply("RET_CLIM_MULTI_SKIP", "{ \"type\": \"MsgPb.RetCliMultiSkip\", \"fields\": { \"maininfo\": { \"cur_id\": 5, \"skip_num\": 4 } } }");
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card0/Click");
            UITrialMainView tower = GameSession.Shown<UITrialMainView>();
            Assert.NotNull(tower);
            // The tower's picture guide opens over it until read.
            Assert.True(GameSession.RunUntil(() => UIPictureGuideManager.Instance.IsShowed(2) || Player.Host.FindActive("Button_Know") != null));
            if (Player.Host.FindActive("Button_Know") != null) GameSession.Click("Button_Know");
            Assert.NotNull(GameSession.Shown<UICommonDialog>());
            Assert.Contains(TextCsv.Load("UI_tower_rule_explain11", 5), GameSession.Texts(GameSession.Active<UICommonDialog>()));
            GameSession.Click("btn_confirm");
            Assert.True(GameSession.RunUntil(() => TrialManager.Instance.CurShowTrialId == 5), "the tower did not move up to floor 5");
            Assert.Contains(Command.REQ_CLIM_MULTI_SKIP, GameSession.Server.Requests);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(tower).Contains(TextCsv.Load("UI_tower_observe_level", 5))), "floor 5 is not shown");
            // The new floor's camera fly-in ends (its clip's move1Over): the camera leaves the fly-in's root and taps work again.
            Assert.True(GameSession.RunUntil(() => UnityEngine.Camera.main.transform.parent == DOALayerManager.Instance.RootContainerLayer.transform),
                "the camera's fly-in did not end");
        }

        // A floor's prize waits (last_have_income): the tower opens at floor 3's chest; the player's tap on the chest (the
        // game's SuperRaycast finds its collider) plays its opening, whose end asks for the award (REQ_CLIM_BOX) and shows
        // it; leaving the award panel collects the prize (REQ_CLIM_DROP) and the camera flies on to the door (floor 3's
        // tower_camera3) and the next floor.
        [Fact]
        public void TheFloorPrizeChestShowsItsAwardAndLeavingCollectsIt()
        {
            GameSession.Open();
            GameSession.Reply("RET_CLIMBINFO", "{ \"type\": \"MsgPb.RetCliMain\", \"fields\": { \"cur_id\": 4, \"last_have_income\": true } }");
            GameSession.Reply("RET_CLIM_BOX", "{ \"type\": \"MsgPb.RetCliBox\", \"fields\": { \"award\": [ { \"item_id\": 3, \"num\": 700 } ] } }");
            GameSession.Click("btn_sl_110900");
            GameSession.Click("TrialRoot/Card0/Click");
            Assert.NotNull(GameSession.Shown<UITrialMainView>());
            if (GameSession.RunUntil(() => Player.Host.FindActive("Button_Know") != null)) GameSession.Click("Button_Know");
            UnityEngine.GameObject chest = null;
            Assert.True(GameSession.RunUntil(() => (chest = Player.Host.FindActive("S_Main_Map_DailyHigher_pata_Prize")) != null
                && TrialManager.Instance.StatusType == TrialStatusType.Award), "the prize chest is not shown");
            GameSession.Click(chest);
            UITrialOpenBoxView award = GameSession.Shown<UITrialOpenBoxView>();
            Assert.NotNull(award);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(award).Contains("700")), string.Join(" | ", GameSession.Texts(award)));
            GameSession.Click("Btn_lk");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Contains(Command.REQ_CLIM_DROP) && !chest.activeSelf),
                "the prize was not collected");
            // The tower moves on to floor 4; its camera fly-in ends before the tower may close (the fly-in's root goes with it).
            Assert.True(GameSession.RunUntil(() => TrialManager.Instance.CurShowTrialId == 4
                && UnityEngine.Camera.main.transform.parent == DOALayerManager.Instance.RootContainerLayer.transform),
                "the camera's fly-in did not end on floor 4");
        }

        // The shipped tower (floor 1, its two heroes unhurt): the player's tap on the enemy asks for the floor's difficulties
        // (REQ_CLIM_STAGE) and shows them; the first one's fight loads the battle; won, the game reports it
        // (REQ_CLIM_CHAL_FINISH) and shows the win screen; a tap there asks for the tower again, now on floor 2 with
        // floor 1's prize waiting, and the camera flies from the beaten enemy to the prize (tower_camera2).
        [Fact]
        public void AFloorFoughtFromItsEnemyShowsTheWinAndTheCameraFliesToThePrize()
        {
            GameServer.Server server = GameSession.Open();
            try
            {
                GameSession.Click("btn_sl_110900");
                GameSession.Click("TrialRoot/Card0/Click");
                Assert.NotNull(GameSession.Shown<UITrialMainView>());
                if (GameSession.RunUntil(() => Player.Host.FindActive("Button_Know") != null)) GameSession.Click("Button_Know");
                Assert.True(GameSession.RunUntil(() => TrialManager.Instance.StatusType == TrialStatusType.Enemy), "the enemy takes no tap");
                GameSession.Click(Player.Host.FindActive("EnemyRoot").transform.GetChild(0).gameObject);
                Assert.NotNull(GameSession.Shown<UITrialSelectDiffcultView>());
                Assert.Contains(Command.REQ_CLIM_STAGE, server.Requests);
                GameSession.Click("Panel_up_bg_1/Btn_tiaozhan");
                Assert.NotNull(GameSession.Shown<game.modules.battle.BattleHeadPanelView>());
                Game.Tests.Campaign.BattleResultTests.AutoFight();
                GameSession.Reply("RET_CLIMBINFO", "{ \"type\": \"MsgPb.RetCliMain\", \"fields\": { \"cur_id\": 2, \"last_have_income\": true,"
                    + " \"heros\": [ { \"heroid\": 1001, \"hp_p\": 100 }, { \"heroid\": 1002, \"hp_p\": 100 } ] } }");
                UITrialBattleWinView win = Game.Tests.Campaign.BattleResultTests.ShownAtBattleEnd<UITrialBattleWinView>();
                Assert.NotNull(win);
                Assert.Contains(Command.REQ_CLIM_CHAL_FINISH, server.Requests);
                Assert.True(GameSession.RunUntil(() => win.transform.Find("Text_finish_continue").gameObject.activeSelf), "the win screen takes no tap");
                GameSession.Click(win.gameObject);
                Assert.True(GameSession.RunUntil(() => TrialManager.Instance.StatusType == TrialStatusType.Award
                    && UnityEngine.Camera.main.transform.position == new UnityEngine.Vector3(0f, 2.5f, 16f)), "the camera did not fly to the prize");
            }
            finally
            {
                DOAUIPanelManager.Instance.CloseAllAlert();
                GameSession.ToMainScreen();
            }
        }
    }
}
