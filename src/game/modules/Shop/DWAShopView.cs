/*
 * Displays the sky-ladder shop as an alert panel whose cells are built from local shop
 * configuration tables. Awake caches the basic rule object and config grid for ShopType_SkyLadder.
 * Each Open sends an item list request, then rebuilds one cell per grid entry and hands the cells
 * to the SuperList. The arrows page the list six cells at a time, and the scroll listener shows or
 * hides them by horizontal position once there are more than six entries. Close releases the
 * resource part.
 */
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;
using game.common.manager;
using MsgPb;
using Assets.Scripts.lib.superList;
using System;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui.model;
using game.modules.share;
using UnityEngine.UI;
using DG.Tweening;

namespace game.modules.Shop
{
    /// <summary>
    /// 迪威安商店View
    /// </summary>
    public class DWAShopView : ShopViewBase
    {
        private ShopBasicRuleObj m_shopBasicRuleObj;
        private List<ShopItemCellData> m_shopItemCellData;
        private List<ShopConfigGrid> m_shopConfigGrid;

        private ShopType m_shopType = ShopType.ShopType_SkyLadder;

        [UIChild("Btn_close")]
        private GameObject m_close;
        [UIChild("Image_empty")]
        private GameObject m_empty;
        [UIChild("Panel_shop_resource_part")]
        private ShopResourcePart m_resourcePart;
        [UIChild("Panel_dwa_shop_superList")]
        private SuperList m_superList;
        [UIChild("Panel_dwa_shop_superList")]
        private SuperScrollRect m_superScrollRect;
        [UIChild("Image_arrow_left")]
        private GameObject m_arrowLeft;
        [UIChild("Image_arrow_right")]
        private GameObject m_arrowRight;

        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            PointerClickComponent.Get(m_arrowLeft).OnClick = OnLeftArrowClicked;
            PointerClickComponent.Get(m_arrowRight).OnClick = OnRightArrowClicked;

            PointerClickComponent.Get(m_empty).OnClick = OnClickClose;
            PointerClickComponent.Get(m_close).OnClick = OnClickClose;
            // These tables are read once in Awake, so every later RefreshUI reuses the same rule
            // object and grid list.
            m_shopBasicRuleObj = ShopDataManager.Instance.ShopBasicRuleObjDic[(int)m_shopType];
            m_shopItemCellData = new List<ShopItemCellData>();
            m_shopConfigGrid = ShopDataManager.Instance.GetShopConfigGrid(m_shopType);

            m_superScrollRect.onValueChanged.AddListener(OnScroll);
        }



        /// <summary>
        /// Arrow visibility only changes when there are more than six grid entries, because with
        /// six or fewer RefreshUI has already hidden both arrows. Below 0.01 counts as the left end
        /// (right arrow only) and above 0.99 as the right end (left arrow only), so for example 0.5
        /// shows both.
        /// </summary>
        private void OnScroll(Vector2 v)
        {
            if (m_shopConfigGrid != null)
            {
                if (m_shopConfigGrid.Count > 6)
                {
                    float height = m_superScrollRect.horizontalNormalizedPosition;
                    if (height < 0.01f)
                    {
                        m_arrowRight.SetActive(true);
                        m_arrowLeft.SetActive(false);
                    }
                    else if (height > 0.99f)
                    {
                        m_arrowRight.SetActive(false);
                        m_arrowLeft.SetActive(true);
                    }
                    else
                    {
                        m_arrowRight.SetActive(true);
                        m_arrowLeft.SetActive(true);
                    }
                }
            }
        }


        private void OnClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopDWAView);
        }

        /// <summary>
        /// Pages back by six cells, the same step the right arrow moves forward and the same count
        /// that decides whether arrows are used at all.
        /// </summary>
        private void OnLeftArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_superList.DisplayIndex(m_superList.showIndex - 6);
        }

        private void OnRightArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_superList.DisplayIndex(m_superList.showIndex + 6);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // This class's RefreshUI never reads its argument itself, because its cells come from
            // m_shopConfigGrid.
            RefreshUI(null);
        }

        protected override void RefreshUI(ResponseShopItemList shopItemList)
        {
            base.RefreshUI(shopItemList);
            // The request is sent with no callback here, and nothing in this method waits for or
            // uses its reply.
            ShopDataManager.Instance.ReqShopItemList(m_shopType);
            m_resourcePart.SetData(m_shopBasicRuleObj);
            // More than six entries gives a Clamped list whose arrows OnScroll manages; six or
            // fewer gives an Elastic list with both arrows hidden.
            if (m_shopConfigGrid.Count > 6)
            {
                m_superScrollRect.movementType = ScrollRect.MovementType.Clamped;
            }
            else
            {
                m_superScrollRect.movementType = ScrollRect.MovementType.Elastic;
                m_arrowLeft.SetActive(false);
                m_arrowRight.SetActive(false);
            }
            m_shopItemCellData.Clear();
            for (int i = 0; i < m_shopConfigGrid.Count; i++)
            {
                // Only the first group object configured under each grid entry's groupId is turned
                // into a cell.
                ShopGroupObj shopGroupObj = ShopDataManager.Instance.ShopGroupObjDic[m_shopConfigGrid[i].groupId][0];
                ShopItem shopItem = new ShopItem();
                shopItem.id = (uint)shopGroupObj.ID;
                // Positions are 1-based and follow grid order.
                shopItem.pos = (uint)(i + 1);
                // count is the text before the first '%' in the first num_rate entry, so "5%100"
                // yields 5; non-numeric text makes uint.Parse throw.
                shopItem.count = uint.Parse(shopGroupObj.num_rate[0].Split('%')[0]);
                // off_sale is the second piece after splitting off_rate on '%' or '*', so "1%80*2"
                // splits into "1", "80" and "2" and yields 80.
                shopItem.off_sale = uint.Parse(shopGroupObj.off_rate.Split('%', '*')[1]);
                // left_count is fixed at 1, while the overall remaining count comes from the
                // grid's buyCount.
                shopItem.left_count = 1;
                shopItem.total_left_count = m_shopConfigGrid[i].buyCount;
                ShopItemCellData shopItemCellData = new ShopItemCellData(m_shopType, shopItem);
                m_shopItemCellData.Add(shopItemCellData);
            }
            m_superList.SetData(m_shopItemCellData);
        }

        /// <summary>
        /// The resource part is disposed after the base close, and Open sets its data again.
        /// </summary>
        public override void Close()
        {
            base.Close();
            m_resourcePart.Dispose();
        }
    }
}
