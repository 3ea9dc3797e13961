/*
 * Controls one difficulty entry of the trial tower selection. It shows the enemy group's power,
 * points, rate and card art, shows the enemy lineup tip while the art is held, and starts a battle
 * from the fight button. SetData picks the group id and lineup for level 0, 1 or 2 from the stage
 * reply. InitView then reads the static tower config and handles normal stages, special stages
 * when GetIsJumpToDynamic is true, and special stages when it is false. InitView stores the
 * monster config that Fight later uses, so a fight depends on InitView having run for the same
 * difficulty.
 */
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui;
using game.common.ui.events;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.game.modules.Arena.Rank;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.eventBus;
using game.data;
using game.modules.fashion;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.modules.loading;
using AssemblyCSharp;
using game.modules;
using utils;
using game.CsvObj;

/// <summary>
/// 爬塔-难度等级选择 -- 难度条目控制器
/// </summary>
public class UITrialDifficultItem : MonoBehaviour {

    [UIChild("Text_zdl_num")]
    private Text _power;
    [UIChild("Text_num_jcjf")]
    private Text _integral;
    [UIChild("Text_num_dxbl")]
    private Text _rate;
    [UIChild("Btn_tiaozhan")]
    private GameObject _fightBtn;
    [UIChild("Image_renwu")]
    private GameObject _heroImageObj;
    [UIChild("Image_bg")]
    private GameObject _heroBg;
    private CanvasGroup _cg;

    [UIChild("UITrialTips2PrefabNew")]
    private GameObject _enemyShowTip;

    /// <summary>
    /// Enemy lineup tip on its child object; SetData fills it and it is visible only while the card
    /// art is pressed.
    /// </summary>
    private UITrialEnemyShowTip _tip;
    /// <summary>
    /// 选中难度：0简单，1普通，2困难
    /// </summary>
    private int _difficultLevel;
    private int _difficultId;
    /// <summary>
    /// Six battle slots each for the player side and the enemy side, refilled on every fight; a
    /// null entry is an empty slot.
    /// </summary>
    private BaseRoleData[] mineInfo = new BaseRoleData[6];
    private BaseRoleData[] monsterInfo = new BaseRoleData[6];
    private TowerObj _towerObj;
    private TowerNormalMonsterObj normalMonsterObj;
    private TowerSpecialMonsterObj specialMonsterObj;
    /// <summary>
    /// Per-slot enemy stats copied from TrialManager when GetIsJumpToDynamic is true; read by slot
    /// index when the monsters are built.
    /// </summary>
    private List<double[]> _dynamicEnemyDataList = new List<double[]>();
    private RetCliStage _data;

    /// <summary>
    /// Formation model built in Fight and read again by the fight action to get the final hero ids.
    /// </summary>
    DailyEmbattleModel model;

    void Awake()
    {
        this.InitAllChildren();
        _tip = _enemyShowTip.AddComponent<UITrialEnemyShowTip>();
        _enemyShowTip.gameObject.SetActive(false);
        UIEventListener.Get(_fightBtn).onClick = OnFightBtnClick;
        UIEventListener.Get(_heroImageObj).onDown = OnHeroImageDown;
        UIEventListener.Get(_heroImageObj).onUp = OnHeroImageUp;

        // The CanvasGroup is expected on the background child; alpha 0 hides the card until its
        // image has loaded.
        _cg = _heroBg.GetComponent<CanvasGroup>();
        _cg.alpha = 0;

        UiUtils.SetGaryMaskMaterial(_heroBg, false);
        UiUtils.SetGaryMaskMaterial(_fightBtn, false);

        // Subscribed so that a LostFocus event can hide the tip, which otherwise closes only on
        // release.
        EventBus.Instance.Add("LostFocus", LostFocus);
    }

    public void SetData(int difflevel,int curLevelId,RetCliStage data)
    {
        // Hidden again on every call so the previous card never shows while the new image loads.
        _cg.alpha = 0;
        _difficultLevel = difflevel;
        _data = data;
        _towerObj = StaticData.GetData<TowerObj>(curLevelId);
        // Rates in the tower config are indexed by difficulty level, so level 2 reads the third
        // entry.
        _rate.text = _towerObj.diff_star_rate[_difficultLevel].ToString();
        // Levels 0, 1 and 2 select the low, mid and high group ids with their matching id lists;
        // any other level keeps the previous group id.
        if(_difficultLevel==0){
            _difficultId = data.low_id;
            _tip.SetData(data.ids0,_difficultId,data.is_special);
        }else if(_difficultLevel == 1){
            _difficultId = data.mid_id;
            _tip.SetData(data.ids1, _difficultId, data.is_special);
        }else if (_difficultLevel == 2)
        {
            _difficultId = data.high_id;
            _tip.SetData(data.ids2, _difficultId, data.is_special);
        }
        InitView();
    }

