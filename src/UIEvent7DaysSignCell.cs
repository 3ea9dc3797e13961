/*
 * Draws one day of the seven-day sign-in list: its label, the award icons, and a button whose look
 * follows the day's state. SetData stores the SevenSignedInfo, and InitData fills the cell and
 * draws the first countdown. While the state is 0, Update recomputes the remaining time every
 * frame; at zero it sets state 1, stores it through UIEvent7DaysSignManager and dispatches the
 * state-change event. The claim and retroactive buttons send requests that share one response
 * command and land in per-request callbacks, which update the state and redraw through
 * UpdateCellBtnState.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.common.info.data;
using game.common.timer;
using game.modules;
using game.modules.fashion;
using game.modules.share;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UIEvent7DaysSignCell: SuperListCell
{
    private SevenSignedInfo m_Data;

    private List<ItemData> m_AwardList = new List<ItemData>();

    [UIListAttribute("Image_goods", 1, 3)]
    private List<Transform> m_ItemPosParent;

    [UIChildAttribute("btn_lq")]
    private GameObject m_GetBtnObj;

    [UIChildAttribute("btn_lq")]
    private Button m_GetBtn;

    [UIChildAttribute("btn_lq")]
    private Image m_GetBtnImg;

    [UIChildAttribute("Text_lq")]
    private Text m_GetBtnText;

    [UIChildAttribute("btn_bq")]
    private GameObject m_BqBtn;

    [UIChildAttribute("Panel_remainder_time")]
    private GameObject m_RemainTimeObj;

    [UIChildAttribute("Text_time")]
    private Text m_RemainTimeText;

    [UIChildAttribute("Text_day")]
    private Text m_SignDayTip;

    [UIChildAttribute("Text_time_not")]
    private GameObject m_NotStart;

    /// <summary>
    /// Item icon per slot, created on first use and then reused.
    /// </summary>
    private GameObject[] m_ItemPrefArray;

    /// <summary>
    /// Hero icon per slot, created on first use; for each slot at most one of the two objects is
    /// active.
    /// </summary>
    private GameObject[] m_HeroPrefArray;

    /// <summary>
    /// Stays false until InitData has run, so Update does nothing before the first SetData.
    /// </summary>
    private bool m_IsInitialized;

    /// <summary>
    /// Value from GetRemainderTime for this day; the remaining seconds are this minus server time
    /// plus LoginTime.
    /// </summary>
    private int m_RemainderStartTime;

    private Material m_GrayMaterial;

    private void Awake()
    {
        // Fills the attribute-marked fields; the fields used below are null before this call.
        this.InitAllChildren();

        m_GetBtnObj.AddComponent<PointerClickComponent>().OnClick = OnGetBtnClicked;
        m_BqBtn.AddComponent<PointerClickComponent>().OnClick = OnBqBtnClicked;
        m_ItemPrefArray = new GameObject[m_ItemPosParent.Count];
        m_HeroPrefArray = new GameObject[m_ItemPosParent.Count];
    }

    private void Update()
    {
        if (!m_IsInitialized)
        {
            return;
        }

        // Only a cell in state 0 counts down; once it is set to 1 below, Update stops, so the
        // manager update and the event happen once per transition.
        if (m_Data.state == 0)
        {
            // LoginTime is added here as in InitData, so this countdown matches the first one
            // drawn.
            int remainTime = m_RemainderStartTime - ServerTime.Instance.GetTime() + UIEvent7DaysSignManager.Instance.LoginTime;
            if (m_Data.state == 0 && remainTime <= 0)
            {
                m_Data.state = 1;
                UIEvent7DaysSignManager.Instance.UpdateSevenSignInfo(m_Data);
                EventBus.Instance.Dispatch(Event7DaysSignEvent.EVENT_SEVEN_SIGN_STATE_CHANGE);
            }

            // Redraws every frame so the countdown text moves.
            UpdateCellBtnState(remainTime);
        }
    }

    public override bool SetData(object dataObj)
    {
        gameObject.SetActive(true);
        m_Data = dataObj as SevenSignedInfo;
        // m_Data must be set first because InitData and UpdateCellBtnState read it.
        InitData(m_Data);
        return base.SetData(dataObj);
    }

    private string GetSignDayText(uint day)
    {
        // Days 1 to 7 map to their own text keys; any other day gets an empty label.
        switch (day)
        {
            case 1:
                return TextCsv.Load("UI_activity_desc_14");
            case 2:
                return TextCsv.Load("UI_activity_desc_15");
            case 3:
                return TextCsv.Load("UI_activity_desc_16");
            case 4:
                return TextCsv.Load("UI_activity_desc_17");
            case 5:
                return TextCsv.Load("UI_activity_desc_18");
            case 6:
                return TextCsv.Load("UI_activity_desc_19");
            case 7:
                return TextCsv.Load("UI_activity_desc_20");
            default:
                return string.Empty;
        }
    }

    private GameObject CreateUIItemPrefabObject(Transform parent)
    {
        GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        UIItem uiItem = obj.GetComponent<UIItem>();
        if (uiItem != null)
        {
            // The UIItem component is removed; InitData adds a UIItemHead to show the award.
            Object.Destroy(uiItem);
        }

        return obj;
    }

    private GameObject CreateUIHeroPrefabObject(Transform parent)
    {
        GameObject obj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        return obj;
    }

    private void InitData(SevenSignedInfo data)
    {
        m_SignDayTip.text = GetSignDayText(data.day);

        m_RemainderStartTime = UIEvent7DaysSignManager.Instance.GetRemainderTime(data.day);
        // Draws the button state at once instead of waiting for the next Update.
        UpdateCellBtnState(m_RemainderStartTime - ServerTime.Instance.GetTime() + UIEvent7DaysSignManager.Instance.LoginTime);

        ActivitySignObj currObj = null;
        List<ActivitySignObj> list = StaticData.GetList<ActivitySignObj>();
        // Takes the first row whose sign_day equals the day; with no match the award slots are
        // left as they were, though the cell is still marked initialized.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].sign_day == (int) m_Data.day)
            {
                currObj = list[i];
                break;
            }
        }

        if (currObj != null)
        {
            int j = 0;
            for (; j < currObj.sign_award.Length; j++)
            {
                // Each award string holds '%'-separated fields; the first two are parsed as
                // integers, and int.Parse throws on text that is not a number.
                string[] temp = currObj.sign_award[j].Split('%');

                // Item prefab
                ItemData item = new ItemData(int.Parse(temp[0]), int.Parse(temp[1]));
                // Awards beyond the slot count are not drawn; each one raises an alert instead.
                if (j < m_ItemPosParent.Count)
                {
                    ItemObj itemObj = StaticData.GetData<ItemObj>(item.itemid);
                    // Items with type_big 7 and type_small 1 use the hero prefab, all others the
                    // item prefab.
                    if (itemObj.type_big == 7 && itemObj.type_small == 1)
                    {
                        if (m_HeroPrefArray[j] == null)
                        {
                            m_HeroPrefArray[j] = CreateUIHeroPrefabObject(m_ItemPosParent[j]);
                        }
                        // Turning one prefab on and the other off lets a reused cell switch a slot
                        // between hero and item.
                        m_HeroPrefArray[j].SetActive(true);

                        if (m_ItemPrefArray[j] != null)
                        {
                            m_ItemPrefArray[j].SetActive(false);
                        }

                        UIHeroHead uiHeroHead = m_HeroPrefArray[j].GetComponent<UIHeroHead>();
                        if (uiHeroHead == null)
                        {
                            uiHeroHead = m_HeroPrefArray[j].AddComponent<UIHeroHead>();
                        }
                        FashionData fashionData = FashionTools.GetHeroDefaultFashionFromConfig(itemObj.use_result);
                        uiHeroHead.SetIsNormalUse(false);
                        uiHeroHead.SetData(fashionData, itemObj.compose_suoyin_id, itemObj.item_frame, false);
                    }
                    else
                    {
                        if (m_ItemPrefArray[j] == null)
                        {
                            m_ItemPrefArray[j] = CreateUIItemPrefabObject(m_ItemPosParent[j]);
                        }
			                m_ItemPrefArray[j].SetActive(true);

                        if (m_HeroPrefArray[j] != null)
                        {
                            m_HeroPrefArray[j].SetActive(false);
                        }

                        UIItemHead uiItemHead = m_ItemPrefArray[j].GetComponent<UIItemHead>();
                        if (uiItemHead == null)
                        {
                            uiItemHead = m_ItemPrefArray[j].AddComponent<UIItemHead>();
                        }
                        uiItemHead.SetItemInfo(item, true, true);
                    }

                    m_AwardList.Add(item);
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_36"));
                }
            }

            // Hides the item and hero slots left unused.
            for (; j < m_ItemPrefArray.Length; j++)
            {
                if (m_ItemPrefArray[j] != null)
                {
                    m_ItemPrefArray[j].SetActive(false);
                }
                if (m_HeroPrefArray[j] != null)
                {
                    m_HeroPrefArray[j].SetActive(false);
                }
            }
        }

        m_IsInitialized = true;
    }

    private void UpdateCellBtnState(int remainderTime)
    {
        // Each state sets the visibility of the claim button, retroactive button, countdown panel
        // and not-started text, plus the claim button's red dot.
        switch ((SevenSignState) m_Data.state)
        {
			// Already rewards.
            case SevenSignState.SevenSignState_GotAward:
                m_RemainTimeObj.SetActive(false);
                m_GetBtnObj.SetActive(true);
                m_GetBtnText.text = TextCsv.Load("UI_button_common_38");
                // Creates the gray material once and reuses it whenever the cell enters this state.
                if (m_GrayMaterial == null)
                {
                    m_GrayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
                }
                m_GetBtnImg.material = m_GrayMaterial;
                // Sets the gray switch on the shared material, so the claim button is drawn gray.
                m_GetBtnImg.material.SetFloat("_ShowGrayState", 1);
                m_GetBtn.interactable = false;
                m_BqBtn.SetActive(false);
                m_NotStart.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
                break;
			// Not get yet.
            case SevenSignState.SevenSignState_CanGetAward:
                m_RemainTimeObj.SetActive(false);
                m_GetBtnObj.SetActive(true);
                m_GetBtn.interactable = true;
                m_GetBtnText.text = TextCsv.Load("UI_button_common_1");
                // Clears any gray material left from an earlier state.
                m_GetBtnImg.material = null;
                m_BqBtn.SetActive(false);
                m_NotStart.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(true, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
                break;
            case SevenSignState.SevenSignState_CanRetroactive:
                m_RemainTimeObj.SetActive(false);
                m_BqBtn.SetActive(true);
                m_GetBtnObj.SetActive(false);
                m_NotStart.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
                break;
            case SevenSignState.SevenSignState_None:
                // Integer division truncates toward zero. Example: 90000 s gives remainDay 1, so
                // only the not-started text shows; 3600 s gives 0, so the countdown shows 3600 s;
                // a small negative value also gives 0.
                int remainDay = remainderTime / (24 * 60 * 60);
                m_GetBtnObj.SetActive(false);
                m_BqBtn.SetActive(false);
                m_NotStart.SetActive(remainDay>0);
                m_RemainTimeObj.SetActive(remainDay == 0);
                if (remainDay == 0)
                {
                    // The seconds left within the last day, passed to SecondsToHHMMSS for the
                    // countdown text.
                    int secondsPerDay = remainderTime % (24 * 60 * 60);
                    m_RemainTimeText.text = TimeUtils.SecondsToHHMMSS(secondsPerDay);
                }
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
                break;
            default:
                m_NotStart.SetActive(false);
                m_RemainTimeObj.SetActive(false);
                m_GetBtnObj.SetActive(false);
                m_BqBtn.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(false, m_GetBtnObj, RedPosition.Top_Right, RedDotType.NormalRed);
                SuperDebug.Log("<color=#e00000ff>==== Seven days sign event: Error state. ====</color>");
                break;
        }
    }

    private void OnBqBtnClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

        // The retroactive request is not sent here; RequestEventRetroactive is handed to the
        // dialog as a callback.
        CommonUITool.ShowCommonDialog(
            "text_common_title",
            TextCsv.Load("text_sign_again"),
            "UI_button_common_2",
            RequestEventRetroactive,
            true,
            "UI_button_common_3",
            null,
            null);
    }

    private void OnGetBtnClicked(GameObject obj)
    {
        // A day whose award was already taken sends nothing.
        if (m_Data.state == (uint)SevenSignState.SevenSignState_GotAward)
        {
            return;
        }

        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        RequestEventSign();
    }

    private void RequestEventSign()
    {
        RequestSevenSignGetAward msg = new RequestSevenSignGetAward();
        msg.day = m_Data.day;
        // Both requests expect the same response command; the callback given to each call tells
        // which one answered.
        DOAService.Instance.CallRemote<RequestSevenSignGetAward>(Command.REQUEST_SEVEN_SIGN_GET_AWARD
                                                          , msg
                                                          , Command.RESPONSE_SEVEN_SIGN_OPERATE_RESULT
                                                          , ResponseEventSign);
    }

    private void ResponseEventSign(byte[] data)
    {
        ResponseSevenSignOperateResult cmd = ProtobufHelper.DeSerialize<ResponseSevenSignOperateResult>(data);
        if(IsRequestSuccess((SevenSignErrorCode)cmd.result))
        {
            // On success the day becomes claimed and redraws gray; a failure leaves the state
            // unchanged and shows the alert from IsRequestSuccess.
            m_Data.state = (uint) SevenSignState.SevenSignState_GotAward;
            int remainTime = m_RemainderStartTime - ServerTime.Instance.GetTime() + UIEvent7DaysSignManager.Instance.LoginTime;
            UpdateCellBtnState(remainTime);
        }
    }

    private void RequestEventRetroactive()
    {
        RequestSevenSignRetroactive msg = new RequestSevenSignRetroactive();
        msg.day = m_Data.day;
        DOAService.Instance.CallRemote<RequestSevenSignRetroactive>(Command.REQUEST_SEVEN_SIGN_RETROACTIVE
                                                          , msg
                                                          , Command.RESPONSE_SEVEN_SIGN_OPERATE_RESULT
                                                          , ResponseEventRetroactive);
    }

    private void ResponseEventRetroactive(byte[] data)
    {
        ResponseSevenSignOperateResult cmd = ProtobufHelper.DeSerialize<ResponseSevenSignOperateResult>(data);
        if (IsRequestSuccess((SevenSignErrorCode)cmd.result))
        {
            // A successful retroactive sign sets state 1 and redraws with the current remaining
            // time.
            m_Data.state = 1;
            int remainTime = m_RemainderStartTime - ServerTime.Instance.GetTime() + UIEvent7DaysSignManager.Instance.LoginTime;
            UpdateCellBtnState(remainTime);
        }
    }

    private bool IsRequestSuccess(SevenSignErrorCode errorCode)
    {
        // Only success returns true; not enough diamonds shows its own tip, and any other code is
        // logged and shows a generic alert.
        switch (errorCode)
        {
            case SevenSignErrorCode.SevenSignErrorCode_Success:
                return true;
            case SevenSignErrorCode.SevenSignErrorCode_NotEnoughtDiamond:
                AlertPup.Instance().AlertOfTextID("Tips_clone_19");
                return false;
            default:
                SuperDebug.LogWarning("=== 7 sign server response result: " + errorCode + " ===");
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return false;
        }
    }
}
