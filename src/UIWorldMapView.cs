/*
 * Builds and drives the world map screen, where a scrolling chapter list sits over a 3D map. Awake
 * caches the UI children, reads the world's regions from static config, makes a grid-line marker
 * and four reusable chapter-name labels, and subscribes its handlers to event-bus messages. Open
 * must run its steps in order: InitData finds the highest open region, InitGameObject loads the 3D
 * map and its controller, and InitView fills the list and shows the current region's chapters. The
 * bus handlers then slide the mask, panel and top buttons in or out with tweens, swap clouds, and
 * move the grid line and name labels. Close disposes the map controller and the cloud camera.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.CsvObj;

// 世界地图

public class UIWorldMapView : ViewBase
{
    private SuperList _superList;
    private List<WorldChapterData> _worldChapterDataList;
    private Dictionary<int, WorldChapterData> _chapterDataDic;
    /// <summary>
    /// The left and right arrows page the chapter list four cells at a time.
    /// </summary>
    private GameObject _leftBtn;
    private GameObject _rightBtn;
    private GameObject _light;
    /// <summary>
    /// Created fresh by InitGameObject on every Open and released by Dispose; InitView uses it, so
    /// InitGameObject must run first.
    /// </summary>
    private UIWorldMapController _worldMapModel;
    /// <summary>
    /// The region the view is focused on; SelectOneRegion changes it, and the grid line, chapter
    /// points and name labels follow it.
    /// </summary>
    private int _curRegionId;
    private UIChapterViewModel _data;
    private CanvasGroup _cg;
    private CommonObj _commonObj;
    private UIChapterInfoView _chpaterInfoView;
    public Transform _gridLine;
    private GameObject _UIObejct;
    /// <summary>
    /// Filled once in Awake, in the order of world_have_region; SelectOneRegion searches it.
    /// </summary>
    private List<CustomeRegionObj> _regionList = new List<CustomeRegionObj>();
    /// <summary>
    /// Maps a region id to its marker on the 3D map; SetGridLine places the grid line over that
    /// marker.
    /// </summary>
    private Dictionary<int, Transform> _regionRoot = new Dictionary<int, Transform>();
    /// <summary>
    /// Maps a region id to its chapter markers, in the order of that region's region_chapter list.
    /// ShowChapterName relies on that order to pair each marker with its chapter id.
    /// </summary>
    private Dictionary<int, List<Transform>> _chapterRootDic = new Dictionary<int, List<Transform>>();
    private GameObject _regionPointsRoot;
    private GameObject _chapterPointsRoot;
    /// <summary>
    /// Set by InitData. Regions whose id is at most this value are drawn with their "on" marker.
    /// </summary>
    private int _curOpenRegionID;
    /// <summary>
    /// A fixed pool of name labels, reused for whichever region is shown.
    /// </summary>
    private List<Transform> _chapterNameList = new List<Transform>();
    private GameObject _mask;

    private GameObject _backBtn;
    private GameObject _resource;
    private GameObject _cloudObj;
    private GameObject _cameraClound;

    public int CurRegionId { get { return _curRegionId; } set { _curRegionId = value; } }

    // Use this for initialization
    void Awake()
    {


        _superList = PublicTools.FindChild(gameObject, "Root").GetComponent<SuperList>();
        _leftBtn = PublicTools.FindChild(gameObject, "Image_map_arrows_left");
        _rightBtn = PublicTools.FindChild(gameObject, "Image_map_arrows_right");
        _cg = GetComponent<CanvasGroup>();
        _UIObejct = PublicTools.FindChild(gameObject, "Panel_map_chapter");
        // Every world-map setting here comes from the common config record with id 1.
        _commonObj = StaticData.GetData<CommonObj>(1);
        for (int i = 0; i < _commonObj.world_have_region.Length; i++)
        {
            var regionObj = StaticData.GetData<CustomeRegionObj>(_commonObj.world_have_region[i]);
            _regionList.Add(regionObj);
        }

        UIEventListener.Get(_leftBtn).onClick = OnPreBtnClick;
        UIEventListener.Get(_rightBtn).onClick = OnNextBtnClick;
        // The grid line lives on this UI canvas and stays hidden until ShowGridLine runs.
        _gridLine = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/P_WordlMap_Gridline.prefab").transform;
        _gridLine.transform.SetParent(transform, false);

        // ShowChapterName(int) fills label i for each chapter marker i, so a region must not have
        // more chapter markers than this pool holds.
        for (int i = 0; i < 4; i++)
        {
            GameObject chapterName = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIWorldChapterName.prefab");
            chapterName.transform.SetParent(transform, false);
            chapterName.gameObject.SetActive(false);
            _chapterNameList.Add(chapterName.transform);
        }
        //遮罩
        _mask = PublicTools.FindChild(gameObject, "mask");
        // This is only the starting height; ShowView and HideView later tween the mask between 338
        // and 383.
        _mask.transform.localPosition = new Vector3(0, 375);
        _backBtn = DOAUIPanelManager.Instance.GetPrefabByConst(ModuleVoAssemble.Comeback);
        _resource = DOAUIPanelManager.Instance.GetPrefabByConst(ModuleVoAssemble.MainResource);
        // Each world-map interaction reaches this view as a named bus message. For example,
        // InitView dispatches "hideChapterInfoView", which runs HideChapterInfo.
        EventBus.Instance.Add("showWorldUI", ShowView);
        EventBus.Instance.Add("hideWorldUI", HideView);
        EventBus.Instance.Add("showLine", ShowGridLine);
        EventBus.Instance.Add("hideLine", HideGirdLine);
        EventBus.Instance.Add("showChapterInfoView", ShowChapterInfo);
        EventBus.Instance.Add("hideChapterInfoView", HideChapterInfo);
        EventBus.Instance.Add("showChapterName", ShowChapterName);
        EventBus.Instance.Add("hideChapterName", HideChapterName);
    }
    // Update is called once per frame
    void Update()
    {
    }
    public override void Open(PanelModelBase model)
    {
        _data = model as UIChapterViewModel;
        // InitData has to run before InitGameObject, because InitGameObject reads _curOpenRegionID
        // to choose each region's on or off marker.
        InitData();
        InitLight();

        InitGameObject();
        InitView();
        base.Open(model);
    }

    public override void Close()
    {
        Dispose();
        base.Close();
    }
    private void InitData()
    {

        // The region holding the current chapter becomes the highest open region.
        var _curId = CampaignDataManager.Instance.GetCurNormalChapterInfo().chapterid;
        // Every region is searched without stopping early. If a chapter id appears in more than
        // one region, the last region wins. If no region holds the chapter, the value from the
        // previous Open is kept, which starts at 0.
        for (int i = 0; i < _regionList.Count; i++)
        {
            for (int j = 0; j < _regionList[i].region_chapter.Length; j++)
            {
                if (_regionList[i].region_chapter[j] == _curId)
                {
                    _curOpenRegionID = _regionList[i].ID;
                }
            }
        }

    }

    private void InitView()
    {
        _worldMapModel.SetView(_curRegionId);
        _worldMapModel.View = this;

        // The list is rebuilt from scratch on each Open, so the star counts and open states come
        // from the latest server chapter data.
        _worldChapterDataList = new List<WorldChapterData>();
        _chapterDataDic = new Dictionary<int, WorldChapterData>();
        for (int i = 0; i < _commonObj.world_have_region.Length; i++)
        {
            var regionObj = StaticData.GetData<CustomeRegionObj>(_commonObj.world_have_region[i]);
            for (int j = 0; j < regionObj.region_chapter.Length; j++)
            {
                var _chapterObj = StaticData.GetData<CustomeChapterObj>(regionObj.region_chapter[j]);
                WorldChapterData _worldChapterData;
                // Only chapters the campaign data returns an entry for count as open. Those
                // chapters take their star count from that entry; every other chapter gets 0 stars
                // and shows as locked.
                retChapter info = CampaignDataManager.Instance.GetNormalChapterInfoById(regionObj.region_chapter[j]);
                if (info != null)
                {
                    _worldChapterData = new WorldChapterData(_chapterObj, info.star_num, true);
                }
                else
                {
                    _worldChapterData = new WorldChapterData(_chapterObj, 0, false);
                }

                _worldChapterDataList.Add(_worldChapterData);
                // Keyed by chapter id, so a chapter listed twice keeps only its last entry.
                _chapterDataDic[_chapterObj.ID] = _worldChapterData;
            }
        }
        _gridLine.gameObject.SetActive(false);
        _superList.SetData(_worldChapterDataList);
        // Clamped stops the list from being dragged past its first or last cell.
        _superList.GetComponent<ScrollRect>().movementType = ScrollRect.MovementType.Clamped;

        ShowChapterName(_curRegionId);
        // Every chapter marker is hidden first, because ShowChapterPoint only switches markers on.
        HideAllChapterPoint();
        ShowChapterPoint(_curRegionId);
        // This runs HideChapterInfo through the bus. That shows the main resource bar and the
        // chapter panel again, and places the grid line.
        EventBus.Instance.Dispatch("hideChapterInfoView");
    }
    private void InitLight()
    {
        // Sets the scene's ambient light intensity to zero.
        RenderSettings.ambientIntensity = 0;

    }

    private void InitGameObject()
    {
        GameObject _worldMapObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/UI_world_map.prefab");
        // A new map object and controller are made on each Open.
        _worldMapModel = _worldMapObj.AddComponent<UIWorldMapController>();
        // The two point roots are looked up only while they are null. After the first Open they
        // keep pointing at the objects found then.
        if (_regionPointsRoot == null)
        {
            _regionPointsRoot = PublicTools.FindChild(_worldMapObj, "RegionPotints");
            _regionPointsRoot.SetActive(false);
        }
        if (_chapterPointsRoot == null)
        {
            _chapterPointsRoot = PublicTools.FindChild(_worldMapObj, "ChapterPoints");
        }

        _cloudObj = PublicTools.FindChild(_worldMapObj, "P_WorldMap_Cloud");
        _cameraClound = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_WorldMap_Cloud_Camera.prefab");
        _cameraClound.transform.localPosition = new Vector3(-42.2f, 16.8f, 73.9f);
        _cameraClound.transform.eulerAngles = new Vector3(7, 45.3f, 187);
        // Because worldPositionStays is false, the local position set above is kept. The cloud
        // camera therefore sits at that offset from the main camera.
        _cameraClound.transform.SetParent(Camera.main.transform, false);

        var regionIdList = _commonObj.world_have_region;
        for (int i = 0; i < regionIdList.Length; i++)
        {
            var root = PublicTools.FindChild(_worldMapObj, "RegionPoint_" + regionIdList[i]).transform;
            _regionRoot[regionIdList[i]] = root;

            GameObject on = root.Find("RegionPointOn").gameObject;
            GameObject off = root.Find("RegionPointOff").gameObject;
            // For example, with _curOpenRegionID 3 and regions 1 to 5, regions 1, 2 and 3 show
            // "on" and regions 4 and 5 show "off".
            if (regionIdList[i] <= _curOpenRegionID)
            {
                on.SetActive(true);
                off.SetActive(false);
            }
            else
            {
                on.SetActive(false);
                off.SetActive(true);
            }

            // Chapter markers are gathered only for the first two regions listed. For any other
            // region, ShowChapterPoint, ShowChapterName and the chapter-name pairing do nothing,
            // because _chapterRootDic has no key for it.
            if (i <= 1)
            {
                var _regionobj = StaticData.GetData<CustomeRegionObj>(regionIdList[i]);
                var chapterPoints = new List<Transform>();
                for (int j = 0; j < _regionobj.region_chapter.Length; j++)
                {
                    Transform _point =
                        PublicTools.FindChild(_worldMapObj, "Chapter_" + _regionobj.region_chapter[j]).transform;
                    chapterPoints.Add(_point);
                    var anim = PublicTools.FindChild(_point.gameObject, "S_WorldMap_Chapter_ONE_01").GetComponent<Animation>();
                    // Only the chapter that IsLastChapter reports keeps its marker animation
                    // running.
                    if (CampaignDataManager.Instance.IsLastChapter(_regionobj.region_chapter[j]))
                    {
                        anim.enabled = true;
                    }
                    else
                    {
                        anim.enabled = false;
                    }

                }
                _chapterRootDic[_regionobj.ID] = chapterPoints;
            }
        }
    }

    /// <summary>
    /// 显示UI场景
    /// </summary>
    /// <param name="e"></param>
    public void ShowView(SimpleEvent e)
    {
        // Slides the mask from 338 to 383 over 0.3 seconds as the UI comes back. The opposite
        // tween is in HideView.
        SuperTween.Instance.To(338, 383, 0.3f, (float v) =>
        {
            (_mask.transform as RectTransform).anchoredPosition = new Vector3(0, v);
        });
        ShowBack();
        SuperTween.Instance.To(-92, 92, 0.3f, (float v) =>
        {
            (_UIObejct.transform as RectTransform).anchoredPosition = new Vector3(0, v);
        });
        // The event's first data item must be a boxed int region id, or this cast throws.
        int id = (int)e.data[0];
        ShowChapterPoint(id);
        ShowChapterName(id);
        _cameraClound.SetActive(false);
        _cloudObj.SetActive(false);
    }


    void ShowBack()
    {
        // Moves the back button and the resource bar down together from y 70 to y 0 over 0.3
        // seconds.
        SuperTween.Instance.To(70f, 0f,0.3f, (float v) =>
            {
                (_backBtn.transform as RectTransform).anchoredPosition = new Vector3(0, v);
                (_resource.transform as RectTransform).anchoredPosition = new Vector3(0, v);
            });
    }

    void HideBack()
    {
        SuperTween.Instance.To( 0f, 70f,0.3f, (float v) =>
        {
            (_backBtn.transform as RectTransform).anchoredPosition = new Vector3(0, v);
            (_resource.transform as RectTransform).anchoredPosition = new Vector3(0, v);
        });
    }


    /// <summary>
    /// 隐藏UI场景
    /// </summary>
    /// <param name="e"></param>
    public void HideView(SimpleEvent e)
    {
        // Reverses every step of ShowView and also hides the name labels and chapter markers, so
        // only the clouded 3D map is left.
        SuperTween.Instance.To(383, 338, 0.3f, (float v) =>
        {
            (_mask.transform as RectTransform).anchoredPosition = new Vector3(0, v);
        });
        HideBack();
        SuperTween.Instance.To(92, -92, 0.3f, (float v) =>
        {
            (_UIObejct.transform as RectTransform).anchoredPosition = new Vector3(0, v);
        });
        for (int i = 0; i < _chapterNameList.Count; i++)
        {
            _chapterNameList[i].gameObject.SetActive(false);
        }
        HideAllChapterPoint();
        _cameraClound.SetActive(true);
        _cloudObj.SetActive(true);
    }

    /// <summary>
    /// Ignores the event's payload and hides the whole label pool.
    /// </summary>
    public void HideChapterName(SimpleEvent se)
    {
        for (int i = 0; i < _chapterNameList.Count; i++)
        {
            _chapterNameList[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Unlike ShowChapterName(int), this switches on all four labels without setting their text or
    /// position, so it shows whatever they last held.
    /// </summary>
    public void ShowChapterName(SimpleEvent se)
    {
        for (int i = 0; i < _chapterNameList.Count; i++)
        {
            _chapterNameList[i].gameObject.SetActive(true);
        }
    }
    public void HideGirdLine(SimpleEvent se)
    {
        _regionPointsRoot.SetActive(false);
        _gridLine.gameObject.SetActive(false);
    }
    /// <summary>
    /// Moves the grid line onto the current region before showing it, so it never appears at an old
    /// region's spot.
    /// </summary>
    public void ShowGridLine(SimpleEvent se)
    {
        SetGridLine(_curRegionId);
        _regionPointsRoot.SetActive(true);
        _gridLine.gameObject.SetActive(true);
    }

    /// <summary>
    /// Clears the main resource bar, the chapter panel and the 3D markers while the chapter info
    /// panel is open. HideChapterInfo brings them back.
    /// </summary>
    public void ShowChapterInfo(SimpleEvent e)
    {
        DOALayerManager.Instance.MainResouce.gameObject.SetActive(false);
        _UIObejct.SetActive(false);
        HideAllChapterPoint();
    }

    //  关掉章节信息，显示主UI
    public void HideChapterInfo(SimpleEvent e)
    {
        DOALayerManager.Instance.MainResouce.gameObject.SetActive(true);
        ShowChapterName(_curRegionId);
        HideAllChapterPoint();
        ShowChapterPoint(_curRegionId);
        // The grid line is placed again but not switched on. Whether it shows still depends on the
        // last showLine or hideLine message.
        SetGridLine(_curRegionId);
        _UIObejct.SetActive(true);
    }

    //  进入章节  销毁3D物体
    public void DestroyMapObj(SimpleEvent se)
    {
        Dispose();
    }
    /// <summary>
    /// Only switches markers on. Callers hide the others first with HideAllChapterPoint.
    /// </summary>
    public void ShowChapterPoint(int regionId)
    {
        if (_chapterRootDic.ContainsKey(regionId))
        {
            for (int i = 0; i < _chapterRootDic[regionId].Count; i++)
            {
                _chapterRootDic[regionId][i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Hides every direct child of the ChapterPoints root. Before InitGameObject has run, the root
    /// is null and nothing happens.
    /// </summary>
    private void HideAllChapterPoint()
    {
        if (_chapterPointsRoot != null)
        {
            for (int i = 0; i < _chapterPointsRoot.transform.childCount; i++)
            {
                _chapterPointsRoot.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }

    public void ShowChapterName(int regionId)
    {
        if (_chapterRootDic.ContainsKey(regionId))
        {
            var regionObj = StaticData.GetData<CustomeRegionObj>(regionId);
            for (int i = 0; i < _chapterRootDic[regionId].Count; i++)
            {
                // Label i gets chapter i of the region and is moved to the canvas point that lies
                // over 3D marker i.
                var nameItem = _chapterNameList[i].gameObject.GetComponent<UIChapterNameItem>();
                nameItem.ChapterId = regionObj.region_chapter[i];
                var chapterObj = StaticData.GetData<CustomeChapterObj>(regionObj.region_chapter[i]);
                nameItem.SetChpaterName(chapterObj);
                _chapterNameList[i].localPosition =
                    PublicTools.WorldPositionToCanvasPosition(Camera.main,
                        DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(),
                        _chapterRootDic[regionId][i].position);
                _chapterNameList[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Picks the region whose longitude is closest to value. region_longitude is stored scaled by
    /// 1000. For example, value 12.5 with stored longitudes 11000 and 15000 gives distances 1.5 and
    /// 2.5, so the first region wins. Ties go to the earlier region because the test is strict. If
    /// the list is empty, or no region is within 10000, the current region is kept.
    /// </summary>
    public int SelectOneRegion(float value)
    {
        float lon = value;
        int id = _curRegionId;
        float dis = 10000;
        for (int i = 0; i < _regionList.Count; i++)
        {
            float tempDis = Mathf.Abs(_regionList[i].region_longitude / 1000f - lon);
            if (tempDis < dis)
            {
                dis = tempDis;
                id = _regionList[i].ID;
            }
        }
        if(id != _curRegionId) {
            // The switch sound plays only when the chosen region actually changes.
            SoundPlay.Instance.PlayEffectByID(6);
        }
        _curRegionId = id;
        SetGridLine(_curRegionId);
        return _curRegionId;
    }

    /// <summary>
    /// Projects the region's 3D marker onto the UI canvas and puts the grid line there. Nothing
    /// happens for an unknown region or a missing grid line.
    /// </summary>
    public void SetGridLine(int regionId)
    {
        if (_regionRoot.ContainsKey(regionId))
        {
            if (_gridLine != null)
            {
                RectTransform trans = DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>();
                _gridLine.localPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, trans, _regionRoot[regionId].position);
            }
        }
    }

    /// <summary>
    /// Lefts the button click.
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnPreBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        // Steps back one page of four cells from the first shown index.
        _superList.DisplayIndex(_superList.showIndex - 4);
    }
    /// <summary>
    /// Rights the button click.
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnNextBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        _superList.DisplayIndex(_superList.showIndex + 4);
    }


    /// <summary>
    /// The controller is set to null after it is disposed, so a second call skips it. The cloud
    /// camera is destroyed on every call.
    /// </summary>
    void Dispose()
    {
        if (_worldMapModel != null)
        {
            _worldMapModel.Dispose();
            _worldMapModel = null;
        }

        Destroy(_cameraClound);
    }
}
