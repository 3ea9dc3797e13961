/*
 * Drives the swimming-pool outfit screen: a 3D pool scene, a hero model that can be turned by
 * dragging, one page dot per hero, a horizontal list of the current hero's outfits, and start and
 * sweep buttons. Open runs InitData, InitCamera, InitView and InitModel in that order; InitData
 * picks the starting hero from the saved clothes_id in SwimmingManager's pool info, and InitView
 * builds the dots and fills the list through InitSuperList. A cell click sets the outfit and model
 * ids from the hero's bikini_list entry, spawns the model and refreshes the name texts. Start and
 * sweep send the chosen outfit id to the server, and Close resets the list and destroys the scene
 * and model.
 */
using System;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.game.modules.DailyActivity;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using AssemblyCSharp;
using game.common;
using game.modules;
using game.modules.dailyactivity.swimmingpool;
using game.modules.loading;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using utils;
using game.common.roleFactory;

public class UISwimmingPropView : ViewBase
{
    /// <summary>
    /// Hero whose outfits are listed; it is the key into _heroEquipDic and is set from _heroIdList
    /// by InitSuperList.
    /// </summary>
    private int _curHeroId = 0;
    /// <summary>
    /// Model id from the second '%' part of the chosen bikini_list entry; OpenLoadView builds the
    /// character prefab and animator controller paths from its ModelObj.
    /// </summary>
    private int _curModelId = 0;
    /// <summary>
    /// Item id of the chosen outfit, from the first '%' part of the bikini_list entry; sent as
    /// clothes_id by both start and sweep, and read by InitHeroInfo.
    /// </summary>
    private int _curPoolEquip = 0;

    [UIChild("btn_ks")]
    private GameObject _startGameBtn;
    [UIChild("btn_sd")]
    private GameObject _MopUpBtn;
    [UIChild("RoleRoot")]
    private GameObject _roleRoot;
    [UIChild("Image_arrows1")]
    private GameObject _preBtn;
    [UIChild("Image_arrows2")]
    private GameObject _nextBtn;
    [UIChild("Panel_dot_panel")]
    private GameObject _showPointRoot;
    [UIChild("Button_question")]
    private GameObject _tipBtn;
    [UIChild("Text_yz_name")]
    private Text _poolEquipName;
    [UIChild("Text_ssgdj_name")]
    private Text _heroName;
    [UIChild("Text_yzxg_sx")]
    private Text _desc;

    [UIChild("ScrollView")]
    private SuperList _superList;

    private GameObject _curRoleObj;
    /// <summary>
    /// Refers to the same list object as SwimmingManager.SwimmingRoleList; its indexes match the
    /// dot indexes and _selectIndex.
    /// </summary>
    private List<int> _heroIdList;
    /// <summary>
    /// Dots outlive Close, so a later Open only loads dots for hero indexes beyond those already
    /// here.
    /// </summary>
    private List<UISwimmingDotItem> _dotItemList = new List<UISwimmingDotItem>();
    /// <summary>
    /// Hero id to that hero's outfit entries. A clicked cell index is used both here (in ShowRole)
    /// and in the hero's bikini_list (in CellClickIndexHandle), so the two lists have to line up
    /// entry by entry.
    /// </summary>
    private Dictionary<int, List<SwimmingRoleData>> _heroEquipDic = new Dictionary<int, List<SwimmingRoleData>>();
    /// <summary>
    /// Degrees of yaw per pixel of horizontal drag: a drag with delta.x of 20 turns the model by 10
    /// degrees.
    /// </summary>
    private float _dragSpeed = 0.5f;
    /// <summary>
    /// Index into _heroIdList of the hero being shown, wrapped by the arrow buttons.
    /// </summary>
    private int _selectIndex = 0;

