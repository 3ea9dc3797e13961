/*
 * Shows one power-threshold row: its power value and as many reward icons as the prefab has
 * award_item_ positions. SetData activates the cell and takes a MsgPb.AwardUnit. InitCell then
 * fills the slots in order, creating a goods prefab for a slot only the first time it is needed
 * and reusing it afterwards. Slots left over are hidden.
 */
using game.common.info.data;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace game.modules.operateactivity.oapoweraward
{
    public class UIOAPowerAwardPowerCell : SuperListCell
    {
        [UIChild("Text_power_num")]
        private Text m_PowerText = null;

        [UIList("award_item_", 1, 3, false)]
        private List<Transform> m_AwardPos = null;

        private GameObject[] m_ItemPrefArray = null;

        private MsgPb.AwardUnit m_Data = null;

        private void Awake()
        {
            this.InitAllChildren();
            // One slot per award position bound by InitAllChildren, each filled only when first
            // needed.
            this.m_ItemPrefArray = new GameObject[this.m_AwardPos.Count];
        }

        private void OnDestroy()
        {
            // Destroys only the slot objects that were actually created.
            for (int i = 0; i < this.m_ItemPrefArray.Length; i++)
            {
                if (this.m_ItemPrefArray[i] != null)
                {
                    Destroy(this.m_ItemPrefArray[i]);
                }
            }
        }

        public override bool SetData(object _data)
        {
            this.gameObject.SetActive(true);

            this.m_Data = _data as MsgPb.AwardUnit;

            this.InitCell();

            return base.SetData(_data);
        }

        private void InitCell()
        {
            int item_num = this.m_Data.items.Count;

            // Items beyond the number of positions are not shown, because the loop below also
            // stops at the slot count.
            if (item_num > this.m_AwardPos.Count)
            {
                SuperDebug.LogWarning("=== Award num is more than display position. ===");
            }

            int i = 0;
            for (; i < item_num && i < this.m_ItemPrefArray.Length; i++)
            {
                // First use of this slot: get a goods prefab from the factory and place it at the
                // slot's position. Its UIItem is removed so that the slot is driven through
                // UIItemHead below.
                if (this.m_ItemPrefArray[i] == null)
                {
                    this.m_ItemPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                    this.m_ItemPrefArray[i].transform.SetParent(m_AwardPos[i]);
                    this.m_ItemPrefArray[i].transform.localPosition = Vector3.zero;
                    this.m_ItemPrefArray[i].transform.localScale = Vector3.one;
                    UIItem iui = this.m_ItemPrefArray[i].GetComponent<UIItem>();
                    if (iui != null)
                    {
                        Destroy(iui);
                    }
                }

                this.m_ItemPrefArray[i].SetActive(true);

                UIItemHead uiItemHead = this.m_ItemPrefArray[i].GetComponent<UIItemHead>();
                if (uiItemHead == null)
                {
                    uiItemHead = this.m_ItemPrefArray[i].AddComponent<UIItemHead>();
                }

                uiItemHead.SetItemInfo(new ItemData(this.m_Data.items[i].item_id, this.m_Data.items[i].item_num), true, true);

                // Set inside the loop, so the power text only changes when the unit has at least
                // one item.
                this.m_PowerText.text = this.m_Data.left.ToString();
            }

            // Continues from where the fill loop stopped. Example: 2 items with 3 slots hides slot
            // 2, if it was created for an earlier row.
            for (; i < this.m_ItemPrefArray.Length; i++)
            {
                if (this.m_ItemPrefArray[i] == null)
                {
                    continue;
                }
                this.m_ItemPrefArray[i].SetActive(false);
            }
        }
    }
}