    private void InitView()
    {
        // Normal stages take points and power from static config for the chosen group, and the
        // card shows the monster in the first formation slot.
        if (!_data.is_special)
        {
            _integral.text = _towerObj.diff_integral[_difficultLevel].ToString();
            normalMonsterObj = StaticData.GetData<TowerNormalMonsterObj>(_difficultId);
            _power.text = TrialManager.Instance.GetStaticPowerByGroupId(_difficultId).ToString();
            FashionData data = FashionTools.GetMonsterDefaultFashionFromConfig(normalMonsterObj.tower_postion[0]);

            TextureUtil.SetImageWithPng(_heroBg, data.DrawCardIcon, GameUIPath.CardHero, () =>
            {
                _heroBg.GetComponent<Image>().SetNativeSize();
                _cg.alpha = 1;
            });
        }
        else
        {
            // Special stages compute power from the level, the group and the stage's models, and
            // derive points from it: a power of 12345 with a ratio of 10 gives 1234, with the
            // fraction cut off.
            int power= TrialManager.Instance.GetDynamicEnemyPower(_difficultLevel, _difficultId, _data.models);
            _power.text = power.ToString();
            _integral.text = ((int)(power / StaticData.GetData<CommonObj>(1).tower_monster_transform_point_ratio)).ToString();

            int monsterId =0;
            // When GetIsJumpToDynamic is true, the group comes from the special monster table,
            // whose entries are '%'-separated with the monster id first; otherwise the normal
            // table's first slot is used. Fight reads the config kept here.
            if (TrialManager.Instance.GetIsJumpToDynamic())
            {
                specialMonsterObj = StaticData.GetData<TowerSpecialMonsterObj>(_difficultId);
                _dynamicEnemyDataList = TrialManager.Instance.DynamicEnemyDataList;
                monsterId = Convert.ToInt32(specialMonsterObj.monster_hp_and_atk[0].Split('%')[0]);
            }
            else
            {
                normalMonsterObj = StaticData.GetData<TowerNormalMonsterObj>(_difficultId);
                monsterId = normalMonsterObj.tower_postion[0];
            }
            FashionData data = FashionTools.GetMonsterDefaultFashionFromConfig(monsterId);
            TextureUtil.SetImageWithPng(_heroBg, data.DrawCardIcon, GameUIPath.CardHero, () =>
            {
                _heroBg.GetComponent<Image>().SetNativeSize();
                _cg.alpha = 1;
            });
        }

        // If the stage records an entry for a different group, this entry is greyed out and Fight
        // refuses it; with no entry (0) or with this same group it stays active.
        if (_data.last_entryid > 0 && _data.last_entryid != _difficultId)
        {
            UiUtils.SetGaryMask(_heroBg, 1);
            UiUtils.SetGaryMask(_fightBtn, 1);
        }
        else
        {
            UiUtils.SetGaryMask(_heroBg, 0);
            UiUtils.SetGaryMask(_fightBtn, 0);
        }
        
    }

