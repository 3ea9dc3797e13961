/*
 * Draws one row of the seven-day target list and handles its two actions. SetData hands an
 * Event7DaysTargetCellDataInfo to InitData, which looks up the target's static config and writes
 * the description and a colored progress line. InitData also sets the buttons from the state and
 * fills reward icons, one per placeholder. The get button sends a reward request; a successful
 * reply updates the row locally, broadcasts UPDATE_TOTAL_PROGRESS and opens the acquired-goods
 * panel with the rewards gathered in m_AwardList. The go-to button opens the feature matching the
 * target's counter type. Icon objects are created once per slot, reused on later SetData calls and
 * destroyed with the cell.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.common.info.data;
using game.common;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using game.modules.share;

public class UIEvent7DaysTargetCell : SuperListCell {
    //数据信息
    private Event7DaysTargetCellDataInfo m_Data;

    /// <summary>
    /// Placeholder transforms for reward icons; their count sets the size of m_ItemPrefArray and
    /// caps how many rewards a row shows.
    /// </summary>
    [UIList("Image_goods", 1, 3)]
    private List<Transform> m_ItemPosParent;

    [UIChild("Text_task")]
    private Text m_DesText;

    [UIChild("Text_task_num")]
    private Text m_ProgressText;

    [UIChild("btn_lq")]
    private GameObject m_GetBtn;

    [UIChild("btn_qw")]
    private GameObject m_GotoBtn;

    [UIChild("btn_ywc")]
    private GameObject m_GotBtn;

    //物品信息
    private GameObject[] m_ItemPrefArray;
    //奖励列表
    private List<ItemData> m_AwardList = new List<ItemData>();

    /// <summary>
    /// Rich-text wrappers for the progress line: this one for finished targets, the next for
    /// unfinished ones.
    /// </summary>
    private readonly string m_FinishProgressColorStr = "<color=#00fffcff>{0}</color>"; //蓝
    private readonly string m_NotFinishProgressColorStr = "<color=#ff8a8a>{0}</color>"; //红

    private void Awake() {
        this.InitAllChildren();
        m_GetBtn.AddComponent<PointerClickComponent>().OnClick = OnGetBtnClicked;
        m_GotoBtn.AddComponent<PointerClickComponent>().OnClick = OnGotoBtnClicked;

        // Slots start empty and are created lazily by InitData, so this must run after
        // InitAllChildren has bound m_ItemPosParent.
        m_ItemPrefArray = new GameObject[m_ItemPosParent.Count];
    }

    private void OnDestroy() {
        // Only slots that were actually created are destroyed.
        for (int i = 0; i < m_ItemPrefArray.Length; i++) {
            if (m_ItemPrefArray[i] != null) {
                Destroy(m_ItemPrefArray[i]);
            }
        }
    }

    public override bool SetData(object dataObj) {
        gameObject.SetActive(true);
        // InitData rewrites the texts, buttons and icons, so little from the previous data
        // survives except the reused icon objects.
        m_Data = dataObj as Event7DaysTargetCellDataInfo;
        InitData(m_Data);
        return base.SetData(dataObj);
    }

    private void UpdateBtnsState(SevenTargetState state) {
        // Each known state leaves exactly one of the go-to, get and got buttons visible, and the
        // red dot on the get button is on only for CanGetAward. An unknown state clears the red
        // dot but keeps whatever buttons were already visible.
        switch (state) {
            case SevenTargetState.SevenTargetState_Uncompleted:
                m_GotoBtn.SetActive(true);
                m_GetBtn.SetActive(false);
                m_GotBtn.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtn, RedPosition.Top_Right);
                break;
            case SevenTargetState.SevenTargetState_CanGetAward:
                m_GotoBtn.SetActive(false);
                m_GetBtn.SetActive(true);
                m_GotBtn.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(true, m_GetBtn, RedPosition.Top_Right);
                break;
            case SevenTargetState.SevenTargetState_Completed:
                m_GotoBtn.SetActive(false);
                m_GetBtn.SetActive(false);
                m_GotBtn.SetActive(true);
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtn, RedPosition.Top_Right);
                break;
            default:
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtn, RedPosition.Top_Right);
                break;
        }
    }
    
    private void InitData(Event7DaysTargetCellDataInfo data) {
        // Cleared first because the award list is rebuilt for every data assignment and later
        // handed to the reward panel.
        m_AwardList.Clear();
        ActivityTargetObj obj = StaticData.GetData<ActivityTargetObj>((int)data.m_CellData.id);
        // The target value is the second '$'-separated field of type_rate.
        uint maxValue = uint.Parse(obj.type_rate.Split('$')[1]);
        // Above 9999 the target is shown in units of ten thousand through GetFloatNumString.
        m_DesText.text = TextCsv.Load(obj.act_text_id,
            new[] { maxValue <= 9999 ? maxValue.ToString() : GetFloatNumString((int)maxValue) });

        // CanGetAward counts as finished, so its progress already reads full.
        bool isFinish = data.m_CellData.state == (uint)SevenTargetState.SevenTargetState_Completed || data.m_CellData.state == (uint)SevenTargetState.SevenTargetState_CanGetAward;
        if (isFinish) {
            // (已完成完成 调用的是次数，目前配置表里面次数是几，最多完成的次数就是几)
            if (maxValue > 9999) {
                // A finished target shows the target value on both sides of the progress text
                // rather than the stored count.
                m_ProgressText.text = string.Format(m_FinishProgressColorStr, TextCsv.Load("UI_activity_desc_28",
                    new[] { GetFloatNumString((int)maxValue) , GetFloatNumString((int)maxValue) }));
            } else {
                m_ProgressText.text = string.Format(m_FinishProgressColorStr, TextCsv.Load("UI_activity_desc_2",
                    new[] { maxValue.ToString(), maxValue.ToString() }));
            }
        } else {
            // Three formats are used. Both sides are abbreviated when count and target exceed
            // 9999, the count stays raw with an abbreviated target when only the target does, and
            // both are raw otherwise. Example: a count of 8000 toward 50000 uses
            // UI_activity_desc_29 with 8000 and "5".
            if (maxValue > 9999) {
                if (data.m_CellData.count > 9999) {
                    m_ProgressText.text = string.Format(m_NotFinishProgressColorStr, TextCsv.Load("UI_activity_desc_28",
                    new[] { GetFloatNumString((int)data.m_CellData.count), GetFloatNumString((int)maxValue) }));
                } else {
                    m_ProgressText.text = string.Format(m_NotFinishProgressColorStr, TextCsv.Load("UI_activity_desc_29",
                    new object[] { data.m_CellData.count, GetFloatNumString((int)maxValue) }));
                }

            } else {
                m_ProgressText.text = string.Format(m_NotFinishProgressColorStr, TextCsv.Load("UI_activity_desc_2",
                    new[] { data.m_CellData.count.ToString(), maxValue.ToString() }));
            }
        }

        // The raw numeric state is cast to the enum, so values outside the handled cases reach the
        // default branch.
        UpdateBtnsState((SevenTargetState)data.m_CellData.state);
        //物品类型%id%num&
        //现确定最多3个
        int i = 0;
        // i is declared outside the loop so the next loop can continue from the first slot this
        // one left unused.
        for (; i < obj.award.Length; i++) {
            string[] itemValue = obj.award[i].Split('%');
            // Rewards beyond the number of slots are skipped and are not added to m_AwardList.
            if (i < m_ItemPosParent.Count) {
                if (m_ItemPrefArray[i] == null) {
                    // Created only for a slot with no object yet, and reused afterwards. The
                    // UIItem component is removed, and UIItemHead draws the reward instead.
                    m_ItemPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                    m_ItemPrefArray[i].transform.SetParent(m_ItemPosParent[i]);
                    m_ItemPrefArray[i].transform.localPosition = Vector3.zero;
                    m_ItemPrefArray[i].transform.localScale = Vector3.one;
                    UIItem view = m_ItemPrefArray[i].GetComponent<UIItem>();
                    if (view != null) {
                        Destroy(view);
                    }
                }
                m_ItemPrefArray[i].SetActive(true);

                // Only the first two '%'-separated fields are passed to ItemData.
                var return_info = new ItemData(int.Parse(itemValue[0]), int.Parse(itemValue[1]));
                var item_view = m_ItemPrefArray[i].GetComponent<UIItemHead>();
                if (item_view == null) {
                    item_view = m_ItemPrefArray[i].AddComponent<UIItemHead>();
                }
                item_view.SetItemInfo(return_info, true, true);
                m_AwardList.Add(return_info);
            }
        }

        //设置空物体
        for (; i < m_ItemPrefArray.Length; i++) {
            // Hides slots left over from a row with more rewards; slots never created are skipped.
            if (m_ItemPrefArray[i] == null) continue;
            m_ItemPrefArray[i].SetActive(false);
        }
    }

    //把万以上的数转化为“万”单位的数值
    private string GetFloatNumString(int num) {
        // Formats a count in units of ten thousand, with one decimal only when the remainder is at
        // least 1000: 123456 gives "12.3" and 120500 gives "12". Integer division truncates, so
        // 129999 gives "12.9".
        int tempValue = num % 10000;
        if (tempValue >= 1000) {
            return string.Format("{0:f1}", num / 1000 / 10.0f);
        } else {
            return (num / 10000).ToString();
        }
    }

    private void OnGetBtnClicked(GameObject obj) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        RequestGetTargetAward();
    }

    //前往
    private void OnGotoBtnClicked(GameObject obj) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // m_TargetType picks the feature to open; counter types not listed here only play the
        // click sound.
        switch ((CounterType)m_Data.m_TargetType) {
            case CounterType.CounterType_ThrowDiamondCard://扔钻石进行洗牌
            case CounterType.CounterType_CostDiamond: //消耗钻石
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JDrawCard);
                break;
            case CounterType.CounterType_ArenaChallengeCount: //进行竞技场挑战的次数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JArenaMain);
                break;
            case CounterType.CounterType_FirstHand: //首发阵容上阵武将
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JHallOfGloryMain);
                break;
            case CounterType.CounterType_ClimbTowerHighestLayer: //爬塔的最高层数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JDestroyLabMain);
                break;
            case CounterType.CounterType_CloneTeamCount: //通过挑战复制阵容战胜对手的次数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JRoadToFame);
                break;
            case CounterType.CounterType_ChipTreasureCount: //进行寻宝的次数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChests);
                break;
            case CounterType.CounterType_ShopBuyItemCount: //进行商店购买物品的次数
            case CounterType.CounterType_CostGold: //消耗金币的数量
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JGeneralShop);
                break;
            case CounterType.CounterType_FightTeamLevel:
            case CounterType.CounterType_NormalCopyStarCount: //通关所有关卡拿到了多少颗星星
            case CounterType.CounterType_ChallengeSuccessNormalCopyCount: // 挑战成功的普通副本次数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JNormalCustomMain);
                break;
            case CounterType.CounterType_ChallengeSuccessEliteCopyCount: //挑战成功的精英副本次数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JEliteCustomMain);
                break;
            case CounterType.CounterType_FightPoint: //武将穿装备的队伍的战力
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JFighterAndEquip);
                break;
            case CounterType.CounterType_GetEquipmentCountByStarLevel: //拥有某个品阶的装备数量
            case CounterType.CounterType_EquipmentQualityCountByGreen: //装备强化到绿色以上的品质
            case CounterType.CounterType_EquipmentQualityCountByBlue: //装备强化到蓝色以上的品质
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JEquipUpgrade);
                break;
            case CounterType.CounterType_TotalCountGetTalent: //进行天赋培养的次数
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JTeamGiftFormationUpgrade);
                break;
            case CounterType.CounterType_DailyActivityJoinCount: //参与日常活动的总数量
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JDailyActivityGoddessFight);
                break;
            case CounterType.CounterType_AddFriendCount: //加好友的总数量
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JFriend);
                break;
            case CounterType.CounterType_GetFighterCountByQuality: //获取对应品阶武将的总数量(注意武将品阶和穿装备的品质是不一样的)
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JFighterDanCultivate);
                break;
            case CounterType.CounterType_GetFighterCountByStarLevel: //获取对应星阶武将的总数量
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JFighterStarCultivate);
                break;
        }
    }

    //更新本身总进度
    private void UpdateTotalProgress() {
        //通知其他子进度
        EventBus.Instance.Dispatch(Event7DaysTargetEvent.UPDATE_TOTAL_PROGRESS);
    }

    private void OpenGetRewardsPanel() {
        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
        // Shows the rewards collected by the last InitData, which are only those that fit into the
        // slots.
        model.itemList = m_AwardList;
        model.dataType = DataType.ITEM;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
    }

    #region Request and Response

    private void RequestGetTargetAward() {
        RequestSevenTargetGetAward request = new RequestSevenTargetGetAward();
        request.day = m_Data.m_Day;
        request.id = m_Data.m_CellData.id;
        // The reply is matched by SEVEN_TARGET_OPERATE_RESULT and handled by
        // ResponseGetTargetAward.
        DOAService.Instance.CallRemote<RequestSevenTargetGetAward>(Command.REQUEST_SEVEN_TARGET_GET_AWARD, request,
                                                                   Command.SEVEN_TARGET_OPERATE_RESULT,
                                                                   ResponseGetTargetAward);
    }

    private void ResponseGetTargetAward(byte[] bytes) {
        SevenTargetOperateResult result = ProtobufHelper.DeSerialize<SevenTargetOperateResult>(bytes);
        // On any code the target manager does not judge a success, the row is left unchanged.
        if (!UIEvent7DaysTargetManager.Instance.IsRequestSuccess((SevenTargetErrorCode)result.result)) return;
        // The row's state is set to 3 locally and the buttons are redrawn from it before the
        // total-progress event and the reward panel follow.
        m_Data.m_CellData.state = 3;
        UpdateBtnsState((SevenTargetState)m_Data.m_CellData.state);
        UpdateTotalProgress();
        OpenGetRewardsPanel();
    }

    #endregion
}
