/*
 * Shows one tournament shop offer from a TournamentShopData: item icon, quality-colored name with
 * count, price, remaining buys, sold-out mark and a refresh countdown. SetData clamps the
 * discount, and then RefreshUI draws everything once. Update rewrites the countdown text every
 * frame while the refresh time is still ahead of server time.
 */
using Assets.Scripts.lib.superList;
using game.common;
using game.common.data;
using game.common.info.data;
using game.common.timer;
using game.common.ui;
using game.modules.battle.tournament.view;
using game.modules.Shop;
using MsgPb;
using UnityEngine;

namespace game.modules.battle.Tournament.element
{
    //商店子项
    public class UITournamentShopItemCell : SuperListCell
    {
        //物品
        [UIChild("Panel_shop_goods")]
        private UIItem _uiItem;
        //物品对应的名称
        [UIChild("Text_shop_item_desc")]
        private UnityEngine.UI.Text _itemNameNum;
        //支付类型名称
        [UIChild("Panel_shop_item_currency_layout")]
        private ShopGoodsPrice _itemPrice;
        //售罄标记
        [UIChild("Image_hfz")]
        private GameObject Image_hfz;
        
        //hfz_sy 还剩余次数TextBox
        [UIChild("Text_shop_cishu")]
        private UnityEngine.UI.Text Text_shop_cishu;
        //刷新倒计时
        [UIChild("Text_shop_cd")]
        private UnityEngine.UI.Text Text_shop_cd;
        /// <summary>
        /// Set by SetData and read by Update every frame.
        /// </summary>
        TournamentShopData m_cellData;
        public UITournamentShopItemCell()
        {

        }
        private void Awake()
        {
            this.InitAllChildren();
        }
        public override bool SetData(object _data)
        {
            m_cellData = _data as TournamentShopData;
            //客户端 服务器下发的数据进行显示
            m_cellData.shopItem.off_sale = (uint)Mathf.Clamp((float)m_cellData.shopItem.off_sale, 0, 100);

            RefreshUI();
            return base.SetData(_data);
        }

        void Update() {
            //刷新cd
            if ((long)m_cellData.shopItem.refresh_timestamp > ServerTime.Instance.GetTime())
            {
                // The countdown is the seconds left modulo item_cd. For example, 5000 seconds left
                // with an item_cd of 3600 shows 1400 seconds as HH:MM:SS.
                long time = ((long)m_cellData.shopItem.refresh_timestamp - ServerTime.Instance.GetTime()) % (long)m_cellData.shopItem.item_cd;
                Text_shop_cd.text = TimeUtils.SecondsToHHMMSS(time);
            }
        }

        private void RefreshUI() {
            //剩余购买次数
            Text_shop_cishu.text = TextCsv.Load("UI_room_14", (m_cellData.shopItem.total_buy_cnt - m_cellData.shopItem.cur_buy_cnt), m_cellData.shopItem.total_buy_cnt);
            string itemNameNum = TextCsv.Load(m_cellData.itemObj.item_name) + "X" + m_cellData.shopItem.count.ToString();
            //颜色
            _itemNameNum.text = UICommonString.GetTextWithQualityColor((ItemQualityType)m_cellData.itemObj.item_frame, itemNameNum);

            bool isCrossSerClass = m_cellData.shopType == ShopType.ShopType_CrossServer;
            _itemPrice.SetPrice(m_cellData.shopGroupObj, m_cellData.shopItem, isCrossSerClass);
            ItemData itemInfo = new ItemData(m_cellData.itemObj.ID, 0);
            _uiItem.SetItemInfo(itemInfo);

            // The sold-out mark shows only when the current buy count equals the total.
            Image_hfz.SetActive(m_cellData.shopItem.cur_buy_cnt == m_cellData.shopItem.total_buy_cnt);

            //显示CD
            Text_shop_cd.gameObject.SetActive((long)m_cellData.shopItem.refresh_timestamp > ServerTime.Instance.GetTime());
            // Visibility is decided only here; Update only rewrites the text.
            if (Text_shop_cd.gameObject.activeSelf)
            {
                long time = ((long)m_cellData.shopItem.refresh_timestamp - ServerTime.Instance.GetTime()) % (long)m_cellData.shopItem.item_cd;
                Text_shop_cd.text = TimeUtils.SecondsToHHMMSS(time);
            }
        }
    }
}
