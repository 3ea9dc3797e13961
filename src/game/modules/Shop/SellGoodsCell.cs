/*
 * List cell that passes its data, cast to ItemData, to the UIItem on the same object (fetched in
 * Awake) before the base SetData runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.common.info.data;

namespace game.modules.Shop
{
    public class SellGoodsCell : SuperListCell
    {
        private UIItem m_uiItem;
        void Awake()
        {
            m_uiItem = GetComponent<UIItem>();
        }
        public override bool SetData(object _data)
        {
            m_uiItem.SetItemInfo(_data as ItemData);
            return base.SetData(_data);
        }
    }
}