    /// <summary>
    /// Pool scene instance created in InitModel and destroyed in Dispose.
    /// </summary>
    private GameObject _sceneObj;
    void Awake()
    {
        this.InitAllChildren();
        // The four click handlers and the drag handler are attached once here, not on every Open.
        UIEventListener.Get(_startGameBtn).onClick = OnStartGameBtnClick;
        UIEventListener.Get(_MopUpBtn).onClick = OnMopUpBtnClick;
        UIEventListener.Get(_preBtn).onClick = OnPreBtnClick;
        UIEventListener.Get(_nextBtn).onClick = OnNextBtnClick;
        UIEventListener.Get(_roleRoot).onDrag = OnDragRole;
        UIEventListener.Get(_tipBtn).onClick = OnTipBtnClick;
        EventBus.Instance.Add("InitRoleInfo", InitRoleInfo);
        // A list cell click sets the outfit and shows its model through CellClickIndexHandle.
        _superList.CellClickIndexHandle += CellClickIndexHandle;

        UiUtils.SetGaryMaskMaterial(_MopUpBtn,false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void Open(PanelModelBase model)
    {
        // InitData must come first because InitView reads _heroIdList and _selectIndex. InitCamera
        // must come before InitView because InitView projects a world point through Camera.main to
        // place _roleRoot.
        InitData();
        InitCamera();
        InitView();
        InitModel();

        base.Open(model);
    }

    private void InitModel()
    {
        // Loads the pool scene without a callback and parents it under MainLayer, keeping its
        // local transform.
        _sceneObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Pool.prefab");
        _sceneObj.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
    }

    //初始化数据
    private void InitData()
    {
        _curHeroId = 0;
        _curModelId = 0;
        _curPoolEquip = 0;
        _heroEquipDic = SwimmingManager.Instance.heroEquipDic;
        _heroIdList = SwimmingManager.Instance.SwimmingRoleList;
        MsgPb.RetSwimmingPoolPartyInfo poolInfo = SwimmingManager.Instance.PoolInfo;
        // A clothes_id of 0 starts on the first hero in the list, which needs at least one hero.
        // Otherwise the hero is the first entry of the saved outfit item's bikini_by_hero.
        if (poolInfo.clothes_id == 0)
        {
            _selectIndex = 0;
            _curHeroId = _heroIdList[_selectIndex];
        }
        else
        {
            ItemObj itemObj = StaticData.GetData<ItemObj>(poolInfo.clothes_id);
            _curHeroId = itemObj.bikini_by_hero[0];
            // This index is the hero's position in the hero list, which InitView passes to the dots
            // and to InitSuperList. The first hero is used if the hero is not in the list.
            _selectIndex = Math.Max(0, _heroIdList.IndexOf(_curHeroId));
        }
        SuperDebug.Log("_selectIndex " + _selectIndex + "     _curHeroId " + _curHeroId);
    }

    //初始化场景相关
    private void InitCamera()
    {
        // Fixed camera pose and field of view. The model is placed at (2.75, -0.12, 16.53) and
        // InitView projects that same point through this camera, so changing the pose shifts where
        // the drag area lines up.
        Vector3 pos = new Vector3(0.24f, 1.35f, 19.84f);
        Vector3 rot = new Vector3(5.89f, 153.43f, 0f);
        Camera.main.transform.position = pos;
        Camera.main.transform.localRotation = Quaternion.Euler(rot);


        CameraTool.SetCameraFieldOfView(Camera.main, 23.38f);
    }

    //初始化相关Ui
    private void InitView()
    {
        int i = 0;
        // One dot per hero. Indexes already covered by _dotItemList are skipped; e.g. with 3
        // heroes and 3 existing dots, nothing is loaded.
        for (i = 0; i < _heroIdList.Count; i++)
        {
            if (i < _dotItemList.Count)
                continue;
            // The load is asynchronous, so each dot re-applies the selection once it is in
            // _dotItemList.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIDotItem.prefab", (go) =>
            {
                go.transform.SetParent(_showPointRoot.transform, false);
                _dotItemList.Add(go.GetComponent<UISwimmingDotItem>());
                SelectDotItem(_selectIndex);
            });
        }

        // Projects the model's world point into the UI canvas and moves _roleRoot only
        // horizontally, keeping its y, so the drag area sits over the model.
        Vector2 localPoint = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi1.transform as RectTransform, new Vector3(2.75f, -0.12f, 16.53f));
        RectTransform rt = _roleRoot.transform as RectTransform;
        rt.anchoredPosition = new Vector2(localPoint.x, rt.anchoredPosition.y);

        // This marks dots that already exist; dots still loading mark themselves in their
        // callback.
        SelectDotItem(_selectIndex);
        InitSuperList(_selectIndex);

        // The sweep button is shown only when the user level is at least pool_sweep from common
        // row 1; when shown, its mask argument is 0 if can_saodang is true and 1 otherwise.
        bool isShow = UserManager.Instance.UserInfo.level >= StaticData.GetData<CommonObj>(1).pool_sweep;
        _MopUpBtn.SetActive(isShow);
        if (isShow)
        {
            UiUtils.SetGaryMask(_MopUpBtn, SwimmingManager.Instance.PoolInfo.can_saodang ? 0 : 1);
        }
    }

