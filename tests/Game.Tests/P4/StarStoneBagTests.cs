using System.Linq;
using game.common.info.data;
using game.modules.bianqiang;
using game.modules.hero;
using Xunit;

namespace Game.Tests.P4
{
    /// <summary>
    /// Star stones on heroes (part P4). The player's star-stone bag holds two stones (the login data's stone pack) and
    /// seat 1 (starstone_seat row 1, unlocked by FuncXingYunSlot1) is free on both heroes: the get-stronger advisor
    /// lists the star-stone entry (stronger_hero row 111) with one seat to fill, and its go button opens the
    /// star-stone bag on slot 1, which lists the two stones.
    /// </summary>
    [Collection("Game")]
    public class StarStoneBagTests
    {
        [Fact]
        public void AdvisorsStarStoneEntryOpensTheBagWithItsTwoStones()
        {
            try
            {
                GameSession.Open();
                GameSession.Click("btn_wybq");
                wybqUIItem entry = null;
                Assert.True(GameSession.RunUntil(() => (entry = UnityEngine.Object.FindObjectsOfType<wybqUIItem>().FirstOrDefault(i =>
                    i.gameObject.activeInHierarchy && i.Title.text == "Star stones")) != null), "the advisor lists no star-stone entry");
                Assert.Equal("Star stone seats to fill: 1", entry.Desc.text);
                GameSession.Click(entry.btnGo);
                HeroXingYunBagView bag = GameSession.Shown<HeroXingYunBagView>();
                Assert.NotNull(bag);
                ulong[] stones = null;
                Assert.True(GameSession.RunUntil(() => (stones = bag.GetComponentsInChildren<HeroXingYunBagCell>(false)
                    .Select(c => c.GetContainedObject() as ItemStarStoneData).Where(d => d != null).Select(d => d.uid).OrderBy(u => u).ToArray()).Length == 2),
                    "the bag does not list the two stones");
                Assert.Equal(new ulong[] { 901, 902 }, stones);
            }
            finally
            {
                GameSession.ToMainScreen();
            }
        }
    }
}
