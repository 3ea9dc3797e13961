/*
 * List cell for the open-items popup. It shows one item's goods icon, its quality-coloured name
 * and its count. The goods prefab is created on first use, reused for later data and destroyed
 * together with the cell.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using game.common.ui;
using game.common.info.data;

namespace game.modules.firstly
{
    public class UIFirstlyOpenItemsPopupCell : SuperListCell
    {
        [UIChild("Text_item_name")]
        private Text m_ItemNameText;

        [UIChild("Text_item_num")]
        private Text m_ItemNumText;
        
        [UIChild("Image_goods")]
        private Transform m_ItemPosParent;

        GameObject ItemPrefObj;

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void OnDestroy()
        {
            if (ItemPrefObj != null)
            {
                UnityEngine.Object.Destroy(ItemPrefObj);
            }

        }

        /// <summary>
        /// The cell activates itself before it is filled, so a hidden cell shows once it is given
        /// data.
        /// </summary>
        public override bool SetData(object _data)
        {
            gameObject.SetActive(true);
            InitView(_data as ItemData);
            return base.SetData(_data);
        }

        private void InitView(ItemData data)
        {
            if (ItemPrefObj == null)
            {
                // Created only once per cell and shown at 60% size. Its UIItem component is
                // removed so that only UIItemHead drives it.
                ItemPrefObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                ItemPrefObj.transform.SetParent(m_ItemPosParent);
                ItemPrefObj.transform.localPosition = Vector3.zero;
                ItemPrefObj.transform.localScale = Vector3.one * 0.6f;
                var uiItem = ItemPrefObj.GetComponent<UIItem>();
                if (uiItem != null)
                {
                    UnityEngine.Object.Destroy(uiItem);
                }
            }
            ItemPrefObj.SetActive(true);
            // The head gets a copy with count 0, while the real count is written to the separate
            // number text.
            ItemData itemData = new ItemData(data.itemid,0);
            UIItemHead itmeHead = ItemPrefObj.GetComponent<UIItemHead>();
            if (itmeHead == null)
            {
                itmeHead = ItemPrefObj.AddComponent<UIItemHead>();
            }
            itmeHead.SetItemInfo(itemData,true,true);
            m_ItemNumText.text = data.num.ToString();
            // The name colour follows the item's frame quality.
            m_ItemNameText.text = UICommonString.GetTextWithQualityColor((ItemQualityType)data.Frame, TextCsv.Load(data.itemObj.item_name));
        }
    }
}
