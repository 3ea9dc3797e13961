using System.Collections.Generic;
using System.IO;
using game.common;
using game.common.manager;
using jalvonia.game.common.manager;
using NativeSdkStandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests.Platform
{
    /// <summary>
    /// Local push notifications: when the game goes to the background, DOALocalNotification schedules the
    /// notifications of the push_message table that apply (stamina full, while the player's stamina is below the
    /// level's maximum) with the device's notification service; back in front, it clears them.
    /// </summary>
    [Collection("Game")]
    public class LocalNotificationTests
    {
        [Fact]
        public void PauseSchedulesTheTablesNotificationsAndResumeClearsThem()
        {
            GameServer.Server server = GameSession.Open();
            // Stamina below the level's maximum (an earlier test may have left it full).
            int phy = UserManager.Instance.UserInfo.phy;
            server.Push(Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": 30 } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == 30));

            EngineHost.SetPaused(true);
            Dictionary<int, string> scheduled;
            lock (NativeSdk.Notifications) scheduled = new Dictionary<int, string>(NativeSdk.Notifications);
            EngineHost.SetPaused(false);
            server.Push(Command.RET_PHY_CHANGE, "{ \"type\": \"MsgPb.PhyChg\", \"fields\": { \"phy\": " + phy + " } }");
            Assert.True(GameSession.RunUntil(() => UserManager.Instance.UserInfo.phy == phy));

            Assert.Equal(TextCsv.Load("push_stamina_full"), scheduled[4]);
            // Every function is unlocked and the championship and arena reminders are on by default (types 3 and 4).
            Assert.Equal(TextCsv.Load("push_championship"), scheduled[5]);
            Assert.Equal(TextCsv.Load("push_arena"), scheduled[6]);
            lock (NativeSdk.Notifications) Assert.Empty(NativeSdk.Notifications);
        }

        // The points draw (19) ending more than an hour away: the main screen sets its reminder (push_message row 8).
        [Fact]
        public void PointsDrawEndingLaterIsRemindedOnPause()
        {
            GameSession.Open();
            string shipped = File.ReadAllText(Path.Combine(GameServer.Server.DefaultDataDir, "replies", "RET_DYNAMIC_ACTIVITY_LIST.json"));
            try
            {
                GameSession.Reply("RET_DYNAMIC_ACTIVITY_LIST", shipped.Replace("{ \"id\": 19 }, { \"id\": 27, \"endtime\"", "{ \"id\": 19, \"endtime\": 2000000000 }, { \"id\": 27, \"endtime\""));
                OperateActivityManager.Instance.ReqEnableOAList();
                Assert.True(GameSession.RunUntil(() => OperateActivityManager.Instance.GetOAData(MsgPb.DynamicActivityId.DynamicActivity_kp).specialUnit.endtime > 0), "no end time");

                EngineHost.SetPaused(true);
                Dictionary<int, string> scheduled;
                lock (NativeSdk.Notifications) scheduled = new Dictionary<int, string>(NativeSdk.Notifications);
                EngineHost.SetPaused(false);
                Assert.Equal(TextCsv.Load("push_points_draw_end"), scheduled[8]);
            }
            finally
            {
                GameSession.Open();
                OperateActivityManager.Instance.ReqEnableOAList();
                Assert.True(GameSession.RunUntil(() => OperateActivityManager.Instance.GetOAData(MsgPb.DynamicActivityId.DynamicActivity_kp).specialUnit.endtime == 0));
            }
        }
    }
}
