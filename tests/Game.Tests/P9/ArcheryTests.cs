using System.Linq;
using game.common;
using game.modules.operateActivity.OAArrow;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Xunit;

namespace Game.Tests.P9
{
    /// <summary>
    /// Archery (part P9): the main screen's btn_sj opens the loading panel, which loads the map, the player, the monsters
    /// and the effects of the activity_arrow_level row, then OAArrowView; the view asks for the round (RET_ARROW_START)
    /// and shows its arrows, score and kills beside the names of the activity_arrow_monster rows.
    /// </summary>
    [Collection("Game")]
    public class ArcheryTests
    {
        static OAArrowView Open(int arrows)
        {
            GameSession.Open();
            GameSession.Reply("RET_ARROW_START", "{ \"type\": \"MsgPb.RetArrowStart\", \"fields\": { \"retcode\": 0, \"data\": { " +
                "\"has_join\": true, \"result\": { \"score\": 120, \"left_arrow_cnt\": " + arrows + ", " +
                "\"kill_cnt\": [ { \"id\": 1, \"count\": 4 }, { \"id\": 2, \"count\": 2 } ] } } } }");
            GameSession.ClickUpRight("btn_sj");
            OAArrowView view = GameSession.Shown<OAArrowView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => GameSession.Texts(view).Contains(arrows.ToString())), "the round was not shown");
            return view;
        }

        [Fact]
        public void ArcheryButtonOpensTheRoundOfTheReply()
        {
            OAArrowView view = Open(35);
            string[] texts = GameSession.Texts(view);
            Assert.Contains("120", texts);   // score
            Assert.Equal(new[] { "Straw target", "Balloon rider" }, new[] { "Text_monster_name_1", "Text_monster_name_2" }
                .Select(n => view.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text));
            Assert.Equal(new[] { "4", "2" }, new[] { "Text_monster_killCount_1", "Text_monster_killCount_2" }
                .Select(n => view.transform.Find(n).GetComponent<UnityEngine.UI.Text>().text));
            Assert.Equal(35, OAArrowManager.Instance.ArrowCount);
        }

        // A shot costs an arrow and is synced with the server; a refused sync ends the round at the main screen.
        [Fact]
        public void ARefusedShotSyncReturnsToTheMainScreen()
        {
            OAArrowView view = Open(7);
            GameSession.Reply("RET_ARROW_ACTION", "{ \"type\": \"MsgPb.RetArrowAction\", \"fields\": { \"retcode\": 2 } }");
            int synced = GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_ACTION);
            OAArrowManager.Instance.UseArrow(1);
            Assert.Equal("6", view.transform.Find("Text_kunai_num").GetComponent<UnityEngine.UI.Text>().text);
            Assert.True(GameSession.RunUntil(() => GameSession.Active<OAArrowView>() == null
                && DOAUIPanelManager.Instance.GetLastPanel() == ModuleVoAssemble.GameMain), "the refused round stayed open");
            Assert.Equal(synced + 1, GameSession.Server.Requests.Count(r => r == Command.REQ_ARROW_ACTION));
        }
    }
}
