using System.Linq;
using game.common;
using game.modules.operateactivity.oachampionpunch;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.OperateActivity
{
    /// <summary>
    /// Champion punch: the main screen's btn_gjzq opens the ring (UIOAChampionPunchView), which loads the map
    /// and boxers of its champion_box_common row and then its trial page; the page asks for the rounds left and the
    /// score awards (RET_CHAMPIONBOXINFO), and its start button starts a round (REQ_CHAMPIONBOXSTART), where a swipe punches
    /// down a boxer in reach (REQ_CHAMPIONBOXKILLMONSTER).
    /// </summary>
    [Collection("Game")]
    public class ChampionPunchTests
    {
        // The ring's and the trial page's scripts are internal to the game: found by their type's name.
        static Component Shown(string type)
        {
            return EngineHost.AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Component>())
                .FirstOrDefault(c => c.GetType().Name == type);
        }

        static Component Trial()
        {
            return Shown("UIOAChampionPunchTrialView");
        }

        static Component Open(int rounds)
        {
            GameSession.Open();
            GameSession.Reply("RET_CHAMPIONBOXINFO", "{ \"type\": \"MsgPb.RetChampionBoxInfo\", \"fields\": { \"retcode\": 0, " +
                "\"curCanBattleCnt\": " + rounds + ", \"refreshCd\": 3600, \"refreshTimeStamp\": ${now_sec}, \"score\": 150, \"gold\": 300, \"diamond\": 12, " +
                "\"awardInfo\": [ { \"score\": 100, \"retAward\": [ { \"itemid\": 1, \"num\": 500 } ] }, " +
                "{ \"score\": 300, \"retAward\": [ { \"itemid\": 2, \"num\": 20 } ] } ] } }");
            GameSession.ClickUpRight("btn_gjzq");
            Assert.True(GameSession.RunUntil(() => Shown("UIOAChampionPunchView") != null), "the ring was not shown");
            Component trial = null;
            Assert.True(GameSession.RunUntil(() => (trial = Trial()) != null), "the trial page was not shown");
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(trial).Contains(rounds + "/3")), "the rounds left were not shown");
            return trial;
        }

        static string Text(Component view, string name)
        {
            return view.GetComponentsInChildren<Text>(true).First(t => t.name == name).text;
        }

        [Fact]
        public void PunchButtonOpensTheRingAndStartsARound()
        {
            Open(2);
            Assert.Equal(300, UIOAChampionPunchManager.Instance.GoldAward);
            int started = GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXSTART);
            GameSession.Click("Button_ksxl");
            Assert.True(GameSession.RunUntil(() => Trial() == null), "the round did not start");
            Assert.Equal(started + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXSTART));
            Component ring = Shown("UIOAChampionPunchView");
            string[] texts = GameSession.Texts(ring);
            Assert.Contains("150", texts);   // the score so far
            Assert.Contains("300", texts);   // gold won, and the second score award
            Assert.Contains("12", texts);    // diamonds won
            Assert.Contains("100", texts);   // the first score award

            // A boxer walks in from below (bornPos 1); a swipe down once it is in reach (max_attack_space) asks for the kill.
            GameSession.Server.Push(Command.RET_CHAMPIONBOXGENMONSTER, "{ \"type\": \"MsgPb.RetChampionBoxGenMonster\", \"fields\": "
                + "{ \"monsterInfo\": { \"id\": 7, \"bornPos\": 1, \"speed\": 1 } } }");
            UIOAChampionPunchManager punch = UIOAChampionPunchManager.Instance;
            Assert.True(GameSession.RunUntil(() => punch.GetEnemyInfo(1) != null && Vector3.Distance(punch.MainCharaTrans.localPosition,
                punch.GetEnemyInfo(1).ModelTrans.localPosition) < punch.ChampionBoxCommon.max_attack_space), "no boxer came in reach");
            int kills = GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXKILLMONSTER);
            Assert.True(GameSession.RunUntil(() => Player.Host.Drag(Player.Host.FindActive("Click_mask"), new Vector2(0f, -100f))), "the swipe reached nothing");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXKILLMONSTER) > kills), "the swipe sent no kill");
        }

        // Rules the ring rests on: with no rounds left the start button is shut; a refused start keeps the trial page.
        [Fact]
        public void NoRoundsLeftShutsTheStartAndARefusedStartKeepsTheTrialPage()
        {
            Component trial = Open(0);
            Assert.False(trial.transform.Find("Button_ksxl").GetComponent<Button>().interactable);

            trial = Open(1);
            Assert.True(trial.transform.Find("Button_ksxl").GetComponent<Button>().interactable);
            GameSession.Reply("RET_CHAMPIONBOXSTART", "{ \"type\": \"MsgPb.RetChampionBoxStart\", \"fields\": { \"retcode\": 3 } }");
            int started = GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXSTART);
            GameSession.Click("Button_ksxl");
            Assert.True(GameSession.RunUntil(() => GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXSTART) > started), "no start was asked for");
            Player.Host.Wait(30);
            Assert.NotNull(Trial());
        }

        static void StartRound()
        {
            Open(2);
            GameSession.Click("Button_ksxl");
            Assert.True(GameSession.RunUntil(() => Trial() == null), "the round did not start");
        }

        static Component Over(int overFlag)
        {
            GameSession.Server.Push(Command.RET_AUTOCHAMPIONBOXOVER, "{ \"type\": \"MsgPb.RetChampionBoxOver\", \"fields\": { \"overFlag\": " + overFlag + " } }");
            Component result = null;
            Assert.True(GameSession.RunUntil(() => (result = Shown("UIOAChampionPunchResultView")) != null), "no result was shown");
            return result;
        }

        // A round's end pushed by the server shows the win panel (overFlag 0) or the fail panel, with the score the
        // round added (the big skill's 260 over the 150 before); a tap on the result goes back to the trial page.
        [Fact]
        public void ARoundsEndShowsTheWinOrFailPanelWithTheRoundsScore()
        {
            StartRound();
            GameSession.Server.Push(Command.RET_CHAMPIONBOXBIGSKILL, "{ \"type\": \"MsgPb.RetChampionBoxBigSkill\", \"fields\": { \"retcode\": 0, \"score\": 260, \"gold\": 300, \"diamond\": 12 } }");
            Assert.True(GameSession.RunUntil(() => UIOAChampionPunchManager.Instance.CurrentScore == 260), "the skill's score was not taken");
            Component result = Over(0);
            Assert.True(result.transform.Find("Panel_wmgj").gameObject.activeSelf);
            Assert.False(result.transform.Find("Panel_slsb").gameObject.activeSelf);
            Assert.Equal("110", Text(result, "Text_jf_gj_num"));
            GameSession.Click("Image_bg");
            Assert.True(GameSession.RunUntil(() => Trial() != null), "the trial page was not shown again");

            StartRound();
            result = Over(1);
            Assert.True(result.transform.Find("Panel_slsb").gameObject.activeSelf);
            Assert.False(result.transform.Find("Panel_wmgj").gameObject.activeSelf);
            Assert.Equal("0", Text(result, "Text_jf_sb_num"));
            GameSession.Click("Image_bg");
            Assert.True(GameSession.RunUntil(() => Trial() != null), "the trial page was not shown again");
        }

        // Leaving a round asks first: cancel keeps the round, confirm asks the server to end it and goes to the main screen.
        [Fact]
        public void LeavingARoundAsksFirst()
        {
            StartRound();
            int ended = GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXOVER);
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.Back2Panel();   // the back button's call
            GameSession.Click("Btn_cancel");
            Assert.True(GameSession.RunUntil(() => Shown("UIOAChampionPunchTipsView") == null), "the tips stayed open");
            Assert.NotNull(Shown("UIOAChampionPunchView"));

            jalvonia.game.common.manager.DOAUIPanelManager.Instance.Back2Panel();
            GameSession.Click("Btn_confirm");
            Assert.True(GameSession.RunUntil(() => jalvonia.game.common.manager.DOAUIPanelManager.Instance.CurMainOpenPanelVo
                == jalvonia.game.common.ui.ModuleVoAssemble.GameMain), "the round was not left");
            Assert.Equal(ended + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_CHAMPIONBOXOVER));
        }
    }
}
