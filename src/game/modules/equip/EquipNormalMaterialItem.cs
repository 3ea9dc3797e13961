/*
 * Shows one required material; clicking the entry, or its optional add button, opens the resource
 * jump view with the item id and its owned and needed counts. When that view invokes its callback,
 * EQUIP_NEED_REFRESH is dispatched on the event bus. Clicks before SetData binds an item only play
 * the sound.
 */
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.info;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using UnityEngine;
namespace game.modules.equip
{
    [RequireComponent(typeof(UIItem))]
    public class EquipNormalMaterialItem : MonoBehaviour
    {
        [UIChild("this")]
        public UIItem UIItem;

        [SerializeField]
        private GameObject m_btnAdd;

        private ItemData m_itemData;

        public void SetData(ItemData itemData)
        {
            m_itemData = itemData;
            UIItem.SetItemInfo(itemData);
        }

        private void Awake()
        {
            this.InitAllChildren();
            // m_btnAdd may be left unset in the inspector; the whole entry stays clickable either
            // way.
            if (m_btnAdd != null)
            {
                UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClicked;
            }
            UIEventListener.Get(gameObject).onClick = OnBtnAddClicked;
        }

        private void OnBtnAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            //缺少道具跳转显示
            if (m_itemData == null) return;

            UIResourceJumpManager.Instance.OpenResourceJumpView(m_itemData.itemid, m_itemData.num, m_itemData.needNum, () =>
            {
                EventBus.Instance.Dispatch(EquipTypeConst.EQUIP_NEED_REFRESH);
            }
                );
        }
    }
}
