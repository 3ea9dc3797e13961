/*
 * One entry of the roll reward preview list, made of an item head widget and a quality-coloured
 * name. Awake builds the head from the goods prefab once per cell, and each SetData reuses that
 * head for the new ItemData. OnDestroy destroys the prefab instance.
 */
namespace game.modules.starstone.rollstarstone
{
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.ui;
    using game.common;
    using game.common.info.data;
    using game.common.ui;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIRollStarStonePreviewCell : SuperListCell
    {
        private ItemData m_Data;
        private GameObject m_ItemObj;
        [UIChild("Panel_item_pos")]
        private Transform m_ItemPos;
        private UIItemHead m_ItemHeadObj;
        [UIChild("Text_name")]
        private Text m_ItemName;

        private void Awake()
        {
            this.InitAllChildren();
            // The instance is reparented under the item slot, then its local position and scale
            // are reset so it sits at the slot's origin at full size.
            this.m_ItemObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            this.m_ItemObj.transform.SetParent(this.m_ItemPos);
            this.m_ItemObj.transform.localPosition = Vector3.zero;
            this.m_ItemObj.transform.localScale = Vector3.one;
            // Removes any UIItem from the prefab instance and makes sure a UIItemHead exists,
            // adding one if none is present.
            UIItem component = this.m_ItemObj.GetComponent<UIItem>();
            if (component != null)
            {
                UnityEngine.Object.Destroy(component);
            }
            this.m_ItemHeadObj = this.m_ItemObj.gameObject.GetComponent<UIItemHead>();
            if (this.m_ItemHeadObj == null)
            {
                this.m_ItemHeadObj = this.m_ItemObj.AddComponent<UIItemHead>();
            }
            // Kept hidden until SetData supplies an item.
            this.m_ItemObj.SetActive(false);
        }

        private void InitCell()
        {
            this.m_ItemObj.SetActive(true);
            this.m_ItemHeadObj.SetItemInfo(this.m_Data, true, true);
            // The name colour comes from the item table's item_frame value for this item id.
            ItemObj data = StaticData.GetData<ItemObj>(this.m_Data.itemid);
            this.m_ItemName.text = UICommonString.GetTextWithQualityColor((ItemQualityType) data.item_frame, TextCsv.Load(data.item_name, new object[0]));
        }

        public void OnDestroy()
        {
            if (this.m_ItemObj != null)
            {
                UnityEngine.Object.Destroy(this.m_ItemObj);
            }
        }

        public override bool SetData(object _data)
        {
            base.gameObject.SetActive(true);
            // InitCell dereferences m_Data, so _data has to be an ItemData.
            this.m_Data = _data as ItemData;
            this.InitCell();
            return base.SetData(_data);
        }
    }
}
