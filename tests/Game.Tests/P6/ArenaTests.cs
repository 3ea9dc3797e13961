using System.Reflection;
using game.common;
using game.modules.arena;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Game.Tests.P9;
using MsgPb;
using Xunit;

namespace Game.Tests.P6
{
    /// <summary>
    /// Arena (part P6): ArenaDataManager.OpenArenaMainView asks for the arena list (REQ_AREA_LIST); the list comes
    /// back as the RET_AREA_LIST push (RegisterServerPush), which keeps the challenges left and the opponents and
    /// opens the arena panel.
    /// </summary>
    [Collection("Engine")]
    public class ArenaTests
    {
        const string AreaList = "{ \"type\": \"MsgPb.RetAreaList\", \"fields\": { \"chg_num_left\": 3, \"chg_cd\": 40, \"buy_num\": 1," +
            " \"area_list\": [ { \"rank\": 5, \"targetId\": 11 }, { \"rank\": 9, \"targetId\": 12 } ] } }";

        [Fact]
        public void ArenaListPushKeepsChallengesAndOpponentsAndOpensTheArena()
        {
            P9Game.Run(new[] { "RET_AREA_LIST", AreaList }, server =>
            {
                ArenaDataManager arena = ArenaDataManager.Instance;
                arena.RegisterServerPush();
                arena.OpenArenaMainView();
                Assert.True(P9Game.RunUntil(() => arena.ArenaData != null && arena.ArenaData.area_list.Count == 2),
                    "no arena list: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_AREA_LIST, server.Requests[0]);
                Assert.Equal(3, arena.ArenaData.chg_num_left);
                Assert.Equal(40, arena.ArenaData.chg_cd);
                Assert.Equal(new ulong[] { 11, 12 }, arena.ArenaData.area_list.ConvertAll(i => i.targetId).ToArray());
                Assert.True(P9Game.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.arenaView));
            }, "Assets/Prefabs/GUI/UIArenaPrefabNew.prefab");
        }

        [Fact]
        public void ChallengeRefusedForNoAttemptsLeftCallsTheViewsCheckAndKeepsTheCount()
        {
            P9Game.Run(new[] { "RET_AREA_LIST", AreaList, "RET_BT_AREA_CODE", "{ \"type\": \"MsgPb.RetBt\", \"fields\": { \"retcode\": 3 } }" }, server =>
            {
                typeof(UserManager).GetField("_userInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(UserManager.Instance, new MainUserData { charid = 1, level = 30 });
                ArenaDataManager arena = ArenaDataManager.Instance;
                arena.RegisterServerPush();
                arena.OpenArenaMainView();
                Assert.True(P9Game.RunUntil(() => arena.ArenaData != null && arena.ArenaData.chg_num_left == 3));
                arena.IsSkipBattle = true;
                bool checkedNum = false;
                arena.FightClick(12, 20, 9, () => checkedNum = true, bt => { });
                Assert.True(P9Game.RunUntil(() => checkedNum), "no attempt check: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_BT_AREA, server.Requests[server.Requests.Length - 1]);
                Assert.Equal(3, arena.ArenaData.chg_num_left);
            }, "Assets/Prefabs/GUI/UIArenaPrefabNew.prefab");
        }
    }
}
