/*
 * Shows a normal campaign level's info panel and starts either a mop-up or a level entry from it.
 * Open stores the LevelItemModel and turns the level's level_drop into ItemData for the goods
 * cells made in Awake. InitView then draws the picture, name, story, stamina cost, star icons and
 * target text, and decides which mop-up buttons are usable. The mop-up buttons pass a flag to
 * CampaignDataManager.OnMopUp and open the MopUp panel with the award. The _btnZd handler asks the
 * server to enter the level, records the pre-battle stars and opens Loading, playing a story first
 * when the level has one.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules;
using game.modules.operateactivity.oadoubledrop;
using game.modules.loading;
using UnityEngine;
using UnityEngine.UI;
using System;
using game.CsvObj;

public class LevelEventName
{
    public const string OPENMOPUP = "OpenMopUp";
    public const string CLOSEMOPUP = "CloseMopUp";
    public const string UpdateUseNum = "UpdateUseNum";
}

public class LevelItemModel : PanelModelBase
{
    public CustomeLevelObj levelObj;

    public int curStarNum;

    public MsgPb.retMiss sdata;

    public bool isNewLevel;

    /// <summary>
    /// Only the level config and star count are set here; sdata and isNewLevel keep their defaults
    /// unless a caller assigns them.
    /// </summary>
    public LevelItemModel(CustomeLevelObj obj, int starNum)
    {
        levelObj = obj;
        curStarNum = starNum;
    }
}

public class UINormalLevelInfoView : ViewBase
{
    [UIChildAttribute("Image_level_inset")]
    private Image _levelPicture;

    [UIChildAttribute("Text_level_name")]
    private Text _levelName;

    [UIChildAttribute("Text_level_describe")]
    private Text _levelDesc;

    [UIChildAttribute("Text_level_vit_num")]
    private Text _levelVitNum;

    [UIChildAttribute("btn_level_sd")]
    private GameObject _btnSd;

    [UIChildAttribute("btn_level_zd")]
    private GameObject _btnZd;

    [UIChildAttribute("comp_sd")]
    private GameObject _compSd;

    [UIChildAttribute("btn_level_sd10")]
    private GameObject _btnSd10;

    [UIChildAttribute("btn_level_sd50")]
    private GameObject _btnSd50;

    [UIChildAttribute("Text_level_goods")]
    private Text _drop;

    [UIChildAttribute("Text_level_target")]
    private Text _target;

    private LevelItemModel _data;

    private int _sdFlag;

    private int _levelId;

    [UIChildAttribute("btn_close")]
    private GameObject _closeBtn;//新的close底

    private Transform _parent;

    [UIChildAttribute("close")]
    private GameObject _allClose;//cloas底

    [UIChildAttribute("Text_sd")]
    private Text _sdUnLockText;

    [UIChildAttribute("Text_sd10")]
    private Text _sd10UnLockText;

    [UIChildAttribute("Text_sd50")]
    private Text _sd50UnLockText;

    [UIChildAttribute("GoodsRoot")]
    private GameObject _goodsRoot;

    private 	CommonObj _commonObj;

    private List<ItemData> _levelDropDataList = new List<ItemData>();

    /// <summary>
    /// Awake fills this array from children named Image_level_star_1 to Image_level_star_3, so
    /// index 0 holds star 1.
    /// </summary>
    private GameObject[] _starArr = new GameObject[3];

    /// <summary>
    /// 奖励列表
    /// </summary>
    private List<OADoubleDropItemCell> _itemDatas = new List<OADoubleDropItemCell>();

    public UINormalLevelInfoView()
    {
    }

    private void Awake()
    {
        this.InitAllChildren();
        UIEventListener.Get(_allClose).onClick = OnCloseBtnClick;
        for (int i = 1; i <= _starArr.Length; i++)
        {
            _starArr[i - 1] = PublicTools.FindChild(gameObject, "Image_level_star_" + i);
        }

        for (int i = 0; i < 5; i++)
        {
            // Cells arrive through the callback, so _itemDatas may hold fewer than five entries
            // when the panel opens. Each new cell starts hidden until SetData shows it.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (item) => {
                item.transform.SetParent(_goodsRoot.transform, false);
                _itemDatas.Add(item.AddComponent<OADoubleDropItemCell>());
                item.SetActive(false);
            });
        }

        UIEventListener.Get(_btnSd).onClick = OnSdBtnClick;
        UIEventListener.Get(_btnZd).onClick = OnZdBtnClick;
        UIEventListener.Get(_btnSd10).onClick = OnSd10BtnClick;
        UIEventListener.Get(_btnSd50).onClick = OnSd50BtnClick;
        UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
        _commonObj = StaticData.GetData<CommonObj>(1);//获取关卡初始化扣除体力
        // Recolors the stamina cost whenever main resources change while the panel exists;
        // OnDestroy removes the handler.
        EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateVitColor);
    }

    public override void Open(PanelModelBase model)
    {
        // SetData must run before InitView, which reads _data.
        base.Open(model);
        SetData(model);
        InitView();
    }

    public override void Close()
    {
        // SetData appends to this list, so clearing it on close stops the drops from one open
        // piling onto the next.
        _levelDropDataList.Clear();
        base.Close();
    }

    /// <summary>
    /// 设置数据发消息控制显示
    /// </summary>
    private void SetData(PanelModelBase model)
    {
        _data = model as LevelItemModel;
        _levelId = _data.levelObj.ID;
        // level_drop entries become ItemData in order. All cells are hidden first, so a level with
        // fewer drops leaves no stale cells visible.
        for (int i = 0; i < _data.levelObj.level_drop.Length; i++)
        {
            ItemData drop = new ItemData(_data.levelObj.level_drop[i]);
            _levelDropDataList.Add(drop);
        }
        for (int i = 0; i < _itemDatas.Count; i++)
        {
            _itemDatas[i].gameObject.SetActive(false);
        }
        // Only as many drops as cells created so far are shown.
        for (int i = 0; i < Mathf.Min(_levelDropDataList.Count, _itemDatas.Count); i++)
        {
            _itemDatas[i].gameObject.SetActive(true);
            _itemDatas[i].SetData(_levelDropDataList[i]);
        }
    }

    /// <summary>
    /// 设置界面显示
    /// </summary>
    private void InitView()
    {
        // 显示关卡数据
        TextureUtil.SetImageWithJpg(_levelPicture.gameObject, _data.levelObj.level_picture ,GameUIPath.LevelMap);

        _levelName.text = string.Format(_data.levelObj.chapter_id % 100 + "-" + _data.levelObj.level_index + " " + TextCsv.Load(_data.levelObj.level_name));
        _levelDesc.text = TextCsv.Load(_data.levelObj.level_story);
        // 体力消耗显示
        _levelVitNum.text = _data.levelObj.level_consume.ToString();
        UpdateVitColor();


        _drop.text = TextCsv.Load("UI_LevelInfo_drop");
        // second_star_conditon needs at least two entries; element 1 is the value inserted into
        // the text named by second_star_conditon_key.
        _target.text = TextCsv.Load("UI_LevelInfo_target") + TextCsv.Load(_data.levelObj.second_star_conditon_key , _data.levelObj.second_star_conditon[1].ToString());
        for (int i = 0; i < _starArr.Length; i++)
        {
            // The test i <= curStarNum - 1 equals i < curStarNum. With 2 stars, icons 0 and 1 show
            // and icon 2 hides, and any count of 3 or more shows all three.
            if (i <= _data.curStarNum - 1)
            {
                _starArr[i].SetActive(true);
            }
            else
            {
                _starArr[i].SetActive(false);
            }
        }

        int need10TimeVipLevel = 3;
        // When canMopUp10 is true, the _btnSd10 label gets 10 as its argument; otherwise it gets
        // need10TimeVipLevel's value of 3.
        if (CampaignDataManager.Instance.canMopUp10())
        {
            _sd10UnLockText.text = TextCsv.Load("UI_Resources_Currency_3" , 10.ToString());
        }
        else
        {
            _sd10UnLockText.text = TextCsv.Load("UI_Resources_Currency_3" , need10TimeVipLevel.ToString());
        }

        // 功能解锁判断
        string error;
        bool isFuncUnLock = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMopUp , out error);

        // _btnSd50 is hidden first so that it stays hidden while the function is locked; the
        // unlocked branch may show it again.
        _btnSd50.SetActive(false);
        if (isFuncUnLock)
        {
            utils.UiUtils.SetGrayMaskNew(_btnSd, false);
            utils.UiUtils.SetGrayMaskNew(_btnSd10, false);

            int sweep_star;
            // A level_sweep_star of 0 falls back to 3. For example, with level_sweep_star 0 and 2
            // stars earned, _btnSd50 stays hidden and the other two buttons are disabled.
            if (_data.levelObj.level_sweep_star == 0)
            {
                sweep_star = 3;
            }
            else
            {
                sweep_star = _data.levelObj.level_sweep_star;
            }

            bool isSdn50Unlock = CampaignDataManager.Instance.canMopUp50() && _data.curStarNum >= sweep_star;
            _btnSd50.SetActive(isSdn50Unlock);

            // Any literal backslash-n pair in the loaded text becomes a real line break.
            _sd50UnLockText.text = TextCsv.Load("UI_Resources_Currency_3" , 50.ToString()).Replace("\\n" , string.Format("\n"));
            // Below the sweep star count the buttons keep their normal look but their Button
            // components are disabled; clicks still reach OnMopUp, whose checks alert the reason.
            if (_data.curStarNum >= sweep_star)
            {
                _btnSd.GetComponent<Button>().enabled = true;
                _btnSd10.GetComponent<Button>().enabled = true;
            }
            else
            {
                _btnSd.GetComponent<Button>().enabled = false;
                _btnSd10.GetComponent<Button>().enabled = false;
            }
        }
        else
        {
            utils.UiUtils.SetGrayMaskNew(_btnSd, true);
            utils.UiUtils.SetGrayMaskNew(_btnSd10, true);
            _btnSd.GetComponent<Button>().enabled = false;
            _btnSd10.GetComponent<Button>().enabled = false;
        }
    }

    private void OnDestroy()
    {
        EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdateVitColor);
    }

    /// <summary>
    /// The optional parameter lets one method serve both as the EventBus handler and as a direct
    /// call from InitView. Stamina equal to the cost counts as enough: with phy 6 and level_consume
    /// 6 the number is white, and with phy 5 it turns red.
    /// </summary>
    private void UpdateVitColor(SimpleEvent se = null)
    {
        if (UserManager.Instance.UserInfo.phy >= _data.levelObj.level_consume)
        {
            _levelVitNum.color = ColorConst.TextQualityWhite;
        }
        else
        {
            _levelVitNum.color = ColorConst.LackRed;
        }
    }

    private void OnCloseBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.LevelInfo);
    }

    private void OnSdBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        _sdFlag = 0;
        // The flag is copied into a local for the callback. If another button changes _sdFlag
        // before the server answers, the award is still paired with the flag of its own request.
        int flag = _sdFlag;
        CampaignDataManager.Instance.OnMopUp(_data.levelObj.ID, flag, (award) => { _sdFlag = flag; MopUpSuccess(award); });
    }

    private void OnSd10BtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        if (CampaignDataManager.Instance.canMopUp10())
        {
            _sdFlag = 1;
        }
        else
        {
            // The choice between 1 and 2 follows canMopUp10 at click time.
            _sdFlag = 2;
        }
        int flag = _sdFlag;
        CampaignDataManager.Instance.OnMopUp(_data.levelObj.ID, flag, (award) => { _sdFlag = flag; MopUpSuccess(award); });
    }

    private void OnSd50BtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // Unlike the other two handlers, this one stops silently when canMopUp50 is false, without
        // calling OnMopUp.
        if (!CampaignDataManager.Instance.canMopUp50())
        {
            return;
        }
        _sdFlag = 3;
        int flag = _sdFlag;
        CampaignDataManager.Instance.OnMopUp(_data.levelObj.ID, flag, (award) => { _sdFlag = flag; MopUpSuccess(award); });
    }

    private void MopUpSuccess(MsgPb.retMissAward award)
    {
        // A reply with an error code or zero completed runs opens nothing.
        if (award.retcode == 0 && award.complete_num > 0)
        {
            // _sdFlag is restored to the request's flag just before this callback runs.
            MopUpPanelModel model = new MopUpPanelModel(award, _sdFlag, _levelId);
            model.LevelMopUpType = LevelMopUpType.NORMAL;
            model.CloseAction = () => { };
            OpenMopUpView(model);
        }
    }

    private void OpenMopUpView(PanelModelBase model)
    {
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp,model);
    }

    private void OnZdBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(69);
        // Stamina is checked locally first: below the cost, addPhyDialog opens and no request is
        // sent. A server retcode of 1 in EnterLevelSuccess opens the same dialog.
        if (UserManager.Instance.UserInfo.phy < _data.levelObj.level_consume)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
            return;
        }

        MsgPb.reqEntryMiss msg = new MsgPb.reqEntryMiss();
        msg.missid = _levelId;
        
        DOAService.Instance.CallRemote(Command.REQ_ENTERY_MISS, msg, Command.RET_ENTRY_MISS, EnterLevelSuccess);
    }

    private void EnterLevelSuccess(byte[] data)
    {
        var msg = ProtobufHelper.DeSerialize<MsgPb.retEntryMiss>(data);
        if (msg.retcode == 0)
        {
            // The level ID and its star count from before this entry are stored on
            // CampaignDataManager before any panel opens.
            LevelLastStar starInfo = new LevelLastStar();
            starInfo.levelId = _levelId;
            starInfo.lastStar = _data.curStarNum;
            CampaignDataManager.Instance.LevelStarInfo = starInfo;
            EventBus.Instance.Dispatch("SetScrollValue");

            CampaignDataManager.Instance.SetPreLevelAward(msg);
            BattleLoadingViewModel model = new BattleLoadingViewModel();
            model.BattleType = BattleType.Pve;
            model.type = 0;
            model.levelObj = StaticData.GetData<CustomeLevelObj>(_levelId);
            
            Action<bool> loadAction = (value) => {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, model, value );
            };
            // avg关卡播放
            CustomeLevelObj levelObj = StaticData.GetData<CustomeLevelObj>(_levelId);
            // A story plays first only when avg_id is non-empty and its first entry is non-zero.
            // In that case loadAction opens Loading with the bool the story player passes;
            // otherwise Loading opens at once with the same model.
            if (levelObj.avg_id.Length > 0 && levelObj.avg_id[0] != 0)
            {
                AvgStoryPlayer.Instance.Play(levelObj.avg_id[0], true, loadAction, levelObj.ID, false, 0);
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, model);
            }

            
        }
        else if (msg.retcode == 1)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
        }
        else
        {
            SuperDebug.Log("其他原因");
        }
    }

    private void BattleOver()
    {
        MsgPb.reqPassMiss msg = new MsgPb.reqPassMiss();
        msg.missid = _levelId;
        msg.star_num = 3;

        DOAService.Instance.CallRemote(Command.REQ_PASS_MISS, msg, Command.RET_PASS_MISS, GetPassAward);
    }

    private void GetPassAward(byte[] data)
    {
    }
}
