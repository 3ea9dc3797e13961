/*
 * Item-source panel: for the item in its model it shows the icon, frame, name, description and bag
 * count, then lists where the item can be obtained, using stage cells from levellist, shop cells
 * from shoptypelist and function cells from otherfblist. InitInfo builds that list and decides
 * whether the tip text, the repeat-count toggles or a locked title is shown; it reruns on Open,
 * ReTop and user level or VIP changes. The three toggles act as a radio group, and
 * ChangeTimesSelectValue turns the chosen index into the value passed to SetSaoDangTimes,
 * remembering it separately for stage types 1 and 2.
 */
using jalvonia.game.common.ui;
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using game.common.ui;
using game.modules;
using game.modules.vip;
using game.CsvObj;


public class UIResourceJumpView : ViewBase
{


    /// <summary>
    /// Number of stage cells kept when levellist contains 8888888; InitInfo fills that many slots,
    /// working back from the end of the stage list.
    /// </summary>
    const int c_SpecialStageDisplayNum = 2;
#pragma warning disable 649
    [UIChild("Panel_mission_cell")]
    private GameObject m_CellObj;
    [UIChild("Button_close")]
    private Button m_ClostBtn;
    [UIChild("Image_goods")]
    private Image m_ItemIcon;
    [UIChild("Image_goods_frame")]
    private Image m_ItemFrame;
    private Image m_ItemBg;
    [UIChild("Text_item_name")]
    private Text m_ItemName;
    [UIChild("Text_describe")]
    private Text m_ItemDesc;
    [UIChild("Text_item_num")]
    private Text m_ItemNum;
    [UIChild("Panel_no_contents")]
    private GameObject m_NoContentsObj;
    [UIChild("Text_tips_1")]
    private Text m_Tips;
    [UIChild("Panel_right_range")]
    private SuperList m_ScrollView;
    [UIChild("Toggle_1c")]
    private Toggle m_OneTimesToggle;
    [UIChild("Toggle_10c")]
    private Toggle m_TenTimesToggle;
    [UIChild("Toggle_50c")]
    private Toggle m_FiftyTimesToggle;
    [UIChild("Label_1c")]
    private Text m_OneTimesText;
    [UIChild("Label_10c")]
    private Text m_TenTimesText;

    [UIChild("Panel_xzcs")]
    private GameObject m_SdTimesSelectPanel;
    [UIChild("Panel_sd_locked_title")]
    private GameObject m_SdLockTextPanel;
#pragma warning restore

    /// <summary>
    /// Set in Open; Back, ReTop and the level/VIP handler all reuse it, so Open must run before any
    /// of them.
    /// </summary>
    UIResourceJumpModel m_model;

    /// <summary>
    /// level_type of the first regular stage, written by UpdateToggleInfo; it decides which mapping
    /// ChangeTimesSelectValue uses.
    /// </summary>
    int m_StageType;
    /// <summary>
    /// Last toggle index chosen for type 1 and type 2 stages, kept across InitInfo calls so a
    /// rebuild restores the earlier selection.
    /// </summary>
    int m_SDNormalValue;
    int m_SDHardValue;

    void Awake()
    {
        this.InitAllChildren();
        m_ClostBtn.onClick.AddListener(Back);

        // This subscription lasts from Awake to OnDestroy, unlike the level/VIP ones tied to Open
        // and Close, so result events are handled whether or not the panel is open.
        EventBus.Instance.Add(UIResourceJumpManager.EventResourceSaoDangResult, UpdateSaoDangResult);

        m_OneTimesToggle.onValueChanged.AddListener(ClickOneTimes);
        m_TenTimesToggle.onValueChanged.AddListener(ClickTenTimes);
        m_FiftyTimesToggle.onValueChanged.AddListener(ClickFiftyTimes);

        m_CellObj.SetActive(false);
    }

    void Start()
    {
    }

    void OnDestroy()
    {
        EventBus.Instance.Remove(UIResourceJumpManager.EventResourceSaoDangResult, UpdateSaoDangResult);
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        EventBus.Instance.Add(game.modules.user.UserEventName.USER_LV_CHANGE, this.OnUserLvOrVipChanged);
        EventBus.Instance.Add(VipEventManager.VipLevelChange, this.OnUserLvOrVipChanged);

        m_model = model as UIResourceJumpModel;

        // Stored before InitInfo because UpdateSaoDangResult reads and rewrites this shared item
        // rather than m_model.
        UIResourceJumpManager.Instance.CurrentResourceItemData = m_model.m_ItemData;
        InitInfo(m_model);
    }

