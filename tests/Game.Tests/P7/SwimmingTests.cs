using System.Reflection;
using game.common;
using Game.Tests.P9;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using Xunit;

namespace Game.Tests.P7
{
    /// <summary>
    /// Swimming pool race (part P7): SwimmingManager.OpenSwimmingView asks for the pool (REQ_SWIMMING_POOL_PARTY_INFO);
    /// the reply is kept, its cooldown cleared once the day's swims (common pool_level_time) are used up, and the
    /// pool's start panel opens.
    /// </summary>
    [Collection("Engine")]
    public class SwimmingTests
    {
        const string Pool = "{ \"type\": \"MsgPb.RetSwimmingPoolPartyInfo\", \"fields\": { \"left_cd_sec\": 50, \"join_times\": 3, \"max_score\": 77 } }";

        [Fact]
        public void UsedUpSwimsClearTheCooldownAndThePoolOpens()
        {
            P9Game.Run(new[] { "RET_SWIMMING_POOL_PARTY_INFO", Pool }, new[] { "common", "ID,pool_level_time\n1,3\n" }, server =>
            {
                typeof(UserManager).GetField("_userInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(UserManager.Instance, new MainUserData { charid = 1, level = 30 });
                SwimmingManager swimming = SwimmingManager.Instance;
                swimming.Clear();
                swimming.OpenSwimmingView();
                Assert.True(P9Game.RunUntil(() => swimming.PoolInfo != null), "no pool: " + string.Join(",", server.Requests));
                Assert.Equal(Command.REQ_SWIMMING_POOL_PARTY_INFO, server.Requests[0]);
                Assert.Equal(77, swimming.PoolInfo.max_score);
                Assert.Equal(0, swimming.PoolInfo.left_cd_sec);
                Assert.True(P9Game.RunUntil(() => DOAUIPanelManager.Instance.CurMainOpenPanelVo == ModuleVoAssemble.SwimmingStart),
                    "pool not opened");
            }, "Assets/Prefabs/GUI/UIDailySwimmingPrefabNew.prefab");
        }
    }
}
