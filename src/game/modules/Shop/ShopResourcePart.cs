/*
 * Shows the currencies a shop spends as inspector-configured slots, each with an icon, an owned
 * count and a description. SetData takes a shop rule, reads its shop type and consume_resource
 * list, and fills every slot; it hides the whole object when the first resource is -1. A
 * BAG_ITEM_CHANGE listener, added in Awake and removed in OnDestroy, refreshes only the counts.
 * Sky ladder shops treat resource ids as item ids, and every other shop type treats them as
 * CurrencyType values.
 */
using System;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using game.common;
using MsgPb;

namespace game.modules.Shop
{
    public class ShopResourcePart : MonoBehaviour
    {
        [Serializable]
        private class ShopResourceItem
        {
            public Image icon;
            public Text count;
            public Text desc;
        }

        ShopType m_shopType;
        ShopBasicRuleObj m_shopBasicRuleObj;
        [SerializeField]
        private List<ShopResourceItem> m_resourceItems; //! 货币端口
        void Awake()
        {
            this.InitAllChildren();
            // The object starts hidden until SetData finds resources to show. The listener stays
            // registered while hidden, and UpdateResourceNum then returns early.
            gameObject.SetActive(false);
            EventBus.Instance.Add("BAG_ITEM_CHANGE", UpdateResourceNum);
        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("BAG_ITEM_CHANGE", UpdateResourceNum);
        }

        /// <summary>
        /// 更新资源数量
        /// </summary>
        /// <param name="obj">Object.</param>
        private void UpdateResourceNum(SimpleEvent obj)
        {
            // Refresh is skipped while hidden, before SetData runs, or after Dispose has cleared
            // the rule.
            if (!gameObject.activeSelf)
            {
                return;
            }
            if (null == m_shopBasicRuleObj)
            {
                return;
            }
            // 没有消耗资源  不显示
            if (m_shopBasicRuleObj.consume_resource[0] == -1)  
            {
                return;
            }
            for (int i = 0; i < m_resourceItems.Count; i++)
            {
                SetNum(i);
            }
        }
            
        public void SetData(ShopBasicRuleObj shopBasicRuleObj)
        {
            m_shopBasicRuleObj = shopBasicRuleObj;
            // The raw shop_type number is cast to the enum that picks between item ids and
            // currency types.
            m_shopType = (MsgPb.ShopType)shopBasicRuleObj.shop_type;
            // 没有消耗资源     不显示
            if (m_shopBasicRuleObj.consume_resource[0] == -1) 
            {
                gameObject.SetActive(false);
                return;
            }
            // Slots beyond the end of consume_resource hide their own icon and count. With two
            // resources and three slots, slot index 2 is hidden while slots 0 and 1 are filled.
            for (int i = 0; i < m_resourceItems.Count; i++)
            {
                SetIcon(i);
                SetNum(i);
                SetDesc(i);
            }
            gameObject.SetActive(true);
        }

        public void Dispose()
        {
            m_shopBasicRuleObj = null;
            // ShopType_End marks no shop. Dispose does not hide the object or remove the listener;
            // later bag events return early because the rule is null.
            m_shopType = MsgPb.ShopType.ShopType_End;
        }

        private void SetIcon(int index)
        {
            if (m_resourceItems[index].icon != null)
            {
                // Each slot index maps directly to the same index in consume_resource.
                bool _isShow = index < m_shopBasicRuleObj.consume_resource.Length;
                if (_isShow)
                {
                    if (m_shopType == MsgPb.ShopType.ShopType_SkyLadder)
                    {
                        ShopTool.SetIconByItemId(m_resourceItems[index].icon.gameObject, m_shopBasicRuleObj.consume_resource[index]);
                    }
                    else
                    {
                        ShopTool.SetIconByCurrencyType(m_resourceItems[index].icon.gameObject, (CurrencyType)m_shopBasicRuleObj.consume_resource[index]);
                    }
                    m_resourceItems[index].icon.gameObject.SetActive(true);
                }
                else
                {
                    m_resourceItems[index].icon.gameObject.SetActive(false);
                }
            }
        }

        private void SetNum(int index)
        {
            if (m_resourceItems[index].count != null)
            {
                bool _isShow = index < m_shopBasicRuleObj.consume_resource.Length;
                if (_isShow)
                {
                    int _num = 0;
                    if (m_shopType == MsgPb.ShopType.ShopType_SkyLadder)
                    {
                        _num = ShopTool.GetItemCountById(m_shopBasicRuleObj.consume_resource[index]);
                    }
                    else
                    {
                        _num = ShopTool.GetCurrencyCount((CurrencyType)m_shopBasicRuleObj.consume_resource[index]);
                    }
                    // The owned amount is formatted by StringUtil.ShowResNum before display.
                    m_resourceItems[index].count.text = StringUtil.ShowResNum(_num);
                    m_resourceItems[index].count.gameObject.SetActive(true);
                }
                else
                {
                    m_resourceItems[index].count.gameObject.SetActive(false);
                }
            }
        }

        private void SetDesc(int index)
        {
            if (m_resourceItems[index].desc != null)
            {
                // Every slot gets the same description from currency_desc, including slots whose
                // icon is hidden. An empty key clears the text instead of loading it.
                if (string.IsNullOrEmpty(m_shopBasicRuleObj.currency_desc))
                {
                    m_resourceItems[index].desc.text = string.Empty;
                }
                else
                {
                    m_resourceItems[index].desc.text = TextCsv.Load(m_shopBasicRuleObj.currency_desc);
                }
            }
        }
        
    }
}
