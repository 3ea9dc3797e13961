/*
 * Displays one daily sign-in award as a list cell: it places a goods icon under a fixed anchor and
 * shows masks, a frame glow and a VIP-double label according to the award's state. A click, or an
 * auto-sign event, sends a sign request. The shared SignInDataManager.IsInSigning flag blocks
 * overlapping requests until the response clears it. On success the cell stores the server's new
 * state and opens the acquired-goods panel, and only when that panel closes does UpdateInfo redraw
 * the icons. Event-bus listeners are added or dropped on each redraw depending on state, so
 * OnDestroy removes all three.
 */
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.data;
using game.common.info.data;
using game.common.manager;
using game.modules;
using game.modules.share;
using game.modules.vip;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;


public class UISignCell : SuperListCell
{
    /// <summary>
    /// Server award shown by this cell; its state field is overwritten locally after a sign
    /// response and again by UpdateInfo.
    /// </summary>
    private MsgPb.SignNormalAward m_Data;
    [UIChild("Item_goods_pos")]
    private Transform m_ItemGoodsPos;
    [UIChild("Image_goods_mask")]
    private GameObject m_ItemGoodsMask;
    [UIChild("Panel_icon_wl")]
    private GameObject m_AllGetMaskBg;
    [UIChild("Panel_icon_yl")]
    private GameObject m_AllGetBg;
    [UIChild("Panel_vip_double")]
    private GameObject m_VipDouble;
    [UIChild("Text_wz_double")]
    private Text m_VipTips;
    [UIChild("Text_kzlq")]
    private GameObject m_GetMore;
    [UIChild("Image_gouxuan")]
    private GameObject m_GetAll;
    [UIChild("eff_frame")]
    private GameObject m_FrameEffect;

    /// <summary>
    /// Goods icon instance, created on the first InitCell and reused when the list rebinds this
    /// cell to other data.
    /// </summary>
    private GameObject m_ItemGoodsObj;

    public MsgPb.SignNormalAward CellData
    {
        get { return m_Data; }
    }

    private void Awake()
    {
        // The UIChild-tagged fields are filled here, and they must be set before SetData or
        // SetSignIcon touch them.
        this.InitAllChildren();
        gameObject.AddComponent<PointerClickComponent>().OnClick = OnCellClicked;
    }

