/*
 * A reward cell that takes a TreasureAwardData, shows its high-probability marker, and hands the
 * inner item to the base item cell.
 */
namespace game.modules.guild.guildTreasure.treasureInfo
{
    using UnityEngine;
    using game.common.info.data;

    [RequireComponent(typeof(UIItem))]
    public class TreasureAwardCell : ItemCell
    {
        public GameObject m_highProbilityObj;

        public override bool SetData(object _data)
        {
            // The marker is optional; when it is not assigned, only the item is drawn.
            if (m_highProbilityObj)
            {
                m_highProbilityObj.SetActive(((TreasureAwardData)_data).highProbility);
            }

            //基类方法初始化特效
            return base.SetData(((TreasureAwardData)_data)._itemData);
        }
    }

    public class TreasureAwardData
    {
        public ItemData _itemData;
        public bool highProbility;
    }
}
