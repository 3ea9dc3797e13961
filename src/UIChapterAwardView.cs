/*
 * Chapter star reward dialog: LevelAwardModel carries the star counts, the claim flag and the item
 * list. Open stores the model, and InitView picks one of three button states from CurStarNum,
 * CurBoxStar and IsReceive, then fills up to four item slots. GetAwardBtn sends reqChapterAward
 * with the chapter id and CurStarLevel, and SGetAwardBtn reads the reply. Awake must already have
 * built the slots and the button handlers when Open runs, because InitView writes into them.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules;
using game.modules.campaign.newsript;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;
using jalvonia.game.common.ui.model;

/// <summary>
/// Data for the chapter star reward dialog; CurStarLevel is sent as the reward position.
/// </summary>
public class LevelAwardModel : PanelModelBase
{
    public int CurStarNum;//关卡星星数
    public int CurStarLevel;//关卡难度
    public int CurBoxStar;//需要的星星数
    public bool IsReceive;//是否已领取
    public List<ItemData> ItemDataList;//奖励列表
    /// <summary>
    /// BoxIndex, IsOpen and LevelId are not read by the dialog and are set by neither constructor.
    /// GetAction is invoked only after a successful claim.
    /// </summary>
    public int BoxIndex;
    public int ChapterId;
    public int IsOpen;//是否已开启
    public int LevelId;
    public System.Action GetAction;

    public LevelAwardModel()
    {
    }

    /// <summary>
    /// Sets six fields. The list is kept by reference, not copied, and InitView reads its Count, so
    /// it must not be null when the dialog opens.
    /// </summary>
    public LevelAwardModel(int num, int level, bool isGet, int chapterId, List<ItemData> dataList, int boxStar)
    {
        CurStarNum = num;
        CurStarLevel = level;
        IsReceive = isGet;
        ChapterId = chapterId;
        ItemDataList = dataList;
        CurBoxStar = boxStar;
    }
}
/// <summary>
/// Dialog that shows a chapter star reward, asks the server for it and opens the item panel when
/// the claim succeeds.
/// </summary>
public class UIChapterAwardView : ViewBase
{
    private GameObject _closeBtn;//关闭按钮
    private Text _starInfo;//当前星星数
    private GameObject _getBtn;//领取按钮
    private SuperList _superList;
    private Text _btnText;
    private int _chapterId;
    private int _levelIndex;
    private LevelAwardModel _awardModel;
    private GameObject _Image_levelaward_ylq;
    private List<UIItemHead> _itemList = new List<UIItemHead>();//奖励列表
    private static Material _grayMaterial;
    [UIList("Image_levelaward_goods", 1, 4)]
    List<GameObject> _goodRootArr;
    [UIChild("allClose")]
    GameObject _allClose;

    void Awake()
    {
        // _allClose and _goodRootArr are assigned nowhere else in this class; they are only marked
        // with UIChild and UIList. Both are used right after this call.
        this.InitAllChildren();
        _closeBtn = PublicTools.FindChild(gameObject, "btn_levelaward_close");
        UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
        UIEventListener.Get(_allClose).onClick = OnCloseClick;
        _starInfo = PublicTools.FindChild(gameObject, "Text_levelaward_allstar_blue_num").GetComponent<Text>();
        _getBtn = PublicTools.FindChild(gameObject, "btn_lq");
        UIEventListener.Get(_getBtn).onClick = GetAwardBtn;
        _btnText = PublicTools.FindChild(gameObject, "Text_lq").GetComponent<Text>();
        _superList = PublicTools.FindChild(gameObject, "Root").GetComponent<SuperList>();
        _Image_levelaward_ylq = PublicTools.FindChild(gameObject, "Image_levelaward_ylq");

        //初始化奖励列表
        for (int i = 0; i < _goodRootArr.Count; i++)
        {
            // One UIItemHead is added per slot, in slot order, so _itemList[i] always sits under
            // _goodRootArr[i]. InitView relies on that pairing.
            GameObject itemGo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            itemGo.transform.SetParent(_goodRootArr[i].transform, false);
            _itemList.Add(itemGo.AddComponent<UIItemHead>());
        }
    }

    /// <summary>
    /// Built on first use and kept in a static field, so every dialog instance shares one material.
    /// Setting _ShowGrayState on it sets it for all of them.
    /// </summary>
    private static Material GetGrayMaterial()
    {
        if (_grayMaterial == null)
        {
            _grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
        }
        return _grayMaterial;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The model must be a LevelAwardModel. The chapter id and the star level are copied out here
    /// because the claim request reads them later.
    /// </summary>
    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        _awardModel = model as LevelAwardModel;
        _levelIndex = _awardModel.CurStarLevel;
        _chapterId = _awardModel.ChapterId;
        InitView(_awardModel);
    }

    public override void Close()
    {
        base.Close();
    }

    private void InitView(LevelAwardModel data)
    {
        // The three branches cover every case. Below the target, the button is greyed. At or above
        // the target, the text shows the target twice and the button stays live until IsReceive is
        // set. Example: 7 stars against a 9-star box gives "7/9" and a grey button; 12 stars gives
        // "9/9", so the count never shows more than the target.
        int curStarInt = data.CurStarNum;
        int boxStarInt = data.CurBoxStar;
        /////////设置当前星星数，领取按钮状态，////////
        if (curStarInt >= boxStarInt && !data.IsReceive)
        {
            _starInfo.text = string.Format(boxStarInt + "/" + boxStarInt, new object[] { });
            _getBtn.GetComponent<Button>().interactable = true;
            // Clearing the material removes any grey left by an earlier state.
            _getBtn.GetComponent<Image>().material = null;
            _getBtn.GetComponent<Image>().raycastTarget = true;
            _Image_levelaward_ylq.SetActive(false);
            _btnText.text = TextCsv.Load("UI_button_common_1", new object[] { });
        }
        else if (curStarInt < boxStarInt)
        {
            _starInfo.text = string.Format(curStarInt + "/" + boxStarInt, new object[] { });
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().raycastTarget = false;
            // Every grey state uses one shared Material built from the GrayMask shader.
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1);
            _Image_levelaward_ylq.SetActive(false);
            _btnText.text = TextCsv.Load("UI_button_common_1", new object[] { });

        }
        else if (curStarInt >= boxStarInt && data.IsReceive)
        {
            _starInfo.text = string.Format(boxStarInt + "/" + boxStarInt, new object[] { });
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().raycastTarget = false;
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1);
            // Only the claimed state shows the claimed image.
            _Image_levelaward_ylq.SetActive(true);
            _btnText.text = TextCsv.Load("UI_button_common_38", new object[] { });
        }
        //////////////设置道具列表////////
        for (int i = 0; i < _goodRootArr.Count; i++)
        {
            // Items past the four slots are not shown; unused slots are hidden.
            if (i < data.ItemDataList.Count)
            {
                _goodRootArr[i].SetActive(true);
                _itemList[i].SetItemInfo(data.ItemDataList[i], true, true);
            }
            else
            {
                _goodRootArr[i].SetActive(false);
            }
        }
    }

    private void OnCloseClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble.chapterAward);
    }

    /// <summary>
    /// Each click sends a new request. The reply handler, not this method, changes the button.
    /// </summary>
    private void GetAwardBtn(GameObject go)//领取按钮
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The request carries _chapterId and _levelIndex as they were set by the last Open.
        MsgPb.reqChapterAward request = new MsgPb.reqChapterAward();
        request.chpid = _chapterId;
        request.pos = _levelIndex;
        // The guide record is sent only while the guide is at step 10308, so the server can save
        // the guide step along with this claim.
        if (Guide.isStart && Guide.Instance.nowIndex == 10308)
        {
            request.guide_node = UserManager.Instance.GetGuideSaveRecord(null);
        }
        // The reply to REQ_GET_CHAPTER_AWARD arrives as RET_GET_CHAPTER_AWARD and is passed as raw
        // bytes to SGetAwardBtn.
        DOAService.Instance.CallRemote<MsgPb.reqChapterAward>(Command.REQ_GET_CHAPTER_AWARD, request, Command.RET_GET_CHAPTER_AWARD, SGetAwardBtn);
    }

    private void SGetAwardBtn(byte[] data)
    {
        MsgPb.retChapterAward retData = ProtobufHelper.DeSerialize<MsgPb.retChapterAward>(data);
        // retcode 0 means claimed, 1 means already claimed; every other code is only logged and
        // the dialog stays open.
        if (retData.retcode == 0)
        {
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1);
            _btnText.text = TextCsv.Load("UI_button_common_38", new object[] { });
            // GetAction is optional and stays null unless the caller set it on the model.
            if (_awardModel.GetAction != null)
            {
                _awardModel.GetAction();
            }
            var model = new UIAcquireGoodsModel();
            // The acquired-goods panel gets the same list the dialog showed, passed by reference.
            model.itemList = _awardModel.ItemDataList;
            model.dataType = DataType.ITEM;
            // The dialog is closed before the acquired-goods panel opens, after GetAction has
            // refreshed the caller.
            DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble.chapterAward);
            DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, model);

            SuperDebug.Log("领取成功");
        }
        else if (retData.retcode == 1)
        {
            SuperDebug.Log("已经领取");
        }
        else
        {
            SuperDebug.Log("不能领取");
        }
    }
}
