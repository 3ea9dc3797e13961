using System.Linq;
using game.modules.bag;
using Xunit;

namespace Game.Tests.P10
{
    /// <summary>
    /// Bag (part P10): the user's data carries two items (RET_USERINFO's packinfo); the main screen's bag button opens
    /// the bag (WrapView(JBag) -> UIBagView), which lists them on its first tab, the page padded with empty slots and
    /// the first item selected.
    /// </summary>
    [Collection("Game")]
    public class BagTests
    {
        [Fact]
        public void BagButtonOpensTheBagListingItsItems()
        {
            GameSession.Open();

            GameSession.Click("sub_btn_bb_110600");
            UIBagView view = GameSession.Shown<UIBagView>();
            Assert.NotNull(view);
            UIBagItemContainer[] cells = null;
            Assert.True(GameSession.RunUntil(() => (cells = view.GetComponentsInChildren<UIBagItemContainer>(false)).Length == 20),
                "the bag shows no page of slots");
            int[] shown = cells.Select(c => ((UIBagItemData)c.GetContainedObject()).ItemData)
                .TakeWhile(d => d != null).Select(d => d.itemObj.ID).OrderBy(id => id).ToArray();
            Assert.Equal(new[] { 3, 4020201 }, shown);
            Assert.True(cells[0].selected);
        }
    }
}
