/*
 * Shows one cumulative sign-in reward tier as a popup: its reward items, the required total count,
 * and a claim button enabled only once the signed days reach that count. Claiming sends the tier's
 * total_times to the server. On success the popup opens the acquired-goods panel and broadcasts
 * the server's updated totals through EventUpdateTotalReward. It then closes itself one frame
 * after that panel closes. Every close path dispatches EventCloseSignRewardWindow before calling
 * Back.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.data;
using game.common.info.data;
using game.common.manager;
using game.modules;
using UnityEngine;
using UnityEngine.UI;
using utils;

public class UISignRewardView : ViewBase {
    [UIList("Image_icon", 1, 4, false)]
    private List<GameObject> m_AccumulativeItemList;
    [UIChild("Btn_lq")]
    private Button m_GetAwardBtn;
    [UIChild("Btn_close_popup")]
    private Button m_ClosePopupBtn;
    [UIChild("Text_ljcs_num_popup")]
    private Text m_SignedDaysPopupText;

    private game.common.manager.SignRewardInfo m_Data;
    /// <summary>
    /// Icon instances indexed like m_AccumulativeItemList, starting as four empty entries that
    /// InitView fills on first use.
    /// </summary>
    private List<GameObject> m_RewardObjectList = new List<GameObject>{null, null, null, null};

    private void Awake()
    {
        this.InitAllChildren();
        m_ClosePopupBtn.onClick.AddListener(OnPopupCloseBtnClicked);
        m_GetAwardBtn.onClick.AddListener(OnGetAwardBtnClicked);
        UiUtils.SetGaryMaskMaterial(m_GetAwardBtn.gameObject,false);
    }

    public override void Open(PanelModelBase model)
    {
        // The model must be a SignRewardInfo; the view is filled before base.Open runs.
        m_Data = model as game.common.manager.SignRewardInfo;
        InitView(m_Data);
        base.Open(model);
    }

    private void InitView(game.common.manager.SignRewardInfo singAward)
    {
        // E.g. SignDays 5 with total_times 7 leaves the button disabled and greyed (mask 1); at 7
        // or more it is enabled with mask 0.
        if (singAward.SignDays >= singAward.Award.total_times)
        {
            m_GetAwardBtn.interactable = true;
            UiUtils.SetGaryMask(m_GetAwardBtn.gameObject,0);
        }
        else
        {
            m_GetAwardBtn.interactable = false;
            UiUtils.SetGaryMask(m_GetAwardBtn.gameObject, 1);

        }

        // Items beyond the slot count are dropped with a warning, and i carries into the next loop
        // to hide leftover slots; e.g. 2 items and 4 slots shows slots 0–1 and hides 2–3.
        int count = singAward.Award.items.Count;
        int length = m_AccumulativeItemList.Count;
        int i = 0;
        for (; i < count; i++)
        {
            if (i >= length)
            {
                SuperDebug.LogWarning("=== Sign: Accumulative item cell is not enough. ===");
                break;
            }

            MsgPb.SignItem item = singAward.Award.items[i];
            m_AccumulativeItemList[i].SetActive(true); //show icon bg
            ItemData itemData = new ItemData(item.item_id, item.item_num);
            if (m_RewardObjectList[i] == null)
            {
                m_RewardObjectList[i] = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                // SetParent here keeps world position, so local position and scale are reset
                // afterwards, and the pivot moves to top-centre.
                m_RewardObjectList[i].transform.SetParent(m_AccumulativeItemList[i].transform);
                m_RewardObjectList[i].transform.localPosition = Vector3.zero;
                m_RewardObjectList[i].transform.localScale = Vector3.one;
                m_RewardObjectList[i].GetComponent<RectTransform>().pivot =new Vector2(0.5f,1);
                UIItem m_item = m_RewardObjectList[i].GetComponent<UIItem>();
                if (m_item != null)
                    GameObject.Destroy(m_item);
            }
            // Reopening the popup reuses the existing icons, so UIItemHead is only added when
            // missing.
            UIItemHead Item_Lable = m_RewardObjectList[i].GetComponent<UIItemHead>();
            if (Item_Lable == null)
            {
                Item_Lable = m_RewardObjectList[i].AddComponent<UIItemHead>();
            }
            Item_Lable.SetItemInfo(itemData, true ,true);

        }

        for (; i < length; i++)
        {
            m_AccumulativeItemList[i].SetActive(false);
        }

        // Shows the tier's required count, not the player's SignDays.
        m_SignedDaysPopupText.text = singAward.Award.total_times.ToString();
    }

    private void OnPopupCloseBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID((int)SoundEffect.SignCommonClick);

        EventBus.Instance.Dispatch(SignInDataManager.Instance.EventCloseSignRewardWindow);

        this.Back();
    }

    private void OnPopupMaskClicked(GameObject obj)
    {
        OnPopupCloseBtnClicked();
    }

    private void OnGetAwardBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID((int)SoundEffect.SignSingleClick);
        MsgPb.ReqSignGetTotalAward reqInfo = new MsgPb.ReqSignGetTotalAward();
        // The tier is identified to the server only by its total_times.
        reqInfo.total_times = m_Data.Award.total_times;
        DOAService.Instance.CallRemote(Command.REQ_SIGN_GET_TOTAL_AWARD, reqInfo, Command.RET_SIGN_GET_TOTAL_AWARD, ResponseGetAccumulativeItems);
    }

    private void ResponseGetAccumulativeItems(byte[] data)
    {
        MsgPb.RetSignGetTotalAward retInfo = ProtobufHelper.DeSerialize<MsgPb.RetSignGetTotalAward>(data);
        if (retInfo.ret_code != 0)
        {
            // On an error code the popup just alerts sign_3 and stays open.
            AlertPup.Instance().AlertOfTextID("sign_3");
            return;
        }

        MsgPb.Award awards = retInfo.award;
        List<ItemData> rewardItems = new List<ItemData>();
        for (int i = 0; i < awards.item_awards.Count; i++)
        {
            MsgPb.ItemAward item = awards.item_awards[i];
            ItemData itemData = new ItemData(item.item_id, item.num);
            rewardItems.Add(itemData);
        }

        UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
        uIAcquireGoodsModel.itemList = rewardItems;
        uIAcquireGoodsModel.dataType = DataType.ITEM;
        uIAcquireGoodsModel.OnAcquireGoodsPanelClose += OnSignAcquireGoodsPanelClosed;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);

        SimpleEvent se = new SimpleEvent(SignInDataManager.Instance.EventUpdateTotalReward);
        // The server's updated totals travel as the event's only payload element.
        se.data = new object[] { retInfo.ta.total_awards };
        EventBus.Instance.Dispatch(se);
    }

    private void OnSignAcquireGoodsPanelClosed(UIAcquireGoodsModel self)
    {
        self.OnAcquireGoodsPanelClose -= OnSignAcquireGoodsPanelClosed;
        // CloseSelf waits until the end of the frame before it dispatches the close event and
        // steps back.
        StartCoroutineManager.Start(CloseSelf());
    }

    private IEnumerator CloseSelf()
    {
        yield return Yielders.EndOfFrame;
        EventBus.Instance.Dispatch(SignInDataManager.Instance.EventCloseSignRewardWindow);
        this.Back();
    }
}
