/*
 * Renders one task row of the seven-day festival inside a SuperList. SetData takes a DayInfo and
 * fills the description, the progress text, the button state and up to one reward icon per slot.
 * The claim button sends the task index and the manager's selected day to the server. On success
 * the row marks itself as claimed, dispatches the manager's progress and day-list events, and
 * opens the acquire-goods panel with the rewards collected in InitData. Numbers above 9999 are
 * shortened by GetFloatNumString.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.modules.share;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using Assets.Scripts.lib.eventBus;
using game.common.info.data;
using Assets.Scripts.lib.superList;
using MsgPb;
using game.common.timer;
using Assets.Scripts.utils;
using jalvonia.game.common.network;

namespace game.modules.operateactivity.oasevendaysfestival
{
    public class OASevenDaysFestivalCell : SuperListCell
    {
        /// <summary>
        /// Row data handed to SetData. ResponseGetTargetAward changes its award_state directly, so
        /// the change is visible to whoever shares this object.
        /// </summary>
        private MsgPb.DayInfo m_Data;
        [UIList("Image_goods", 1, 4)]
        private List<Transform> m_ItemPosParent;

        [UIChild("Text_task")]
        private Text m_DesText;
        [UIChild("Text_task_num")]
        private Text m_ProgressText;
        /// <summary>
        /// Bound to the same child as m_ProgressText; its outline color changes with the finished
        /// state.
        /// </summary>
        [UIChild("Text_task_num")]
        private Outline m_ProgressTextOutline;

        [UIChild("btn_lq")]
        private GameObject m_GetBtn;
        [UIChild("btn_qw")]
        private GameObject m_GotoBtn;
        [UIChild("Image_ywc")]
        private GameObject m_GotBtn;

        /// <summary>
        /// Goods prefabs are created only when a slot is first needed. Entries stay null for slots
        /// never used, and OnDestroy destroys only the ones that were created.
        /// </summary>
        private GameObject[] m_ItemPrefArray;
        /// <summary>
        /// Rebuilt on every InitData call. OpenGetRewardsPanel passes this list to the acquire
        /// panel.
        /// </summary>
        private List<ItemData> m_AwardList = new List<ItemData>();
        private readonly Color32 m_FinishTextOutlineColor = new Color32(15, 26, 26, 255);
        private readonly Color32 m_NotFinishTextOutlineColor = new Color32(29, 21, 64, 255);

        private void Awake()
        {
            this.InitAllChildren();

            m_GetBtn.AddComponent<PointerClickComponent>().OnClick = OnGetBtnClicked;
            m_GotoBtn.AddComponent<PointerClickComponent>().OnClick = OnGotoBtnClicked;

            // Sized to the slot count, so rewards beyond that count are never shown.
            m_ItemPrefArray = new GameObject[m_ItemPosParent.Count];
        }

        private void OnDestroy()
        {
            for (int i = 0; i < m_ItemPrefArray.Length; i++)
            {
                if (m_ItemPrefArray[i] != null)
                {
                    Destroy(m_ItemPrefArray[i]);
                }
            }
        }

        /// <summary>
        /// The row is activated here because a reused cell may have been hidden.
        /// </summary>
        public override bool SetData(object dataObj)
        {
            gameObject.SetActive(true);
            m_Data = dataObj as DayInfo;
            InitData();

            return base.SetData(dataObj);
        }

        /// <summary>
        /// Exactly one of the go, claim and claimed buttons is shown. The red dot appears only in
        /// the claimable state. An unknown state only clears the red dot and leaves the buttons as
        /// they were.
        /// </summary>
        private void UpdateBtnsState(DynamicAwardState state)
        {
            switch (state)
            {
                case DynamicAwardState.DynamicAward_not_reach:
                    m_GotoBtn.SetActive(true);
                    m_GetBtn.SetActive(false);
                    m_GotBtn.SetActive(false);
                    RedDotCreater.Instance.SetRedDotState(false, m_GetBtn, RedPosition.Top_Right, RedDotType.NormalRed);
                    break;
                case DynamicAwardState.DynamicAward_not_get:
                    m_GotoBtn.SetActive(false);
                    m_GetBtn.SetActive(true);
                    m_GotBtn.SetActive(false);
                    RedDotCreater.Instance.SetRedDotState(true, m_GetBtn, RedPosition.Top_Right, RedDotType.NormalRed);
                    break;
                case DynamicAwardState.DynamicAward_has_get:
                    m_GotoBtn.SetActive(false);
                    m_GetBtn.SetActive(false);
                    m_GotBtn.SetActive(true);
                    RedDotCreater.Instance.SetRedDotState(false, m_GetBtn, RedPosition.Top_Right, RedDotType.NormalRed);
                    break;
                default:
                    RedDotCreater.Instance.SetRedDotState(false, m_GetBtn, RedPosition.Top_Right, RedDotType.NormalRed);
                    break;
            }
        }

        /// <summary>
        /// Can run again on a reused cell, so the reward list is cleared and every slot is either
        /// refilled or hidden.
        /// </summary>
        private void InitData()
        {
            m_AwardList.Clear();

            // right is the target value and left is the current progress; both are passed to the
            // progress format strings below.
            int processValue = m_Data.right;
            // For type 4, a localized suffix is added to the description when the target is over
            // 9999 and is shown in shortened form.
            if (m_Data.type == 4)
            {
                string formatString = processValue <= 9999 ? m_Data.desc : m_Data.desc + TextCsv.Load("Localize_Text_Manual_Replace_101");
                m_DesText.text = string.Format(formatString, processValue <= 9999 ? processValue.ToString() : GetFloatNumString(processValue));
            }
            else
            {
                m_DesText.text = string.Format(m_Data.desc, processValue <= 9999 ? processValue.ToString() : GetFloatNumString(processValue));
            }

            // Both the claimable state and the claimed state count as finished, so the progress
            // text shows target/target.
            bool isFinish = m_Data.award_state == (int)DynamicAwardState.DynamicAward_has_get ||
                            m_Data.award_state == (int)DynamicAwardState.DynamicAward_not_get;
            if (isFinish)
            {
                // Unity rich-text color tags wrap the localized progress string; the finished and
                // unfinished paths use different colors and outline colors.
                m_ProgressText.text = "<color=#00fffcff>";
                if (processValue > 9999)
                {
                    m_ProgressText.text += TextCsv.Load("UI_activity_desc_28", GetFloatNumString(processValue), GetFloatNumString(processValue));
                }
                else
                {
                    m_ProgressText.text += TextCsv.Load("UI_activity_desc_2", processValue, processValue);
                }
                m_ProgressText.text += "</color>";
                m_ProgressTextOutline.effectColor = m_FinishTextOutlineColor;
            }
            else
            {
                m_ProgressText.text = "<color=#fff263ff>";
                if (processValue > 9999)
                {
                    // Below the target, the current value is shortened only when it is over 9999
                    // itself. For example, left 8000 and right 20000 go through
                    // UI_activity_desc_29 as 8000 and "2".
                    if (m_Data.left > 9999)
                    {
                        m_ProgressText.text += TextCsv.Load("UI_activity_desc_28", GetFloatNumString(m_Data.left), GetFloatNumString(processValue));
                    }
                    else
                    {
                        m_ProgressText.text += TextCsv.Load("UI_activity_desc_29", m_Data.left, GetFloatNumString(processValue));
                    }
                }
                else
                {
                    m_ProgressText.text += TextCsv.Load("UI_activity_desc_2", m_Data.left, processValue);
                }
                m_ProgressText.text += "</color>";
                m_ProgressTextOutline.effectColor = m_NotFinishTextOutlineColor;
            }

            UpdateBtnsState((DynamicAwardState)m_Data.award_state);

            int i = 0;
            for (; i < m_Data.items.Count; i++)
            {
                DynamicActivityItem itemInfo = m_Data.items[i];
                // Items beyond the slot count are skipped, so they are left out of both the
                // display and m_AwardList.
                if (i < m_ItemPosParent.Count)
                {
                    if (m_ItemPrefArray[i] == null)
                    {
                        m_ItemPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                        m_ItemPrefArray[i].transform.SetParent(m_ItemPosParent[i]);
                        m_ItemPrefArray[i].transform.localPosition = Vector3.zero;
                        // A new prefab is placed in the slot, then scaled to 0.6 to fit the row.
                        m_ItemPrefArray[i].transform.localScale = Vector3.one * 0.6f;

                        UIItem uiItem = m_ItemPrefArray[i].GetComponent<UIItem>();
                        if (uiItem != null)
                        {
                            Destroy(uiItem);
                        }
                    }
                    m_ItemPrefArray[i].SetActive(true);

                    ItemData itemData = new ItemData(itemInfo.item_id, itemInfo.item_num);
                    var uiItemHead = m_ItemPrefArray[i].GetComponent<UIItemHead>();
                    if (uiItemHead == null)
                    {
                        uiItemHead = m_ItemPrefArray[i].AddComponent<UIItemHead>();
                    }
                    uiItemHead.SetItemInfo(itemData, true, true);

                    m_AwardList.Add(itemData);
                }
            }

            // The index continues from the item loop. Slots past the last item that already have a
            // prefab are hidden; slots never filled are skipped.
            for (; i < m_ItemPrefArray.Length; i++)
            {
                if (m_ItemPrefArray[i] == null)
                {
                    continue;
                }
                m_ItemPrefArray[i].SetActive(false);
            }
        }

        /// <summary>
        /// Shortens a number to units of ten thousand with at most one decimal. For 12345 the
        /// remainder is 2345, so the result is 12 / 10f, giving "1.2". For 10500 the remainder 500
        /// is below 1000, so the result is "1". For 50000 it is "5".
        /// </summary>
        private string GetFloatNumString(int num)
        {
            int numRemainder = num % (10000);
            if (numRemainder >= 1000)
            {
                return string.Format("{0:f1}", (float)(num / 1000 / 10f));
            }
            else
            {
                return (num / 10000).ToString();
            }
        }

        private void OnGetBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            RequestGetTargetAward();
        }

        /// <summary>
        /// The row's task type is passed to the view manager to pick the screen the player is sent
        /// to.
        /// </summary>
        private void OnGotoBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            WrapViewManager.Instance.WrapViewByActivityCountId(m_Data.type);

        }

        /// <summary>
        /// Reuses the list built in InitData, so the panel shows the rewards as they were
        /// configured on this row.
        /// </summary>
        private void OpenGetRewardsPanel()
        {
            UIAcquireGoodsModel uiModel = new UIAcquireGoodsModel();
            uiModel.itemList = m_AwardList;
            uiModel.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiModel);
        }

        /// <summary>
        /// The request names the activity, this task's index and the day currently selected in the
        /// manager.
        /// </summary>
        private void RequestGetTargetAward()
        {
            ReqDynamicActivityGetAward request = new ReqDynamicActivityGetAward();
            request.activity_id = (int)OASevenDaysFestivalManager.Instance.OAId;
            request.index = m_Data.index;
            request.happy = new SevenDayHappyExtra();
            request.happy.day = OASevenDaysFestivalManager.Instance.SelectedDay;

            DOAService.Instance.CallRemote<MsgPb.ReqDynamicActivityGetAward>(game.common.Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD,
                request, game.common.Command.RET_DYNAMIC_ACTIVITY_GET_AWARD, ResponseGetTargetAward);
        }

        private void ResponseGetTargetAward(byte[] bytes)
        {
            RetDynamicActivityGetAward response = ProtobufHelper.DeSerialize<RetDynamicActivityGetAward>(bytes);

            // On a non-zero code, IsRequestSuccess logs the code and shows an alert, and the row
            // keeps its state.
            if (OASevenDaysFestivalManager.Instance.IsRequestSuccess(response.ret_code) == false)
            {
                return;
            }

            // The claimed state is set locally without asking the server again, then the buttons
            // are updated from it.
            m_Data.award_state = (int)DynamicAwardState.DynamicAward_has_get;
            UpdateBtnsState((DynamicAwardState)m_Data.award_state);

            // The day-list event carries the selected day as its data.
            EventBus.Instance.Dispatch(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_TOTAL_PROGRESS);
            SimpleEvent evt = new SimpleEvent(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_DAY_LIST_INFO);
            evt.data = new object[] { OASevenDaysFestivalManager.Instance.SelectedDay };
            EventBus.Instance.Dispatch(evt);

            OpenGetRewardsPanel();
        }
    }
}
