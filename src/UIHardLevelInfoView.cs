/*
 * Detail popup for a hard level. It shows the name, goal, stamina cost, earned stars, remaining
 * attempts and possible drops, and offers a fight, a single sweep and a triple sweep. Awake builds
 * a pool of five drop slots and subscribes to resource and attempt-count events. Open takes a
 * LevelItemModel and fills the view through InitView, InitText and InitSuperList in turn. Attempt
 * counts come from CampaignDataManager's per-level record, and InitText is rerun after sweeps,
 * purchases and the update event.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using game.common.info.data;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.modules;
using game.CsvObj;
using AssemblyCSharp;
using utils;

public class UIHardLevelInfoView : ViewBase
{

    /// <summary>
    /// Pool of drop slots filled by the factory callbacks in Awake. InitSuperList hides them all
    /// and then shows one per drop.
    /// </summary>
    private List<UIItemHead> _itemDatas = new List<UIItemHead>();

    [UIChild("Text_level_name")]
    private Text _levelName;

    [UIChild("Text_level_describe")]
    private Text _desc;

    [UIChild("Text_level_vit_num")]
    private Text _costVit;

    [UIChild("Text_level_time")]
    private Text _levelTimeText;

    [UIChild("Text_level_time_num")]
    private Text _levelTime;

    [UIChild("Text_level_goods")]
    private Text _maybeGeText;

    [UIChild("btn_level_sd3")]
    private GameObject _mopUp3Btn;

    [UIChild("btn_level_sd")]
    private GameObject _mopUp1Btn;

    [UIChild("btn_level_zd")]
    private GameObject _fightBtn;

    [UIChild("btn_add")]
    private GameObject _addVit;
    /// <summary>
    /// Star icons; InitView shows the first curStarNum of them and hides the rest.
    /// </summary>
    [UIList("Image_level_star_", 1, 3)]
    private List<GameObject> _starList;

    [UIChild("btn_close")]
    private GameObject _closeBtn;

    [UIChild("close")]
    private GameObject _allClose;

    [UIChild("Image_level_inset")]
    private GameObject _levelPicture;


    private int _sdFlag;

    private LevelItemModel _model;
    private Transform _parent;
    private int _levelId;
    private CommonObj commonObj;


    private int useNum = 0;

    /// <summary>
    /// Attempt record last read by InitText. It is null when CampaignDataManager has no record for
    /// the level, and it is passed on as is to the attempt purchase.
    /// </summary>
    private retMiss levelInfo;

    /// <summary>
    /// Remaining attempts, pve_buy_challenge minus attempts used, as last computed by InitText.
    /// </summary>
    private int _curFightNum;

    [UIChild("Text_sd")]
    private Text _sdUnLockText;
    [UIChild("Text_sd3")]
    private Text _sd3UnLockText;

    [UIChild("GoodsRoot")]
    private GameObject _goodsRoot;

    void Awake()
    {
        this.InitAllChildren();
        _sd3UnLockText.text = TextCsv.Load("UI_Resources_Currency_3", 3);
        commonObj = StaticData.GetData<CommonObj>(1);
        // Five slots are requested. Each one is parented, given a UIItemHead and hidden inside the
        // factory callback, and only then enters _itemDatas.
        for (int i = 0; i < 5; i++)
        {
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
            {
                go.transform.SetParent(_goodsRoot.transform, false);
                _itemDatas.Add(go.AddComponent<UIItemHead>());
                go.SetActive(false);
            },true);
            

        }

        UIEventListener.Get(_fightBtn).onClick = OnFightBtnClick;
        UIEventListener.Get(_mopUp1Btn).onClick = OnMopUp1BtnClick;
        UIEventListener.Get(_mopUp3Btn).onClick = OnMopUp3BtnClick;


        UIEventListener.Get(_addVit).onClick = OnAddVitClick;
        UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
        // Both event handlers are added once per view. The resource event recolours the stamina
        // cost, and the update event refreshes the counts only when the panel's state allows it.
        EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateVitColor);

        EventBus.Instance.Add("UpdateHardLevelInfoText", UpdateHardLevelInfoText);

        UIEventListener.Get(_allClose).onClick = OnCloseBtnClick;
    }

    void Start()
    {

    }

    void Update()
    {

    }

    public override void Open(PanelModelBase model)
    {

        _model = model as LevelItemModel;
        _levelId = _model.levelObj.ID;


        // InitView, InitText and InitSuperList run in this order. InitSuperList relies on the slot
        // pool built in Awake.
        InitView();

        InitText();
        InitSuperList();
        base.Open(model);
    }

    private void InitView()
    {
        TextureUtil.SetImageWithJpg(_levelPicture.gameObject, _model.levelObj.level_picture, GameUIPath.LevelMap);
        
        // The label is the chapter id modulo 100, a dash, the level index and then the localised
        // name; for example, chapter_id 1203 with index 5 gives "3-5 " followed by the name.
        _levelName.text = string.Format(_model.levelObj.chapter_id % 100 + "-" + _model.levelObj.level_index + " " + TextCsv.Load(_model.levelObj.level_name));
        // The goal text is the second-star condition key, formatted with element 1 of its
        // condition array.
        _desc.text = TextCsv.Load("UI_LevelInfo_target") + TextCsv.Load(_model.levelObj.second_star_conditon_key,
                         _model.levelObj.second_star_conditon[1]);
        _costVit.text = _model.levelObj.level_consume.ToString();
        for (int i = 0; i < _starList.Count; i++)
        {
            // For example, curStarNum 2 shows stars 0 and 1 and hides star 2.
            if (i <= _model.curStarNum - 1)
            {
                _starList[i].SetActive(true);
            }
            else
            {
                _starList[i].SetActive(false);
            }
        }
        string desc = string.Empty;
        // Sweeping needs both the global sweep unlock and enough stars earned on this level.
        bool unLock = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp,out desc);
        if (unLock)
        {
            UiUtils.SetGrayMaskNew(_mopUp1Btn,false,true);
            UiUtils.SetGrayMaskNew(_mopUp3Btn, false, true);

            int hasStar = -1;
            // A level_sweep_star of 0 means the default requirement of three stars.
            if (_model.levelObj.level_sweep_star == 0)
            {
                hasStar = 3;
            }
            else
            {
                hasStar = _model.levelObj.level_sweep_star;
            }
            if (_model.curStarNum >=hasStar )
            {
                _mopUp1Btn.GetComponent<Button>().enabled = true;
                _mopUp3Btn.GetComponent<Button>().enabled = true;

            }
            else
            {
                // Below the required star count, both sweep Button components are disabled.
                _mopUp1Btn.GetComponent<Button>().enabled = false;
                _mopUp3Btn.GetComponent<Button>().enabled = false;
            }
            

        }
        else
        {
            UiUtils.SetGrayMaskNew(_mopUp1Btn, true, true);
            UiUtils.SetGrayMaskNew(_mopUp3Btn, true, true);

            _mopUp1Btn.GetComponent<Button>().enabled = false;
            _mopUp3Btn.GetComponent<Button>().enabled = false;

        }
        // The stamina colour is also set here, so it is right on every open and not only after a
        // resource event.
        UpdateVitColor();
    }

    private void InitText()
    {

        levelInfo = CampaignDataManager.Instance.GetLevelInfoById(_levelId);
        // When there is no record for the level, no attempts count as used.
        useNum = levelInfo != null ? levelInfo.use_num : 0;

        // For example, pve_buy_challenge 3 and use_num 1 shows "2/3". The add button appears only
        // once use_num reaches the limit.
        _curFightNum = commonObj.pve_buy_challenge - useNum;
        _levelTime.text = string.Format("{0}/{1}", (_curFightNum), (commonObj.pve_buy_challenge));
        if (useNum >= commonObj.pve_buy_challenge)
        {
            _addVit.SetActive(true);
        }
        else
        {
            _addVit.SetActive(false);
        }
    }

    private void UpdateHardLevelInfoText(SimpleEvent se)
    {
        // Counts are rebuilt only while the panel's State is 1; otherwise the event is ignored.
        if (ModuleVoAssemble.hardLevelInfo.State == 1)
        {
            InitText();
        }

    }

    private void UpdateVitColor(SimpleEvent se = null)
    {

        // Compares current stamina with the level's cost. The default null argument lets InitView
        // call this directly.
        if (UserManager.Instance.UserInfo.phy >= _model.levelObj.level_consume)
        {
            _costVit.color = ColorConst.TextQualityWhite;
        }
        else
        {
            _costVit.color = ColorConst.LackRed;
        }
    }

    private void InitSuperList()
    {
       

        List<ItemData> datas = new List<ItemData>();

        // Each level_drop entry becomes one ItemData, in order, and is shown in the slot with the
        // same index.
        for (int i = 0; i < _model.levelObj.level_drop.Length; i++)
        {
            ItemData itemData = new ItemData(_model.levelObj.level_drop[i]);
            datas.Add(itemData);
        }

        // All slots are hidden first, so drops from a level opened earlier do not stay visible.
        for (int j = 0; j < _itemDatas.Count; j++)
        {
            _itemDatas[j].gameObject.SetActive(false);
        }
        for (int i = 0; i < datas.Count; i++)
        {
            _itemDatas[i].gameObject.SetActive(true);
            _itemDatas[i].SetItemInfo(datas[i]);
        }
    }

    private void OnCloseBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.hardLevelInfo);
    }

    private void OnFightBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(69);
        // If stamina is short, the stamina purchase dialog opens instead of the fight.
        if (UserManager.Instance.UserInfo.phy < _model.levelObj.level_consume)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog,null);
            return;
        }
        retMiss missInfo = CampaignDataManager.Instance.GetLevelInfoById(_levelId);
        // A level with no record skips the attempt check and goes straight to Fight.
        if (missInfo != null)
        {
            // Here the attempt limit is checked against pve_buy_challenge.
            if (missInfo.use_num >= commonObj.pve_buy_challenge)
            {
                AlertPup.Instance().AlertOfTextID("UI_pvp_buychallenge1");
                return;
            }
        }

        Fight();

    }



    private void OnMopUp1BtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

        // _sdFlag records which sweep was sent, and is set again when its reply comes, so
        // MopUpSuccess builds the matching result model; 0 means one sweep and 1 means three.
        _sdFlag = 0;
        CampaignDataManager.Instance.OnMopUp(_model.levelObj.ID, 0, (award) => { _sdFlag = 0; MopUpSuccess(award); });
    }

    private void OnMopUp3BtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        _sdFlag = 1;
        CampaignDataManager.Instance.OnMopUp(_model.levelObj.ID, 1, (award) => { _sdFlag = 1; MopUpSuccess(award); });
    }

    private void MopUpSuccess(retMissAward award)
    {
        // A reply with no completed sweeps opens nothing.
        if (award.complete_num > 0)
        {
            MopUpPanelModel model = new MopUpPanelModel(award, _sdFlag, _levelId);
            model.LevelMopUpType = LevelMopUpType.HARD;
            // Closing the sweep results reruns InitText, so the attempts shown are read again.
            model.CloseAction = () =>
            {
                InitText();
            };
            // Only the triple-sweep result receives the remaining attempt count, as last computed
            // by InitText.
            if (_sdFlag == 1)
            {
                model.HardLevelFightNum = _curFightNum;
            }
            OpenMopUpView(model);
        }
    }
    private void OpenMopUpView(MopUpPanelModel model)
    {
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp, model);
    }

    private void Fight()
    {
        reqEntryMiss enterMess = new reqEntryMiss();
        enterMess.missid = _levelId;
        // A non-zero retcode in the reply is ignored and leaves the popup as it is.
        DOAService.Instance.CallRemote<reqEntryMiss>(Command.REQ_ENTERY_MISS, enterMess, Command.RET_ENTRY_MISS, (byte[] msg) =>
        {
            retEntryMiss ms = ProtobufHelper.DeSerialize<retEntryMiss>(msg);
            if (ms.retcode == 0)
            {
                // SetScrollValue listeners are notified first; then the pending award is stored
                // and the loading panel opens for this level.
                EventBus.Instance.Dispatch("SetScrollValue");

                CampaignDataManager.Instance.SetPreLevelAward(ms);
                game.modules.loading.BattleLoadingViewModel loadModel = new game.modules.loading.BattleLoadingViewModel();
                loadModel.BattleType = BattleType.Pve;
                loadModel.type = 0;
                loadModel.levelObj = StaticData.GetData<CustomeLevelObj>(_levelId);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, loadModel);

                // The level id and its star count from before the battle are saved as
                // LastLevelData.
                LevelInfoData data = new LevelInfoData();
                data.LastBattleLevelId = _levelId;
                data.lastStarNum = _model.curStarNum;
                CampaignDataManager.Instance.LastLevelData = data;
            }
        });
    }



    private void BattleOver()
    {
        reqPassMiss msg = new reqPassMiss();
        msg.missid = _model.levelObj.ID;
        SuperDebug.Log(_model.levelObj.ID);
        msg.star_num = 3;
        DOAService.Instance.CallRemote<reqPassMiss>(Command.REQ_PASS_MISS, msg, Command.RET_PASS_MISS, (byte[] msgs) =>
        {
            retPassMiss ms = ProtobufHelper.DeSerialize<retPassMiss>(msgs);
            SuperDebug.Log(ms.retcode);
        });
    }

    private void OnAddVitClick(GameObject go)
    {
        // The record from the last InitText is sent along with AddNumSuccess as the success
        // callback.
        CampaignDataManager.Instance.OnAddHardLevelNum(levelInfo, AddNumSuccess);
    }

    private void AddNumSuccess()
    {
        // On success, the purchase popup is closed, a tip is shown and InitText refreshes the
        // counts.
        SuperDebug.Log("成功!");
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.hardLevelBuyNum);
        AlertPup.Instance().AlertOfTextID("Tips_jingying_challenge");
        InitText();
    }

    public override void Close()
    {
        base.Close();
    }

    

}
