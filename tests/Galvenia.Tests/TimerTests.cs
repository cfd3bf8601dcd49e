/*
 * Runs TimerMgr on EngineLoop's frames; each test resets the loop and adds a fresh manager, so
 * calls and timer counts start from zero. The assembly-wide attribute turns off parallel test
 * runs, so the shared loop and singletons serve one test at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Galvenia.Tests
{
    /// <summary>TimerMgr as a component run by the engine stand-in's frames.</summary>
    public class TimerTests
    {
        [Fact]
        public void TimerRemovedByItsOwnCallbackStops()
        {
            EngineLoop.Reset();
            var timers = new GameObject("TimerMgr").AddComponent<TimerMgr>();
            int calls = 0;
            int id = 0;
            // id is assigned before any frame runs, so the callback removes its own timer rather
            // than id 0.
            id = timers.AddTimer(() => { calls++; timers.RemoveTimer(id); return true; });
            EngineLoop.RunFrames(5);

            Assert.Equal(1, calls);
            Assert.Equal(0, timers.TimerCount);
        }

        [Fact]
        public void RepeatingTimerFiresOncePerIntervalUntilItsDuration()
        {
            EngineLoop.Reset();
            var timers = new GameObject("TimerMgr").AddComponent<TimerMgr>();
            int calls = 0;
            // Starting at 0 with an interval of 1 and a duration of 3.5, the firings at 0, 1, 2
            // and 3 fall inside the duration, giving four calls before the timer is removed.
            timers.AddTimer(() => { calls++; return true; }, 0f, 1f, 3.5f);
            EngineLoop.RunFrames(150);

            Assert.Equal(4, calls);
            Assert.Equal(0, timers.TimerCount);
        }
    }
}
