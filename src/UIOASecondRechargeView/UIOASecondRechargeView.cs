/*
 * Shows one stage of a staged recharge-reward activity and lets the player either claim that stage
 * or jump to the charge screen. Open resets the labels, asks the server for the current stage and
 * recharge total, and clears the activity's red dot. ResponseSecondRechargeOAInfo stores the
 * returned index in UIOASecondRechargeManager, looks up the stage's SuperAwardObj, and switches
 * the button between claim mode and recharge mode. A successful claim opens the acquire-goods
 * panel. When that panel closes, RefreshUI either closes this view after the last stage or
 * requests the next stage's data.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.common.ui;
using game.common;
using game.common.info.data;
using OASecondRechargeManager;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.utils;
using MsgPb;
using utils;
using game.common.ui.events;
using game.common.manager;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UIOASecondRechargeView
{
    public class UIOASecondRechargeView : ViewBase
    {
        [UIChild("Button_close")]
        private GameObject m_CloseBtn;
        [UIChild("Button_cz")]
        private Button m_ConfirmBtn;
        [UIChild("Button_cz_text")]
        private Text m_BtnText;
        [UIChild("Text_desc_2")]
        private Text m_DescText;
        /// <summary>
        /// Each slot transform in this list gets one goods prefab in Awake, at the same position in
        /// m_AwardPrefArray, so both collections are indexed in parallel.
        /// </summary>
        [UIList("Image_box0", 1, 4)]
        private List<Transform> m_AwardPosList;
        [UIChild("Text_ljcz")]
        private GameObject m_LjczTextObj;
        [UIChild("Text_lq")]
        private GameObject m_LqTextObj;
        [UIChild("eff_cz")]
        private GameObject m_ButtonEffect;

        private GameObject[] m_AwardPrefArray;
        /// <summary>
        /// Stage config for the index the server last returned. ResponseGetAward reads its is_end
        /// flag to decide whether the claimed stage was the final one.
        /// </summary>
        private SuperAwardObj m_CurrentAwardInfo;
        /// <summary>
        /// Set only by the info response; OnConfirmBtnClicked uses it to choose between claiming
        /// and opening the charge view.
        /// </summary>
        private bool m_IsCanGetAward;
        /// <summary>
        /// Set when a stage with is_end == 1 has been claimed, so RefreshUI closes the view instead
        /// of requesting another stage.
        /// </summary>
        private bool m_IsLastAward;

        /// <summary>
        /// Builds the award slots once per view instance; Open only changes their contents and
        /// visibility later.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_CloseBtn).onClick = OnCloseBtnClicked;
            m_ConfirmBtn.onClick.AddListener(OnConfirmBtnClicked);

            int listGridCount = m_AwardPosList.Count;
            m_AwardPrefArray = new GameObject[listGridCount];
            for (int i = 0; i < listGridCount; i++)
            {
                m_AwardPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
                m_AwardPrefArray[i].transform.SetParent(m_AwardPosList[i]);
                m_AwardPrefArray[i].transform.localPosition = Vector3.zero;
                m_AwardPrefArray[i].transform.localScale = Vector3.one;

                // The UIItem component is removed so that only the UIItemHead added in the info
                // response drives the slot's display.
                UIItem uiItem = m_AwardPrefArray[i].GetComponent<UIItem>();
                if (uiItem != null)
                {
                    Destroy(uiItem);
                }
            }
        }

        /// <summary>
        /// Both status labels are hidden here because the info response turns on just one of them;
        /// without this reset a reopened view could show both.
        /// </summary>
        private void ResetInfos()
        {
            m_IsLastAward = false;
            m_LjczTextObj.SetActive(false);
            m_LqTextObj.SetActive(false);
        }

        /// <summary>
        /// The server request is asynchronous, so base.Open runs before the response fills in the
        /// text and award slots.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            ResetInfos();

            RequestSecondRechargeOAInfo();
            OperateActivityManager.Instance.SetOARedDotData(UIOASecondRechargeManager.Instance.OAId, false);

            base.Open(model);
        }
        
        public override void Back()
        {
            // 关闭界面时刷新活动入口状态
            EventBus.Instance.Dispatch(UIOASecondRechargeManager.UpdateSecondRechargeState);

            base.Back();
        }

        private void OnCloseBtnClicked(GameObject obj)
        {
            Back();
        }

        /// <summary>
        /// m_IsCanGetAward stays false until a successful info response arrives, so a click before
        /// that always goes to the charge view.
        /// </summary>
        private void OnConfirmBtnClicked()
        {
            if (m_IsCanGetAward)
            {
                RequestGetAward();
            }
            else
            {
                StartCoroutineManager.Start(GotoChargeView());
            }
        }

        /// <summary>
        /// Closes this view first and waits until the end of the frame before opening the charge
        /// view, so the two views do not switch within the same frame.
        /// </summary>
        public IEnumerator GotoChargeView()
        {
            Back();
            yield return Yielders.EndOfFrame;
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
        }

        private void RequestSecondRechargeOAInfo()
        {
            ReqRechargeFeedbackInfo msg = new ReqRechargeFeedbackInfo();
            DOAService.Instance.CallRemote(game.common.Command.REQ_RECHARGE_FEEDBACK_INFO, msg, game.common.Command.RET_RECHARGE_FEEDBACK_INFO, ResponseSecondRechargeOAInfo);
        }

        /// <summary>
        /// A non-zero retcode resets the stage index to 0 and turns off the button effect but
        /// leaves the labels as ResetInfos left them.
        /// </summary>
        private void ResponseSecondRechargeOAInfo(byte[] msg)
        {
            RetRechargeFeedbackInfo response = ProtobufHelper.DeSerialize<RetRechargeFeedbackInfo>(msg);
            if (response.retcode != 0)
            {
                UIOASecondRechargeManager.Instance.CurrentAwardIndex = 0;
                m_IsCanGetAward = false;
                SuperDebug.LogWarning("=== Get second recharge award info failure. ===");
                m_ButtonEffect.SetActive(false);
                return;
            }

            // 更新ManagerData中的数据
            OperateActivityManager.Instance.ReqOAInfo(UIOASecondRechargeManager.Instance.OAId);
            // The index and the full response are kept on the manager, where RequestGetAward and
            // ResponseGetAward read and update them.
            UIOASecondRechargeManager.Instance.CurrentAwardIndex = response.index;
            UIOASecondRechargeManager.Instance.OASecondRechargeInfoData = response;
            m_CurrentAwardInfo = StaticData.GetData<SuperAwardObj>(response.index);
            // This keeps the index from the response set two lines above, so the award list
            // below and the need-pay check both use the stage at
            // response.index.
            UIOASecondRechargeManager.Instance.CurrentAwardIndex = response.index;

            // 更新界面数据
            int needRechargeNum = m_CurrentAwardInfo.need_pay - response.recharge_count;
            // 未充值足够的金额
            if (needRechargeNum > 0)
            {
                // Recharge mode. For example, need_pay 100 and recharge_count 30 give
                // needRechargeNum 70, which is shown through Tips_super_award_2.
                m_ButtonEffect.SetActive(false);
                m_LjczTextObj.SetActive(true);
                m_DescText.text = TextCsv.Load("Tips_super_award_2", needRechargeNum);
                m_BtnText.text = TextCsv.Load("Tips_super_award_3");
                m_IsCanGetAward = false;

                RedDotCreater.Instance.SetRedDotState(false, m_ConfirmBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            // 已经充值足够的金额（可以领取奖励了）
            else
            {
                // Claim mode is entered when the recharge total is equal to or above need_pay,
                // that is, when needRechargeNum is zero or negative.
                m_ButtonEffect.SetActive(true);
                m_LqTextObj.SetActive(true);
                m_BtnText.text = TextCsv.Load("Tips_super_award_4");
                m_IsCanGetAward = true;

                RedDotCreater.Instance.SetRedDotState(true, m_ConfirmBtn.gameObject, RedPosition.Top_Right, new Vector2(0.05f, 0.15f), RedDotType.NormalRed);
            }

            // Each award entry has the form "itemId%count". An entry is shown in slot i, so the
            // number of entries must not exceed the number of slots.
            string[] idStrings = StaticData.GetData<SuperAwardObj>(UIOASecondRechargeManager.Instance.CurrentAwardIndex).award;
            int i = 0;
            for (; i < idStrings.Length; i++)
            {
                // 有配置的奖励
                m_AwardPosList[i].gameObject.SetActive(true);
                string[] itemInfo = idStrings[i].Split('%');
                var itemHead = m_AwardPrefArray[i].GetComponent<UIItemHead>();
                if (itemHead == null)
                {
                    itemHead = m_AwardPrefArray[i].AddComponent<UIItemHead>();
                }
                // Both parts of the entry are parsed with int.Parse, so a non-numeric part throws
                // here.
                itemHead.SetItemInfo(new ItemData(int.Parse(itemInfo[0]), int.Parse(itemInfo[1])), true, true);
            }
            // Continues from where the award loop stopped and hides every slot that has no
            // configured award.
            for (; i < m_AwardPosList.Count; i++)
            {
                // 没配置的奖品位置则不显示
                m_AwardPosList[i].gameObject.SetActive(false);
            }
        }

        private void RequestGetAward()
        {
            // Claims the stage at the index stored by the last info response.
            OperateActivityManager.Instance.ReqGetOAItemAward(UIOASecondRechargeManager.Instance.OAId, UIOASecondRechargeManager.Instance.CurrentAwardIndex, ResponseGetAward);
        }

        /// <summary>
        /// The red dot is cleared before the next stage's state is known; the refresh after the
        /// acquire panel closes can turn it back on.
        /// </summary>
        private void ResponseGetAward(RetDynamicActivityGetAward awardData)
        {
            RedDotCreater.Instance.SetRedDotState(false, m_ConfirmBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            // is_end == 1 marks the final stage: the view closes after the panel, and the stored
            // index is reset to 0.
            if (m_CurrentAwardInfo.is_end == 1)
            {
                m_IsLastAward = true;
                UIOASecondRechargeManager.Instance.CurrentAwardIndex = 0;
            }
            else
            {
                // 索引加1，获取下一个阶段的信息
                UIOASecondRechargeManager.Instance.CurrentAwardIndex += 1;
                m_CurrentAwardInfo = StaticData.GetData<SuperAwardObj>(UIOASecondRechargeManager.Instance.CurrentAwardIndex + 1);
            }

            // Turns the server's item awards into ItemData entries for the acquire-goods panel.
            List<ItemData> rewardItemList = new List<ItemData>();
            for (int i = 0; i < awardData.award.item_awards.Count; i++)
            {
                ItemData itemData = new ItemData(awardData.award.item_awards[i].item_id, awardData.award.item_awards[i].num);
                rewardItemList.Add(itemData);
            }
            UIAcquireGoodsModel uiModel = new UIAcquireGoodsModel();
            uiModel.itemList = rewardItemList;
            uiModel.dataType = DataType.ITEM;
            // The handler removes itself when it runs, so each claim adds and removes exactly one
            // subscription.
            uiModel.OnAcquireGoodsPanelClose += OnSignAcquireGoodsPanelClosed;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiModel);
        }

        private void OnSignAcquireGoodsPanelClosed(UIAcquireGoodsModel self)
        {
            self.OnAcquireGoodsPanelClose -= OnSignAcquireGoodsPanelClosed;
            StartCoroutineManager.Start(RefreshUI());
        }
        
        /// <summary>
        /// Waits until the end of the frame after the acquire panel closes, then either closes the
        /// view or resets the labels and requests the next stage.
        /// </summary>
        public IEnumerator RefreshUI()
        {
            yield return Yielders.EndOfFrame;
            if (m_IsLastAward)
            {
                Back();
            }
            else
            {
                ResetInfos();
                RequestSecondRechargeOAInfo();
            }
        }
    }
}
