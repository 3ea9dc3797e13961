using System.Collections.Generic;
using NativeSdkStandIn;
using UnityEngine;
using Xunit;

namespace Game.Tests.P2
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
            GameSession.Open();

            EngineHost.SetPaused(true);
            Dictionary<int, string> scheduled;
            lock (NativeSdk.Notifications) scheduled = new Dictionary<int, string>(NativeSdk.Notifications);
            EngineHost.SetPaused(false);

            Assert.Equal(TextCsv.Load("push_stamina_full"), scheduled[4]);
            lock (NativeSdk.Notifications) Assert.Empty(NativeSdk.Notifications);
        }
    }
}
