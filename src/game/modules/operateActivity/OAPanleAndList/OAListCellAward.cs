/*
 * Shows one reward inside a row's award list. When the payload is an ItemData it goes to the bound
 * UIItem; any other payload leaves the item view unchanged but is still passed to the base
 * SetData.
 */
using game.common.info.data;
using Assets.Scripts.lib.superList;
using UnityEngine;

namespace game.modules.operateActivity.OAPanleAndList
{
    /// <summary>
    /// 操作活动的奖励单元的cell
    /// </summary>
    public class OAListCellAward : SuperListCell
    {
        [SerializeField]
        protected UIItem m_uiItem;

        protected ItemData UiItem
        {
            set
            {
                if (m_uiItem != null)
                {
                    m_uiItem.SetItemInfo(value);
                }
            }
        }

        public override bool SetData(object data)
        {
            if (data is ItemData)
            {
                UiItem = data as ItemData;
            }

            return base.SetData(data);
        }
    }
}
