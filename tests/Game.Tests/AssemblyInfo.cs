using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The engine stand-in and the game's singletons keep their state in statics: tests run one at a time, and the start
// test, which runs the whole chain from ShellRoot, runs first in a fresh process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Game.Tests.StartFirstOrderer", "Game.Tests")]

namespace Game.Tests
{
    public class StartFirstOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Start" ? 0 : 1).ThenBy(c => c.DisplayName);
        }
    }
}
