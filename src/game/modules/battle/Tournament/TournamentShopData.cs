/*
 * Wraps one cross-server shop entry for a tournament shop cell. The constructor finds the
 * ShopGroupObj from the entry's id and passes its group_type_id to the base cell. It then looks up
 * the ItemObj with that same group_type_id. The refresh callback is only stored.
 */
using System;
using MsgPb;
using game.modules.Shop;

namespace game.modules.battle.Tournament
{
	public class TournamentShopData : ShopCellBaseData
	{
		public uint position { get; private set; }

		public ShopType shopType { get; private set; }

		public CrossSvrShopItem shopItem { get; private set; }

		public ShopGroupObj shopGroupObj { get; private set; }

		public ItemObj itemObj { get; private set; }

		public Action<ResponseShopItemList> refreshUI { get; private set; }


		public TournamentShopData(ShopType shopType, CrossSvrShopItem shopItem, Action<ResponseShopItemList> refreshUI = null) : base(StaticData.GetData<ShopGroupObj>((int)shopItem.id).group_type_id)
		{
			this.shopType = shopType;
			this.position = shopItem.pos;
			this.shopItem = shopItem;
			this.refreshUI = refreshUI;
			this.shopGroupObj = StaticData.GetData<ShopGroupObj>((int)shopItem.id);
			this.itemObj = StaticData.GetData<ItemObj>(this.shopGroupObj.group_type_id);
		}
	}
}