    public override void Close()
    {
        EventBus.Instance.Remove(game.modules.user.UserEventName.USER_LV_CHANGE, this.OnUserLvOrVipChanged);
        EventBus.Instance.Remove(VipEventManager.VipLevelChange, this.OnUserLvOrVipChanged);
        base.Close();
    }

    public override void Back()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        // The callback is cleared after it runs, so a second Back does not invoke it again.
        if (m_model.CloseCallback != null)
        {
            m_model.CloseCallback();
            m_model.CloseCallback = null;
        }
        base.Back();
    }

    public override void ReTop()
    {
        base.ReTop();
        InitInfo(m_model);
    }

    private void OnUserLvOrVipChanged(SimpleEvent se)
    {
        InitInfo(m_model);
    }

    private void InitInfo(UIResourceJumpModel data)
    {
        SetItemInfo(data.m_ItemData);
        List<UIResourceJumpCellData> datas = new List<UIResourceJumpCellData>();
        // Defaults: tip shown, toggle panel hidden; any unlocked regular stage below flips both.
        m_Tips.gameObject.SetActive(true);
        m_SdTimesSelectPanel.SetActive(false);
        string showTips = string.Empty;
        if (!string.IsNullOrEmpty(data.m_ItemData.itemObj.levellist))
        {
            // levellist holds '$'-separated stage IDs; for example, "101$102" yields two type-1
            // cells, each checked for unlock against the campaign.
            string[] levels = data.m_ItemData.itemObj.levellist.Split('$');
            bool hasSpecialId = false, Is8888888 = false; 
            bool isNoAddToggleSdCount = false;
            int levelCount = levels.Length;
            for(int i = 0; i < levelCount; i++)
            {
                UIResourceJumpCellData cell = new UIResourceJumpCellData();
                cell.m_Type = 1;
                cell.m_StageId = int.Parse(levels[i]);
                cell.m_HeroTypeId = data.HeroTypeId;
                cell.m_ItemId = data.m_ItemData.itemid;
                datas.Add(cell);
                // Sentinel entry: its cell counts as unlocked without a campaign check and leaves
                // the toggles and tip untouched, but it switches the tip text to Currency_20
                // below.
                if(cell.m_StageId == 9999999)
                {
                    hasSpecialId = true;
                    cell.m_IsUnlocked = true;
                }
                else if(cell.m_StageId == 8888888)
                {
                    // Sentinel entry: cells collected so far are dropped and the loop stops; the
                    // special block below rebuilds the stage cells.
                    Is8888888 = true;
                    datas.Clear();
                    break;
                }
                else
                {
                    // Only the first regular stage configures the toggles, so its level_type
                    // becomes m_StageType.
                    if (!isNoAddToggleSdCount)
                    {
                        UpdateToggleInfo(cell.m_StageId);
                        isNoAddToggleSdCount = true;
                    }
                    cell.m_IsUnlocked = CampaignDataManager.Instance.CheckLevelCanEnterById(cell.m_StageId);
                    if (cell.m_IsUnlocked && string.IsNullOrEmpty(showTips))
                    {
                        m_Tips.gameObject.SetActive(false);
                        m_SdTimesSelectPanel.SetActive(true);
                    }
                }
            }

            if(Is8888888)
            {
                UIResourceJumpCellData[] SpecialDatas = new UIResourceJumpCellData[c_SpecialStageDisplayNum];
                int id = levelCount - 1;
                int idx = c_SpecialStageDisplayNum - 1;
                // Walks from the last entry down to index 1, filling slot 1 and then slot 0.
                // Entries at index 1 or 2 always claim a slot, while later ones claim it only if
                // unlocked; otherwise the next entry overwrites the same slot. With
                // "8888888$101$102$103": if 103 is unlocked the result is [102,103]; if it is
                // locked, 102 overwrites slot 1 and 101 fills slot 0, giving [101,102].
                for(; id > 0; id--)
                {
                    if(idx < 0)
                    {
                        break;
                    }
                    if (SpecialDatas[idx] == null)
                    {
                        SpecialDatas[idx] = new UIResourceJumpCellData();
                    }
                    SpecialDatas[idx].m_StageId = int.Parse(levels[id]);
                    SpecialDatas[idx].m_IsUnlocked = CampaignDataManager.Instance.CheckLevelCanEnterById(SpecialDatas[idx].m_StageId);
                    SpecialDatas[idx].m_HeroTypeId = data.HeroTypeId;
                    SpecialDatas[idx].m_ItemId = data.m_ItemData.itemid;

                    if (id <= c_SpecialStageDisplayNum)
                    {
                        SpecialDatas[idx].m_Type = 1;
                        if (!isNoAddToggleSdCount)
                        {
                            UpdateToggleInfo(SpecialDatas[idx].m_StageId);
                            isNoAddToggleSdCount = true;
                        }
                        if (SpecialDatas[idx].m_IsUnlocked && string.IsNullOrEmpty(showTips))
                        {
                            m_Tips.gameObject.SetActive(false);
                            m_SdTimesSelectPanel.SetActive(true);
                        }
                        --idx;
                    }
                    else
                    {
                        if (SpecialDatas[idx].m_IsUnlocked)
                        {
                            SpecialDatas[idx].m_Type = 1;
                            if (!isNoAddToggleSdCount)
                            {
                                UpdateToggleInfo(SpecialDatas[idx].m_StageId);
                                isNoAddToggleSdCount = true;
                            }
                            if (SpecialDatas[idx].m_IsUnlocked && string.IsNullOrEmpty(showTips))
                            {
                                m_Tips.gameObject.SetActive(false);
                                m_SdTimesSelectPanel.SetActive(true);
                            }
                            --idx;
                        }
                    }
                    
                }

                // The special slots replace the stage list; shop and function cells are still
                // appended after them.
                datas = SpecialDatas.ToList();
            }                

            if (hasSpecialId && string.IsNullOrEmpty(showTips))
            {
                showTips = TextCsv.Load("UI_Resources_Currency_20");
            }
            else if ((levels.Length > 0) && string.IsNullOrEmpty(showTips))
            {
                showTips = TextCsv.Load("UI_Resources_Currency_1");
            }
        }

        // Split always returns at least one element, so a non-empty levellist always sets
        // Currency_20 or Currency_1; Currency_2 appears only when levellist is empty.
        if (string.IsNullOrEmpty(showTips))
        {
            showTips = TextCsv.Load("UI_Resources_Currency_2");
        }

        if (!string.IsNullOrEmpty(data.m_ItemData.itemObj.shoptypelist))
        {
            string[] shoptypes = data.m_ItemData.itemObj.shoptypelist.Split('$');
            foreach (string shoptype in shoptypes)
            {
                // Each shop entry is "shopType%viewId"; for example, "3%45$7%12" gives type-2
                // cells (3,45) and (7,12).
                string[] shopInfo = shoptype.Split('%');
                UIResourceJumpCellData cell = new UIResourceJumpCellData();
                cell.m_Type = 2;
                cell.m_ShopType = int.Parse(shopInfo[0]);
                cell.m_TargetViewId = int.Parse(shopInfo[1]);
                // The target view ID is cast to EFuncUnlockType, so shop and function entries
                // unlock with that feature.
                cell.m_IsUnlocked = UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)cell.m_TargetViewId);
                cell.m_HeroTypeId = data.HeroTypeId;
                cell.m_ItemId = data.m_ItemData.itemid;
                datas.Add(cell);
            }
        }

        if (!string.IsNullOrEmpty(data.m_ItemData.itemObj.otherfblist))
        {
            string[] targets = data.m_ItemData.itemObj.otherfblist.Split('$');
            for (int i = 0; i < targets.Length; i++)
            {
                UIResourceJumpCellData cell = new UIResourceJumpCellData();
                cell.m_Type = 3;
                cell.m_TargetViewId = int.Parse(targets[i]);
                cell.m_IsUnlocked = UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)cell.m_TargetViewId);
                cell.m_HeroTypeId = data.HeroTypeId;
                cell.m_ItemId = data.m_ItemData.itemid;
                datas.Add(cell);
            }
        }

        // The tip is still visible only when no regular stage was unlocked.
        if (m_Tips.gameObject.activeSelf)
        {
            m_Tips.text = showTips;
        }
        // With no cells at all, only the no-contents panel is shown.
        if (datas.Count == 0)
        {
            m_Tips.gameObject.SetActive(false);
            m_SdTimesSelectPanel.SetActive(false);
            m_SdLockTextPanel.SetActive(false);
            m_NoContentsObj.SetActive(true);
        }
        else
        {
            m_NoContentsObj.SetActive(false);
            if (m_Tips.gameObject.activeSelf)
            {
                m_SdTimesSelectPanel.SetActive(false);
                m_SdLockTextPanel.SetActive(false);
            }
            else
            {
                // An unlocked stage shows the toggles only if the mop-up feature itself is
                // unlocked; otherwise the locked title replaces them.
                if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp))
                {
                    m_SdTimesSelectPanel.SetActive(true);
                    m_SdLockTextPanel.SetActive(false);
                }                    
                else
                {
                    m_SdTimesSelectPanel.SetActive(false);
                    m_SdLockTextPanel.SetActive(true);
                }
                    
            }
        }
        m_ScrollView.SetData<UIResourceJumpCellData>(datas);
    }

    /// <summary>
    /// Together with the other two handlers, this keeps exactly one toggle on: unchecking the
    /// current one re-checks it, and checking one clears the others, whose handlers then return
    /// early because a toggle is still on.
    /// </summary>
    private void ClickOneTimes(bool value)
    {
        if(!value)
        {
            if (!m_TenTimesToggle.isOn && !m_FiftyTimesToggle.isOn)
            {
                m_OneTimesToggle.isOn = true;
            }
            return;
        }

        ChangeTimesSelectValue(0);
        m_TenTimesToggle.isOn = false;
        m_FiftyTimesToggle.isOn = false;
    }

    private void ClickTenTimes(bool value)
    {
        if (!value)
        {
            if (!m_OneTimesToggle.isOn && !m_FiftyTimesToggle.isOn)
            {
                m_TenTimesToggle.isOn = true;
            }
            return;
        }

        ChangeTimesSelectValue(1);
        m_OneTimesToggle.isOn = false;
        m_FiftyTimesToggle.isOn = false;
    }

    private void ClickFiftyTimes(bool value)
    {
        // Like the other two handlers, this one returns when unchecked, so only a checked toggle
        // selects index 2 and clears the other toggles.
        if (!value)
        {
            if (!m_OneTimesToggle.isOn && !m_TenTimesToggle.isOn)
            {
                m_FiftyTimesToggle.isOn = true;
            }
            return;
        }

        ChangeTimesSelectValue(2);
        m_OneTimesToggle.isOn = false;
        m_TenTimesToggle.isOn = false;
    }

    void UpdateToggleInfo(int stageId)
    {
        // m_StageType is set before any isOn assignment because assigning a changed isOn raises
        // onValueChanged, which runs the Click handlers and ChangeTimesSelectValue with this stage
        // type.
        m_StageType = StaticData.GetData<CustomeLevelObj>(stageId).level_type;
        m_OneTimesText.text = TextCsv.Load("UI_Resources_Currency_21",1);

        // The third toggle is shown only for type 1 stages where canMopUp50 allows it.
        m_FiftyTimesToggle.gameObject.SetActive(m_StageType == 1 && CampaignDataManager.Instance.canMopUp50());
        if (m_StageType == 1)
        {
            // For type 1 stages the second label reads 10 when canMopUp10 allows it, otherwise 3;
            // type 2 stages always show 3.
            m_TenTimesText.text = TextCsv.Load("UI_Resources_Currency_21",CampaignDataManager.Instance.canMopUp10() ? 10 : 3);
            // Restores the remembered type 1 choice; ChangeTimesSelectValue also runs directly,
            // since isOn assignments that do not change a toggle raise no event.
            m_OneTimesToggle.isOn = m_SDNormalValue == 0;
            m_TenTimesToggle.isOn = m_SDNormalValue == 1;
            m_FiftyTimesToggle.isOn = m_SDNormalValue == 2;
            ChangeTimesSelectValue(m_SDNormalValue);
        }
        else if(m_StageType == 2)
        {
            m_TenTimesText.text = TextCsv.Load("UI_Resources_Currency_21",3);
            // Only indices 0 and 1 are handled here, since type 2 stages never show the third
            // toggle. Stage types other than 1 or 2 leave the toggles as they were.
            switch (m_SDHardValue)
            {
                case 0:
                    m_OneTimesToggle.isOn = true;
                    m_TenTimesToggle.isOn = false;
                    m_FiftyTimesToggle.isOn = false;
                    ChangeTimesSelectValue(0);
                    break;
                case 1:
                    m_OneTimesToggle.isOn = false;
                    m_TenTimesToggle.isOn = true;
                    m_FiftyTimesToggle.isOn = false;
                    ChangeTimesSelectValue(1);
                    break;
            }
        }
    }

    private void SetItemInfo(ItemData itemData)
    {
        UpdateItemNum(itemData.itemObj.ID, itemData.needNum);
        SetIcon(itemData.Icon, "Assets/UIResource/Icon/GoodsIcon/");
        SetFrame(itemData.Frame);
        SetQualityBg(itemData.Frame);
        SetItemName((ItemQualityType)itemData.Frame, TextCsv.Load(itemData.itemObj.item_name));
        SetItemDescription(itemData);
    }

    void UpdateItemNum(int item_tid, int needNum)
    {
        // The count comes from the bag for item_tid and is formatted with the needed amount.
        var itemData = BagManager.Instance.GetItemDataByTid(item_tid);
        m_ItemNum.text = TextCsv.Load("UI_Resources_Currency_4", itemData.num, needNum);
    }

    /// <summary>
    /// Maps the toggle index to a times value. For type 1, indices 0/1/2 give 0/2/3; for type 2,
    /// indices 0/1 give 0/1. The index is remembered per type so UpdateToggleInfo can restore it.
    /// </summary>
    void ChangeTimesSelectValue(int value)
    {
        if(m_StageType == 1)
        {
            if (value == 0)
            {
                UIResourceJumpManager.Instance.SetSaoDangTimes(0);
            }
            else if (value == 1)
            {
                UIResourceJumpManager.Instance.SetSaoDangTimes(2);
            }
            else if (value == 2)
            {
                UIResourceJumpManager.Instance.SetSaoDangTimes(3);
            }
            m_SDNormalValue = value;
        }
        else if(m_StageType == 2)
        {
            if (value == 0)
            {
                UIResourceJumpManager.Instance.SetSaoDangTimes(0);
            }
            else if (value == 1)
            {
                UIResourceJumpManager.Instance.SetSaoDangTimes(1);
            }
            m_SDHardValue = value;
        }
        else
        {
            // Any other stage type resets the value to 0 and leaves both remembered indices
            // unchanged.
            SuperDebug.LogWarning("=== Enter error course!!! ===");
            UIResourceJumpManager.Instance.SetSaoDangTimes(0);
        }
    }

    public void SetIcon(string iconName, string iconPath)
    {
        if (m_ItemIcon == null)
            return;

        // The callback runs after the texture is applied.
        TextureUtil.SetPngWithNameAndPath(m_ItemIcon.gameObject, iconName, iconPath, () =>
        {
            m_ItemIcon.SetNativeSize();
            Vector2 rectSize = m_ItemIcon.rectTransform.sizeDelta;
            // A square native size is forced to 80×80, while other shapes keep their native size.
            if (Math.Abs(rectSize.x - m_ItemIcon.rectTransform.sizeDelta.y) < float.Epsilon)
            {
                m_ItemIcon.rectTransform.sizeDelta  = new Vector2(80, 80);
            }
        });
    }

    public void SetFrame(int frame)
    {
        if (m_ItemFrame == null)
            return;
        // The frame sprite name is the prefix plus the frame number; frame 3 gives
        // "equip_icon_frame3".
        TextureUtil.SetImageWithPng(m_ItemFrame.gameObject, "equip_icon_frame" + frame, GameUIPath.Common);
    }

    public void SetQualityBg(int quality)
    {
        if (m_ItemBg == null)
            return;
    }

    public void SetItemName(ItemQualityType type, string itemName)
    {
        if (m_ItemName == null)
            return;
        m_ItemName.text = UICommonString.GetTextWithQualityColor(type, itemName);
    }

    public void SetItemDescription(ItemData itemData)
    {
        // For type_big 3 with type_small 1, the description is formatted with fragment_compound
        // from the HeroObj row keyed by use_result.
        if (itemData.itemObj.type_big == 3 && itemData.itemObj.type_small == 1)
        {
            HeroObj heroObj = StaticData.GetData<HeroObj>(itemData.itemObj.use_result);
            m_ItemDesc.text = TextCsv.Load(itemData.itemObj.item_desc_two,heroObj.fragment_compound);
        }
        else
        {
            m_ItemDesc.text = TextCsv.Load(itemData.itemObj.item_desc_two);
        }
    }

    public void UpdateSaoDangResult(SimpleEvent se)
    {
        // The first event argument is the amount gained, added to the shared item's num.
        int num = (int)se.data[0];

        ItemData item = UIResourceJumpManager.Instance.CurrentResourceItemData;
        item.num += num;
        UIResourceJumpManager.Instance.CurrentResourceItemData = item;

        // The label is redrawn from the bag through UpdateItemNum, not from the adjusted num.
        UpdateItemNum(item.itemObj.ID, item.needNum);
    }            
}