    /// <summary>
    /// Checks run in order: while TrialManager.isSecondDay is set, a dialog clears it and opens the
    /// main panel; an empty formation shows a tip; a full formation fights at once; a partly filled
    /// one asks for confirmation first.
    /// </summary>
    private void OnFightBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        if (TrialManager.Instance.isSecondDay)
        {
            CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("UI_Common_Text_162"), "UI_button_common_2", () =>
            {
                TrialManager.Instance.isSecondDay = false;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
            });
            return;
        }
        if (CheckIsNoHero())
        {
            AlertPup.Instance().AlertOfTextID("Tips_tower_nohero");
            return;
        }
        // A formation counts as full when every slot is filled or no remaining hero can be placed,
        // so a partial formation with nobody left to add fights without asking.
        if (CheckIsFullHero())
        {
            Fight(go);
        }
        else
        {
            EventBus.Instance.Dispatch("HideAddEffect");
            CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("UI_tower_fight_attention"), "UI_button_common_2", () =>
            {
                Fight(go);
            }, true, "UI_button_common_3", () =>
            {
                //取消
            }, () =>
            {
                //关闭
            });
        }
    }
        private void Fight(GameObject go)
        {
            // Same lock rule as InitView: a stage already entered on another group can't be fought
            // from this entry.
            if (_data.last_entryid > 0 && _data.last_entryid != _difficultId)
            {
                AlertPup.Instance().AlertOfTextID("Tips_tower_unlock");
                return;
            }
            EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.TRIALBATTLE, (embattleDataList) =>
                {
                    if (TrialManager.Instance.EmbattleHeroDataList.Count <= 0)
                    {
                        return;
                    }
                    // Builds the six hero ids the same way the portrait click does: from the saved
                    // formation by 1-based position, or by index from TrialManager's list when
                    // nothing is saved.
                    int[] embattleHeroIdList = new int[6];
                    if (embattleDataList.Count <= 0)
                    {
                        for (int t = 0; t < embattleHeroIdList.Length; t++)
                        {
                            if (TrialManager.Instance.EmbattleHeroDataList[t].herodata != null)
                            {
                                embattleHeroIdList[t] = TrialManager.Instance.EmbattleHeroDataList[t].herodata.ID;
                            }
                            else
                            {
                                embattleHeroIdList[t] = 0;
                            }
                        }
                    }
                    else
                    {
                        for (int t = 0; t < embattleDataList.Count; t++)
                        {
                            embattleHeroIdList[embattleDataList[t].pos - 1] = embattleDataList[t].heroid;
                        }
                    }
                    model = new DailyEmbattleModel();

                    model.HeroDataList = new FashionData[embattleHeroIdList.Length];
                    // Each positive id is looked up in HeroDataDic and given its quality and
                    // power; empty slots stay null.
                    for (int i = 0; i < embattleHeroIdList.Length; i++)
                    {
                        if (embattleHeroIdList[i] > 0)
                        {
                            model.HeroDataList[i] = HeroDataManager.Instance.HeroDataDic[embattleHeroIdList[i]].fashionData;
                            model.HeroDataList[i].Quality = HeroDataManager.Instance.HeroDataDic[embattleHeroIdList[i]].GetQuality();
                            model.HeroDataList[i].Power = HeroDataManager.Instance.HeroDataDic[embattleHeroIdList[i]].FightPower;
                        }
                        else
                        {
                            model.HeroDataList[i] = null;
                        }
                    }

                    //出战 
                    Action action = (() =>
                    {
                        //检查是否为第二天的次数
                        if (TrialManager.Instance.isSecondDay)
                        {
                            // If isSecondDay is set at this point, the fight is blocked the same
                            // way as on the button, and nothing is saved or sent.
                            CommonUITool.ShowCommonDialog("text_common_title", TextCsv.Load("UI_Common_Text_162"), "UI_button_common_2", () =>
                            {
                                TrialManager.Instance.isSecondDay = false;
                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
                            });
                            return;
                        }
                        //重新获取阵型
                        for (int i = 0; i < 6; i++)
                        {
                            // A slot counts as filled only when its model entry exists and carries
                            // a positive hero id; these ids replace the ones read from the server.
                            if (model.HeroDataList[i] != null && model.HeroDataList[i].HeroId > 0)
                            {
                                embattleHeroIdList[i] = model.HeroDataList[i].HeroId;
                            }
                            else
                            {
                                embattleHeroIdList[i] = 0;
                            }
                        }

                        List<formationitem> formationlist = new List<formationitem>();
                        for (int i = 0; i < embattleHeroIdList.Length; i++)
                        {
                            formationitem formationitem = new formationitem();
                            formationitem.pos = i + 1;
                            formationitem.heroid = embattleHeroIdList[i];
                            formationlist.Add(formationitem);
                        }
                        // The formation is stored with 1-based positions before any battle data is
                        // built or the entry request is sent.
                        EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, formationlist);

                        BattleLoadingViewModel loadModel = new BattleLoadingViewModel();
                        loadModel.type = (int)LoadType.STEP;
                        loadModel.BattleType = BattleType.TrialBattle;
                        // loadModel holds the mineInfo array itself, so the slots filled by the
                        // loop below reach the loading panel.
                        loadModel.mineData = mineInfo;
                        loadModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.Tower;


                        // Slots with id 0 keep a null entry, which marks them as empty for the
                        // battle.
                        for (int i = 0; i < mineInfo.Length; i++)
                        {
                            TowerHeroData mData = null;
                            if (embattleHeroIdList[i] > 0)
                            {
                                // Each placed hero is matched by id in TrialManager's list, and
                                // its saved hp percent and anger are carried into the battle data.
                                TrialSelectHeroData heroinfo = TrialManager.Instance.EmbattleHeroDataList.Find(x => x.herodata != null && x.herodata.ID == embattleHeroIdList[i]);
                                mData = new TowerHeroData(heroinfo.herodata.heroInfoAll);
                                mData.SetTowerHeroData(heroinfo.cliHero.hp_p, heroinfo.cliHero.anger);
                            }
                            mineInfo[i] = mData;
                        }

                        if (!_data.is_special)
                        {
                            for (int i = 0; i < normalMonsterObj.tower_postion.Length; i++)
                            {
                                MonsterData monsterData = null;
                                if (normalMonsterObj.tower_postion[i] > 0)
                                {
                                    MonsterObj obj = StaticData.GetData<MonsterObj>(normalMonsterObj.tower_postion[i]);
                                    SuperDebug.Log(obj.ID);
                                    monsterData = new MonsterData(normalMonsterObj.tower_postion[i], obj.level);
                                    // When the stage reports any saved npcs, a monster missing
                                    // from that list is left out, and a listed one resumes with
                                    // its saved hp: 40 against a total of 5000 gives 2000 left.
                                    if (_data.npcs.Count > 0)//是否是断点怪物
                                    {
                                        CliNpc cliNpc = _data.npcs.Find(x => x.npcid == obj.ID);
                                        if (cliNpc == null)
                                        {
                                            monsterData = null;
                                        }
                                        else
                                        {
                                            monsterData.saveLeftHp = cliNpc.hp / 100.0f * monsterData.getTotalHp();
                                            monsterData.saveAnger = cliNpc.anger;
                                        }
                                    }
                                }
                                monsterInfo[i] = monsterData;
                            }
                            //头像
                            for (int i = 0; i < normalMonsterObj.tower_postion.Length; i++)
                            {
                                if (normalMonsterObj.tower_postion[i] > 0)
                                {
                                    // The first slot with a positive monster id decides which
                                    // monster's head is shown.
                                    TrialManager.Instance.CurShowMonsterId = normalMonsterObj.tower_postion[i];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            bool isJumpToDynamic = TrialManager.Instance.GetIsJumpToDynamic();
                            if (isJumpToDynamic)
                            {
                                // Each special entry gives the monster id before the first '%',
                                // and its stats come from the dynamic list at the same index.
                                for (int i = 0; i < specialMonsterObj.monster_hp_and_atk.Length; i++)
                                {
                                    string[] datas = specialMonsterObj.monster_hp_and_atk[i].Split('%');
                                    double[] dynamicData;
                                    if (isJumpToDynamic)
                                    {
                                        dynamicData = _dynamicEnemyDataList[i];
                                    }
                                    else
                                    {
                                        MonsterObj obj = StaticData.GetData<MonsterObj>(Convert.ToInt32(datas[0]));
                                        dynamicData = new double[] { obj.hp * _towerObj.static_to_trends_ratio, obj.attack * _towerObj.static_to_trends_ratio, obj.defance * _towerObj.static_to_trends_ratio };
                                    }
                                    // The stat array is passed as index 1, index 2, then index 0;
                                    // for the arrays built in this file that is attack, defence,
                                    // then hp, each scaled by the tower's static_to_trends_ratio.
                                    TowerMonsterData monsterdata = new TowerMonsterData(Convert.ToInt32(datas[0]), dynamicData[1], dynamicData[2], dynamicData[0]);
                                    CliNpc cliNpc = _data.npcs.Find(x => x.npcid == monsterdata.monsterObj.ID);//是否是断点怪
                                    // A saved npc with hp 0 is dropped from the battle, one above
                                    // 0 resumes with its hp and anger, and a monster not in the
                                    // list starts fresh.
                                    if (cliNpc != null)
                                    {
                                        if (cliNpc.hp != 0)
                                        {
                                            monsterdata.saveLeftHp = cliNpc.hp / 100.0f * monsterdata.getTotalHp();
                                            monsterdata.saveAnger = cliNpc.anger;
                                        }
                                        else
                                        {
                                            monsterdata = null;
                                        }
                                    }
                                    monsterInfo[i] = monsterdata;
                                }
                                //头像
                                for (int i = 0; i < specialMonsterObj.monster_hp_and_atk.Length; i++)
                                {
                                    // Empty special entries are skipped when choosing the monster
                                    // for the head.
                                    if (!string.IsNullOrEmpty(specialMonsterObj.monster_hp_and_atk[i]))
                                    {
                                        string[] datas = specialMonsterObj.monster_hp_and_atk[i].Split('%');
                                        TrialManager.Instance.CurShowMonsterId = Convert.ToInt32(datas[0]);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // When GetIsJumpToDynamic is false, a special stage uses the
                                // normal table's slots and scales each monster's static hp, attack
                                // and defence by the tower ratio.
                                TowerNormalMonsterObj obj = StaticData.GetData<TowerNormalMonsterObj>(_difficultId);
                                for (int i = 0; i < obj.tower_postion.Length; i++)
                                {
                                    MonsterObj monsterObj = StaticData.GetData<MonsterObj>(obj.tower_postion[i]);
                                    double[] dynamicData = new double[] { monsterObj.hp * _towerObj.static_to_trends_ratio, monsterObj.attack * _towerObj.static_to_trends_ratio, monsterObj.defance * _towerObj.static_to_trends_ratio };
                                    TowerMonsterData monsterdata = new TowerMonsterData(obj.tower_postion[i], dynamicData[1], dynamicData[2], dynamicData[0]);
                                    CliNpc cliNpc = _data.npcs.Find(x => x.npcid == monsterdata.monsterObj.ID);//是否是断点怪
                                    if (cliNpc != null)
                                    {
                                        if (cliNpc.hp != 0)
                                        {
                                            monsterdata.saveLeftHp = cliNpc.hp / 100.0f * monsterdata.getTotalHp();
                                            monsterdata.saveAnger = cliNpc.anger;
                                        }
                                        else
                                        {
                                            monsterdata = null;
                                        }
                                    }
                                    monsterInfo[i] = monsterdata;
                                }
                                //头像
                                for (int i = 0; i < obj.tower_postion.Length; i++)
                                {
                                    if (obj.tower_postion[i] > 0)
                                    {

                                        TrialManager.Instance.CurShowMonsterId = obj.tower_postion[i];
                                        break;
                                    }
                                }
                            }
                        }

                        // Only the slots covered by the group config are written in this run; any
                        // others keep their earlier contents.
                        loadModel.monsterData = monsterInfo;
                        loadModel.levelObj = StaticData.GetData<CustomeLevelObj>(_towerObj.sence_level_id);

                        // Stores the level index 0 to 2, while the request below carries the group
                        // id.
                        TrialManager.Instance.CurDifficultId = _difficultLevel;

                        reqCliEntry req = new reqCliEntry();
                        req.diff = _difficultId;


                        // The loading panel opens only after the entry reply arrives, using the
                        // data prepared above.
                        DOAService.Instance.CallRemote<reqCliEntry>(Command.REQ_CLIM_ENTRY, req, Command.RET_CLIM_ENTRY, (msg) =>
                        {
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, loadModel);
                        });

                    });

                    action.Invoke();
                }
            );
        }

    /// <summary>
    /// 英雄是否满上阵
    /// </summary>
    private bool CheckIsFullHero()
    {
        TrialSelectHeroData sholdHasHero = TrialManager.Instance.EmbattleHeroDataList.Find((x) => { return x.herodata == null;});
        //没有空的站位 
        if (sholdHasHero == null) return true;
        //有空的站位 但是没有英雄可以上阵了
        return TrialManager.Instance.IsHasNoSoltHeroCanUp();
    }

    /// <summary>
    /// 英雄是否上阵
    /// </summary>
    private bool CheckIsNoHero()
    {
        TrialSelectHeroData heroExit = TrialManager.Instance.EmbattleHeroDataList.Find((x) => { return x.herodata != null; });
        return heroExit == null;
    }

    /// <summary>
    /// 按住图片 显示敌人小tip
    /// </summary>
    private void OnHeroImageDown(GameObject go)
    {
        _enemyShowTip.gameObject.SetActive(true);
    }

    /// <summary>
    /// 放开或滑出图片 隐藏敌人小tip
    /// </summary>
    private void OnHeroImageUp(GameObject go)
    {
        _enemyShowTip.gameObject.SetActive(false);
    }

    private void LostFocus(SimpleEvent se)
    {
        // The tip is hidden only while the difficulty panel is in its own shown state.
        if (ModuleVoAssemble.TrialSelectDifficult.State == PanelModelState.SHOW_SELF)
        {
            _enemyShowTip.gameObject.SetActive(false);
        }
    }

}
