/*
 * Plain data carriers for the VIP screens: models passed to Open on the VIP panel and the
 * free-gift popup, and row data for charge, description and privilege item cells.
 */
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules.guild;
using MsgPb;

namespace game.modules.vip
{
    /// <summary>
    /// Vip 界面传递参数类
    /// </summary>
    public class VipDataModel : PanelModelBase
    {
        /// <summary>
        /// Cast to int and used as the starting tab index in UIChargeVipView, where 0 shows
        /// recharge and 1 shows VIP.
        /// </summary>
        public VipViewMenuType MenuType;
        /// <summary>
        /// VIP level preselected on the VIP tab; 0 when the caller gives none.
        /// </summary>
        public int DefaultVipLevel;
        public VipDataModel()
        {
            DefaultVipLevel = 0;
        }
        public VipDataModel(VipViewMenuType type,int defaultVipLevel = 0)
        {
            this.MenuType = type;
            this.DefaultVipLevel = defaultVipLevel;
        }
    }

    /// <summary>
    /// vip 免费物品展示界面参数类
    /// </summary>
    public class VipFreeItemsViewModel: PanelModelBase
    {
        /// <summary>
        /// The gift becomes claimable once the player's VIP level reaches this; it is also sent as
        /// the level in the claim request.
        /// </summary>
        public int VipLevel;
        /// <summary>
        /// Id of the GiftsObj whose items string lists the gift contents.
        /// </summary>
        public int GiftId;
        public VipFreeItemsViewModel() { }
    }



    /// <summary>
    /// 充值 cell 参数类
    /// </summary>
    public class ChargeCellData
    {
        public int PayType;
        public int Diamond;
        public float Rmb; // RMB
        public float trueRmb;
        public int Extra;
        public bool IsRecommend;
        //额外奖励剩余百分据
        public int additionIndex;
        //额外奖励最大百分比
        public int additionMax;
	
        //折扣背景图Icon
        public string iconName;
        //道具序号
        public int ItemIndex;
        public string ProductId;
    }

    public class VipDescCellData
    {
        /// <summary>
        /// Shows or hides the frame image in UIVipDescDataCell.
        /// </summary>
        public bool IsDisplayImage;
        public string DescText;
    }

    /// <summary>
    /// Vip 权利展示界面 : 当前特权达成后赠送的物品数据结构
    /// </summary>
    public class VipItemsCellData
    {
        public int ItemId;
        public int ItemNum;
        public VipItemsCellData(int itemId, int itemNum)
        {
            this.ItemId = itemId;
            this.ItemNum = itemNum;
        }
    }
}