    //初始化英雄相关
    private void InitHeroInfo()
    {
        // Reads the rows for _curHeroId and _curPoolEquip, so it has to run after
        // CellClickIndexHandle has set both ids.
        HeroObj heroObj = StaticData.GetData<HeroObj>(_curHeroId);
        ItemObj itemObj = StaticData.GetData<ItemObj>(_curPoolEquip);

        _poolEquipName.text = TextCsv.Load(itemObj.item_name);
        _heroName.text = TextCsv.Load(heroObj.name);
        _desc.text = TextCsv.Load(itemObj.item_desc_two);
    }

    //选择落点
    private void SelectDotItem(int index)
    {
        // Exactly one dot is selected when the index is in range; an index outside the list leaves
        // every dot unselected.
        for (int i = 0; i < _dotItemList.Count; i++)
        {
            if (i == index)
            {
                _dotItemList[i].ShowSelect(true);
            }
            else
            {
                _dotItemList[i].ShowSelect(false);
            }
        }
    }

    public override void Close()
    {
        // Clears the list selection before Dispose destroys the scene and the model.
        _superList.SetSelectedIndex(-1);
        _superList.ResetSelectIndex();
        Dispose();
        base.Close();
    }

    #region UIEvent
    //开始按钮
    private void OnStartGameBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