    new public void OnDestroy()
    {
        // Which handlers are registered depends on the last state drawn, so all three are removed
        // without checking.
        EventBus.Instance.Remove(SignInDataManager.Instance.EventAutoSign, OnAutoClicked);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventStartSignEffect, ShowOrHideFrameEffect);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventStopSignEffect, ShowOrHideFrameEffect);
        if (m_ItemGoodsObj != null)
        {
            Destroy(m_ItemGoodsObj);
            m_ItemGoodsObj = null;
        }
    }

    /// <summary>
    /// _data must be a SignCellData; anything else makes the cast yield null and reading awardItem
    /// throws.
    /// </summary>
    public override bool SetData(object _data)
    {
        gameObject.SetActive(true);
        SignCellData cellData = _data as SignCellData;
        m_Data = cellData.awardItem;
        InitCell(m_Data);
        return base.SetData(_data);
    }

    private void InitCell(MsgPb.SignNormalAward data)
    {
        ItemData itemData = new ItemData(data.item.item_id, data.item.item_num);

        if (m_ItemGoodsObj == null)
        {
            // The UIItem component that comes with the prefab is removed, and a UIItemHead
            // attached below displays the item instead.
            m_ItemGoodsObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            m_ItemGoodsObj.transform.SetParent(m_ItemGoodsPos,false);
            // SetParent with worldPositionStays false keeps local values, which are then reset so
            // the icon sits at the anchor's origin at unit scale.
            m_ItemGoodsObj.transform.localPosition = Vector3.zero;
            m_ItemGoodsObj.transform.localScale = Vector3.one;
            UIItem item = m_ItemGoodsObj.GetComponent<UIItem>();
            if (item != null)
                Destroy(item);
        }
        // On a reused cell the UIItemHead already exists, so it is only added when missing.
        UIItemHead Item_Lable = m_ItemGoodsObj.GetComponent<UIItemHead>();
        if (Item_Lable == null)
        {
            Item_Lable = m_ItemGoodsObj.AddComponent<UIItemHead>();
        }
        Item_Lable.SetItemInfo(itemData, true, true);

        SetSignIcon(data.state);
        // A positive double_vip is the VIP level tied to this award; e.g. 3 shows the panel and
        // passes 3 into text sign_10.
        if (data.double_vip > 0)
        {
            m_VipDouble.SetActive(true);
            m_VipTips.text =  TextCsv.Load("sign_10", data.double_vip);
        }
        else
        {
            m_VipDouble.SetActive(false);
        }
    }

    private void SetSignIcon(int signState)
    {
        // Every indicator, the glow and the auto-sign listener are cleared first, so only the
        // matching case turns them back on; a state other than 1, 2 or 3 leaves everything hidden.
        m_GetAll.SetActive(false);
        m_AllGetMaskBg.SetActive(false);
        m_AllGetBg.SetActive(false);
        m_GetMore.SetActive(false);
        m_ItemGoodsMask.SetActive(false);

        SetEffectState(false);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventAutoSign, OnAutoClicked);
        switch (signState)
        {
            // State 1 always gets the mask, the glow and the auto-sign listener.
            case 1:
                m_ItemGoodsMask.SetActive(true);
                SetEffectState(true);
                EventBus.Instance.Add(SignInDataManager.Instance.EventAutoSign, OnAutoClicked);
                break;
            case 2:
                m_GetMore.SetActive(true);
                m_ItemGoodsMask.SetActive(true);
                // The double-claim glow shows only when the player's VIP level reaches the
                // required one; only then does the cell listen for auto-sign.
                if (VipDataManager.Instance.VipLevel >= m_Data.double_vip)
                {
                    SetEffectState(true);
                    EventBus.Instance.Add(SignInDataManager.Instance.EventAutoSign, OnAutoClicked);
                }
                break;
            // State 3 shows the three claimed-state objects and adds no listener, so auto-sign
            // events skip this cell.
            case 3:
                m_AllGetBg.SetActive(true);
                m_GetAll.SetActive(true);
                m_AllGetMaskBg.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Effect listeners are added only when the frame turns on and always removed when it is turned
    /// off, so repeated calls never subscribe twice.
    /// </summary>
    private void SetEffectState(bool isDisplay)
    {
        if (isDisplay)
        {
            if (!m_FrameEffect.activeSelf)
            {
                EventBus.Instance.Add(SignInDataManager.Instance.EventStartSignEffect, ShowOrHideFrameEffect);
                EventBus.Instance.Add(SignInDataManager.Instance.EventStopSignEffect, ShowOrHideFrameEffect);
            }
        }
        else
        {
            EventBus.Instance.Remove(SignInDataManager.Instance.EventStartSignEffect, ShowOrHideFrameEffect);
            EventBus.Instance.Remove(SignInDataManager.Instance.EventStopSignEffect, ShowOrHideFrameEffect);
        }
        // Set in both branches; afterwards start/stop events can flip visibility without touching
        // subscriptions.
        m_FrameEffect.SetActive(isDisplay);
    }

    private void ShowOrHideFrameEffect(SimpleEvent se)
    {
        // The event's first payload element must be a bool, or the cast throws.
        m_FrameEffect.SetActive((bool)se.data[0]);
    }

    private void OnAutoClicked(SimpleEvent se)
    {
        // Auto-sign goes through the normal click path, so the same state check, VIP check and
        // in-flight guard apply.
        OnCellClicked(gameObject);
        SuperDebug.Log("=== Auto sign. ===");
    }

    private void OnCellClicked(GameObject obj)
    {
        switch (m_Data.state)
        {
            case 1:
                this.SignIn();
                SoundPlay.Instance.PlayEffectByID((int)SoundEffect.SignSingleClick);
                break;
            case 2:
                // A VIP level below double_vip only shows alert sign_6, but the click sound still
                // plays; state 3 and unknown states do nothing.
                if (VipDataManager.Instance.VipLevel < m_Data.double_vip)
                {
                    AlertPup.Instance().AlertOfTextID("sign_6");
                }
                else
                {
                    this.SignIn();
                }
                SoundPlay.Instance.PlayEffectByID((int)SoundEffect.SignSingleClick);
                break;
            case 3:
                break;
        }
    }

    private void SignIn()
    {
        // The flag lives on the shared manager, so while any cell has a request pending, every
        // cell's sign-in is ignored until ResponseSignIn clears it.
        if (game.common.manager.SignInDataManager.Instance.IsInSigning)
        {
            return;
        }

        game.common.manager.SignInDataManager.Instance.IsInSigning = true;
        MsgPb.ReqSignGetAward reqInfo = new MsgPb.ReqSignGetAward();
        // award_type is 0 for state 1 and 1 otherwise; in practice only state 2 reaches the else
        // branch.
        if (m_Data.state == 1)
        {
            reqInfo.award_type = 0;
        }
        else
        {
            reqInfo.award_type = 1;
        }

        DOAService.Instance.CallRemote(Command.REQ_SIGN_GET_AWARD, reqInfo, Command.RET_SIGN_GET_AWARD, ResponseSignIn);
    }

    private void ResponseSignIn(byte[] data)
    {
        // Cleared before the return-code check so a failed response still allows another attempt.
        game.common.manager.SignInDataManager.Instance.IsInSigning = false;
        MsgPb.RetSignGetAward retInfo = ProtobufHelper.DeSerialize<MsgPb.RetSignGetAward>(data);
        if (retInfo.ret_code != 0)
        {
            AlertPup.Instance().AlertOfTextID("sign_4");
            SuperDebug.Log("=== Sign Error: " + retInfo.ret_code + " ===");
            return;
        }

        if (SignInDataManager.Instance.IsNeedAutoSign)
        {
            // A successful sign consumes any pending auto-sign request.
            SignInDataManager.Instance.IsNeedAutoSign = false;
        }

        List<ItemData> rewardItems = new List<ItemData>();
        for (int i = 0; i < retInfo.award.item_awards.Count; i++)
        {
            MsgPb.ItemAward item = retInfo.award.item_awards[i];
            ItemData itemData = new ItemData(item.item_id, item.num);
            rewardItems.Add(itemData);
        }

        // Checked before state is overwritten: only a sign from state 1 dispatches the sign-days
        // update.
        if (m_Data.state == 1)
        {
            EventBus.Instance.Dispatch(SignInDataManager.Instance.EventUpdateSignDays);
        }
        // The new state is stored and the glow stopped now, but the icons are redrawn only when
        // the goods panel closes.
        m_Data.state = retInfo.new_state;
        SetEffectState(false);
        UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
        uIAcquireGoodsModel.itemList = rewardItems;
        uIAcquireGoodsModel.dataType = DataType.ITEM;
        // Unsubscribed again in the close handler, so the model does not hold this cell after one
        // close.
        uIAcquireGoodsModel.OnAcquireGoodsPanelClose += OnSignAcquireGoodsPanelClosed;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);
        EventBus.Instance.Dispatch(SignInDataManager.Instance.EventOpenSignRewardWindow);
    }

    private void OnSignAcquireGoodsPanelClosed(UIAcquireGoodsModel self)
    {
        EventBus.Instance.Dispatch(SignInDataManager.Instance.EventCloseSignRewardWindow);
        self.OnAcquireGoodsPanelClose -= OnSignAcquireGoodsPanelClosed;
        // Redraws with the state stored in ResponseSignIn; state 3 also plays the scale-in tween.
        UpdateInfo(m_Data.state);
    }

    private void OpenGotoRechargeUIDialog()
    {
        // The open event is dispatched before the dialog and the close event from both callbacks,
        // so listeners get a matching pair; the text is sign_1 with double_vip and "/n" turned
        // into line breaks.
        EventBus.Instance.Dispatch(SignInDataManager.Instance.EventOpenSignRewardWindow);
        CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("sign_1", new object[]{m_Data.double_vip}).Replace("/n", "\n"), "UI_button_common_6", GotoRechargeUI
        , true, string.Empty, delegate()
        {
            EventBus.Instance.Dispatch(SignInDataManager.Instance.EventCloseSignRewardWindow);
            return;
        }
        , delegate()
        {
            EventBus.Instance.Dispatch(SignInDataManager.Instance.EventCloseSignRewardWindow);
            return;
        });
    }

    private void GotoRechargeUI()
    {
        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_43"));
    }

    public void UpdateInfo(int signState)
    {
        // SetSignIcon runs before m_Data.state changes and for state 2 reads m_Data.double_vip, so
        // m_Data must already be set.
        SetSignIcon(signState);
        if (signState == 3)
        {
            DisplayAllGetEffect();
        }
        m_Data.state = signState;
    }

    private void DisplayAllGetEffect()
    {
        // Tweens m_GetAll's uniform scale from 2 down to 1 with a 0.3 duration argument, so the
        // mark shrinks into place.
        SuperTween.Instance.To(2f, 1f, .3f, delegate(float scale)
        {
            m_GetAll.transform.localScale = new Vector3(scale, scale, scale);
        }, null);
    }
}
