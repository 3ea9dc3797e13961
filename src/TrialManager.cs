/*
 * Keeps the client-side state for a tower-climbing trial mode in a lazily created singleton. It
 * requests main, award, buff, stage and rank data from the server through DOAService, deserializes
 * each reply with ProtobufHelper, caches it in fields and then opens the matching panel.
 * GetTrialMianData chains main data, award info and the trial formation, then opens a loading view
 * that preloads scene, monster, camera and effect prefabs. The six-slot formation list and the
 * bench list are rebuilt from the cached RetCliMain and HeroDataManager, and buff purchases and
 * the multi-step one-key skip flow change that same cached reply in place. Red-dot flags live in
 * public fields driven by EventBus events, and InitEvent must be called apart from construction to
 * subscribe to the red-dot and daily-reset events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.tools;
using game.data;
using game.modules;
using game.modules.loading;
using game.modules.ranking;
using UnityEngine;
using utils;

/// <summary>
/// Most members read _cliMainData without a null check, so they assume SetMainData or
/// SetMainDataOnOneKeyJump has already stored a server reply.
/// </summary>
public class TrialManager
{
    private static TrialManager _instance;
    /// <summary>
    /// Level at which the trial opens, read in InitRedDotState; it stays 0 until that handler runs,
    /// so before then any level of 0 or more passes the comparisons made against it.
    /// </summary>
    private int openLevel;
    /// <summary>
    /// Player level that GetJumpType needs before it reports OneKeyJump; read from the VipObj entry
    /// with key 0 in the constructor.
    /// </summary>
    private int _oneKeyJumpLevel;
    /// <summary>
    /// Dispatched by SetBuffListData after every rebuild of BuffDataList, so listeners can read the
    /// new entries.
    /// </summary>
    public const string EVT_BUFF_CHANGED = "TrialManager::EVT_BUFF_CHANGED";
    private MsgPb.RetCliMain _cliMainData;
    /// <summary>
    /// Holds six entries once AddEmptySlot has run, in slot order; an empty slot is an entry whose
    /// herodata is null.
    /// </summary>
    private List<TrialSelectHeroData> _embattleHeroDataList = new List<TrialSelectHeroData>();
    /// <summary>
    /// Trial heroes that are not in the formation; rebuilt by GetNoSlotHeroData and edited in place
    /// by UpdateTrialHeroSlotData.
    /// </summary>
    private List<TrialSelectHeroData> _noSlotHeroDataList = new List<TrialSelectHeroData>();
    /// <summary>
    /// Formation items handed to EmbattleDataManager; each carries a hero id and a 1-based
    /// position.
    /// </summary>
    private List<MsgPb.formationitem> _trialformationitemList = new List<MsgPb.formationitem>();

    private int _curShowTrialId;
    private List<MsgPb.clibuf> _buffList = new List<MsgPb.clibuf>();
    private List<TrialBuffData> _buffDataList = new List<TrialBuffData>();
    /// <summary>
    /// For each attribute type, two running totals: element 0 and element 1 of the buff group's
    /// value array, each multiplied by that buff's num.
    /// </summary>
    private Dictionary<AttributeType, double[]> _addAttributeDic = new Dictionary<AttributeType, double[]>();
    private List<TrialAwardData> _awardDataList = new List<TrialAwardData>();
    private MsgPb.RetCliAward _awardGetInfo;
    public int CurShowMonsterId;
    public bool hasAwardCanGet;

    public bool isFristEnter;
    public MsgPb.RetCliSelfRank SelfRankData;
    public MsgPb.RetCliRank RankData;
    public MsgPb.RetCliStage RetStage;
    public MsgPb.RetCliBuff RetCliBuff;
    public bool isSecondDay;

    /// <summary>
    /// Minimum hero level for taking part, from tower_limit_level of CommonObj 1; every filter that
    /// picks heroes for battle compares against it.
    /// </summary>
    int _minLevel;
    private int boxOpenNum;
    public TrialStatusType StatusType;

    public TrialManager()
    {
        // Subscribed here rather than in InitEvent, so level changes are watched from the first
        // access to Instance.
        EventBus.Instance.Add("USER_LV_CHANGE", FirstEnterLevel);
        _minLevel = StaticData.GetData<CommonObj>(1).tower_limit_level;
        _oneKeyJumpLevel = StaticData.GetData<VipObj>(0).tower_level;
        // Built once per instance, before any server data arrives; InitAwardData later only sets
        // the claimed flags on these entries.
        InitRankAwardStaticData();
    }

    public static TrialManager Instance
    {
        get { return _instance ?? (_instance = new TrialManager()); }
    }

    public void InitEvent()
    {
        // These subscriptions are added here and not in the constructor, so the red-dot and
        // daily-reset handlers are live only after InitEvent has been called.
        EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", InitRedDotState);
        EventBus.Instance.Add("EVERYDAY_DATA_RESET", InitEnterDot);
    }

    void InitRedDotState(SimpleEvent se)
    {
        boxOpenNum = StaticData.GetList<BuyTowerBoxObj>().Count;
        openLevel = DailyActivityManager.Instance.GetDailyOpenLevel(DailyActivityType.ClimbingTower);
        hasAwardCanGet = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.TrialAward);
        // openLevel is refreshed just above, so the enter dot is set only when the stored red-dot
        // state is on and the player has already reached the opening level.
        isFristEnter = RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.TrialEnter)&&!(UserManager.Instance.UserInfo.level < openLevel);
    }

    void InitEnterDot(SimpleEvent se)
    {
        // After a daily reset the enter dot comes back only for players at or above openLevel,
        // while isSecondDay is set for every player.
        if (UserManager.Instance.UserInfo.level >= openLevel)
        {
            isFristEnter = true;
        }
        isSecondDay = true;
    }

    void FirstEnterLevel(SimpleEvent se)
    {
        // Uses equality, so the dot is raised only by the level change that lands exactly on
        // openLevel, for example going from 19 to 20 when openLevel is 20, and not by later
        // level-ups.
        if (UserManager.Instance.UserInfo.level == openLevel)
        {
            isFristEnter = true;
        }
    }

    public void Init()
    {
    }

    public int MinLevel
    {
        get { return _minLevel; }
    }

    public MsgPb.RetCliMain CliMainData
    {
        get { return _cliMainData; }
        set { _cliMainData = value; }
    }

    public List<TrialSelectHeroData> EmbattleHeroDataList
    {
        get { return _embattleHeroDataList; }
        set { _embattleHeroDataList = value; }
    }

    public List<TrialSelectHeroData> NoSlotHeroDataList
    {
        get { return _noSlotHeroDataList; }
    }

    public int CurShowTrialId
    {
        get { return _curShowTrialId; }
        set { _curShowTrialId = value; }
    }

    public List<TrialBuffData> BuffDataList
    {
        get { return _buffDataList; }
    }

    public int CurDifficultId { get; set; }

    public bool IsJump { get; set; }

    public bool IsBattle { get; set; }

    public MsgPb.RetCliAward AwardGetInfo
    {
        get { return _awardGetInfo; }
    }

    public List<TrialAwardData> AwardDataList
    {
        get { return _awardDataList; }
    }

    public int BoxOpenNum
    {
        get { return boxOpenNum; }
    }

    public int PlayerIntegral
    {
        // Current score plus today's score; for example, score 300 and score_day 50 give 350.
        // Returns 0 before main data has arrived.
        get { return _cliMainData != null ? _cliMainData.score + _cliMainData.score_day : 0; }
    }

    /// <summary>
    /// Preload path list reused by OpenTrialMainView and cleared at the start of each call.
    /// </summary>
    List<string> path = new List<string>();

    public void GetTrialMianData(PanelModelBase model = null, bool isSavePreView = true)
    {
        MsgPb.ReqCliMain msg = new MsgPb.ReqCliMain();
        DOAService.Instance.CallRemote(Command.REQ_CLIMBINFO, msg, Command.RET_CLIMBINFO, delegate(byte[] msgs)
        {
            // Reply order matters: the enter dot is cleared, main data is stored (which also sets
            // CurShowTrialId and the buffs), award info is requested, and the main view opens only
            // from the formation callback.
            isFristEnter = false;
            MsgPb.RetCliMain info = ProtobufHelper.DeSerialize<MsgPb.RetCliMain>(msgs);
            SetMainData(info);
            InitTrialAwardInfo();
            SetTrialUpHeroData(() => { OpenTrialMainView(model, isSavePreView); });
        });
    }

    void OpenTrialMainView(PanelModelBase model, bool isSavePreView)
    {
        List<int> sceneIdList = new List<int>();
        path.Clear();
        List<TowerObj> data = StaticData.GetList<TowerObj>();
        //动态塔所有Scene添加
        for (int i = 0; i < data.Count; i++)
        {
            // Several tower floors can share one scene, so scene ids are collected without
            // duplicates and each scene gets one prefab path.
            if (!sceneIdList.Contains(data[i].sence_id))
            {
                sceneIdList.Add(data[i].sence_id);
            }
        }
        //预加载所有Scene
        for (int i = 0; i < sceneIdList.Count; i++)
        {
            path.Add("Assets/Prefabs/map/" + StaticData.GetData<SceneObj>(sceneIdList[i]).scene_path + ".prefab");
        }


        //预加载怪物动画
        TowerObj towerObj = StaticData.GetData<TowerObj>(_curShowTrialId);
        // The monster assets come from the floor in CurShowTrialId, which SetMainData has set
        // earlier in the same reply.
        ModelObj modelObj = StaticData.GetData<ModelObj>(towerObj.modle_id);
        for (int i = 0; i < modelObj.main_anim.Length; i++)
        {
            path.Add("Assets/Prefabs/AnimationClip/" + modelObj.action_folder_name + "/" +
                     modelObj.main_anim[i] + ".anim");
        }
        //预加载怪物模型
        path.Add("Assets/Prefabs/Characters/" + modelObj.name + ".prefab");
        //预加载相机
        path.Add("Assets/Prefabs/map/Map_DailyHigher_camera.prefab");
        //预加载buff特效
        path.Add("Assets/Prefabs/Effect/map/eff_scence_buff.prefab");
        //预加载兑换奖励预设体
        path.Add("Assets/Prefabs/map/TrialPrize.prefab");

        // The loading view is given the preload paths, TrialMain as the panel to open, and the
        // caller's model and save-preview flag.
        UILoadingModel loadModel = new UILoadingModel();
        loadModel.LoadPathAndName = path;
        loadModel.openPanelVO = ModuleVoAssemble.TrialMain;
        loadModel.openPanelModel = model;
        loadModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.Tower;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiLoadingView, loadModel, isSavePreView);
    }

    public void ClearPreLoadObj()
    {
    }

    //请求奖励宝箱信息
    void InitTrialAwardInfo()
    {
        MsgPb.ReqCliAward msg = new MsgPb.ReqCliAward();
        DOAService.Instance.CallRemote(Command.REQ_CLIM_AWARD_INFO, msg, Command.RET_CLIM_AWARD_INFO,
            delegate(byte[] info)
            {
                // The reply is stored before InitAwardData because RankAwakeIsGet reads its ids;
                // after that the red-dot flag is recomputed and UpdateTrialRedDot is dispatched.
                _awardGetInfo = ProtobufHelper.DeSerialize<MsgPb.RetCliAward>(info);
                InitAwardData();
                UpdateAwardRedDotData();
                EventBus.Instance.Dispatch("UpdateTrialRedDot");
            });
    }

    //打开奖励界面
    public void OpenTrialAwardView()
    {
        // Does nothing until InitTrialAwardInfo's reply has arrived; the three scores come from
        // _cliMainData, which was stored earlier in the GetTrialMianData reply.
        if (_awardGetInfo != null)
        {
            TrialAwradModel trialModel = new TrialAwradModel();
            trialModel.historyRateIntegral = _cliMainData.score_history;
            trialModel.todayIntegral = _cliMainData.score_day;
            trialModel.historyIntegral = _cliMainData.score;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialAward, trialModel);
        }
    }

    //打开buy buff界面
    public void OpenBuyBuffView(PanelModelBase buffModel)
    {
        MsgPb.ReqCliBuff msg = new MsgPb.ReqCliBuff();
        DOAService.Instance.CallRemote(Command.REQ_CLIM_BUFF, msg, Command.RET_CLIM_BUFF, delegate(byte[] info)
        {
            // Stored before the panel opens, so the buy-buff panel can read RetCliBuff.
            RetCliBuff = ProtobufHelper.DeSerialize<MsgPb.RetCliBuff>(info);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialBuyBuff, buffModel);
        });
    }

    //请求领取奖励宝箱
    public void OpenGetAwardBox(MsgPb.ReqCliBox info,System.Action<MsgPb.RetCliBox> callBack)
    {
        DOAService.Instance.CallRemote(Command.REQ_CLIM_BOX, info, Command.RET_CLIM_BOX, delegate(byte[] msg)
        {
            // No local state changes here: the parsed reply is passed to callBack whatever its
            // contents.
            MsgPb.RetCliBox result = ProtobufHelper.DeSerialize<MsgPb.RetCliBox>(msg);
            callBack(result);
        });
    }

    //初始化奖励界面静态表
    void InitRankAwardStaticData()
    {
        List<TowerRewardListObj> listObjs = StaticData.GetList<TowerRewardListObj>();
        // The table is walked backwards, but the Sort below orders by awardIntegral ascending, so
        // the final order depends only on the thresholds.
        for (int i = listObjs.Count - 1; i >= 0; i--)
        {
            TrialAwardData data = new TrialAwardData();
            data.awardIntegral = listObjs[i].tower_list;
            data.bgName = listObjs[i].list_colour;
            data.id = listObjs[i].ID;
            for (int j = 0; j < listObjs[i].tower_list_reward.Length; j++)
            {
                // Each reward string is split on '%', and its first two parts are converted to
                // integers for ItemData; a string with fewer than two parts throws.
                string[] reward = listObjs[i].tower_list_reward[j].Split('%');
                ItemData itemData = new ItemData(Convert.ToInt32(reward[0]), Convert.ToInt32(reward[1]));
                data.awardDataList.Add(itemData);
            }
            _awardDataList.Add(data);
        }
        _awardDataList.Sort((x, y) => x.awardIntegral.CompareTo(y.awardIntegral));
    }

    //初始化是否已领取宝箱
    public void InitAwardData()
    {
        for (int i = 0; i < _awardDataList.Count; i++)
        {
            // Needs _awardGetInfo to be set, so this is only called after the award reply has been
            // stored.
            _awardDataList[i].isGet = RankAwakeIsGet(_awardDataList[i].id);
        }
    }

    //获取排行榜skillitem赋值起始小标
    public int GetShowAwardIndex()
    {
        // Finds the first unclaimed award in ascending threshold order. For claimed flags [true,
        // true, false, false] it returns 2; it returns 0 both when every award is claimed and when
        // the list is empty.
        int indexs = 0;
        for (int i = 0; i < _awardDataList.Count; i++)
        {
            if (!_awardDataList[i].isGet)
            {
                indexs = i;
                break;
            }
        }
        return indexs;
    }

    //更新宝箱红点信息
    public void UpdateAwardRedDotData()
    {
        for (int i = 0; i < _awardDataList.Count; i++)
        {
            // The flag is true as soon as one award has a threshold at or below PlayerIntegral and
            // is unclaimed. With thresholds 100, 300 and 500, 350 points and only the first
            // claimed, the 300 award sets it.
            if (PlayerIntegral >= _awardDataList[i].awardIntegral && !_awardDataList[i].isGet)
            {
                hasAwardCanGet = true;
                return;
            }
        }
        hasAwardCanGet = false;
    }

    bool RankAwakeIsGet(int id)
    {
        // Linear search over the claimed award ids in the award reply.
        for (int i = 0; i < _awardGetInfo.ids.Count; i++)
        {
            if (_awardGetInfo.ids[i] == id)
            {
                return true;
            }
        }
        return false;
    }

    public void SetMainData(MsgPb.RetCliMain cliMainData)
    {
        _cliMainData = cliMainData;
        // The previous floor is shown when the player is past floor 1, last_have_income is set and
        // not everything is finished; cur_id 5 then shows floor 4. With cur_id 1 or finish_all
        // set, cur_id itself is shown.
        if (_cliMainData.cur_id != 1 && _cliMainData.last_have_income && !_cliMainData.finish_all)
        {
            CurShowTrialId = _cliMainData.cur_id - 1;
        }
        else
        {
            CurShowTrialId = _cliMainData.cur_id;
        }

        // Also rebuilds the buff display data and dispatches EVT_BUFF_CHANGED.
        SetBuffListData(cliMainData.buffids);
    }

    //请求阵型信息
    public void SetTrialUpHeroData(Action action)
    {
        EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.TRIALBATTLE, delegate(List<MsgPb.formationitem> embattleDataList)
        {
            _trialformationitemList = embattleDataList;
            _embattleHeroDataList.Clear();
            // With no saved trial formation, the PVE formation is copied, keeping only heroes at
            // or above _minLevel whose hp_p is above 0. The copy is saved to EmbattleDataManager
            // before it is padded to six slots.
            if (embattleDataList.Count <= 0)
            {
                for (int i = 0; i < EmbattleDataManager.Instance.PveEmbattleDataList.Count; i++)
                {
                    int heroId = EmbattleDataManager.Instance.PveEmbattleDataList[i].heroid;
                    if (heroId > 0)
                    {
                        HeroData heroData = HeroDataManager.Instance.HeroDataDic[heroId];
                        MsgPb.CliHero cliHero = GetHeroCliData(heroId);
                        if (heroData.Level >= _minLevel && cliHero.hp_p > 0)
                        {
                            TrialSelectHeroData data = new TrialSelectHeroData();
                            data.herodata = heroData;
                            data.cliHero = cliHero;
                            _embattleHeroDataList.Add(data);
                        }
                    }
                }
                for (int i = 0; i < _embattleHeroDataList.Count; i++)
                {
                    MsgPb.formationitem info = new MsgPb.formationitem();
                    info.heroid = _embattleHeroDataList[i].herodata.ID;
                    // Positions are 1-based while slot indexes from AddEmptySlot are 0-based, so
                    // the hero in slot 0 is saved at pos 1.
                    info.pos = i + 1;
                    _trialformationitemList.Add(info);
                }
                EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, _trialformationitemList, null);
                AddEmptySlot(_embattleHeroDataList);
            }
            else
            {
                for (int i = 0; i < embattleDataList.Count; i++)
                {
                    // Items with heroid 0 or below are skipped, so the remaining heroes fill slots
                    // from 0 in list order rather than at their saved positions.
                    if (embattleDataList[i].heroid > 0)
                    {
                        TrialSelectHeroData data = new TrialSelectHeroData();
                        data.herodata = HeroDataManager.Instance.HeroDataDic[embattleDataList[i].heroid];
                        data.cliHero = GetHeroCliData(data.herodata.ID);
                        _embattleHeroDataList.Add(data);
                    }
                }
                AddEmptySlot(_embattleHeroDataList);
            }
            // The bench depends on the formation just built, so it is recomputed before action
            // runs.
            GetNoSlotHeroData();
            if (action != null)
            {
                action();
            }
        });
    }

    public MsgPb.CliHero GetHeroCliData(int heroId)
    {
        MsgPb.CliHero cliHeroData = null;
        // Returns null when the hero has no entry in the trial's hero list.
        cliHeroData = _cliMainData.heros.Find(x => x.heroid == heroId);
        return cliHeroData;
    }

    public void GetNoSlotHeroData() //获取没有出战的英雄
    {
        _noSlotHeroDataList.Clear();
        // Collects the formation's hero ids while ignoring empty slots (null herodata); the bench
        // is then every trial hero id not in that set.
        List<int> hasHeroIdList = new List<int>();
        for (int i = 0; i < _embattleHeroDataList.Count; i++)
        {
            if (_embattleHeroDataList[i].herodata != null)
            {
                hasHeroIdList.Add(_embattleHeroDataList[i].herodata.ID);
            }
        }
        List<int> heroIdList = new List<int>();
        for (int i = 0; i < _cliMainData.heros.Count; i++)
        {
            heroIdList.Add(_cliMainData.heros[i].heroid);
        }

        List<int> noSlotHeroIdList = heroIdList.FindAll(x => !hasHeroIdList.Contains(x));
        for (int i = 0; i < noSlotHeroIdList.Count; i++)
        {
            TrialSelectHeroData data = new TrialSelectHeroData();
            data.cliHero = GetHeroCliData(noSlotHeroIdList[i]);
            data.herodata = HeroDataManager.Instance.HeroDataDic[noSlotHeroIdList[i]];
            _noSlotHeroDataList.Add(data);
        }
    }

    public List<TrialSelectHeroData> GetEmbattleNoSoltHeroDataList()
    {
        // Sorts a copy, so _noSlotHeroDataList keeps its own order.
        List<TrialSelectHeroData> heroList = new List<TrialSelectHeroData>();
        for (int i = 0; i < _noSlotHeroDataList.Count; i++)
        {
            heroList.Add(_noSlotHeroDataList[i]);
        }
        SortNoSlotList(heroList);
        return heroList;
    }

    public bool HasHeroWithoutFullHp()
    {
        for (int i = 0; i < _cliMainData.heros.Count; i++)
        {
            // Counts only heroes whose hp_p is strictly between 0 and 100, so heroes at 0 are not
            // counted.
            if (_cliMainData.heros[i].hp_p > 0 && _cliMainData.heros[i].hp_p < 100)
            {
                return true;
            }
        }
        return false;
    }

    public bool HasHeroWithoutFullAnger()
    {
        for (int i = 0; i < _cliMainData.heros.Count; i++)
        {
            var heroData = HeroDataManager.Instance.HeroDataDic[_cliMainData.heros[i].heroid];
            // BuyBuffClick uses this to refuse an anger buff when no hero at or above MinLevel has
            // anger below 1000.
            if (heroData.Level >= MinLevel && _cliMainData.heros[i].anger < 1000)
            {
                return true;
            }
        }
        return false;
    }

    public List<TrialSelectHeroData> GetNoFullHpHeroDataList()
    {
        List<TrialSelectHeroData> heroList = new List<TrialSelectHeroData>();
        List<HeroData> HeroList = HeroDataManager.Instance.HeroDataList;
        // Iterates every hero known to HeroDataManager, not just the trial list, and looks up each
        // one's trial data by id.
        for (int i = 0; i < HeroList.Count; i++)
        {
            MsgPb.CliHero cliHeroData = GetHeroCliData(HeroList[i].ID);
            if (cliHeroData.hp_p > 0 && cliHeroData.hp_p < 100)
            {
                TrialSelectHeroData data = new TrialSelectHeroData();
                data.herodata = HeroList[i];
                data.cliHero = cliHeroData;
                heroList.Add(data);
            }
        }
        SortNoSlotList(heroList);
        return heroList;
    }

    public List<TrialSelectHeroData> GetNoFullAngerHeroDataList()
    {
        List<TrialSelectHeroData> heroList = new List<TrialSelectHeroData>();
        List<HeroData> HeroList = HeroDataManager.Instance.HeroDataList;
        for (int i = 0; i < HeroList.Count; i++)
        {
            MsgPb.CliHero cliHeroData = GetHeroCliData(HeroList[i].ID);
            // This uses the same greater-or-equal test on level as HasHeroWithoutFullAnger, so a
            // hero exactly at the minimum level is counted by both.
            if (cliHeroData.hp_p > 0 && cliHeroData.anger < 1000 && HeroList[i].Level >= _minLevel)
            {
                TrialSelectHeroData data = new TrialSelectHeroData();
                data.herodata = HeroList[i];
                data.cliHero = cliHeroData;
                heroList.Add(data);
            }
        }
        SortNoSlotList(heroList);
        return heroList;
    }

    public List<TrialSelectHeroData> GetNoHpHeroDataList()
    {
        List<TrialSelectHeroData> heroList = new List<TrialSelectHeroData>();
        for (int i = 0; i < _noSlotHeroDataList.Count; i++)
        {
            // Only bench heroes are checked, so a hero with hp_p 0 who is still in the formation
            // is not returned.
            if (_noSlotHeroDataList[i].cliHero.hp_p == 0)
            {
                heroList.Add(_noSlotHeroDataList[i]);
            }
        }
        SortNoSlotList(heroList);
        return heroList;
    }

    public List<TrialSelectHeroData> AutoIntoBattle()
    {
        // Builds a suggested formation from all eligible heroes: level at least _minLevel and hp_p
        // above 0.
        List<TrialSelectHeroData> allHeroList = new List<TrialSelectHeroData>();
        for (int j = 0; j < HeroDataManager.Instance.HeroDataList.Count; j++)
        {
            HeroData data = HeroDataManager.Instance.HeroDataList[j];
            MsgPb.CliHero cliHeroData = GetHeroCliData(data.ID);
            if (data.Level >= _minLevel&&cliHeroData.hp_p > 0)
            {
                TrialSelectHeroData trial = new TrialSelectHeroData();
                trial.cliHero = cliHeroData;
                trial.herodata = data;
                allHeroList.Add(trial);
            }
        }

        // Eligible heroes are sorted, padded to six and trimmed to six. Nine eligible heroes give
        // the best six in slots 0 to 5; three give three heroes plus three empty slots. When none
        // qualify, the empty list is returned without padding.
        if (allHeroList.Count > 0)
        {
            SortEmbattleList(allHeroList);
            AddEmptySlot(allHeroList);
            if (allHeroList.Count > 6)
            {
                allHeroList.RemoveRange(6, allHeroList.Count - 6);
            }
        }
        return allHeroList;
    }

    public void SetBuffListData(List<MsgPb.clibuf> dataList)
    {
        _buffList = dataList;
        // The dictionary and display list are rebuilt before the event is dispatched, so listeners
        // see the new values.
        GetBuffData();
        EventBus.Instance.Dispatch(EVT_BUFF_CHANGED);
    }

    void GetBuffData()
    {
        _addAttributeDic.Clear();
        _buffDataList.Clear();
        if (_buffList.Count > 0)
        {
            for (int i = 0; i < _buffList.Count; i++)
            {
                TowerBuffGroupObj buffObj = StaticData.GetData<TowerBuffGroupObj>(_buffList[i].buffid);
                // Buffs of the same attribute type add up. Two buffs with value [5, 0] and num 2
                // and 3 give [25, 0].
                if (!_addAttributeDic.ContainsKey((AttributeType)buffObj.buff_type))
                {
                    double[] value = new double[2];
                    value[0] = buffObj.value[0]*_buffList[i].num;
                    value[1] = buffObj.value[1]*_buffList[i].num;
                    _addAttributeDic[(AttributeType)buffObj.buff_type] = value;
                }
                else
                {
                    _addAttributeDic[(AttributeType)buffObj.buff_type][0] += buffObj.value[0]*_buffList[i].num;
                    _addAttributeDic[(AttributeType)buffObj.buff_type][1] += buffObj.value[1] * _buffList[i].num;
                }
            }

            List<double[]> values = new List<double[]>(_addAttributeDic.Values);
            List<AttributeType> types = new List<AttributeType>(_addAttributeDic.Keys);
            for (int i = 0; i < values.Count; i++)
            {
                TrialBuffData trialBuffData = new TrialBuffData();
                double[] singleData = values[i];
                double valueData = 0;
                // The rate flag is read from the first buff in _buffList whose group has the same
                // attribute type as the dictionary entry.
                bool israte = StaticData.GetData<TowerBuffGroupObj>(_buffList.Find(x => (AttributeType)StaticData.GetData<TowerBuffGroupObj>(x.buffid).buff_type == types[i]).buffid).is_rate;
                // The shown value is the first total unless it is exactly 0, in which case the
                // second is used; the two are never added. [25, 0] shows 25 and [0, 40] shows 40.
                if (!singleData[0].Equals(0))
                {
                    valueData += singleData[0];
                    
                }
                else
                {
                    valueData += singleData[1];
                }
                // Rate buffs get a percent sign, e.g. "+25%"; the others show as "+25".
                if(israte)
                {
                    trialBuffData.addValue = string.Format("+{0}%",valueData);
                }
                else
                {
                    trialBuffData.addValue = string.Format("+{0}", valueData);
                }
                trialBuffData.value = valueData;
                trialBuffData.type = types[i];
                trialBuffData.name = StaticData.GetData<AttributeTypeConfigObj>((int) types[i]).attribute_text;
                _buffDataList.Add(trialBuffData);
            }
            // Sorted with the largest value first.
            SortBuffList(_buffDataList);
        }
    }

    public void UpdateTrialHeroSlotData(int slot, int heroId) //更换阵型中的英雄
    {
        for (int i = 0; i < _noSlotHeroDataList.Count; i++)
        {
            if (_noSlotHeroDataList[i].herodata.ID == heroId)
            {
                // Placing into an empty slot moves the hero off the bench and adds a formation
                // item for them.
                if (_embattleHeroDataList[slot].herodata == null)
                {
                    _embattleHeroDataList[slot].herodata = _noSlotHeroDataList[i].herodata;
                    _embattleHeroDataList[slot].cliHero = _noSlotHeroDataList[i].cliHero;
                    _embattleHeroDataList[slot].slot = slot;
                    _noSlotHeroDataList.RemoveAt(i);
                    _trialformationitemList = EmbattleDataManager.Instance.ActicityEmbattleDic[5];
                    // The hero takes the lowest position from 1 to 6 not yet used in the
                    // formation; slotIndex copies pos so the lambda sees this iteration's value.
                    for (int pos = 1; pos <= 6; pos++)
                    {
                        int slotIndex = pos;
                        if (_trialformationitemList.Find(x => x.pos == slotIndex) == null)
                        {
                            MsgPb.formationitem info = new MsgPb.formationitem()
                            {
                                heroid = heroId,
                                pos = slotIndex
                            };
                            _trialformationitemList.Add(info);
                            break;
                        }
                    }
                }
                else
                {
                    TrialSelectHeroData data = new TrialSelectHeroData();
                    // Placing into a filled slot swaps the two heroes between the slot and the
                    // bench entry, then rewrites the formation items that held the old hero id to
                    // hold the new one.
                    int oldHeroId = _embattleHeroDataList[slot].herodata.ID;

                    data.herodata = _embattleHeroDataList[slot].herodata;
                    data.cliHero = _embattleHeroDataList[slot].cliHero;

                    _embattleHeroDataList[slot].herodata = _noSlotHeroDataList[i].herodata;
                    _embattleHeroDataList[slot].cliHero = _noSlotHeroDataList[i].cliHero;

                    _noSlotHeroDataList[i].herodata = data.herodata;
                    _noSlotHeroDataList[i].cliHero = data.cliHero;

                    _trialformationitemList = EmbattleDataManager.Instance.ActicityEmbattleDic[5];
                    for (int j = 0; j < _trialformationitemList.Count; j++)
                    {
                        if (_trialformationitemList[j].heroid == oldHeroId)
                        {
                            _trialformationitemList[j].heroid = heroId;
                        }
                    }
                }
                // The formation is saved whichever branch ran; a heroId that is not on the bench
                // matches nothing, so nothing is changed or saved.
                EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, _trialformationitemList, null);
                break;
            }
        }
    }

    void AddEmptySlot(List<TrialSelectHeroData> dataList)
    {
        int count = dataList.Count;
        // Pads to six entries and then numbers every slot by index; four heroes get two empty
        // entries and slots 0 to 5. A list longer than six is numbered but not trimmed.
        if (count < 6)
        {
            for (int i = 0; i < (6 - count); i++)
            {
                TrialSelectHeroData emptySlot = new TrialSelectHeroData();
                dataList.Add(emptySlot);
            }
        }
        for (int i = 0; i < dataList.Count; i++)
        {
            dataList[i].slot = i;
        }
    }

    //是否有宝可梦可出战
    public bool IsHasNoSoltHeroCanUp()
    {
        // Returns false as soon as one bench hero is at or above _minLevel with hp_p above 0;
        // returns true otherwise, including for an empty bench.
        bool can = true;
        for (int i = 0; i < _noSlotHeroDataList.Count; i++)
        {
            if (_noSlotHeroDataList[i].herodata.Level >= _minLevel && _noSlotHeroDataList[i].cliHero.hp_p > 0)
            {
                can = false;
                break;
            }
        }
        return can;
    }

    void SortBuffList(List<TrialBuffData> dataList)
    {
        // Negating the comparison sorts by value from largest to smallest.
        dataList.Sort((x, y) => -x.value.CompareTo(y.value));
    }

    void SortEmbattleList(List<TrialSelectHeroData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            // Fight power is reset first, so SaveFightPower is current when the comparer reads it.
            dataList[i].herodata.ResetFightPower();
        }
        dataList.Sort((x, y) =>
        {
            // Orders by fight power, then quality, star and level, each from highest to lowest;
            // full ties compare as equal.
            if (x.herodata.SaveFightPower < y.herodata.SaveFightPower)
                return 1;
            if (x.herodata.SaveFightPower != y.herodata.SaveFightPower)
                return -1;
            if (x.herodata.GetQuality() < y.herodata.GetQuality())
                return 1;
            if (x.herodata.GetQuality() != y.herodata.GetQuality())
                return -1;
            if (x.herodata.Star < y.herodata.Star)
                return 1;
            if (x.herodata.Star != y.herodata.Star)
                return -1;
            if (x.herodata.Level < y.herodata.Level)
                return 1;
            if (x.herodata.Level != y.herodata.Level)
                return -1;
            return 0;
        });
    }

    void SortNoSlotList(List<TrialSelectHeroData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            dataList[i].herodata.ResetFightPower();
        }
        dataList.Sort((x, y) =>
        {
            // Heroes with hp_p 0 go after every living hero, and the same descending tie-breaks as
            // SortEmbattleList apply within each group.
            if (x.cliHero.hp_p == 0 && y.cliHero.hp_p != 0)
                return 1;
            if (x.cliHero.hp_p != 0 && y.cliHero.hp_p == 0)
                return -1;
            if (x.herodata.SaveFightPower < y.herodata.SaveFightPower)
                return 1;
            if (x.herodata.SaveFightPower != y.herodata.SaveFightPower)
                return -1;
            if (x.herodata.GetQuality() < y.herodata.GetQuality())
                return 1;
            if (x.herodata.GetQuality() != y.herodata.GetQuality())
                return -1;
            if (x.herodata.Star < y.herodata.Star)
                return 1;
            if (x.herodata.Star != y.herodata.Star)
                return -1;
            if (x.herodata.Level < y.herodata.Level)
                return 1;
            if (x.herodata.Level != y.herodata.Level)
                return -1;
            return 0;
        });
    }


    public double[] GetTowerAddAttribute(int heroId, AttributeType attributeType)
    {
        double[] result = new double[2];
        if ((_addAttributeDic != null) && (_addAttributeDic.ContainsKey(attributeType)))
        {
            // The first total is divided by 100 and the second is returned as is, so [25, 40]
            // gives [0.25, 40]; a type with no buff gives [0, 0].
            result[0] = _addAttributeDic[attributeType][0]/100;
            result[1] = _addAttributeDic[attributeType][1];
        }
        return result;
    }

    public void OpenRuleView() //打开成为高手界面
    {
        MsgPb.ReqCliSelfRank msg = new MsgPb.ReqCliSelfRank();
        DOAService.Instance.CallRemote(Command.REQ_CLIM_SELFRANK, msg, Command.RET_CLIM_SELFRANK, delegate(byte[] info)
            {
                SelfRankData = ProtobufHelper.DeSerialize<MsgPb.RetCliSelfRank>(info);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialRule, null);
            });
    }

    public void OpenRankView(PanelModelBase model)
    {
        RankingListViewModel viewModel = new RankingListViewModel();
        viewModel.PageLabelType = RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_JJ;
        viewModel.SubPageLabelType = RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_ZJSL;
        WrapViewManager.Instance.WrapView(EFuncUnlockType.JTotalRank, viewModel);
    }

    public void OpenDiffView(PanelModelBase model)
    {
        MsgPb.ReqCliStage msg = new MsgPb.ReqCliStage();
        DOAService.Instance.CallRemote(Command.REQ_CLIM_STAGE, msg, Command.RET_CLIM_STAGE, delegate(byte[] info)
            {
                RetStage = ProtobufHelper.DeSerialize<MsgPb.RetCliStage>(info);
                SetTrialUpHeroData(() =>
                    {
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialSelectDifficult, model);
                    });
            });
    }

    public int GetStaticPowerByGroupId(int difficultId)
    {
        double fightPower = 0;
        TowerNormalMonsterObj towerNormalMonsterObj = StaticData.GetData<TowerNormalMonsterObj>(difficultId);
        // Adds up the power of each monster listed in the group's tower_postion, then scales the
        // sum by CommonObj 1's tower_monster_power_blow_up and truncates to int.
        for (int i = 0; i < towerNormalMonsterObj.tower_postion.Length; i++)
        {
            fightPower += BattleTool.GetMonsterFightPower(towerNormalMonsterObj.tower_postion[i]);
        }
        fightPower *= StaticData.GetData<CommonObj>(1).tower_monster_power_blow_up;
        return (int)fightPower;
    }

    List<double[]> _dynamicEnemyDataList = new List<double[]>();

    public List<double[]> DynamicEnemyDataList
    {
        get { return _dynamicEnemyDataList; }
    }

    int _playerAtk;
    int _playerHp;
    int _playerDef;

    public int GetDynamicEnemyPower(int diffLevel, int difficultId, List<MsgPb.Climodel> climodel)
    {
        // Enemy stats are scaled by the floor in cur_id, not by CurShowTrialId.
        TowerObj towerObj = StaticData.GetData<TowerObj>(CliMainData.cur_id);
        float countPower = 0;
        _playerAtk = 0;
        _playerHp = 0;
        _playerDef = 0;
        // In the dynamic case enemy stats follow the player's own team. The player's atk, def and
        // hp are summed over climodel first, because GetDynamicEnemyData reads these totals.
        if (GetIsJumpToDynamic())
        {
            for (int i = 0; i < climodel.Count; i++)
            {
                _playerAtk += climodel[i].atk;
                _playerDef += climodel[i].def;
                _playerHp += climodel[i].hp;
            }

            _dynamicEnemyDataList.Clear();
            TowerSpecialMonsterObj specialMonsterObj = StaticData.GetData<TowerSpecialMonsterObj>(difficultId);
            for (int i = 0; i < specialMonsterObj.monster_hp_and_atk.Length; i++)
            {
                double[] resultDatas = GetDynamicEnemyData(i, specialMonsterObj, diffLevel, towerObj);
                _dynamicEnemyDataList.Add(resultDatas);
                // Each stat array holds hp, atk and def, passed to GetMonsterFightPower as atk,
                // def, hp. Each monster's power is truncated to int before it is added.
                countPower += (int) BattleTool.GetMonsterFightPower(resultDatas[1], resultDatas[2], resultDatas[0]);
            }
            countPower *= StaticData.GetData<CommonObj>(1).tower_monster_power_blow_up;
        }
        else
        {
            TowerNormalMonsterObj towerNormalMonsterObj = StaticData.GetData<TowerNormalMonsterObj>(difficultId);
            for (int i = 0; i < towerNormalMonsterObj.tower_postion.Length; i++)
            {
                MonsterObj monsterObj = StaticData.GetData<MonsterObj>(towerNormalMonsterObj.tower_postion[i]);
                // In the normal case each monster's table stats are multiplied by the floor's
                // static_to_trends_ratio, in the same hp, atk, def order.
                double[] resultData = new double[]
             {
                 monsterObj.hp*towerObj.static_to_trends_ratio,
                 monsterObj.attack*towerObj.static_to_trends_ratio,
                 monsterObj.defance*towerObj.static_to_trends_ratio
             };
                countPower += (int)BattleTool.GetMonsterFightPower(resultData[1], resultData[2], resultData[0]);
            }
            countPower *= StaticData.GetData<CommonObj>(1).tower_monster_power_blow_up;
        }
        return (int)countPower;
    }

    public bool GetIsJumpToDynamic()
    {
        // True when at least one skip is recorded and the floor after skip_num is not marked
        // is_normal; with skip_num 0 the table is not read.
        return CliMainData.skip_num > 0 && !StaticData.GetData<TowerObj>(CliMainData.skip_num + 1).is_normal;
    }
    private double[] GetDynamicEnemyData(int index, TowerSpecialMonsterObj specialMonsterObj, int diffLevel, TowerObj towerObj)
    {
        double atk = 0;
        double hp = 0;
        double def = 0;
        double allHp = 0;
        double allAtk = 0;
        double allDef = 0;
        int countPower = 0;
        double[] resultData = new double[3];
        // Each entry is split on '%', and parts 1 to 3 are summed across all entries as weights
        // for hp, atk and def.
        for (int i = 0; i < specialMonsterObj.monster_hp_and_atk.Length; i++)
        {
            string[] datas = specialMonsterObj.monster_hp_and_atk[i].Split('%');
            allHp += Convert.ToDouble(datas[1]);
            allAtk += Convert.ToDouble(datas[2]);
            allDef += Convert.ToDouble(datas[3]);
        }
        string[] everyDatas = specialMonsterObj.monster_hp_and_atk[index].Split('%');

        // diffLevel selects a "k%b" pair from the floor's level_difficulty_k_b.
        string[] kbDatas = towerObj.level_difficulty_k_b[diffLevel].Split('%');
        double k = Convert.ToDouble(kbDatas[0]);
        double b = Convert.ToDouble(kbDatas[1]);

        // Each stat is the player's total times this entry's share, times k, plus b. With player
        // hp 4000, hp weights 1 and 3, k 1.5 and b 100, entry 0 gets 4000 × 1/4 × 1.5 + 100 =
        // 1600.
        hp = (_playerHp * Convert.ToDouble(everyDatas[1]) / allHp) * k + b;
        atk = (_playerAtk * Convert.ToDouble(everyDatas[2]) / allAtk) * k + b;
        def = (_playerDef * Convert.ToDouble(everyDatas[3]) / allDef) * k + b;
        resultData[0] = hp;
        resultData[1] = atk;
        resultData[2] = def;
        return resultData;
    }

    //跳跃类型
    public TrialJumpType GetJumpType()
    {
        // Jumping needs skip_num at or above cur_id. For example, skip_num 10 and cur_id 8 give
        // OneKeyJump if the player level reaches _oneKeyJumpLevel, and NormalJump otherwise.
        if (_cliMainData.skip_num >= _cliMainData.cur_id && UserManager.Instance.UserInfo.level >= _oneKeyJumpLevel)
        {
            return TrialJumpType.OneKeyJump;
        }
        if (_cliMainData.skip_num >= _cliMainData.cur_id)
        {
            return TrialJumpType.NormalJump;
        }
        return TrialJumpType.CanNotJump;
    }

    //跳跃不可点设置当前挑战层数为进度值
    public void SetCurRightClimbNum()
    {
        _curShowTrialId = _cliMainData.cur_id;
    }

    public void OneKeyJump()
    {
        MsgPb.ReqCliMultiSkip msg = new MsgPb.ReqCliMultiSkip();
        // Step 0 is the request that starts the multi-skip; later steps are sent by CacheStepNext
        // and BuffCacheNext.
        msg.step = 0;
        DOAService.Instance.CallRemote(Command.REQ_CLIM_MULTI_SKIP, msg, Command.RET_CLIM_MULTI_SKIP, RetCliMultiSkip);
    }

    void RetCliMultiSkip(byte[] msg)
    {
        MsgPb.RetCliMultiSkip info = ProtobufHelper.DeSerialize<MsgPb.RetCliMultiSkip>(msg);
        // Unlike SetMainData, storing this reply does not recompute CurShowTrialId or the buff
        // list.
        SetMainDataOnOneKeyJump(info.maininfo);
        EventBus.Instance.Dispatch("OneKeyJumpOk");
        UpdateAwardRedDotData();
        EventBus.Instance.Dispatch("UpdateTrialRedDot");
    }

    //更新主界面数据(内部调用)
    public void SetMainDataOnOneKeyJump(MsgPb.RetCliMain cliMainData)
    {
        _cliMainData = cliMainData;
    }

    public void CacheStepNext(Action endAction = null)
    {
        // cache_step is raised locally before the request and sent modulo 5, so a local value of 5
        // is sent as 0 while the local value stays 5.
        MsgPb.ReqCliMultiSkip msg = new MsgPb.ReqCliMultiSkip() { step = (++_cliMainData.cache_step) % 5 };
        DOAService.Instance.CallRemote(Command.REQ_CLIM_MULTI_SKIP, msg, Command.RET_CLIM_MULTI_SKIP, delegate(byte[] info)
        {
            MsgPb.RetCliMultiSkip result = ProtobufHelper.DeSerialize<MsgPb.RetCliMultiSkip>(info);
            if (result.retcode == 0)
            {
                // On success the coroutine shows the panel for the new local cache_step. Steps
                // with nothing to show call CacheStepNext again, so the chain moves forward by
                // itself.
                StartCoroutineManager.Start(ShowOneKeyJumpAwardView());
                if (endAction != null)
                {
                    endAction();
                }
            }
            else
            {
                SuperDebug.LogError("REQ_CLIM_MULTI_SKIP:" + result.retcode);
            }
        });
    }

    public void BuffCacheNext(Action endAction, Action closeAction)
    {
        // Cached buff choices are read in groups of three, so 9 entries give 3 rounds. Once the
        // index reaches the round count, the flow moves to the next cache step and closeAction is
        // passed on.
        if (++_cliMainData.cache_buffids_index >= _cliMainData.cache_buff_info_list.Count / 3)
        {
            //all buff have been chose
            SuperDebug.Log("buff都选完了");
            CacheStepNext(closeAction);
            return;
        }

        // The buff round is sent as a negative step, which keeps it apart from the cache steps 0
        // to 4 sent by CacheStepNext.
        MsgPb.ReqCliMultiSkip msg = new MsgPb.ReqCliMultiSkip() { step = -_cliMainData.cache_buffids_index };
        DOAService.Instance.CallRemote(Command.REQ_CLIM_MULTI_SKIP, msg, Command.RET_CLIM_MULTI_SKIP, delegate(byte[] info)
        {
            MsgPb.RetCliMultiSkip result = ProtobufHelper.DeSerialize<MsgPb.RetCliMultiSkip>(info);
            if (result.retcode == 0)
            {

                if (endAction != null)
                {
                    endAction();
                }
        }
            else
        {
            SuperDebug.LogError("REQ_CLIM_MULTI_SKIP:" + result.retcode);
        }
            });
    }

    public IEnumerator ShowOneKeyJumpAwardView()
    {
        // Raycasts are switched off for one frame while the next panel is chosen, then switched
        // back on at the end.
        SuperGraphicRaycast.SetIsOpen(false, "TrialManager-ShowOneKeyJumpAwardView");
        SuperRaycast.SetIsOpen(false, "TrialManager-ShowOneKeyJumpAwardView");
        yield return Yielders.EndOfFrame;

        // Only local steps 1 to 3 open a panel (award, buff purchase, box opening); any other
        // value just re-enables raycasts.
        switch (_cliMainData.cache_step)
        {
            case 1:
                if (ModuleVoAssemble.TrialOneKeyGetAward.State == DOAUIPanel.PanelStatusType.null_status)
                {
                    // Each case opens its panel only if that panel's state is null_status; if the
                    // cached list for the step is null or empty, it advances with CacheStepNext
                    // instead.
                    if (_cliMainData.cache_award != null && _cliMainData.cache_award.Count > 0)
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialOneKeyGetAward, null);
                    else
                        CacheStepNext();
                }
                break;
            case 2:
                if (ModuleVoAssemble.TrialOneKeyBuyBuff.State == DOAUIPanel.PanelStatusType.null_status)
                {
                    if (_cliMainData.cache_buff_info_list != null && _cliMainData.cache_buff_info_list.Count > 0)
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialOneKeyBuyBuff, null);
                    else
                        CacheStepNext();
                }
                break;
            case 3:
                if (ModuleVoAssemble.TrialOneKeyOpenBox.State == DOAUIPanel.PanelStatusType.null_status)
                {
                    if (_cliMainData.cache_box_buy_times != null && _cliMainData.cache_box_buy_times.Count > 0)
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialOneKeyOpenBox, null);
                    else
                        CacheStepNext();
                }
                break;
        }

        SuperGraphicRaycast.SetIsOpen(true, "TrialManager-ShowOneKeyJumpAwardView");
        SuperRaycast.SetIsOpen(true, "TrialManager-ShowOneKeyJumpAwardView");
    }


    public void BuyBuffClick(TowerBuffGroupObj buffObj, bool isbuy, int price, Action buyEndAction)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The click sound plays even when the buff is already bought and the method returns.
        if (isbuy)
        {
            return;
        }
        // Checks run in order: enough stars, then the anger-buff and hp-buff limits. Each failing
        // check shows its own alert and stops.
        if (_cliMainData.star < price)
        {
            AlertPup.Instance().AlertOfTextID("Tips_tower_buystart");
            return;
        }
        if (buffObj.buff_type == 18 && buffObj.buff_target == 2 && !HasHeroWithoutFullAnger())
        {
            AlertPup.Instance().AlertOfTextID("Tips_tower_limit_buy2");
            return;
        }
        if (buffObj.buff_type == 3 && buffObj.buff_target == 1 && !HasHeroWithoutFullHp())
        {
            AlertPup.Instance().AlertOfTextID("Tips_tower_limit_buy1");
            return;
        }

        // Target 1 buys at once with hero id 0; target 2 first opens hero selection. Any other
        // target does nothing after the checks.
        if (buffObj.buff_target == 1)
        {
            BuyBuff(buffObj.ID, price,0,buyEndAction);
        }
        else if(buffObj.buff_target == 2)
        {
            OpenSelectModel openSelectModel = new OpenSelectModel();
            openSelectModel.selectHeroType = SelectHeroType.addBuff;
            openSelectModel.addBuffType = (AttributeType) buffObj.buff_type;
            // The selection panel's callback is combined with buyEndAction, so both run after a
            // successful purchase for the chosen hero.
            openSelectModel.buyAction = (heroid, selfAction) =>
            {
                buyEndAction += selfAction;
                BuyBuff(buffObj.ID, price, heroid, buyEndAction);
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialSelectHero ,openSelectModel);
        }
    }


    private void BuyBuff(int buffid, int price,int heroId = 0, Action endCallBack = null)
    {
        MsgPb.ReqCliBufBuy msg = new MsgPb.ReqCliBufBuy();
        msg.buffid = buffid;
        msg.heroid = heroId;
        DOAService.Instance.CallRemote(Command.REQ_CLIM_BUFF_BUY, msg, Command.RET_CLIM_BUFF_BUY, delegate(byte[] info)
        {
            MsgPb.RetCliBufBuy result = ProtobufHelper.DeSerialize<MsgPb.RetCliBufBuy>(info);
            if (result.retcode == 0)
            {
                // On success the price is taken from the cached stars locally, hero hp and anger
                // are updated, and the buff list is rebuilt. A failure is only logged and
                // endCallBack is not run.
                _cliMainData.star -= price;
                UpdateMainCliHeroData(result);
                SetBuffListData(result.buffs);
                if (endCallBack != null)
                {
                    endCallBack();
                }
            }
            else
            {
                SuperDebug.LogError("RetCliBufBuy:" + result.retcode);
            }
        });
    }

    public void UpdateMainCliHeroData(MsgPb.RetCliBufBuy data)
    {
        for (int i = 0; i < data.heros.Count; i++)
        {
            // Copies anger and hp_p from the reply onto the matching cached hero.
            var prop = _cliMainData.heros.Find(x => x.heroid == data.heros[i].heroid);
            prop.anger = data.heros[i].anger;
            prop.hp_p = data.heros[i].hp_p;
            SuperDebug.Log("id:"+prop.heroid+"怒气："+prop.anger+"hp："+prop.hp_p);
        }
    }

    public bool CheckCanBuy(bool[] buffStatus, int[] buffprice)
    {
        // Reads exactly three entries from each array; returns true if any unbought buff costs no
        // more than the current stars.
        for (int i = 0; i < 3; i++)
        {
            if (!buffStatus[i] && CliMainData.star >= buffprice[i])
            {
                return true;
            }
        }
        return false;
    }

    //检查英雄等级是否能参半杀
    public bool CheckLevelCanTrial(int heroLv)
    {
        // Uses the same at-or-above test on MinLevel as the hero filters.
        return heroLv >= MinLevel;
    }
}
