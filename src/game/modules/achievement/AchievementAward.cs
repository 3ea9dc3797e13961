/*
 * Displays one achievement award: SetData builds an ItemData from the item's ID and a count and
 * hands it to the child item widget.
 */
using UnityEngine;
using UnityEngine.UI;
using game.modules.item;
using game.common.info.data;
using jalvonia.game.common.manager;

namespace game.modules.achievement
{
    public class AchievementAward : MonoBehaviour
    {
        [UIChild("Panel_uiItem")]
        private UIItemCanPress m_uiItem;
        private void Awake()
        {
            this.InitAllChildren();
        }
        public void SetData(ItemObj itemObj,int count)
        {
            ItemData item = new ItemData(itemObj.ID, count);
            m_uiItem.SetItemInfo(item);
        }
    }

}
