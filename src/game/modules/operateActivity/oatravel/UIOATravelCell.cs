/*
 * List cell for one reward tier of the travel activity. Awake builds a goods icon under each award
 * slot. SetData takes an AwardUnit, fills one icon per item, and shows the unit's description and
 * left/right progress. It then shows the go, claim or claimed control for award_state 0, 1 or 2.
 * Claiming sends the unit's index to the server. The reply marks the unit claimed, tells
 * UIOATravelDataManager (which refreshes the list and tab red dot), and opens the acquired-goods
 * popup.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.common.manager;
using jalvonia.game.common.manager;
using MsgPb;
using game.common;
using game.common.info.data;

namespace game.modules.operateactivity.oatravel
{
    public class UIOATravelCell : SuperListCell
    {
        [UIList("award_item_", 1, 3)]
        private List<Transform> m_AwardPosList;
        [UIChild("Text_single_name")]
        private Text m_DescText;
        [UIChild("Text_single_progress")]
        private Text m_ProgressText;
        [UIChild("Slider_progress")]
        private Slider m_ProgressSilder;
        [UIChild("btn_get")]
        private Button m_GetBtn;
        [UIChild("btn_qw")]
        private Button m_GotoBtn;
        [UIChild("Image_got")]
        private GameObject m_GotBtnObj;

        /// <summary>
        /// These hold the GameObjects of the two buttons, which SetCellBtnState toggles.
        /// </summary>
        private GameObject m_GetBtnObj;
        private GameObject m_GotoBtnObj;

        private GameObject[] m_AwardPreArray;
        private AwardUnit m_Data;

        void Awake()
        {
            this.InitAllChildren();
            // There is one icon per award slot, and the array is indexed in step with
            // m_AwardPosList.
            m_AwardPreArray = new GameObject[m_AwardPosList.Count];
            m_GetBtn.onClick.AddListener(OnGetBtnClicked);
            m_GotoBtn.onClick.AddListener(OnGotoBtnClicked);
            m_GetBtnObj = m_GetBtn.gameObject;
            m_GotoBtnObj = m_GotoBtn.gameObject;
            for (int i = 0; i < m_AwardPosList.Count; i++)
            {
                if (m_AwardPreArray[i] == null)
                {
                            // Each icon comes from the object factory and sits at its slot's
                            // origin at unit scale. Its UIItem is removed and a UIItemHead is
                            // added, and it starts hidden.
                            m_AwardPreArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                            m_AwardPreArray[i].transform.SetParent(m_AwardPosList[i]);
                            m_AwardPreArray[i].transform.localPosition = Vector3.zero;
                            m_AwardPreArray[i].transform.localScale = Vector3.one;

                   UIItem item = m_AwardPreArray[i].GetComponent<UIItem>();
                        if(null != item)
                        {
                            Destroy(item);
                            }
                            m_AwardPreArray[i].AddComponent<UIItemHead>();
                            m_AwardPreArray[i].SetActive(false);
            }
            }
        }

        void OnDestroy()
        {

            for (int i = 0; i < m_AwardPreArray.Length; i++)
            {
                GameObject.Destroy(m_AwardPreArray[i]);
            }
        }

        public override bool SetData(object _data)
        {
            base.gameObject.SetActive(true);
            // A non-AwardUnit argument leaves m_Data null, and InitCell reads it right after.
            m_Data = _data as AwardUnit;
            InitCell();
            return base.SetData(_data);
        }

        private void InitCell()
        {
            int i = 0;
            // Items fill slots from the front, so a unit can hold at most as many items as there
            // are award slots.
            for (; i < m_Data.items.Count; i++)
            {
                m_AwardPreArray[i].SetActive(true);
                m_AwardPreArray[i].GetComponent<UIItemHead>().SetItemInfo(new ItemData((uint)m_Data.items[i].item_id, (uint)m_Data.items[i].item_num), true, true);
            }
            // i continues from the item count, which hides slots that earlier data may have left
            // visible.
            for (; i < m_AwardPreArray.Length; i++)
            {
                if (m_AwardPreArray[i] == null)
                {
                    continue;
                }
                m_AwardPreArray[i].SetActive(false);
            }
            m_DescText.text = m_Data.award_desc;
            // The progress text is loaded with left and right as arguments. The slider shows left
            // divided by right, so 3 of 5 gives 0.6.
            m_ProgressText.text = TextCsv.Load("UI_activity_desc_2", m_Data.left, m_Data.right);
            m_ProgressSilder.value = ((float)m_Data.left / (float)m_Data.right);
            SetCellBtnState();
        }


        private void SetCellBtnState()
        {
            // All three controls are hidden first so that only the one for the current state
            // appears. A state outside 0 to 2 shows none of them.
            m_GetBtnObj.SetActive(false);
            m_GotBtnObj.SetActive(false);
            m_GotoBtnObj.SetActive(false);
            if (m_Data.award_state == 0)
            {
                //前往按钮
                m_GotoBtnObj.SetActive(true);
                // The red dot sits on the claim button. It is cleared here because a cell given
                // new data may still carry the dot from an earlier claimable unit.
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else if (m_Data.award_state == 1)
            {
                //领取按钮
                m_GetBtnObj.SetActive(true);
                // Only a claimable unit (state 1) shows the red dot.
                RedDotCreater.Instance.SetRedDotState(true, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else if (m_Data.award_state == 2)
            {
                //已领取
                m_GotBtnObj.SetActive(true);
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }

        private void OnGetBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // m_Data is copied to a local so the reply applies to the unit that was clicked, even
            // if the cell has received other data by then.
            AwardUnit unit = m_Data;
            OperateActivityManager.Instance.ReqGetOAItemAward(UIOATravelDataManager.Instance.OAId, unit.index, awardData => ResponseGetAward(awardData, unit));
        }

        private void OnGotoBtnClicked()
        {
            //前往抽卡界面
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JDrawCard);
        }

        private void ResponseGetAward(RetDynamicActivityGetAward awardData, AwardUnit unit)
        {
            unit.award_state = 2;
            // The buttons are refreshed only if the cell still shows this unit, because a reused
            // cell now belongs to another unit.
            if (unit == m_Data)
            {
                SetCellBtnState();
            }
            // Marks the shared copy as claimed, re-sorts the list through the refresh event, and
            // recomputes the tab red dot.
            UIOATravelDataManager.Instance.GetAwardSuccess(unit.index);
            List<ItemData> itemList = new List<ItemData>();
            // Each granted item becomes an ItemData entry for the acquired-goods popup.
            for (int i = 0; i < awardData.award.item_awards.Count; i++)
            {
                ItemData data = new ItemData((uint)awardData.award.item_awards[i].item_id, (uint)awardData.award.item_awards[i].num);
                itemList.Add(data);
            }
            //弹出获得奖励弹窗
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            model.itemList = itemList;
            model.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, model);
        }

    }
}
