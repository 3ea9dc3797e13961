/*
 * Cell of the preview's scrolling list that shows one ItemData as a goods icon. Awake places a
 * hidden icon under Item_pos and removes its UIItem component. SetData shows the icon and fills
 * its UIItemHead, adding one on first use.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using game.common.info.data;
using UnityEngine;

namespace game.modules.operateactivity.oaviptimelimitgift
{
    public class OAVipTimeLimitGiftPreviewCell : SuperListCell
    {
        [UIChildAttribute("Item_pos")]
        private Transform  m_ItemPos;
        private GameObject m_ItemPrefab;

        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            m_ItemPrefab = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            m_ItemPrefab.transform.SetParent(m_ItemPos);
            m_ItemPrefab.transform.localPosition = Vector3.zero;
            m_ItemPrefab.transform.localScale = Vector3.one;

            UIItem item = m_ItemPrefab.GetComponent<UIItem>();
            if (item != null)
            {
                GameObject.Destroy(item);
            }

            m_ItemPrefab.SetActive(false);
        }

        /// <summary>
        /// _data is expected to be an ItemData. The UIItemHead is reused when the list recycles the
        /// cell for another item.
        /// </summary>
        public override bool SetData(object _data)
        {
            ItemData itemData = _data as ItemData;
            m_ItemPrefab.SetActive(true);
            UIItemHead item = m_ItemPrefab.GetComponent<UIItemHead>();
            if (item == null)
            {
                item = m_ItemPrefab.AddComponent<UIItemHead>();
            }
            item.SetItemInfo(itemData, true, true);
            return base.SetData(_data);
        }
    }
}
