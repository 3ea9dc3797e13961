/*
 * Shared base for shop views. RefreshUI refreshes ShopDataManager's needed goods, and Close clears
 * them before the base view closes.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using UnityEngine;

namespace game.modules.Shop
{
	public class ShopViewBase : ViewBase
	{
		public override void Open(PanelModelBase model)
		{
			base.Open(model);
		}

		protected virtual void RefreshUI(ResponseShopItemList shopItemList)
		{
			ShopDataManager.Instance.RefreshNeedGoods();
		}

		public override void Close()
		{
			ShopDataManager.Instance.ClearNeedGoods();
			base.Close();
		}
	}
}