        MsgPb.ReqSwimmingPoolPartyStart protoData = new MsgPb.ReqSwimmingPoolPartyStart();
        // Sends the currently chosen outfit.
        protoData.clothes_id = _curPoolEquip;
        jalvonia.game.common.network.DOAService.Instance.CallRemote<MsgPb.ReqSwimmingPoolPartyStart>(game.common.Command.REQ_SWIMMING_POOL_PARTY_START, protoData, game.common.Command.RET_SWIMMING_POOL_PARTY_START, (msg) =>
        {
            MsgPb.RetSwimmingPoolPartyStart retData = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.RetSwimmingPoolPartyStart>(msg);
            // On retcode 0 the outfit is written into the cached pool info, so the next InitData
            // starts on that outfit's hero, and the loading panel opens. Other codes are only
            // logged.
            if (retData.retcode == 0)
            {
                SwimmingManager.Instance.PoolInfo.clothes_id = _curPoolEquip;
                OpenLoadView();
            }

            SuperDebug.Log(retData.retcode);
        });
    }

    //扫荡
    private void OnMopUpBtnClick(GameObject obj)
    {
        {//弹出需求提示
            // Client-side checks run in this order: join_times at or above pool_level_time, level
            // below pool_sweep, then can_saodang false. Each one shows an alert and returns before
            // any request is sent.
            CommonObj comObj = StaticData.GetData<CommonObj>(1);
            if (SwimmingManager.Instance.PoolInfo.join_times >= comObj.pool_level_time)
            {
                AlertPup.Instance().AlertOfTextID("Tips_pool_time1");
                return;
            }
            if (UserManager.Instance.UserInfo.level < comObj.pool_sweep)
            {
                AlertPup.Instance().AlertOfTextID("UI_pool_sweep_1", comObj.pool_sweep);
                return;
            }
            if (SwimmingManager.Instance.PoolInfo.can_saodang == false)
            {
                AlertPup.Instance().AlertOfTextID("UI_pool_sweep_2");
                return;
            }
        }

        MsgPb.ReqSwimingPoolSaoDang protoData = new MsgPb.ReqSwimingPoolSaoDang();
        protoData.clothes_id = _curPoolEquip;
        DOAService.Instance.CallRemote<MsgPb.ReqSwimingPoolSaoDang>(game.common.Command.REQ_SWIMMING_POOL_SAO_DANG, protoData, game.common.Command.RET_SWIMMING_POOL_SAO_DANG, (msg) =>
        {
            MsgPb.retMissAward retData = ProtobufHelper.DeSerialize<MsgPb.retMissAward>(msg);
            // On success the local join_times goes up by one, the reply is passed by ref to
            // SwimmingTools.CombineTheSame, complete_num is set to 1, and the sweep panel opens
            // tagged SwimmingParty. Retcodes 3 and 5 show their own alerts, and any other code
            // shows the generic alert with the code.
            if (retData.retcode == 0)
            {
                SwimmingManager.Instance.PoolInfo.join_times++;
                SwimmingTools.CombineTheSame(ref retData);
                retData.complete_num = 1;
                MopUpPanelModel mopModel = new MopUpPanelModel(retData, 1, 0);
                mopModel.LevelMopUpType = LevelMopUpType.SwimmingParty;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp, mopModel);
            }
            else if (retData.retcode == 3)
            {
                AlertPup.Instance().AlertOfTextID("Tips_pool_time1");
                SuperDebug.LogErrorFormat("UI_pool_sweep_3", retData.retcode);
            }
            else if (retData.retcode == 5)
            {
                AlertPup.Instance().AlertOfTextID("Tips_pool_cd1");
                SuperDebug.LogErrorFormat("UI_pool_sweep_3", retData.retcode);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_pool_sweep_3", retData.retcode);
                SuperDebug.LogErrorFormat("UI_pool_sweep_3", retData.retcode);
            }
        });
    }

    private void OpenLoadView()
    {
        // Collects the asset paths the loading panel loads before it opens the swimmingBattle
        // panel. Only the character prefab and animator controller vary, taken from this
        // ModelObj's name and attack_anim[0].
        ModelObj modelObj = StaticData.GetData<ModelObj>(_curModelId);

        List<string> list = new List<string>();
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Barrier02_Green.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Barrier02_Red.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Barrier02_Bluer.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Barrier01_Green.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Barrier01_Red.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Barrier01_Bluer.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Null.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_POOL_Ground.prefab");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool.prefab");
        // e.g. a model named X gives "Assets/Prefabs/Characters/X.prefab".
        list.Add("Assets/Prefabs/Characters/" + modelObj.name + ".prefab");
        list.Add("Assets/Prefabs/AnimatorController/" + modelObj.attack_anim[0] + ".controller");
        list.Add("Assets/Prefabs/Effect/map/eff_ycpd_juese_luoshui.prefab");
        list.Add("Assets/Prefabs/Effect/ui/eff_ui_ycpd_readygo.prefab");
        list.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_jump_opening.anim");
        list.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_b_victory.anim");
        list.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_s_victory.anim");
        list.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_stand_lose.anim");
        list.Add("Assets/Prefabs/AnimationClip/Camera/swimming_pool_underwater_lose.anim");
        list.Add("Assets/Prefabs/map/P_Map_Main_Pool_Spacing.prefab");
        list.Add("Assets/Prefabs/Effect/map/eff_ycpd_fangkuai_zuanshi.prefab");

        UILoadingModel loadingModel = new UILoadingModel();
        loadingModel.LoadPathAndName = list;
        loadingModel.openPanelVO = ModuleVoAssemble.swimmingBattle;
        loadingModel.openPanelModel = null;
        loadingModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.SwimmingParty;

        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiLoadingView, loadingModel, false);
    }

    //上一个
    private void OnPreBtnClick(GameObject go)
    {
        // With a single hero there is nothing to page through.
        if (_heroIdList.Count == 1)
            return;
        _selectIndex--;
        // Wraps below zero to the last hero: with 3 heroes, index 0 becomes -1 and then 2.
        _selectIndex = _selectIndex >= 0 ? _selectIndex : _heroIdList.Count - 1;
        SelectDotItem(_selectIndex);
        InitSuperList(_selectIndex);
    }

    //下一个
    private void OnNextBtnClick(GameObject go)
    {
        if (_heroIdList.Count == 1)
            return;
        _selectIndex++;
        // Wraps past the end: with 3 heroes, index 2 becomes 3 and then 0.
        _selectIndex %= _heroIdList.Count;
        SelectDotItem(_selectIndex);
        InitSuperList(_selectIndex);
    }

    //显示英雄模型
    private void ShowRole(int index)
    {
        // Destroys the previous model before the new one loads.
        if (_curRoleObj)
        {
            GameObject.Destroy(_curRoleObj);
        }

        // Raycasting is switched off for the length of the asynchronous role load and switched
        // back on in its callback.
        SuperGraphicRaycast.SetIsOpen(false, "UISwimmingPropView->ShowRole");
        // The model comes from the entry's poolModelId, not from _curModelId.
        SwimmingRoleData data = _heroEquipDic[_curHeroId][index];
        ModelObj modelObj = StaticData.GetData<ModelObj>(data.poolModelId);
        RoleFactory.Instance.GetRole(modelObj, AnimatorCtrlType.ui, (go) =>
        {
            _curRoleObj = go;
            _curRoleObj.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
            _curRoleObj.transform.localRotation = Quaternion.Euler(0, 323.88f, 0);
            // Same world point that InitView projects to place _roleRoot.
            _curRoleObj.transform.position = new Vector3(2.75f, -0.12f, 16.53f);


            SuperGraphicRaycast.SetIsOpen(true, "UISwimmingPropView->ShowRole");
        });
    }

    //初始化横滑条 index 英雄下标
    private void InitSuperList(int index)
    {
        // Clears the selection before swapping the data, then selects cell 0 of the new hero's
        // outfits.
        _superList.SetSelectedIndex(-1);
        _superList.ResetSelectIndex();

        _curHeroId = _heroIdList[index];
        _superList.SetData<SwimmingRoleData>(_heroEquipDic[_curHeroId]);
        _superList.SetSelectedIndex(0);
    }

    private void CellClickIndexHandle(int i)
    {
        HeroObj heroObj = StaticData.GetData<HeroObj>(_curHeroId);
        // Each bikini_list entry is split on '%': the first part is the outfit item id and the
        // second the model id, e.g. "501%12" gives 501 and 12. ShowRole and InitHeroInfo then use
        // the new values.
        _curPoolEquip = Convert.ToInt32(heroObj.bikini_list[i].Split('%')[0]);
        _curModelId = Convert.ToInt32(heroObj.bikini_list[i].Split('%')[1]);
        ShowRole(i);
        InitHeroInfo();
    }

    //拖动英雄旋转
    private void OnDragRole(GameObject go, PointerEventData data)
    {
        if (_curRoleObj)
        {
            // Keeps the x and z angles and lowers the yaw by delta.x times _dragSpeed, so a
            // rightward drag of 20 pixels turns the model -10 degrees.
            _curRoleObj.transform.localRotation = Quaternion.Euler(new Vector3(
                _curRoleObj.transform.localRotation.eulerAngles.x,
                _curRoleObj.transform.localRotation.eulerAngles.y - data.delta.x * _dragSpeed,
                _curRoleObj.transform.localRotation.eulerAngles.z));
        }
    }

    private void OnTipBtnClick(GameObject go)
    {
    }
    #endregion

    private void InitRoleInfo(SimpleEvent se)
    {

    }

    //释放
    private void Dispose()
    {
        // Destroys the scene and the model when present and resets the three ids; _dotItemList and
        // the handlers are kept for the next Open.
        if (_sceneObj)
        {
            GameObject.Destroy(_sceneObj);
        }
        if (_curRoleObj)
        {
            GameObject.Destroy(_curRoleObj);
        }

        _curHeroId = 0;
        _curModelId = 0;
        _curPoolEquip = 0;
    }
}
