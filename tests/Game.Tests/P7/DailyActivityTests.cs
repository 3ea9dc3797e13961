using System.Linq;
using Assets.Scripts.game.modules.DailyActivity;
using game.common;
using Game.Tests.P5;
using Game.Tests.P9;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Daily activities hub (part P7): DailyActivityManager.StartActivity asks for the activities' state
    /// (REQ_ACTIVITY_INFO) and keeps the reply's items by activity type; each activity opens at the level
    /// its system_unlock row gives.
    /// </summary>
    [Collection("Engine")]
    public class DailyActivityTests
    {
        const string Info = "{ \"type\": \"MsgPb.RetActivityInfo\", \"fields\": { \"items\": [" +
            " { \"left_cd_sec\": 0, \"join_times\": 2, \"enabled\": 1 }, { \"left_cd_sec\": 60, \"join_times\": 0, \"enabled\": 1 } ] } }";

        [Fact]
        public void ActivityInfoReplyKeepsEachActivitysJoinsAndCooldown()
        {
            P9Game.Run(new[] { "RET_ACTIVITY_INFO", Info }, server =>
            {
                DailyActivityManager daily = DailyActivityManager.Instance;
                daily.StartActivity();
                Assert.True(P9Game.RunUntil(() => daily.ActivityInfoItemList != null && daily.ActivityInfoItemList.Count == 2),
                    "no activity info: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_ACTIVITY_INFO, server.Requests[0]);
                Assert.Equal(new[] { 2, 0 }, daily.ActivityInfoItemList.Select(i => i.join_times).ToArray());
                Assert.Equal(60, daily.GetActivityInfoByType((int)DailyActivityType.DailyGodnessFight).left_cd_sec);
            });
        }

        [Fact]
        public void EachActivityOpensAtItsSystemUnlockLevel()
        {
            const string Unlock = "ID,system_unlock_observe,system_order,system_priority,system_show_lv,system_unlock_animation,system_icon,system_name,system_name_mylook,system_unlock_lv\n" +
                "11001,,11001,,1,,,a,,1%12\n" +
                "11003,,11003,,1,,,b,,1%18\n" +
                "35101,,35101,,1,,,c,,1%30\n";
            using (new P5Config("system_unlock", Unlock))
            {
                DailyActivityManager daily = DailyActivityManager.Instance;
                Assert.Equal(12, daily.GetDailyOpenLevel(DailyActivityType.DailyGold));
                Assert.Equal(18, daily.GetDailyOpenLevel(DailyActivityType.DailyGodnessFight));
                Assert.Equal(30, daily.GetDailyOpenLevel(DailyActivityType.WorldBoss));
            }
        }

        [Fact]
        public void VirtualBattleFetchesItsMainDataBeforeItsViewOpens()
        {
            P9Game.Run(new[] { "RET_VR_MAINDATA", "{ \"type\": \"MsgPb.ret_vr_main\", \"fields\": { \"chgtimes\": 2, \"max_difficulty\": 4 } }" }, server =>
            {
                DailyActivityManager daily = DailyActivityManager.Instance;
                daily.OpenCurActivityPanel(DailyActivityType.VirtualBattle);
                Assert.True(P9Game.RunUntil(() => daily.virtualData != null && daily.virtualData.max_difficulty == 4),
                    "no virtual battle data: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_VR_MAINDATA, server.Requests[0]);
                Assert.Equal(DailyActivityType.VirtualBattle, daily.CurDailyActivityType);
                Assert.True(P9Game.RunUntil(() => jalvonia.game.common.manager.DOAUIPanelManager.Instance.CurMainOpenPanelVo
                    == jalvonia.game.common.ui.ModuleVoAssemble.dailyVirtualBattleView), "virtual battle not opened");
            }, "Assets/Prefabs/GUI/UIVirtualBattlePrefab.prefab", "Assets/Prefabs/GUI/UIHeroLeverUPPrefab.prefab");
        }
    }
}
