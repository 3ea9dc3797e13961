/*
 * Checks SuperTween against the engine host's fixed frame clock. The constructor resets the
 * engine, sets each frame to 0.1 s and removes all tweens, so each test starts with no tweens and
 * counts time in frames.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using Xunit;

namespace Game.Tests.Framework
{
    [Collection("Engine")]
    public class SuperTweenTests
    {
        public SuperTweenTests()
        {
            EngineHost.Reset();
            // At 0.1 s a frame, a 1 s tween ends after about 10 frames, and a 0.55 s delay falls
            // between frame 5 and frame 7.
            EngineHost.FrameDelta = 0.1f;
            SuperTween.Instance.RemoveAll(false);
        }

        [Fact]
        public void TweenMovesWithTheFrameClockAndEndsOnItsEndValue()
        {
            var values = new List<float>();
            int ends = 0;
            int delayed = 0;
            SuperTween.Instance.To(0, 10, 1f, v => values.Add(v), () => ends++);
            SuperTween.Instance.DelayCall(0.55f, () => delayed++);

            EngineHost.RunFrames(5);
            Assert.Equal(0, ends);
            Assert.Equal(0, delayed);
            // After 5 frames (0.5 s) of a 0 to 10 tween the value is near 5, and any value from 3
            // to 6 is accepted.
            Assert.InRange(values[values.Count - 1], 3f, 6f);

            EngineHost.RunFrames(2);
            // At 7 frames (0.7 s) the 0.55 s delay has fired exactly once.
            Assert.Equal(1, delayed);

            EngineHost.RunFrames(6);
            Assert.Equal(1, ends);
            // After 13 frames (1.3 s) the end callback has run once, and the last value is exactly
            // 10.
            Assert.Equal(10f, values[values.Count - 1]);
            for (int i = 1; i < values.Count; i++)
            {
                // Each reported value must be strictly larger than the one before.
                Assert.True(values[i] > values[i - 1]);
            }
        }

        [Fact]
        public void RemovedTweensStopAndRemoveToEndFinishesThem()
        {
            float removedValue = -1, taggedValue = -1, otherValue = -1, finishedValue = -1;
            int removedEnds = 0, taggedEnds = 0, finishedEnds = 0;
            int removed = SuperTween.Instance.To(0, 1, 1f, v => removedValue = v, () => removedEnds++);
            int tagged = SuperTween.Instance.To(0, 1, 1f, v => taggedValue = v, () => taggedEnds++);
            SuperTween.Instance.SetTag(tagged, "group");
            SuperTween.Instance.To(0, 1, 1f, v => otherValue = v, null);
            int finished = SuperTween.Instance.To(0, 5, 1f, v => finishedValue = v, () => finishedEnds++);
            // Ids returned by To are positive and differ from each other.
            Assert.True(removed > 0 && removed != tagged);

            EngineHost.RunFrames(2);
            SuperTween.Instance.Remove(removed);
            SuperTween.Instance.RemoveWithTag("group");
            SuperTween.Instance.RemoveToEnd(finished);
            float removedAt = removedValue, taggedAt = taggedValue;
            // RemoveToEnd sets the end value 5 and calls the end callback at once, before another
            // frame runs.
            Assert.Equal(5f, finishedValue);
            Assert.Equal(1, finishedEnds);

            EngineHost.RunFrames(12);
            // Values read right after removal stay the same through 12 more frames, and neither
            // removed tween calls its end callback.
            Assert.Equal(removedAt, removedValue);
            Assert.Equal(taggedAt, taggedValue);
            Assert.Equal(0, removedEnds);
            Assert.Equal(0, taggedEnds);
            Assert.Equal(1, finishedEnds);
            // The tween left untouched still reaches its end value of 1.
            Assert.Equal(1f, otherValue);
        }
    }
}
