using System.Linq;
using game.common;
using game.modules.Shop;
using Xunit;

namespace Game.Tests.P8
{
    public partial class GuildManagerTests
    {
        // Guild shop: the hall's shop button opens the shop on the guild shop's tab (ShopType_Club, shown only to a
        // guild member), which asks for its goods and lists them.
        [Fact]
        public void HallButtonOpensTheGuildShop()
        {
            GameSession.Open();
            InGuild(3);
            int lists = Sent(Command.REQUEST_SHOP_ITEM_LIST);
            ClickHallButton("btn_shop");
            ShopBasicView view = GameSession.Shown<ShopBasicView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<ShopItemCell>(false).Length == 3), "the guild shop lists no goods");
            Assert.Equal(lists + 1, Sent(Command.REQUEST_SHOP_ITEM_LIST));
            Assert.True(view.GetComponentsInChildren<jalvonia.game.common.ui.tabButton.TabButton>(false).Any(t => t.Index == (int)MsgPb.ShopType.ShopType_Club),
                "no guild shop tab");
        }
    }
}
