/*
 * Shows and edits the hero line-up for the daily experience activity, and starts its battle.
 * Opening the panel asks EmbattleDataManager for the saved ACTIVITYEXP formation. An empty reply
 * fills the six slots with the strongest heroes and uploads that line-up. Otherwise the saved hero
 * IDs are laid into the slots and the head widgets are refreshed. Clicking a head opens the shared
 * embattle screen, and a finished formation sync reloads this view. The fight button opens a
 * selection panel whose callback requests the battle start and, on success, opens the loading
 * screen with the current line-up.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.game.modules.DailyActivity;
using game.modules.fashion;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common;
using game.common.info;
using game.common.info.data;
using game.data;
using game.modules;
using game.modules.battle;
using game.modules.loading;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;
using game.CsvObj;

public class UIDailyActivityExpView : ViewBase
{
    private GameObject _autoEmbattleBtn;
    /// <summary>
    /// Set true on every Open and cleared by the first auto line-up click, so the one-click line-up
    /// runs at most once per opening.
    /// </summary>
    private bool _canAutoEmbattle;
    private GameObject _fightBtn;
    private GameObject _embattleBtn;
    /// <summary>
    /// Six slot anchors; array index i is formation position i + 1, both here and in every request
    /// built below.
    /// </summary>
    private GameObject[] _rootArr = new GameObject[6];
    public GameObject Btn_question;
    private List<UIArenaHeroHead> _heroObjects = new List<UIArenaHeroHead>();
    private List<GameObject> _effGameObjects = new List<GameObject>();

    private List<HeroData> _heroList;

    private HeroData[] _heroDataArr = new HeroData[6];
    /// <summary>
    /// Hero config IDs by slot, with 0 meaning an empty slot; this array is uploaded, passed to the
    /// embattle screen and handed to the battle loader.
    /// </summary>
    private int[] _embattleHeroIdList = new int[6];
    private bool _isFirstEnter = true;
    [SerializeField]
    private List<int> _allHeroList = new List<int>(); //已上阵的英雄ID集合

    private Text _clickHeroText;
    private Text _tipText;

    private DailyEmbattleModel model;

    private SuperList _awardSuperList;

    void Awake()
    {
        _autoEmbattleBtn = PublicTools.FindChild(gameObject, "Btn_yjsz");
        UIEventListener.Get(_autoEmbattleBtn).onClick = OnAutoEmbattleClick;

        _fightBtn = PublicTools.FindChild(gameObject, "Btn_kstz");
        UIEventListener.Get(_fightBtn).onClick = OnFightBtnClick;

        _embattleBtn = PublicTools.FindChild(gameObject, "Btn_bz");
        // The plain embattle button opens the embattle screen the same way a click on the first
        // slot does.
        UIEventListener.Get(_embattleBtn).onClick = go => OnClickHead(0);

        for (int i = 0; i < _rootArr.Length; i++)
        {
            int index = i + 1;
            _rootArr[i] = PublicTools.FindChild(gameObject, "Image_juese_icon" + index);
            // Each slot root must contain this effect child; it starts hidden and is only shown
            // briefly after an auto line-up.
            GameObject effectGo = PublicTools.FindChild(_rootArr[i], "eff_ui_UIHeroLeverUPPrefab_juese_gezi");
            effectGo.SetActive(false);
            _effGameObjects.Add(effectGo);
        }

        for (int i = 0; i < _rootArr.Length; i++)
        {
            // The loop variable is copied so each asynchronous callback captures its own slot
            // instead of the shared variable's final value.
            int index = i;
            // Head prefabs arrive through a callback, so _heroObjects fills as each load
            // completes; InitView and EmbattleMaxPowerHeros index it by slot and need all six
            // entries present.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew.prefab", go =>
            {
                UIArenaHeroHead arenaHeroHead = go.AddComponent<UIArenaHeroHead>();
                arenaHeroHead.Pos = index + 1;
                go.SetActive(false);
                _heroObjects.Add(arenaHeroHead);

                // Passing false keeps the prefab's local transform, and the zero local position
                // then centres the head inside its slot.
                go.transform.SetParent(_rootArr[index].transform, false);
                go.transform.localPosition = Vector3.zero;
                arenaHeroHead.ClickHeroAction = () => OnClickHead(index);
            });
        }

        _clickHeroText = PublicTools.FindChild(gameObject, "Text_juese_wz").GetComponent<Text>();
        _clickHeroText.text = TextCsv.Load("UI_daily_gold_challage2");

        _tipText = PublicTools.FindChild(gameObject, "Text_nsgd_tips_wz").GetComponent<Text>();
        _tipText.text = TextCsv.Load("UI_daily_exp_challage3");

        _awardSuperList = PublicTools.FindChild(gameObject, "Panel_item_list").GetComponent<SuperList>();

        Btn_question = PublicTools.FindChild(gameObject, "Btn_question");
        UIEventListener.Get(Btn_question).onClick = OnQuestionClick;


        // Any embattle sync for ACTIVITYEXP reloads this screen; the handler is registered here
        // and removed in OnDestroy.
        EventBus.Instance.Add(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
    }

    private void OnQuestionClick(GameObject gameObject)
    {
        UIRuleModel viewModel = new UIRuleModel();
        viewModel.ruleStr = TextCsv.Load("rule_raid_lab");
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, viewModel);
    }

    /// <summary>
    /// Re-enables the one-click line-up and starts loading formation and rewards before the base
    /// panel opening runs.
    /// </summary>
    public override void Open(PanelModelBase model)
    {
        _canAutoEmbattle = true;
        InitData();
        base.Open(model);
    }

    /// <summary>
    /// The callback replaces the slot array with a new zeroed one, so positions missing from the
    /// reply stay empty. Reply positions are 1-based and must be 1 to 6: an entry with pos 3 and
    /// heroid 1201 is stored in _embattleHeroIdList[2].
    /// </summary>
    private void InitData()
    {
        EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.ACTIVITYEXP, fs =>
        {
            _embattleHeroIdList = new int[6];
            // With no saved formation, the strongest heroes are placed and uploaded instead of
            // drawing six empty slots.
            if (fs.Count == 0) //若空白（则为第一次进入活动界面）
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
        // The reward strip does not depend on the formation, so it is filled without waiting for
        // the callback.
        InitAward();
    }

    /// <summary>
    /// Activates every slot's head and passes null for empty slots; _heroDataArr mirrors whatever
    /// data each slot shows.
    /// </summary>
    private void InitView()
    {
        //刷新界面
        _allHeroList.Clear();
        UIArenaHeroHead arenaHero;
        for (int i = 0; i < _rootArr.Length; i++)
        {
            arenaHero = _heroObjects[i].GetComponent<UIArenaHeroHead>();
            HeroData hero = null;
            _heroObjects[i].gameObject.SetActive(true);

            if (_embattleHeroIdList[i] > 0)
            {
                hero = HeroDataManager.Instance.getHeroDataByConfigId(_embattleHeroIdList[i]);
                _allHeroList.Add(_embattleHeroIdList[i]);
            }

            arenaHero.SetHeroDetialData(hero);
            _heroDataArr[i] = hero;
            arenaHero.CanClick = true;
        }
    }


    /// <summary>
    /// Collects reward item IDs across every DailyExpLevelObj row, keeping first-seen order and
    /// dropping duplicates. Only the first '%'-separated field of each exp_item entry is read, so
    /// entries '1001%5' and '1001%8' in two rows yield a single ItemData(1001, 0).
    /// </summary>
    private void InitAward()
    {
        List<ItemData> itemDatas = new List<ItemData>();
        
        List<DailyExpLevelObj> contents = StaticData.GetList<DailyExpLevelObj>();
        for (int i = 0; i < contents.Count; i++)
        {
            string[] data = contents[i].exp_item;
            for (int j = 0; j < data.Length; j++)
            {

                int itemId = Convert.ToInt32(data[j].Split('%')[0]);
                int index = itemDatas.FindIndex(x => x.itemid == itemId);
                
                //当在itemDatas找不到这个itemId的时候，进行添加
                if (index == -1)
                {
                    itemDatas.Add(new ItemData(itemId, 0));
                }
            }
        }
        // The cell type must be set with Init before SetData binds the items.
        _awardSuperList.Init<ItemCell>();
        _awardSuperList.SetData(itemDatas);
    }

    /// <summary>
    /// Builds a DailyEmbattleModel holding the whole current line-up, with openPanel naming this
    /// view, and asks WrapViewManager to open the JEmbattle screen for ACTIVITYEXP. Filled slots
    /// carry the hero's fashionData with Quality and Power taken from the hero, and empty slots
    /// stay null. HeroDataDic is indexed directly, so every non-zero ID must be a key in it.
    /// </summary>
    private void OnClickHead(int index)
    {
        DailyEmbattleModel model = new DailyEmbattleModel();
        model.EmbattleEnterType = EmbattleType.ACTIVITYEXP;
        model.openPanel = ModuleVoAssemble.dailyActivityExp;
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
                model.HeroDataList[i] = null;
        }
        WrapViewManager.Instance.WrapView(EFuncUnlockType.JEmbattle, EmbattleType.ACTIVITYEXP,false, model);
    }

    /// <summary>
    /// Calls ResetFightPower on each hero, then sorts descending by SaveFightPower by negating the
    /// comparison: powers 900, 1500, 1200 become 1500, 1200, 900. List.Sort is unstable, so heroes
    /// with equal power may come out in any order.
    /// </summary>
    private void SortHeroList()
    {
        if (_heroList.Count > 0)
        {
            for (int i = 0; i < _heroList.Count; i++)
            {
                _heroList[i].ResetFightPower();
            }

            _heroList.Sort((x, y) => -x.SaveFightPower.CompareTo(y.SaveFightPower));
        }
    }

    /// <summary>
    /// The click sound always plays, but the line-up only changes while the flag is still set.
    /// </summary>
    private void OnAutoEmbattleClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        if (_canAutoEmbattle)
        {
            _canAutoEmbattle = false;
            EmbattleMaxPowerHeros();
        }
    }

    /// <summary>
    /// Fills the slots in order with the heroes ranked by power, strongest in slot 0 at position 1.
    /// With four heroes owned, slots 0 to 3 are filled and slots 4 and 5 are set to 0. Filled slots
    /// flash their effect, which a delayed call hides one second later.
    /// </summary>
    private void EmbattleMaxPowerHeros()
    {
        // Copies the dictionary's values into a new list, so sorting never reorders HeroDataDic.
        _heroList = new List<HeroData>(HeroDataManager.Instance.HeroDataDic.Values);
        SortHeroList();

        _allHeroList.Clear();
        UIArenaHeroHead arenaHero;
        for (int i = 0; i < _rootArr.Length; i++)
        {
            arenaHero = _heroObjects[i].GetComponent<UIArenaHeroHead>();
            HeroData hero = null;
            _heroObjects[i].gameObject.SetActive(true);
            if (i < _heroList.Count)
            {
                hero = _heroList[i];
                _embattleHeroIdList[i] = hero.ID;
                _allHeroList.Add(hero.ID);
                arenaHero.SetHeroDetialData(hero);
            }
            else
            {
                _embattleHeroIdList[i] = 0;
                arenaHero.SetHeroDetialData(hero);
            }

            _heroDataArr[i] = hero;
            if (hero != null)
            {
                _effGameObjects[i].SetActive(true);
            }
            arenaHero.CanClick = true;
        }

        //请求上阵
        ReqPveFormation req = new ReqPveFormation();
        // Only filled slots are uploaded, each with its 1-based position: slots 0 and 2 filled
        // send positions 1 and 3.
        for (int i = 0; i < _embattleHeroIdList.Length; i++)
        {
            if (_embattleHeroIdList[i] > 0)
            {
                formationitem item = new formationitem();
                item.pos = i + 1;
                item.heroid = _embattleHeroIdList[i];
                req.hero_pos.Add(item);
            }
        }
        req.type = (int)EmbattleType.ACTIVITYEXP;
        DOAService.Instance.CallRemote<ReqPveFormation>(Command.REQ_UP_PVEFORMATION, req, Command.RET_CODE_FORMATION, msg =>
        {
            RetUpFormatCode result = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
        });

        //1秒之后关闭特效
        SuperTween.Instance.DelayCall(1f, () =>
        {
            // Hides every effect in one pass, including those that were never shown.
            foreach (GameObject item in _effGameObjects)
            {
                item.SetActive(false);
            }

        });

    }

    /// <summary>
    /// Does not start the battle itself; it opens the selection panel and hands it Fight as the
    /// action to run on confirm.
    /// </summary>
    private void OnFightBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DailySelectModel model = new DailySelectModel();
        model.ClickAction = Fight;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivitySelect, model);
    }

    /// <summary>
    /// Requests the battle start for the level id currently chosen in DailyActivityManager. Every
    /// reply first dispatches UpdateCdTime. Retcode 0 opens the loading screen and broadcasts the
    /// line-up, while codes 2, 3 and 4 each show a different tip; any other code shows nothing
    /// here.
    /// </summary>
    private void Fight()
    {
        ReqExpAct reqExpAct = new ReqExpAct();
        reqExpAct.actid = DailyActivityManager.Instance.CurDiffcultId;
        DOAService.Instance.CallRemote<ReqExpAct>(Command.REQ_EXP_ACT_BEGIN, reqExpAct, Command.RET_EXP_ACT_BEGIN, msg =>
        {
            EventBus.Instance.Dispatch("UpdateCdTime");

            RetExpAct retExpAct = ProtobufHelper.DeSerialize<RetExpAct>(msg);
            if (retExpAct.retcode == 0)
            {
                // The same id picks the DailyExpLevelObj row, whose custome_level_id selects the
                // CustomeLevelObj used as the battle level.
                DailyExpLevelObj obj = StaticData.GetData<DailyExpLevelObj>(DailyActivityManager.Instance.CurDiffcultId);
                BattleLoadingViewModel loadingModel = new BattleLoadingViewModel();
                loadingModel.type = 1;
                loadingModel.BattleType = BattleType.DailyExp;
                loadingModel.mineAttacker = _embattleHeroIdList;
                loadingModel.levelObj = StaticData.GetData<CustomeLevelObj>(obj.custome_level_id);
                loadingModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.ExpBattle;
                SuperDebug.Log("exp view fight");
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, loadingModel, false);

                //当收到服务器的战斗回包之后，发送信息
                List<formationitem> heroItems = new List<formationitem>();
                // Unlike the upload in EmbattleMaxPowerHeros, this list covers all six positions,
                // with heroid 0 for empty slots.
                for (int i = 0; i < _embattleHeroIdList.Length; i++)
                {
                    formationitem item = new formationitem();
                    item.pos = i + 1;
                    item.heroid = _embattleHeroIdList[i];
                    heroItems.Add(item);
                }
                // Listeners receive an object array of two: the formation list, then the
                // ACTIVITYEXP type as an int.
                SimpleEvent se = new SimpleEvent("UpdateEmbattleInfo");
                se.data = new object[2];
                se.data[0] = heroItems;
                se.data[1] = (int)EmbattleType.ACTIVITYEXP;
                EventBus.Instance.Dispatch(se);
            }
            else if (retExpAct.retcode == 3)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_2");
            }
            else if (retExpAct.retcode == 4)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_1");
            }
            else if (retExpAct.retcode == 2)
            {
                AlertPup.Instance().AlertOfTextID("Tips_activity_4");
            }

        });
    }

    private void Dispose()
    {

    }

    void OnDestroy()
    {
        EventBus.Instance.Remove(CardChangeEvent.FinishSyncEmbattleInfo, OnFinishSyncEmbattleInfo);
    }

    private void OnFinishSyncEmbattleInfo(SimpleEvent se)
    {
        // Reloads only when the first data element is the ACTIVITYEXP type, so syncs for other
        // formation types are ignored; data[0] must be a boxed int for the cast.
        if (se.data.Length > 0 && (int)se.data[0] == (int)EmbattleType.ACTIVITYEXP)
        {
            InitData();
        }
    }
}
