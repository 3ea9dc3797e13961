/*
 * Keeps the client-side state of the daily activities and builds the data their panels show.
 * StartActivity fetches the server's activity list and records, at the same index, the server time
 * when each cooldown ends. The event handlers and the sweep callbacks then change counts, stars
 * and cooldowns for whichever activity _curDailyActivityType names. OpenCurActivityPanel and
 * OnDailyItemClick set that type, so they must run before those handlers. The red-dot checks read
 * the same list and dispatch MAIN_VIEW_RED_DOT_STATE_CHANGE events. The other methods turn static
 * config rows into difficulty-selection items and category entries.
 */
using System;
using System.Text;
using System.Collections.Generic;

using Assets.Scripts.lib.eventBus;
using UnityEngine;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using game.common;
using game.common.timer;
using MsgPb;
using game.modules;
using game.modules.vip;
using game.modules.gamemain;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.game.modules.Campaign;
using game.modules.starstonetask;
using game.modules.TeamCustoms;
using game.modules.WorldBoss;
using jalvonia.game.common.ui;
using game.common.data;
using game.CsvObj;

/// <summary>
/// Lazily created singleton reached through Instance; every member works on the one shared list of
/// server activity records.
/// </summary>
public class DailyActivityManager
{

    /// <summary>
    /// Created on the first Instance read and never replaced afterwards.
    /// </summary>
    private static DailyActivityManager _instance;

    /// <summary>
    /// Server activity records. Most members index this by activity type and expect it to be loaded
    /// before they run. StartActivity replaces it wholesale; SetActivityData can also create it
    /// with placeholder entries.
    /// </summary>
    private List<ActivityInfoItem> _activityInfoItemList;

    /// <summary>
    /// The activity that the event handlers act on. It stays Null until OpenCurActivityPanel sets
    /// it or CurDailyActivityType is written.
    /// </summary>
    private DailyActivityType _curDailyActivityType = DailyActivityType.Null;
    /// <summary>
    /// One-based difficulty id of the current run. Star and pass lookups read index _diffcultId -
    /// 1, so it must be set to 1 or more before those handlers fire.
    /// </summary>
    private int _diffcultId = -1;

    /// <summary>
    /// Config row 1, holding the base daily counts and cooldowns for each activity type.
    /// </summary>
    private CommonObj commonObj;
    /// <summary>
    /// Filled by OpenVirtualBattle's callback before the virtual battle view opens, so the view can
    /// read it.
    /// </summary>
    public ret_vr_main virtualData;

    /// <summary>
    /// Absolute server time, in seconds, when each activity's cooldown ends. It is kept
    /// index-aligned with _activityInfoItemList, and only StartActivity fills it.
    /// </summary>
    private List<int> _dailyCDFinishTimeList = new List<int>();

    /// <summary>
    /// One cached entry list per main category. Each call to GetActivityDataListByMainType clears
    /// and refills the list for that category, so a list returned earlier changes too.
    /// </summary>
    private List<MainActivityItemData> _activityFBDataList = new List<MainActivityItemData>();
    private List<MainActivityItemData> _relaxFbDataList = new List<MainActivityItemData>();
    private List<MainActivityItemData> _trialFbDataList = new List<MainActivityItemData>();

    /// <summary>
    /// Debris objects spawned by ShowDailyDebrisItem, kept so that ClearDebirs can destroy them.
    /// </summary>
    private List<GameObject> _modelDebirsList = new List<GameObject>();

    public DailyActivityManager()
    {
        commonObj = StaticData.GetData<CommonObj>(1);
    }

