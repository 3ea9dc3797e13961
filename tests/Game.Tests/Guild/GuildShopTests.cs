using System.Linq;
using game.common;
using game.modules.Shop;
using Xunit;

namespace Game.Tests.Guild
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

        // Guild trade shop: the guild info's exchange page's shop button opens the shop on the trade shop's tab
        // (ShopType_ClubTrade, shop_basic_rule row 12), which asks for its goods and lists them.
        [Fact]
        public void ExchangeShopButtonOpensTheTradeShop()
        {
            GameSession.Open();
            InGuild(3);
            ClickHallButton("btn_hall");
            GameSession.Click("btn_exchange");
            int lists = Sent(Command.REQUEST_SHOP_ITEM_LIST);
            GameSession.Click("Btn_shop");
            ShopBasicView view = GameSession.Shown<ShopBasicView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<ShopItemCell>(false).Length == 3), "the trade shop lists no goods");
            Assert.Equal(lists + 1, Sent(Command.REQUEST_SHOP_ITEM_LIST));
            Assert.Equal((int)MsgPb.ShopType.ShopType_ClubTrade, view.GetComponentInChildren<jalvonia.game.common.ui.tabButton.TabController>().CurrentIndex);
        }

        // Guild war shop: the battle view's shop button opens the shop on the war shop's tab (ShopType_ClubWar, shown only
        // to a guild member), which asks for its goods and lists them; its back button goes back to the battle view.
        [Fact]
        public void BattleShopButtonOpensTheWarShop()
        {
            GameSession.Open();
            InGuild(3, ", \"join_consortia_battle_match\": true");
            GameSession.Reply("RET_CONSORTIA_BATTLE_INFO", Msg("RetConsortiaBattleInfo", "\"retcode\": 0,"
                + " \"battle_position_count\": [ 3, 2, 1 ], \"rival_battle_position_count\": [ 4, 2, 1 ]" + WinTimes));
            ClickHallButton("btn_battle");
            Assert.NotNull(GameSession.Shown<game.modules.guild.guildbattle.UIGuildBattleView>());
            int lists = Sent(Command.REQUEST_SHOP_ITEM_LIST);
            GameSession.Click("btn_sd");
            ShopBasicView view = GameSession.Shown<ShopBasicView>();
            Assert.NotNull(view);
            Assert.True(GameSession.RunUntil(() => view.GetComponentsInChildren<ShopItemCell>(false).Length == 3), "the war shop lists no goods");
            Assert.Equal(lists + 1, Sent(Command.REQUEST_SHOP_ITEM_LIST));
            Assert.Equal((int)MsgPb.ShopType.ShopType_ClubWar, view.GetComponentInChildren<jalvonia.game.common.ui.tabButton.TabController>().CurrentIndex);

            // Back to the battle view, which asks for the battle info again while its reply is still held.
            GameSession.Click("btn_black");
            Assert.True(GameSession.RunUntil(() => GameSession.Active<ShopBasicView>() == null
                && GameSession.Active<game.modules.guild.guildbattle.UIGuildBattleView>() != null), "the shop did not go back to the battle view");
            Player.Host.Wait(60);
        }
    }
}
