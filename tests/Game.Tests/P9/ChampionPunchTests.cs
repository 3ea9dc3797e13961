using System.Linq;
using game.common;
using game.modules.operateactivity.oachampionpunch;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// Champion punch (part P9): the main screen's btn_gjzq opens the ring (UIOAChampionPunchView), which loads the map
    /// and boxers of its champion_box_common row and then its trial page; the page asks for the rounds left and the
    /// score awards (RET_CHAMPIONBOXINFO), and its start button starts a round (REQ_CHAMPIONBOXSTART).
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
    }
}
