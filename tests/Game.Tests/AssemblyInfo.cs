using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The engine stand-in and the game's singletons keep their state in statics: tests run one at a time, and the tests
// of the game as the player runs it (collection "Game", GameSession: started once from ShellRoot) run first in a
// fresh process, then "Game Reconnect" (it drops the connection), then the tests that reset the engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Game.Tests.StartFirstOrderer", "Game.Tests")]

namespace Game.Tests
{
    public class StartFirstOrderer : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Game" ? 0 : c.DisplayName == "Game Reconnect" ? 1 : 2).ThenBy(c => c.DisplayName);
        }
    }
}
