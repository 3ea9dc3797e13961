/*
 * Shows the six-slot hero formation for the gold daily activity, loads the saved lineup and lets
 * the player edit it, auto-fill it or start the battle. Awake wires the buttons and spawns one
 * hero-head prefab under each slot root through asynchronous callbacks. Open calls InitData, which
 * asks EmbattleDataManager for the saved formation. When one is saved, InitView renders it; when
 * none is, EmbattleMaxPowerHeros places the strongest heroes and uploads them.
 * _embattleHeroIdList, indexed by slot, is the state that the edit, upload and fight paths all
 * read, and a FinishSyncEmbattleInfo event with formation type 2 reloads everything.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.gameObjectFactory;
using System.Collections.Generic;
using game.data;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.ui.events;
using game.common.info.data;
using jalvonia.game.common.network;
using game.modules;
using game.modules.fashion;
using game.modules.loading;
using Assets.Scripts.lib.publicTools;
using MsgPb;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.game.modules.Arena.Rank;
using AssemblyCSharp;
using Assets.Scripts.utils;
using game.CsvObj;

public class UIDailyActivityGoldView : ViewBase
{
    private GameObject _tip;
    private GameObject _autoEmbattleBtn;
    private bool _canAutoEmbattle;
    private GameObject _fightBtn;
    private GameObject _embattleBtn;
    /// <summary>
    /// _rootArr, _heroDataArr and _embattleHeroIdList hold one entry per formation slot. Index i is
    /// slot position i + 1, and a hero id of 0 marks an empty slot.
    /// </summary>
    private GameObject[] _rootArr = new GameObject[6];
    /// <summary>
    /// Filled from the prefab callbacks in Awake. InitView and EmbattleMaxPowerHeros index it from
    /// 0 to 5, so all six heads must exist before either of them runs.
    /// </summary>
    private List<UIArenaHeroHead> _heroObjects = new List<UIArenaHeroHead>();
    private List<HeroData> _heroList;
    private List<GameObject> _effGameObjects = new List<GameObject>();
    private HeroData[] _heroDataArr = new HeroData[6];
    private int[] _embattleHeroIdList = new int[6];
    private bool _isFirstEnter = true;
    private Text _clickHeroText;
    private Text _tipText;
    /// <summary>
    /// Ids of the heroes currently placed. InitView and EmbattleMaxPowerHeros clear it and rebuild
    /// it from scratch.
    /// </summary>
    private List<int> _allHeroList = new List<int>();
    DailyEmbattleModel model;
    private SuperList _awardSuperList;
    private void Awake()
    {
        _tip = PublicTools.FindChild(gameObject, "Btn_question");
        UIEventListener.Get(_tip).onClick = OnTipBtnClick;
        _autoEmbattleBtn = PublicTools.FindChild(gameObject, "Btn_yjsz");
        UIEventListener.Get(_autoEmbattleBtn).onClick = OnAutoEmbattleClick;
        _fightBtn = PublicTools.FindChild(gameObject, "Btn_kstz");
        UIEventListener.Get(_fightBtn).onClick = OnFightBtnClick;
        _embattleBtn = PublicTools.FindChild(gameObject, "Btn_bz");
        // The formation button opens the editor the same way as clicking the first slot.
        UIEventListener.Get(_embattleBtn).onClick = go => OnClickHead(0);

        // Slot roots carry a 1-based name suffix, so loop index 0 looks up the root ending in 1.
        // Each root's highlight effect starts hidden and is stored at the same index, so
        // EmbattleMaxPowerHeros can flash it.
        for (int i = 0; i < _rootArr.Length; i++)
        {
            int tem = i + 1;
            _rootArr[i] = PublicTools.FindChild(gameObject, "Image_juese_icon" + tem);
            GameObject ef = PublicTools.FindChild(_rootArr[i], "eff_ui_UIHeroLeverUPPrefab_juese_gezi");
            ef.SetActive(false);
            _effGameObjects.Add(ef);

        }
        for (int i = 0; i < _rootArr.Length; i++)
        {
            // The index is copied on each iteration so every callback captures its own slot
            // instead of the final loop value.
            int index = i;
            GameObjectFactory.Instance.GetGameObject(
                "Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab",
                (go) =>
                {
                    UIArenaHeroHead script = go.AddComponent<UIArenaHeroHead>();
                    // Pos is 1-based, matching the positions written into formationitem elsewhere
                    // in this view.
                    script.Pos = index + 1;
                    go.SetActive(false);
                    _heroObjects.Add(script);
                    go.transform.SetParent(_rootArr[index].transform, false);
                    go.transform.localPosition = Vector3.zero;
                    script.ClickHeroAction = () => OnClickHead(index);
                }, true);
        }
        _clickHeroText = PublicTools.FindChild(gameObject, "Text_juese_wz").GetComponent<Text>();
        _clickHeroText.text = TextCsv.Load("UI_daily_gold_challage2");
        _tipText = PublicTools.FindChild(gameObject, "Text_zkddj_tips_wz").GetComponent<Text>();
        _tipText.text = TextCsv.Load("UI_daily_gold_challage3");
        _awardSuperList = PublicTools.FindChild(gameObject, "Panel_item_list").GetComponent<SuperList>();

        // Paired with the Remove in OnDestroy so the handler does not outlive the view.
        EventBus.Instance.Add(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
    }

    private void Start()
    {
    }

    private void OnDestroy()
    {
        EventBus.Instance.Remove(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
    }

    public override void Open(PanelModelBase model)
    {
        // Re-enables the one-shot auto-embattle button each time the panel opens.
        _canAutoEmbattle = true;
        InitData();
        base.Open(model);
    }

    private void InitData()
    {
        // The callback rebuilds the slot array from the saved formation. fs[i].pos is 1-based, so
        // an item with pos 3 and heroid 1005 writes _embattleHeroIdList[2] = 1005. An empty list
        // means no lineup is saved, so the strongest heroes are placed and uploaded instead.
        EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.ACTIVITYGOLD, delegate(List<formationitem> fs)
        {
            _embattleHeroIdList = new int[6];
            if (fs.Count == 0)
            {
                EmbattleMaxPowerHeros();
            }
            else
            {
                for (int i = 0; i < fs.Count; i++)
                {
                    _embattleHeroIdList[fs[i].pos - 1] = fs[i].heroid;
                }
                InitView();
            }
        });
        // The reward preview comes from the CommonObj row with id 1. Each entry of gold_level_item
        // becomes one ItemData cell, independent of the formation callback.
        var obj = StaticData.GetData<CommonObj>(1);
        List<ItemData> l = new List<ItemData>();
        for (int i = 0; i < obj.gold_level_item.Length; i++)
        {
            ItemData it = new ItemData(obj.gold_level_item[i]);
            l.Add(it);
        }
        _awardSuperList.Init<ItemCell>();
        _awardSuperList.SetData(l);
    }

    /// <summary>
    /// Renders the slots from _embattleHeroIdList. A positive id is looked up by config id and
    /// shown; 0 leaves the head with null data.
    /// </summary>
    private void InitView()
    {
        _allHeroList.Clear();
        for (int i = 0; i < _rootArr.Length; i++)
        {
            UIArenaHeroHead script = _heroObjects[i].GetComponent<UIArenaHeroHead>();
            HeroData d = null;
            _heroObjects[i].gameObject.SetActive(true);
            if (_embattleHeroIdList[i] > 0)
            {
                d = HeroDataManager.Instance.getHeroDataByConfigId(_embattleHeroIdList[i]);
                _allHeroList.Add(_embattleHeroIdList[i]);
            }
            script.SetHeroDetialData(d, false);
            _heroDataArr[i] = d;
            script.CanClick = true;
        }
    }

    private void OnClickHead(int index)
    {
        // Builds the editor's input with one FashionData per slot. The hero's fashionData gets its
        // Quality and Power set from the current hero record, and empty slots get null.
        DailyEmbattleModel model = new DailyEmbattleModel();
        model.EmbattleEnterType = EmbattleType.ACTIVITYGOLD;
        model.openPanel = ModuleVoAssemble.dailyActivityGold;
        model.HeroDataList = new FashionData[_embattleHeroIdList.Length];
        for (int i = 0; i < _embattleHeroIdList.Length; i++)
        {
            if (_embattleHeroIdList[i] > 0)
            {
                model.HeroDataList[i] = HeroDataManager.Instance.HeroDataDic[_embattleHeroIdList[i]].fashionData;
                model.HeroDataList[i].Quality = HeroDataManager.Instance.HeroDataDic[_embattleHeroIdList[i]].GetQuality();
                model.HeroDataList[i].Power = HeroDataManager.Instance.HeroDataDic[_embattleHeroIdList[i]].FightPower;
            }
            else
            {
                model.HeroDataList[i] = null;
            }

        }
        // Opens the formation editor through the wrapped JEmbattle function, passing the activity
        // type, false and the model in that order.
        WrapViewManager.Instance.WrapView(EFuncUnlockType.JEmbattle, new object[]
        {
            EmbattleType.ACTIVITYGOLD,
            false,
            model
        });
    }

    /// <summary>
    /// Recomputes each hero's power, then sorts by SaveFightPower in descending order because the
    /// comparison is negated. For example, powers 900, 1200 and 700 become 1200, 900, 700. An empty
    /// list is left untouched.
    /// </summary>
    private void SortHeroList()
    {
        if (_heroList.Count > 0)
        {
            for (int i = 0; i < _heroList.Count; i++)
            {
                _heroList[i].ResetFightPower();
            }
            _heroList.Sort((HeroData x, HeroData y) =>
            {
                return -x.SaveFightPower.CompareTo(y.SaveFightPower);
            });
        }
    }

    private void OnAutoEmbattleClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The flag is cleared on first use and set again only by Open, so auto-embattle works once
        // per opening.
        if (_canAutoEmbattle)
        {
            _canAutoEmbattle = false;
            EmbattleMaxPowerHeros();
        }
    }

    private void OnTipBtnClick(GameObject go)
    {
        DailyGoldLevelObj obj = StaticData.GetData<DailyGoldLevelObj>(1);
        UIRuleModel model = new UIRuleModel();
        // The rule text is formatted with the unlock level from DailyGoldLevelObj row 1.
        model.ruleStr = TextCsv.Load("rule_daily_zachisland", obj.unlock_level);
        DOAUIPanelManager.Instance.OpenPanel(
            ModuleVoAssemble.RuleView, model);
    }

    /// <summary>
    /// Takes every owned hero, sorts them by power and places the first six in slots 0 to 5. With
    /// four heroes, slots 4 and 5 get id 0 and empty heads. Filled slots flash their effect until
    /// the delayed call below hides it.
    /// </summary>
    private void EmbattleMaxPowerHeros()
    {
        _heroList = new List<HeroData>(HeroDataManager.Instance.HeroDataDic.Values);
        SortHeroList();
        _allHeroList.Clear();
        for (int i = 0; i < _rootArr.Length; i++)
        {
            UIArenaHeroHead script = _heroObjects[i].GetComponent<UIArenaHeroHead>();
            HeroData d = null;
            _heroObjects[i].gameObject.SetActive(true);
            if (i < _heroList.Count)
            {
                d = _heroList[i];
                _embattleHeroIdList[i] = d.ID;
                _allHeroList.Add(d.ID);
                script.SetHeroDetialData(d, false);
            }
            else
            {
                _embattleHeroIdList[i] = 0;
                script.SetHeroDetialData(d, false);
            }
            _heroDataArr[i] = d;
            if (d != null)
            {
                _effGameObjects[i].SetActive(true);
            }
            script.CanClick = true;
        }
        // Only filled slots are sent, each with its 1-based position. msg.type is 2, the same
        // value OnFinishSyncEmbattleInfo checks for.
        ReqPveFormation msg = new ReqPveFormation();
        for (int j = 0; j < _embattleHeroIdList.Length; j++)
        {
            if (_embattleHeroIdList[j] > 0)
            {
                formationitem _tmpItem = new formationitem();
                _tmpItem.pos = j + 1;
                _tmpItem.heroid = _embattleHeroIdList[j];
                msg.hero_pos.Add(_tmpItem);
            }
        }

        msg.type = 2;
        DOAService.Instance.CallRemote(Command.REQ_UP_PVEFORMATION, msg, Command.RET_CODE_FORMATION, delegate(byte[] bytes)
        {
            ProtobufHelper.DeSerialize<RetUpFormatCode>(bytes);
        });

        // After the delay, hides every slot effect, including any that were never shown.
        SuperTween.Instance.DelayCall(1, () =>
            {
                foreach (var ob in _effGameObjects)
                {
                    ob.SetActive(false);
                }
            });
    }

    private void OnFightBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DailySelectModel model = new DailySelectModel();
        // Fight is passed as the callback. It reads DailyActivityManager's current difficulty id
        // at the moment it is called.
        model.ClickAction = Fight;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivitySelect, model);
    }

    private void Fight()
    {
        ReqGoldIslandStart msg = new ReqGoldIslandStart();
        msg.chapter_id = DailyActivityManager.Instance.CurDiffcultId;
        SuperDebug.Log("DailyActivityManager.Instance.CurDiffcultId:" + DailyActivityManager.Instance.CurDiffcultId);
        // retcode 0 starts the battle, while 1, 3 and 4 each show their own alert text. Any other
        // code produces no visible response.
        DOAService.Instance.CallRemote(Command.REQ_GOLD_ISLAND_START, msg, Command.RET_GOLD_ISLAND_START, delegate(byte[] bytes)
        {
            RetGoldIslandStart data = ProtobufHelper.DeSerialize<RetGoldIslandStart>(bytes);
            if (data.retcode == 0)
            {

                EventBus.Instance.Dispatch("UpdateCdTime");
                DailyGoldLevelObj obj = StaticData.GetData<DailyGoldLevelObj>(DailyActivityManager.Instance.CurDiffcultId);
                BattleLoadingViewModel viewModel = new BattleLoadingViewModel();
                viewModel.type = 1;
                viewModel.BattleType = BattleType.DailyGold;
                // The loading view receives the slot array itself, indexed by slot with 0 for an
                // empty slot.
                viewModel.mineAttacker = _embattleHeroIdList;
                viewModel.levelObj = StaticData.GetData<CustomeLevelObj>(obj.custome_level_id);
                viewModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.ZakeGold;
                SuperDebug.Log("gold view fight");
                DOAUIPanelManager.Instance.OpenPanel(
                    ModuleVoAssemble.Loading, viewModel);
                // Unlike the upload in EmbattleMaxPowerHeros, this list keeps empty slots with
                // heroid 0. It is broadcast with formation type 2 so other listeners can update
                // their copy.
                List<formationitem> fis = new List<formationitem>();
                for (int i = 0; i < _embattleHeroIdList.Length; i++)
                {
                    formationitem _tmpItem = new formationitem();
                    _tmpItem.pos = i + 1;
                    _tmpItem.heroid = _embattleHeroIdList[i];
                    fis.Add(_tmpItem);
                }
                SimpleEvent se = new SimpleEvent("UpdateEmbattleInfo");
                se.data = new object[2];
                se.data[0] = fis;
                se.data[1] = 2;
                EventBus.Instance.Dispatch(se);

            }
            else if (data.retcode == 4)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_2");
            }
            else if (data.retcode == 3)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_3");
            }
            else if (data.retcode == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_1");
            }
        });
    }

    private void Dispose()
    {
    }

    private void OnFinishSyncEmbattleInfo(SimpleEvent se)
    {
        // Only syncs for formation type 2 trigger a reload. InitData refetches the formation and
        // rebuilds the reward list.
        if (se.data.Length > 0 && (int)se.data[0] == 2)
        {
            InitData();
        }
    }
}