    public  static DailyActivityManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DailyActivityManager();
            }

            return _instance;
        }
    }

    /// <summary>
    /// Binds the manager's handlers to global events. After a reconnect, StartActivity runs again
    /// to reload every record and cooldown from the server.
    /// </summary>
    public void InitEvent()
    {
        EventBus.Instance.Add("UpdateStar", UpdateStar);
        EventBus.Instance.Add("UpdateCdTime", UpdateCdTime);
        EventBus.Instance.Add("ClearCdTime", ClearCdTime);
        EventBus.Instance.Add("UpdateDifficultId", UpdateActivityDifficult);
        EventBus.Instance.Add("ClearDebirs", ClearDebirs);
        EventBus.Instance.Add("RECONNECT_SUCCESS", StartActivity);
    }

    public List<ActivityInfoItem> ActivityInfoItemList
    {
        get { return _activityInfoItemList; }
    }

    public DailyActivityType CurDailyActivityType
    {
        get { return _curDailyActivityType; }
        set { _curDailyActivityType = value; }
    }

    public int CurDiffcultId
    {
        get { return _diffcultId; }
        set { _diffcultId = value; }
    }

    /// <summary>
    /// Records the star result from se.data[0] for the current difficulty. If the star list is
    /// shorter than _diffcultId, the value is appended; otherwise the best score is kept. For
    /// example, stars [3,1] with difficulty 2 and a new 2 give [3,2], while difficulty 3 appends
    /// the new value.
    /// </summary>
    public void UpdateStar(SimpleEvent se)
    {
        int star = (int)se.data[0];
        if (_activityInfoItemList[(int)_curDailyActivityType].star.Count < _diffcultId)
        {
            _activityInfoItemList[(int)_curDailyActivityType].star.Add(star);
        }
        else
        {
            int preStar = _activityInfoItemList[(int)_curDailyActivityType].star[_diffcultId - 1];
            _activityInfoItemList[(int)_curDailyActivityType].star[_diffcultId - 1] = preStar < star ? star : preStar;
        }
    }

    /// <summary>
    /// Recomputes the current activity's cooldown after a run. Once join_times reaches the daily
    /// allowance, no cooldown is set; otherwise the full VIP-adjusted cooldown applies. The end
    /// time is stored as absolute server time: a 600 s cooldown at server time 1000 ends at 1600.
    /// </summary>
    public void UpdateCdTime(SimpleEvent se)
    {
        int cdTime = GetActivityLevelTime();
        if (_activityInfoItemList[(int)_curDailyActivityType].join_times >= cdTime)
        {
            _activityInfoItemList[(int)_curDailyActivityType].left_cd_sec = 0;
        }
        else
        {
            _activityInfoItemList[(int)_curDailyActivityType].left_cd_sec = GetActivityLevelCd();
        }

        _dailyCDFinishTimeList[(int)_curDailyActivityType] = _activityInfoItemList[(int)_curDailyActivityType].left_cd_sec + ServerTime.Instance.GetTime();
    }

    /// <summary>
    /// Clears the current activity's cooldown, setting its end time to now so that a later
    /// ResetCurActivityCDTime also yields 0.
    /// </summary>
    void ClearCdTime(SimpleEvent se)
    {
        _activityInfoItemList[(int)_curDailyActivityType].left_cd_sec = 0;
        _dailyCDFinishTimeList[(int)_curDailyActivityType] = ServerTime.Instance.GetTime();
    }

    /// <summary>
    /// Moves max_pass_id forward by one when the current difficulty has 3 stars and is the next one
    /// after the highest passed. For example, with max_pass_id 2, clearing difficulty 3 with 3
    /// stars sets it to 3; replaying difficulty 2 changes nothing.
    /// </summary>
    public void UpdateActivityDifficult(SimpleEvent se)
    {
        if (_activityInfoItemList[(int)_curDailyActivityType].star[_diffcultId - 1] == 3)
        {
            int maxId = _activityInfoItemList[(int)_curDailyActivityType].max_pass_id;
            if (_diffcultId - 1 == maxId)
            {
                _activityInfoItemList[(int)_curDailyActivityType].max_pass_id += 1;
            }
        }
    }

    /// <summary>
    /// 获取当前活动的剩余次数
    /// </summary>
    public int GetActivityLevelTime()
    {
        return GetActivityLevelTime(_curDailyActivityType);
    }

    /// <summary>
    /// Returns the daily allowance for a type: the base count from the config, plus the VIP bonus
    /// when that VIP function is unlocked at the player's VIP level. Types without a case return 0.
    /// </summary>
    public int GetActivityLevelTime(DailyActivityType type)
    {
        int time = 0;
        int userVipLevel = (int)UserManager.Instance.UserInfo.vip_level;
        switch (type)
        {
            case DailyActivityType.DailyGold:      //金币副本
                time = commonObj.gold_level_time;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_GoldIslandAddCount))
                {
                    time += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_GoldIslandAddCount);
                }
                break;

            case DailyActivityType.DailyGodnessFight:      //女神战场
                time = commonObj.woman_level_time;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_GoddessFightAddCount))
                {
                    time += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_GoddessFightAddCount);
                }
                break;

            case DailyActivityType.VirtualBattle:      //虚拟战斗
                time = commonObj.virtual_time;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_VirtualWarAddCount))
                {
                    time += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_VirtualWarAddCount);
                }
                break;

            case DailyActivityType.DailyDrift:      //飘流
                time = commonObj.drift_time;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_SlideAddCount))
                {
                    time += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_SlideAddCount);
                }
                break;

            case DailyActivityType.DailyExp:      //武器经验
                time = commonObj.exp_level_time;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_StrikeLibraryAddCount))
                {
                    time += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_StrikeLibraryAddCount);
                }
                break;
        }
        return time;
    }

    /// <summary>
    /// 获取当前活动的剩余冷却时间（s）
    /// </summary>
    public int GetActivityLevelCd()
    {
        // Same pattern for cooldown seconds, but always for _curDailyActivityType: the base
        // cooldown plus the VIP value, added when that VIP function is unlocked. Other types
        // return 0.
        int cd = 0;
        int userVipLevel = (int)UserManager.Instance.UserInfo.vip_level;
        switch (_curDailyActivityType)
        {
            case DailyActivityType.DailyGold:      //金币副本
                cd = commonObj.gold_level_cd;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_GoldIslandCooldownTime))
                {
                    cd += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_GoldIslandCooldownTime);
                }
                break;

            case DailyActivityType.DailyGodnessFight:      //女神战场
                cd = commonObj.woman_level_cd;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_GoddessFightCooldownTime))
                {
                    cd += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_GoddessFightCooldownTime);
                }
                break;

            case DailyActivityType.VirtualBattle:      //虚拟战斗
                cd = commonObj.virtual_cd;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_VirtualWarCooldownTime))
                {
                    cd += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_VirtualWarCooldownTime);
                }
                break;

            case DailyActivityType.DailyDrift:      //飘流
                cd = commonObj.drift_cd;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_SlideCooldownTime))
                {
                    cd += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_SlideCooldownTime);
                }
                break;

            case DailyActivityType.DailyExp:      //武器经验
                cd = commonObj.exp_level_cd;
                if (VipDataManager.Instance.CheckVipFuncIsUnlock(userVipLevel, VipFuncType.VipFuncType_StrikeLibraryCooldownTime))
                {
                    cd += (int)VipDataManager.Instance.GetVipFuncWithCount(userVipLevel, VipFuncType.VipFuncType_StrikeLibraryCooldownTime);
                }
                break;
        }

        SuperDebug.Log("!!!!!!!!!!!!!!!!!!!!!!" + cd);
        return cd;
    }

    /// <summary>
    /// 更新活动参与次数与开启状态
    /// </summary>
    /// <param name="data"></param>
    public void SetActivityData(ActivityInfoChg data)
    {

        // On the first call before StartActivity, one placeholder record is built per
        // DailyLevelListObj row, disabled and with no joins or cooldown, so the updates below have
        // slots to write into.
        if (_activityInfoItemList == null)
        {
            _activityInfoItemList = new List<ActivityInfoItem>();
            List<DailyLevelListObj> temStaticList = StaticData.GetList<DailyLevelListObj>();
            for (int j = 0; j < temStaticList.Count; j++)
            {
                //增加当前基础活动个数
                ActivityInfoItem item = new ActivityInfoItem();
                item.enabled = false;
                item.join_times = 0;
                item.left_cd_sec = 0;
                _activityInfoItemList.Add(item);
            }
        }

        // Only join_times and enabled are updated. Entries whose type falls outside the list are
        // ignored, and cooldowns are left unchanged.
        for (int i = 0; i < data.items.Count; i++)
        {
            int activityId = data.items[i].type;
            if (activityId >= 0 && activityId < _activityInfoItemList.Count)
            {
                _activityInfoItemList[activityId].join_times = data.items[i].join_times;
                _activityInfoItemList[activityId].enabled = data.items[i].enabled;
            }
        }
    }

    /// <summary>
    /// Requests the full activity list. The parameter defaults to null so the method can also serve
    /// as the reconnect event handler.
    /// </summary>
    public void StartActivity(SimpleEvent se = null)
    {
        var reqmsg = new ReqActivityInfo();
        DOAService.Instance.CallRemote<ReqActivityInfo>(Command.REQ_ACTIVITY_INFO, reqmsg, Command.RET_ACTIVITY_INFO, (msg) =>
        {
            RetActivityInfo ret = ProtobufHelper.DeSerialize<RetActivityInfo>(msg);
            // The server list replaces any placeholders. The end-time list is rebuilt to match it
            // index for index: left_cd_sec 120 at time 5000 is stored as 5120.
            _activityInfoItemList = ret.items;
            _dailyCDFinishTimeList.Clear();
            int currentTime = ServerTime.Instance.GetTime();
            for (int i = 0; i < _activityInfoItemList.Count; i++)
            {
                _dailyCDFinishTimeList.Add(currentTime + _activityInfoItemList[i].left_cd_sec);
            }

            // Red dots are refreshed only after the data arrives, because both checks read the new
            // list.
            CheckOutGameMainViewTrailBtnAndDailyActivityBtnRedDot();
        });
    }

    /// <summary>
    /// 重置当前活动cd值
    /// </summary>
    public void ResetCurActivityCDTime(DailyActivityType type)
    {
        // Turns the stored end time back into seconds left, never below zero. With an end time of
        // 5120, this gives 20 at time 5100 and 0 at time 5200.
        int currentTime = ServerTime.Instance.GetTime();
        ActivityInfoItem actInfo = _activityInfoItemList[(int)type];
        int dif = _dailyCDFinishTimeList[(int)type] - currentTime;
        actInfo.left_cd_sec = dif >= 0 ? dif : 0;
    }

    /// <summary>
    /// 获取当前活动是否有挑战次数
    /// </summary>
    public bool GetActivityHasRedDot()
    {
        // Any pending trial, team, star-stone or world-boss notice shows the dot straight away,
        // before the daily activities are checked.
        if (TrialManager.Instance.hasAwardCanGet || TrialManager.Instance.isFristEnter || TeamCustomsManager.Instance.GetHot() || StarStoneTaskRedDot.CheckStarStoneTaskRedDot || WorldBossTools.CheckRedDot())
        {
            return true;
        }

        if (_activityInfoItemList != null)
        {
            for (int i = 0; i < _activityInfoItemList.Count; i++)
            {
                // The allowance is looked up by list position, while the unlock level uses the
                // record's act_id. The enabled flag is not part of this check.
                int activityTime = GetActivityLevelTime((DailyActivityType)i);
                int unLockLevel = GetDailyOpenLevel((DailyActivityType)_activityInfoItemList[i].act_id);
                if (_activityInfoItemList[i].join_times < activityTime && UserManager.Instance.UserInfo.level >= unLockLevel && _activityInfoItemList[i].left_cd_sec <= 0)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public void CheckOutGameMainViewTrailBtnAndDailyActivityBtnRedDot()
    {
        CheckOutMainViewTrailBtnRedDot();
        CheckOutMainViewDailyActivityBtnRedDot();
    }

    /// <summary>
    /// Sets the trial button's dot from the same five system flags that GetActivityHasRedDot checks
    /// first.
    /// </summary>
    public void CheckOutMainViewTrailBtnRedDot()
    {
        bool isTrialImportantSystemCanJoin = TrialManager.Instance.hasAwardCanGet || TrialManager.Instance.isFristEnter  || TeamCustomsManager.Instance.GetHot() || StarStoneTaskRedDot.CheckStarStoneTaskRedDot ||WorldBossTools.CheckRedDot();

        SimpleEvent se = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
        se.data = new object[] { MainViewRedDotType.TrialRedDot, isTrialImportantSystemCanJoin };
        EventBus.Instance.Dispatch(se);
    }

    /// <summary>
    /// Shows the daily-activity dot if at least one activity has joins left, is unlocked by level,
    /// is off cooldown and is enabled. Virtual battle is skipped.
    /// </summary>
    public void CheckOutMainViewDailyActivityBtnRedDot()
    {
        bool isDailyActivityCanJoin = false;
        if (_activityInfoItemList != null)
        {
            for (int i = 0; i < _activityInfoItemList.Count; i++)
            {
                DailyActivityType currenctType = (DailyActivityType)_activityInfoItemList[i].act_id;

                if (currenctType == DailyActivityType.VirtualBattle) continue;

                int activityTime = GetActivityLevelTime(currenctType);
                int unLockLevel = GetDailyOpenLevel(currenctType);

                // Refreshes left_cd_sec from the stored end time before the check. This writes
                // into the record and reads the end-time list by type, so both lists must be
                // loaded.
                ResetCurActivityCDTime(currenctType); //切换进游戏时的修改
                if (_activityInfoItemList[i].join_times < activityTime && UserManager.Instance.UserInfo.level >= unLockLevel && _activityInfoItemList[i].left_cd_sec <= 0 && _activityInfoItemList[i].enabled)
                {
                    isDailyActivityCanJoin = true;
                    // Stops at the first activity that qualifies, because one is enough to show
                    // the dot.
                    break;
                }
            }
        }

        SimpleEvent se = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
        se.data = new object[] { MainViewRedDotType.DailyActivityRedDot, isDailyActivityCanJoin };
        EventBus.Instance.Dispatch(se);
    }

    /// <summary>
    /// Returns the record at that list position, or null when the index is out of range. The list
    /// itself must already be loaded.
    /// </summary>
    public ActivityInfoItem GetActivityInfoByType(int index)
    {
        if (index >= 0 && index < _activityInfoItemList.Count)
            return _activityInfoItemList[index];

        return null;
    }

    /// <summary>
    /// Builds one difficulty-selection entry per config row of the given activity. Types without a
    /// case get an empty list.
    /// </summary>
    public List<DiffSelectItemData> GetSelectDataByTypeId(DailyActivityType type)
    {
        List<DiffSelectItemData> diffDataList = new List<DiffSelectItemData>();
        switch (type)
        {
            case DailyActivityType.DailyGold://金币副本
                List<DailyGoldLevelObj> goldLevelObj = StaticData.GetList<DailyGoldLevelObj>();
                for (int i = 0; i < goldLevelObj.Count; i++)
                {
                    DiffSelectItemData diffData = new DiffSelectItemData();
                    // Entry fields: difficulty_art[0] is the title and [1] the star art name. The
                    // two colors are converted from 0-255 channels to Unity's 0-1 range, so
                    // back_color {255,128,0,255} becomes (1, 0.502, 0, 1).
                    diffData.limitLevel = goldLevelObj[i].unlock_level;
                    diffData.titleName = goldLevelObj[i].difficulty_art[0];
                    diffData.starNmae = goldLevelObj[i].difficulty_art[1];
                    diffData.BgColor = new Color(goldLevelObj[i].back_color[0] / 255f, goldLevelObj[i].back_color[1] / 255f, goldLevelObj[i].back_color[2] / 255f, goldLevelObj[i].back_color[3] / 255f);
                    diffData.NameColor = new Color(goldLevelObj[i].name_color[0] / 255f, goldLevelObj[i].name_color[1] / 255f, goldLevelObj[i].name_color[2] / 255f, goldLevelObj[i].name_color[3] / 255f);
                    diffData.diffId = goldLevelObj[i].ID;
                    diffData.adt = DailyActivityType.DailyGold;
                    diffDataList.Add(diffData);
                }
                break;

            case DailyActivityType.DailyGodnessFight://女神战场
                List<DailyWomanLevelObj> womanLevelObj = StaticData.GetList<DailyWomanLevelObj>();
                for (int i = 0; i < womanLevelObj.Count; i++)
                {
                    DiffSelectItemData diffData = new DiffSelectItemData();
                    diffData.limitLevel = womanLevelObj[i].unlock_level;
                    diffData.titleName = womanLevelObj[i].difficulty_art[0];
                    diffData.starNmae = womanLevelObj[i].difficulty_art[1];
                    diffData.BgColor = new Color(womanLevelObj[i].back_color[0] / 255f, womanLevelObj[i].back_color[1] / 255f, womanLevelObj[i].back_color[2] / 255f, womanLevelObj[i].back_color[3] / 255f); ;
                    diffData.NameColor = new Color(womanLevelObj[i].name_color[0] / 255f, womanLevelObj[i].name_color[1] / 255f, womanLevelObj[i].name_color[2] / 255f, womanLevelObj[i].name_color[3] / 255f);
                    diffData.diffId = womanLevelObj[i].ID;
                    diffData.adt = DailyActivityType.DailyGodnessFight;
                    diffDataList.Add(diffData);
                }
                break;

            case DailyActivityType.VirtualBattle://虚拟战斗
                List<DailyVirtualBattleObj> VirtualBattleObj = StaticData.GetList<DailyVirtualBattleObj>();
                for (int i = 0; i < VirtualBattleObj.Count; i++)
                {
                    DiffSelectItemData diffData = new DiffSelectItemData();
                    // This activity's table uses its level field as the unlock limit, not
                    // unlock_level.
                    diffData.limitLevel = VirtualBattleObj[i].level;
                    diffData.titleName = VirtualBattleObj[i].difficulty_art[0];
                    diffData.starNmae = VirtualBattleObj[i].difficulty_art[1];
                    diffData.BgColor = new Color(VirtualBattleObj[i].back_color[0] / 255f, VirtualBattleObj[i].back_color[1] / 255f, VirtualBattleObj[i].back_color[2] / 255f, VirtualBattleObj[i].back_color[3] / 255f);
                    diffData.NameColor = new Color(VirtualBattleObj[i].name_color[0] / 255f, VirtualBattleObj[i].name_color[1] / 255f, VirtualBattleObj[i].name_color[2] / 255f, VirtualBattleObj[i].name_color[3] / 255f);
                    diffData.diffId = VirtualBattleObj[i].ID;
                    diffData.adt = DailyActivityType.VirtualBattle;
                    diffDataList.Add(diffData);
                }
                break;

            case DailyActivityType.DailyDrift://飘流
                List<DailyDriftObj> driftObj = StaticData.GetList<DailyDriftObj>();
                for (int i = 0; i < driftObj.Count; i++)
                {
                    DiffSelectItemData diffData = new DiffSelectItemData();
                    diffData.limitLevel = driftObj[i].unlock_level;
                    diffData.titleName = driftObj[i].difficulty_art[0];
                    diffData.starNmae = driftObj[i].difficulty_art[1];
                    diffData.BgColor = new Color(driftObj[i].back_color[0] / 255f, driftObj[i].back_color[1] / 255f, driftObj[i].back_color[2] / 255f, driftObj[i].back_color[3] / 255f);
                    diffData.NameColor = new Color(driftObj[i].name_color[0] / 255f, driftObj[i].name_color[1] / 255f, driftObj[i].name_color[2] / 255f, driftObj[i].name_color[3] / 255f);
                    diffData.diffId = driftObj[i].ID;
                    diffData.adt = DailyActivityType.DailyDrift;
                    diffDataList.Add(diffData);
                }
                break;

            case DailyActivityType.DailyExp://武器经验
                List<DailyExpLevelObj> expLevelObj = StaticData.GetList<DailyExpLevelObj>();
                for (int i = 0; i < expLevelObj.Count; i++)
                {
                    DiffSelectItemData diffData = new DiffSelectItemData();
                    diffData.limitLevel = expLevelObj[i].unlock_level;
                    diffData.titleName = expLevelObj[i].difficulty_art[0];
                    diffData.starNmae = expLevelObj[i].difficulty_art[1];
                    diffData.BgColor = new Color(expLevelObj[i].back_color[0] / 255f, expLevelObj[i].back_color[1] / 255f, expLevelObj[i].back_color[2] / 255f, expLevelObj[i].back_color[3] / 255f);
                    diffData.NameColor = new Color(expLevelObj[i].name_color[0] / 255f, expLevelObj[i].name_color[1] / 255f, expLevelObj[i].name_color[2] / 255f, expLevelObj[i].name_color[3] / 255f);
                    diffData.diffId = expLevelObj[i].ID;
                    diffData.adt = DailyActivityType.DailyExp;
                    diffDataList.Add(diffData);
                }
                break;

        }

        return diffDataList;
    }

    /// <summary>
    /// Stores the type before opening anything, so the handlers that run later during the activity
    /// act on it. Virtual battle waits for server data before opening its view. The last four types
    /// open through WrapViewManager instead of a panel.
    /// </summary>
    public void OpenCurActivityPanel(DailyActivityType type)
    {
        _curDailyActivityType = type;
        SuperDebug.Log(_curDailyActivityType);
        switch (_curDailyActivityType)
        {
            case DailyActivityType.DailyGodnessFight:                //女神战场
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyGodnessView, null);
                break;

            case DailyActivityType.DailyGold:                        //金币副本
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityGold, null);
                break;

            case DailyActivityType.VirtualBattle:                    //虚拟战斗
                OpenVirtualBattle();
                break;

            case DailyActivityType.DailyDrift:                     //飘流
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.DailyDriftEntrance, null);
                break;

            case DailyActivityType.DailyExp:                    //阅历副本
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityExp, null);
                break;

            case DailyActivityType.ClimbingTower:          //破坏实验室
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JDestroyLabMain);
                break;

            case DailyActivityType.CloneFight:            //名望之路
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JRoadToFame);
                break;

            case DailyActivityType.StarStone:            //星石任务
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JStarStoneTaskView);
                break;

            case DailyActivityType.WorldBoss:            //世界Boss
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JWorldBossView);
                break;
        }
    }

    /// <summary>
    /// 获取活动开放时间文本
    /// </summary>
    public string GetOpenTime(int activityId)
    {
        // Converts each begin_type value through GetCnNumText and joins the pieces with "、", with
        // none after the last. For example, {1,3,5} gives "a、b、c". The joined text fills the
        // UI_daily_level_unlock0 template.
        DailyLevelListObj daily = StaticData.GetData<DailyLevelListObj>(activityId);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < daily.begin_type.Length; i++)
        {
            string cnNum = GameTextConst.GetCnNumText(daily.begin_type[i]);
            if (i == daily.begin_type.Length - 1)
            {
                sb.Append(cnNum);
            }
            else
            {
                sb.Append(cnNum + "、");
            }
        }
        return TextCsv.Load("UI_daily_level_unlock0", sb.ToString());
    }

    public int GetDailyOpenLevel(DailyActivityType type)
    {
        // Maps each type to its SystemUnlockObj config row. The type must be one of the listed
        // cases whose row exists, because unLock is read without a check.
        int unLockLevel = 0;
        SystemUnlockObj unLock = null;
        switch (type)
        {
            case DailyActivityType.DailyGodnessFight://女神战场
                unLock = StaticData.GetData<SystemUnlockObj>(11003);
                break;
            case DailyActivityType.DailyGold://金币副本
                unLock = StaticData.GetData<SystemUnlockObj>(11001);
                break;
            case DailyActivityType.DailyExp://武器经验
                unLock = StaticData.GetData<SystemUnlockObj>(11002);
                break;
            case DailyActivityType.VirtualBattle://虚拟战斗
                unLock = StaticData.GetData<SystemUnlockObj>(11004);
                break;
            case DailyActivityType.DailyDrift://飘流
                unLock = StaticData.GetData<SystemUnlockObj>(11006);
                break;
            case DailyActivityType.ClimbingTower://破坏实验室
                unLock = StaticData.GetData<SystemUnlockObj>(10902);
                break;
            case DailyActivityType.CloneFight://名望之路
                unLock = StaticData.GetData<SystemUnlockObj>(10903);
                break;
            case DailyActivityType.StarStone://星石任务
                unLock = StaticData.GetData<SystemUnlockObj>(34101);
                break;
            case DailyActivityType.WorldBoss://世界boss
                unLock = StaticData.GetData<SystemUnlockObj>(35101);
                break;
        }
        // The level is the part after the first '%' in the first system_unlock_lv entry, so an
        // entry of the form "x%30" gives 30.
        unLockLevel = Convert.ToInt32(unLock.system_unlock_lv[0].Split('%')[1]);
        return unLockLevel;
    }

    /// <summary>
    /// 根据一级活动约定id返回活动二级数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<MainActivityItemData> GetActivityDataListByMainType(DailyMainType type)
    {
        // Returns one of three cached lists, or null for any other category.
        List<MainActivityItemData> temList = null;
        if (type == DailyMainType.ActivityFB)
        {
            _activityFBDataList.Clear();
            DailyShowObj dailyShowObj = StaticData.GetData<DailyShowObj>((int)type);
            for (int j = 0; j < dailyShowObj.show_ID.Length; j++)
            {
                int index = j;
                // show_ID is one more than the record's act_id, so show_ID 3 matches act_id 2.
                // Show ids with no server record are left out.
                ActivityInfoItem item = _activityInfoItemList.Find(delegate (ActivityInfoItem x)
               {
                   return x.act_id == dailyShowObj.show_ID[index] - 1;
               });

                if (item != null)
                {
                    MainActivityItemData data = new MainActivityItemData();
                    data.activityInfoItem = item;
                    data.mainType = type;
                    // activity_name and is_open may be shorter than show_ID. A missing name
                    // becomes empty, and a missing is_open value counts as open; only an explicit
                    // 0 closes the entry.
                    data.activityName = j >= dailyShowObj.activity_name.Length ? string.Empty : dailyShowObj.activity_name[j];
                    data.infoText = dailyShowObj.intro_daily[j];
                    data.bannerName = dailyShowObj.banner_name[j];
                    data.dailyId = dailyShowObj.show_ID[j];
                    data.sysUnlockId = dailyShowObj.unlockId[j];
                    data.isOpen = j < dailyShowObj.is_open.Length && dailyShowObj.is_open[j] == 0 ? false : true;
                    _activityFBDataList.Add(data);
                }
            }
            temList = _activityFBDataList;
        }
        else if (type == DailyMainType.RelaxFb)
        {
            _relaxFbDataList.Clear();
            DailyShowObj dailyShowObj = StaticData.GetData<DailyShowObj>((int)type);
            for (int j = 0; j < dailyShowObj.show_ID.Length; j++)
            {
                int index = j;
                ActivityInfoItem item = _activityInfoItemList.Find(delegate (ActivityInfoItem x)
                {
                    return x.act_id == dailyShowObj.show_ID[index] - 1;
                });

                if (item != null)
                {
                    MainActivityItemData data = new MainActivityItemData();
                    data.activityInfoItem = item;
                    data.mainType = type;
                    data.activityName = j >= dailyShowObj.activity_name.Length ? string.Empty : dailyShowObj.activity_name[j];
                    data.bannerName = dailyShowObj.banner_name[j];
                    data.infoText = dailyShowObj.intro_daily[j];
                    data.dailyId = dailyShowObj.show_ID[j];
                    data.sysUnlockId = dailyShowObj.unlockId[j];
                    data.isOpen = j < dailyShowObj.is_open.Length && dailyShowObj.is_open[j] == 0 ? false : true;
                    _relaxFbDataList.Add(data);
                }
            }
            temList = _relaxFbDataList;
        }
        else if (type == DailyMainType.TrialFB)
        {
            _trialFbDataList.Clear();
            DailyShowObj dailyShowObj = StaticData.GetData<DailyShowObj>((int)type);
            // Trial entries have no server record; every configured show_ID gets an entry.
            for (int j = 0; j < dailyShowObj.show_ID.Length; j++)
            {
                MainActivityItemData data = new MainActivityItemData();
                data.activityInfoItem = null;
                data.mainType = type;

                data.bannerName = dailyShowObj.banner_name[j];
                // When show_ID minus one is 503 and a world boss is set, that boss's entrance
                // banner replaces the configured one.
                if (dailyShowObj.show_ID[j] - 1 == 503 && WorldBossManager.Instance.BossID != 0)
                {
                    var tempWorldBossObj = StaticData.GetData<WorldbossMonsterObj>(WorldBossManager.Instance.BossID);
                    data.bannerName = tempWorldBossObj.entrance_banner;
                }

                data.activityName = j >= dailyShowObj.activity_name.Length ? string.Empty : dailyShowObj.activity_name[j];
                data.infoText = dailyShowObj.intro_daily[j];
                data.dailyId = dailyShowObj.show_ID[j];
                data.sysUnlockId = dailyShowObj.unlockId[j];
                data.isOpen = j < dailyShowObj.is_open.Length && dailyShowObj.is_open[j] == 0 ? false : true;
                _trialFbDataList.Add(data);
            }
            temList = _trialFbDataList;
        }

        return temList;
    }

    /// <summary>
    /// 活动扫荡
    /// </summary>
    /// <param name="difficultId"></param>
    public void DailyActivityMopUp(int difficultId)
    {
        // Sends the current type and the chosen difficulty id; the result is handled in the
        // callback.
        ReqActivitySaoDang reqActivitySaoDang = new ReqActivitySaoDang();
        reqActivitySaoDang.type = (int)CurDailyActivityType;
        reqActivitySaoDang.chapter_id = difficultId;
        SuperDebug.LogWarning(CurDailyActivityType + "  " + difficultId);
        //发送扫荡请求
        DOAService.Instance.CallRemote<ReqActivitySaoDang>(Command.REQ_ACTIVITY_SAODANG, reqActivitySaoDang,
            Command.RET_ACTIVITY_SAODANG, (msg) =>
            {
                retMissAward retMsg = ProtobufHelper.DeSerialize<retMissAward>(msg);
                if (retMsg.retcode == 0)
                {
                    // On success, UpdateCdTime reaches this manager's handler, which recomputes
                    // the current type's cooldown. The sweep result then opens in the mop-up
                    // panel. Return codes 3 and 5 show the out-of-attempts and on-cooldown tips;
                    // other codes show nothing.
                    EventBus.Instance.Dispatch("UpdateDiffSelectNumText");
                    EventBus.Instance.Dispatch("UpdateCdTime");
                    //打开扫荡界面
                    MopUpPanelModel mopUpModel = new MopUpPanelModel(retMsg, 1, 0);
                    mopUpModel.LevelMopUpType = LevelMopUpType.DailyActivity;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp, mopUpModel);
                }
                else if (retMsg.retcode == 3)   //Tips_pool_time1 时间不足
                {
                    AlertPup.Instance().AlertOfTextID("Tips_pool_time1");
                }
                else if (retMsg.retcode == 5)    //Tips_pool_cd1 冷却中
                {
                    AlertPup.Instance().AlertOfTextID("Tips_pool_cd1");
                }

            });
    }

    /// <summary>
    /// 一键扫荡
    /// </summary>
    /// <param name="cb"></param>
    public void DailyActivityMopUpAll(Action cb = null)
    {
        // Sweeps all activities in one request. The callback runs only on success.
        ReqActivitySaoDangAll reqActivitySaoDangAll = new ReqActivitySaoDangAll();
        DOAService.Instance.CallRemote<ReqActivitySaoDangAll>(Command.REQ_ACTIVITY_SAODANG_ALL, reqActivitySaoDangAll,
                   Command.RET_ACTIVITY_SAODANG_ALL, (ret) =>
                   {
                       RetActivitySaoDangAll val = ProtobufHelper.DeSerialize<RetActivitySaoDangAll>(ret);
                       if (val.retcode == 0)
                       {
                           // UpdateCdTime always acts on _curDailyActivityType. The type is
                           // therefore switched to each swept item in turn while its event is
                           // dispatched, and the previous type is restored before the panel opens.
                           DailyActivityType temType = _curDailyActivityType;
                           foreach (var item in val.items)
                           {
                               _curDailyActivityType = (DailyActivityType)item.type;
                               EventBus.Instance.Dispatch("UpdateCdTime");
                           }

                           _curDailyActivityType = temType;
                           DailyActivityMopUpPanelModel resultData = new DailyActivityMopUpPanelModel(val.items);
                           resultData.LevelMopUpType = LevelMopUpType.DailyActivity;
                           DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp, resultData);

                           // The callback runs only when the sweep succeeded; return code 1 shows
                           // a tip instead.
                           if (cb != null) cb();

                       }
                       else if (val.retcode == 1)
                       {
                           AlertPup.Instance().AlertOfTextID("UI_Common_Text_248");
                       }
                   });
    }

    /// <summary>
    /// 展示技能碎片
    /// </summary>
    /// <param name="num"></param>
    /// <param name="placeIndex"></param>
    public void ShowDailyDebrisItem(int num, int placeIndex)
    {
        // Spawns num drop objects for the current activity at placeIndex and keeps each one for
        // ClearDebirs. A num of 0 or less spawns nothing.
        for (int i = 0; i < num; i++)
        {
            GameObject _originalDebrit = BattleDropBoxController.Instance.DropDebrisByType(Instance.CurDailyActivityType, placeIndex);
            _modelDebirsList.Add(_originalDebrit);
        }
    }

    /// <summary>
    /// 清楚技能碎片列表
    /// </summary>
    /// <param name="se"></param>
    void ClearDebirs(SimpleEvent se)
    {
        // Destroys every spawned object and then empties the list, so a second call finds nothing
        // left.
        for (int i = 0; i < _modelDebirsList.Count; i++)
        {
            UnityEngine.Object.Destroy(_modelDebirsList[i]);
        }

        _modelDebirsList.Clear();
    }

    /// <summary>
    /// 进入每日活动子项
    /// </summary>
    /// <param name="subType"></param>
    public void OnDailyItemClick(DailyActivityType subType)
    {
        // Finds the record whose act_id equals the type, then refreshes its cooldown from the
        // stored end time.
        int openLevel = GetDailyOpenLevel(subType);
        int times = GetActivityLevelTime(subType);
        ActivityInfoItem info = null;
        for (int i = 0; i < _activityInfoItemList.Count; i++)
        {
            if (_activityInfoItemList[i].act_id == (int)subType)
            {
                info = _activityInfoItemList[i];
                break;
            }
        }

        if (info != null)
        {
            ResetCurActivityCDTime(subType);
        }

        // The checks run in order: player level, then enabled, then cooldown, then daily joins.
        // The first failure shows its tip. Drift skips the join limit, and a type with no server
        // record opens once the level is met.
        if (UserManager.Instance.UserInfo.level >= openLevel)
        {
            if (info != null)
            {
                if (!info.enabled)
                {
                    AlertPup.Instance().AlertOfTextID("level_banner_limited_tips");
                }
                else if (info.left_cd_sec > 0)
                {
                    AlertPup.Instance().AlertOfTextID("Tips_pool_cd1");
                }
                else if (subType != DailyActivityType.DailyDrift && info.join_times >= times)  //飘流没有参与次数限制
                {
                    AlertPup.Instance().AlertOfTextID("Tips_pool_time1");
                }
                else
                {
                    /// 打开当前活动界面
                    OpenCurActivityPanel(subType);
                }
            }
            else
            {
                OpenCurActivityPanel(subType);
            }
        }
        else
        {
            AlertPup.Instance().AlertOfTextID("level_banner_unlock_tips");
        }
    }

    /// <summary>
    /// Always asks for difficulty 1. The view opens only after virtualData has been set from the
    /// reply.
    /// </summary>
    void OpenVirtualBattle()
    {
        req_vr_main req = new req_vr_main();
        req.difficulty = 1;
        DOAService.Instance.CallRemote<req_vr_main>(Command.REQ_VR_MAINDATA, req, Command.RET_VR_MAINDATA, (msg) =>
        {
            virtualData = ProtobufHelper.DeSerialize<ret_vr_main>(msg);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyVirtualBattleView, null);
        });
    }
}
