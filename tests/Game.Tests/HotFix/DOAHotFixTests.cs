/*
 * Runs the hot fix against a freshly reset engine, with its persistent paths in a new temporary
 * folder, and checks that Init's callback fires.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests.HotFix
{
    [Collection("Engine")]
    public class DOAHotFixTests
    {
        [Fact]
        public void InitRunsTheShippedHotFixAndCallsBack()
        {
            EngineHost.Reset();
            string root = AppContext.BaseDirectory;
            string persistent = Path.Combine(Path.GetTempPath(), "hotfix-test-" + Guid.NewGuid().ToString("N"));
            EngineHost.SetPaths(Path.Combine(root, "Data"), Path.Combine(root, "StreamingAssets"), persistent, persistent);

            bool completed = false;
            DOAHotFix.Instance.Init(() => completed = true);
            // Pumps at most 100 frames, stopping as soon as the callback has run.
            for (int i = 0; i < 100 && !completed; i++)
                EngineHost.RunFrame();

            Assert.True(completed);
        }
    }
}
