/*
 * Builds the ordered list of advertisement banner images and hands them out one at a time. SetData
 * and RefreshAdvertiseData walk the static SystemAdvertisementObj table and keep rows that pass
 * IsImageNeedShow, which runs activity-specific tests and then CheckShowRule by rule type. The
 * image comes from live activity data or from the table's resource, repeats are dropped, and
 * building stops at advertisement_max. The list, its count and a read cursor are shared:
 * GetBannerImageName advances the cursor, IsHasBannerNeedDisplay tests it, and each rebuild
 * dispatches a main view refresh event.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.manager;
using game.common.timer;
using MsgPb;
using UnityEngine;

public class UIEvent7DaysAdvertiseMananger
{
    /// <summary>
    /// Set by the constructor, so the first read of Instance both creates and stores the object;
    /// any later constructor call replaces it.
    /// </summary>
    private static UIEvent7DaysAdvertiseMananger m_Instance;

    /// <summary>
    /// Becomes true once ShowEventAdvertiseView has run outside the guide; until then SetData
    /// clears and rebuilds the list on every call.
    /// </summary>
    private bool m_IsBannerShown;
    /// <summary>
    /// Number of images in m_ImageList to show; set after each rebuild and compared with
    /// m_DisplayBannerIndex.
    /// </summary>
    private int m_NeedShowBannerNums;
    private List<string> m_ImageList = new List<string>();
    /// <summary>
    /// Read cursor into m_ImageList; GetBannerImageName returns the entry at this index and then
    /// increments it.
    /// </summary>
    private int m_DisplayBannerIndex;

    /// <summary>
    /// Timestamp of 23:59:59 on the user's creation day, used as day zero for the creation-day
    /// windows; InitData must set it before IsBetweenCreateTime is used.
    /// </summary>
    private int m_CreateTimeDaySec;

    public UIEvent7DaysAdvertiseMananger()
    {
        m_Instance = this;
        IsInitialized = false;
    }

    public static UIEvent7DaysAdvertiseMananger Instance
    {
        get
        {
            return m_Instance ?? (new UIEvent7DaysAdvertiseMananger());
        }
    }

    public bool IsInitialized
    {
        get;
        set;
    }

    /// <summary>
    /// Resets the list, count and cursor and marks the data uninitialized so the next SetData
    /// rebuilds; m_IsBannerShown is left as it is.
    /// </summary>
    public void ClearData()
    {
        IsInitialized = false;
        m_DisplayBannerIndex = 0;
        m_NeedShowBannerNums = 0;
        m_ImageList.Clear();
    }

    private void InitData()
    {
        int createTime = UserManager.Instance.UserInfo.createtime;
        // Adds the seconds left until 23:59:59 of the creation day to the creation timestamp.
        // Example: created at 10:00:00, the gap is 13 h 59 min 59 s = 50399 s, so
        // m_CreateTimeDaySec = createtime + 50399; the int cast drops any fraction.
        DateTime now = TimeUtils.GetTime(createTime);
        DateTime dateTime = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
        m_CreateTimeDaySec = (int)(dateTime - now).TotalSeconds + createTime;
    }

    private bool IsPassCreateTimeWithDays(int days)
    {
        // True once server time is strictly more than the given number of whole days past the end
        // of the creation day; with days 0 it is true from one second after 23:59:59.
        return ServerTime.Instance.GetTime() - m_CreateTimeDaySec - (days * 24 * 3600) > 0;
    }

    private bool IsBetweenCreateTime(int startDays, int endDays)
    {
        // createTime here holds the current server time, not the account creation time.
        int createTime = ServerTime.Instance.GetTime();
        // The window is inclusive at both ends. Example with startDays 1, endDays 3 and E =
        // m_CreateTimeDaySec: true from E + 86400 through E + 259200, false before and after.
        if (createTime - m_CreateTimeDaySec - endDays * 24 * 3600 > 0)
        {
            return false;
        }

        if (createTime - m_CreateTimeDaySec - startDays * 24 * 3600 < 0)
        {
            return false;
        }

        return true;
    }

    public void SetData()
    {
        // Until a banner has been shown, every call starts from a cleared state, so IsInitialized
        // is false below and the list is rebuilt; afterwards the first built list is kept.
        if (!m_IsBannerShown)
        {
            ClearData();
        }

        if (IsInitialized)
        {
            return;
        }

        InitData();
        // Row 1 of CommonObj caps how many images are kept.
        int maxImageCount = StaticData.GetData<CommonObj>(1).advertisement_max;
        List<SystemAdvertisementObj> systemAdvertisementList = StaticData.GetList<SystemAdvertisementObj>();
        
        for (int i = 0; i < systemAdvertisementList.Count; i++)
        {
            // Server-loaded rows check visibility first and then need live activity data; the
            // activity's own advertisement image wins over the table resource.
            if (systemAdvertisementList[i].load_banner_from_server == 1)
            {
                if (IsImageNeedShow(systemAdvertisementList[i].type_id, systemAdvertisementList[i].rule,
                            systemAdvertisementList[i].start_day, systemAdvertisementList[i].end_day))
                {
                    // Rows whose activity data is missing are skipped and do not count toward the
                    // cap.
                    OAData oaData = OperateActivityManager.Instance.GetOAData((DynamicActivityId) systemAdvertisementList[i].type_id, true);
                    if (oaData == null)
                    {
                        continue;
                    }

                    if (!String.IsNullOrEmpty(oaData.specialUnit.advertisement))
                    {
                        if (String.IsNullOrEmpty(oaData.specialUnit.advertisement))
                        {
                            continue;
                        }

                        if (IsHasRepeatBannerImage(oaData.specialUnit.advertisement))
                        {
                            continue;
                        }

                        m_ImageList.Add(oaData.specialUnit.advertisement);
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(systemAdvertisementList[i].resource))
                        {
                            continue;
                        }

                        if (IsHasRepeatBannerImage(systemAdvertisementList[i].resource))
                        {
                            continue;
                        }

                        m_ImageList.Add(systemAdvertisementList[i].resource);
                    }

                    // The cap is checked only after an image was added, so with advertisement_max
                    // 0 or below the first added image still stays before the loop stops.
                    if (m_ImageList.Count >= maxImageCount)
                    {
                        break;
                    }
                }
            }
            else
            {
                // Table-only rows reject empty and repeated names before running the visibility
                // checks.
                string imageName = systemAdvertisementList[i].resource;

                if (String.IsNullOrEmpty(imageName))
                {
                    continue;
                }

                if (IsHasRepeatBannerImage(imageName))
                {
                    continue;
                }

                if (IsImageNeedShow(systemAdvertisementList[i].type_id,
                                systemAdvertisementList[i].rule,
                                systemAdvertisementList[i].start_day,
                                systemAdvertisementList[i].end_day))
                {
                    m_ImageList.Add(systemAdvertisementList[i].resource);
                    if (m_ImageList.Count >= maxImageCount)
                    {
                        break;
                    }
                }
            }
        }

        // The cursor is not reset here; marking the data initialized makes later SetData calls
        // return early until ClearData runs again.
        m_NeedShowBannerNums = m_ImageList.Count;
        IsInitialized = true;
        UpdateMainViewBannerImages();
    }

    /// <summary>
    /// Rebuilds the list unconditionally with the same selection as SetData and puts the cursor
    /// back to the first image; IsInitialized is left unchanged.
    /// </summary>
    public void RefreshAdvertiseData()
    {
        m_DisplayBannerIndex = 0;
        m_NeedShowBannerNums = 0;
        m_ImageList.Clear();

        InitData();
        int maxImageCount = StaticData.GetData<CommonObj>(1).advertisement_max;
        List<SystemAdvertisementObj> systemAdvertisementList = StaticData.GetList<SystemAdvertisementObj>();

        for (int i = 0; i < systemAdvertisementList.Count; i++)
        {
            if (systemAdvertisementList[i].load_banner_from_server == 1)
            {
                if (IsImageNeedShow(systemAdvertisementList[i].type_id, systemAdvertisementList[i].rule,
                            systemAdvertisementList[i].start_day, systemAdvertisementList[i].end_day))
                {
                    OAData oaData = OperateActivityManager.Instance.GetOAData((DynamicActivityId)systemAdvertisementList[i].type_id, true);
                    if (oaData == null)
                    {
                        continue;
                    }

                    if (!String.IsNullOrEmpty(oaData.specialUnit.advertisement))
                    {
                        if (String.IsNullOrEmpty(oaData.specialUnit.advertisement))
                        {
                            continue;
                        }

                        if (IsHasRepeatBannerImage(oaData.specialUnit.advertisement))
                        {
                            continue;
                        }

                        m_ImageList.Add(oaData.specialUnit.advertisement);
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(systemAdvertisementList[i].resource))
                        {
                            continue;
                        }

                        if (IsHasRepeatBannerImage(systemAdvertisementList[i].resource))
                        {
                            continue;
                        }

                        m_ImageList.Add(systemAdvertisementList[i].resource);
                    }

                    if (m_ImageList.Count >= maxImageCount)
                    {
                        break;
                    }
                }
            }
            else
            {
                string imageName = systemAdvertisementList[i].resource;

                if (String.IsNullOrEmpty(imageName))
                {
                    continue;
                }

                if (IsHasRepeatBannerImage(imageName))
                {
                    continue;
                }

                if (IsImageNeedShow(systemAdvertisementList[i].type_id,
                                systemAdvertisementList[i].rule,
                                systemAdvertisementList[i].start_day,
                                systemAdvertisementList[i].end_day))
                {
                    m_ImageList.Add(systemAdvertisementList[i].resource);
                    if (m_ImageList.Count >= maxImageCount)
                    {
                        break;
                    }
                }
            }
        }

        m_NeedShowBannerNums = m_ImageList.Count;
        UpdateMainViewBannerImages();
    }

    private bool IsHasRepeatBannerImage(string imgName)
    {
        // Linear scan with ordinal String.Equals; a null name matches a null entry.
        for (int i = 0; i < m_ImageList.Count; i++)
        {
            if (String.Equals(m_ImageList[i], imgName))
            {
                return true;
            }
        }

        return false;
    }

    private bool IsImageNeedShow(int typeId, int ruleType, int startDays, int endDays)
    {
        // Cases that only break reach the CheckShowRule call after the switch, the same result as
        // default. Cases with their own test return false early when it fails, and First_Charge,
        // 998 and 997 decide without CheckShowRule.
        switch (typeId)
        {
            case (int) DynamicActivityId.DynamicActivityId_Chouka:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Fold_cost:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Gift:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Powerrank:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Powerrankreward:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Recharge_arena:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Recharge_court:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Sevendayback:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Sevendaysgoal:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Shopping:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Pointreward:
                if (!UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncOAPowerRankReward))
                {
                    return false;
                }
                break;
            case (int) DynamicActivityId.DynamicActivityId_Worldupskill:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Worldupskill_arena:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Worldupskill_court:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Library:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Dianxiang_pk:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Item_Use:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Alliance_War:
                if (!OperateActivityManager.Instance.InquireOAIsOpen((DynamicActivityId)typeId))
                {
                    return false;
                }
                break;
            case (int)DynamicActivityId.DynamicActivityId_Kill_Monster:
                if (!OperateActivityManager.Instance.InquireOAIsOpen((DynamicActivityId)typeId))
                {
                    return false;
                }
                break;
            case (int) DynamicActivityId.DynamicActivityId_First_Charge:
                // First charge is shown, whatever its rule or days, when the first charge function
                // is unlocked and either no payments are recorded or first_charge_award_state is
                // false.
                if ((UserManager.Instance.UserInfo.paytimes.Count <= 0 || !(UserManager.Instance.UserInfo.first_charge_award_state)) &&
                    UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFirstCharge))
                {
                    return true;
                }

                return false;
            case (int) DynamicActivityId.DynamicActivityId_Month_Card:
                break;
            case (int) DynamicActivityId.DynamicActivityId_Country_Bless:
                break;
            // Seven days sign
            case 998:
                if (!UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncSevenDaySignIn))
                {
                    return false;
                }

                int remainTime = UIEvent7DaysSignManager.Instance.GetRemainTime();
                if (remainTime <= 0)
                {
                    return false;
                }

                // Maps the remaining sign time to a sign day. Example: 475200 s left is 5 whole
                // days, so signIndex = 7 - 5 = 2; values outside 1..7 are clamped.
                int signIndex = 7 - remainTime / (24 * 3600);
                if (signIndex < 1)
                {
                    signIndex = 1;
                }
                else if (signIndex > 7)
                {
                    signIndex = 7;
                }

                ActivitySignObj signObj = StaticData.GetData<ActivitySignObj>(signIndex);
                // The banner shows only when that day's ActivitySignObj row has banner_recourse
                // set to 1.
                if (signObj.banner_recourse != 1)
                {
                    return false;
                }

                return true;
            case 999:
                break;
            case 997:
                // Type 997 is always shown, ignoring rule and days.
                return true;
            default:
                return CheckShowRule(typeId, ruleType, startDays, endDays);
        }

        return CheckShowRule(typeId, ruleType, startDays, endDays);
    }

    private bool CheckShowRule(int typeId, int ruleType, int startDays, int endDays)
    {
        // Rule 4 and any unlisted rule type end in false.
        switch (ruleType)
        {
            // Activity
            case 1:
                return OperateActivityManager.Instance.InquireOAIsOpen((DynamicActivityId)typeId);
            // Open server days
            case 2:
                return ServerTime.Instance.IsBetweenOpenServerTime(startDays, endDays);
            // User create days
            case 3:
                return IsBetweenCreateTime(startDays, endDays);
            case 4:
                break;
        }

        return false;
    }

    private enum EnumBanner
    {
        ENUM_BANNER_7SIGN = 0,
        ENUM_BANNER_OAPOWERRANK = 1,
        ENUM_BANNER_DWA = 2
    }

    public void ShowEventAdvertiseView()
    {
        // Nothing happens while the guide runs, and m_IsBannerShown stays false, so SetData keeps
        // rebuilding.
        if (Guide.isStart)
        {
            return;
        }

        // Tests the list built by the earlier SetData before rebuilding; the rebuild then puts the
        // cursor back to the first image, and the empty name makes the view pull images through
        // GetBannerImageName.
        if (IsHasBannerNeedDisplay())
        {
            RefreshAdvertiseData();
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.AdvertiseView, new AdvertiseViewModel(String.Empty));
        }

        // Set even when no panel opened, which freezes SetData's list from this call on.
        m_IsBannerShown = true;
    }

    public bool IsHasBannerNeedDisplay()
    {
        if (m_DisplayBannerIndex < m_NeedShowBannerNums)
        {
            return true;
        }

        return false;
    }

    public string GetBannerImageName()
    {
        if (m_DisplayBannerIndex < m_NeedShowBannerNums)
        {
            // Returns the current image and then advances the cursor; null once all counted images
            // were taken.
            return m_ImageList[m_DisplayBannerIndex++];
        }

        return null;
    }

    public string[] GetBannerImageList()
    {
        // Returns a copy of the whole list, including images the cursor has already passed.
        return m_ImageList.ToArray();
    }

    // Refresh banner button image in MainView.
    public void UpdateMainViewBannerImages()
    {
        // Dispatched at the end of both rebuilds.
        SimpleEvent evt = new SimpleEvent(UIEvent7DaysAdvertiseEventManager.REFRESH_MAINVIEW_BANNER_BUTTON);
        EventBus.Instance.Dispatch(evt);
    }
}
