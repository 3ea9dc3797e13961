/*
 * Shows the reward box of a single level and lets the player claim it. Awake wires both close
 * targets and the claim button, and puts one goods prefab with a UIItemHead under every goods
 * slot. Open takes a LevelBoxModel, and InitView picks the button state from resmiss, fills the
 * slots from the level's reward list and writes the condition text. A successful claim runs the
 * model's FirstGetAction, closes this alert and opens the acquire-goods panel with the same reward
 * list.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules.campaign.newsript;
using UnityEngine;
using UnityEngine.UI;
using game.modules;
using game.CsvObj;

public class UILevelBoxAwardView : ViewBase
{
    [UIChildAttribute("btn_levelaward_close")]
    private GameObject _closeBtn;

    [UIChildAttribute("btn_lq")]
    private GameObject _getBtn;

    private Text _btnText;

    [UIChildAttribute("btn_ylq")]
    private GameObject _ylqBtn;

    private LevelBoxModel _awardData;

    [UIChildAttribute("Text_award_hint")]
    private Text _awardDesc;

    [UIListAttribute("Image_levelaward_goods", 1, 4, false)]
    private List<GameObject> _goodRootArr;

    [UIChildAttribute("Image_award_ylq")]
    private GameObject _alreadyGetImage;
    [UIChildAttribute("allClose")]
    private GameObject _allClose;
    
    private List<UIItemHead> _itemList = new List<UIItemHead>();

    private List<ItemData> _itemDataList = new List<ItemData>();

    private Material _grayMaterial;

    public UILevelBoxAwardView()
    {
    }

    private void Awake()
    {
        // InitAllChildren runs first; the attribute-marked fields used below are not assigned
        // anywhere else in this class.
        this.InitAllChildren();
        UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
        UIEventListener.Get(_allClose).onClick = OnCloseClick;
        UIEventListener.Get(_getBtn).onClick = GetAwardBtn;
        for (int i = 0; i < _goodRootArr.Count; i++)
        {
            // The returned object is used at once, so _itemList gets one UIItemHead per slot in
            // slot order. InitView relies on the same index meaning the same slot in both lists.
            GameObject head = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null);
            head.transform.SetParent(_goodRootArr[i].transform, false);
            _itemList.Add(head.AddComponent<UIItemHead>());
        }
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        _awardData = model as LevelBoxModel;
        InitView();
    }

    public override void Close()
    {
        base.Close();
    }

    private void InitView()
    {
        // With no resmiss data, the claim button stays visible but grayed and ignores raycasts. A
        // box_opened of 0 makes it clickable with its normal material, and 1 swaps in the claimed
        // button and image. Any other box_opened value changes none of the buttons.
        if (_awardData.resmiss == null)
        {
            _getBtn.SetActive(true);
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1f); // 置灰
            _getBtn.GetComponent<Image>().raycastTarget = false;
            _alreadyGetImage.SetActive(false);
            _ylqBtn.SetActive(false);
        }
        else if (_awardData.resmiss.box_opened == 0)
        {
            _getBtn.SetActive(true);
            _getBtn.GetComponent<Button>().interactable = true;
            _getBtn.GetComponent<Image>().raycastTarget = true;
            _getBtn.GetComponent<Image>().material = null;
            _ylqBtn.SetActive(false);
            _alreadyGetImage.SetActive(false);
        }
        else if (_awardData.resmiss.box_opened == 1)
        {
            _getBtn.SetActive(false);
            _ylqBtn.SetActive(true);
            _ylqBtn.GetComponent<Button>().interactable = false;
            _ylqBtn.GetComponent<Image>().raycastTarget = false;
            _alreadyGetImage.SetActive(true);
        }

        _itemDataList = CampaignDataManager.Instance.levelAwardDic[_awardData.levelId];
        // Slots past the reward count are hidden, and rewards past the slot count are not shown.
        // With 3 rewards and 4 slots, slots 0 to 2 show items and slot 3 is hidden.
        for (int i = 0; i < _goodRootArr.Count; i++)
        {
            if (i < _itemDataList.Count)
            {
                _goodRootArr[i].SetActive(true);
                _itemList[i].SetItemInfo(_itemDataList[i], true, true);
            }
            else
            {
                _goodRootArr[i].SetActive(false);
            }
        }
        
        CustomeLevelObj levelObj = StaticData.GetData<CustomeLevelObj>(_awardData.levelId);
        // The modulo keeps the last two digits of chapter_id, so chapter 1003 with level_index 5
        // gives "3-5 " followed by the loaded name. That string is then inserted into the
        // condition text.
        string levelName =  string.Format((levelObj.chapter_id % 100) + "-" + levelObj.level_index + " " + TextCsv.Load(levelObj.level_name));
        _awardDesc.text =TextCsv.Load("UI_getbox_condition",levelName);
    }

    private void OnCloseClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.levelBoxAward);
        // Dispose only hides the goods slots; the next InitView shows the needed ones again.
        Dispose();
    }

    private void GetAwardBtn(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        MsgPb.reqMissBoxAward msg = new MsgPb.reqMissBoxAward();
        msg.missid = _awardData.levelId;

        DOAService.Instance.CallRemote(Command.REQ_GET_MISS_BOX, msg, Command.RET_GET_MISS_BOX, SGetAwardBtn);
    }

    private void SGetAwardBtn(byte[] data)
    {
        var msg = ProtobufHelper.DeSerialize<MsgPb.retMissBoxAward>(data);
        if (msg.retcode == 0)
        {
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1f); // 置灰

            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            model.itemList = _itemDataList;
            model.dataType = DataType.ITEM;
            // The callback runs before this alert closes and the acquire-goods panel opens with
            // the list shown here.
            if (_awardData.FirstGetAction != null)
            {
                _awardData.FirstGetAction();
            }
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.levelBoxAward);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
            SuperDebug.Log("领取成功");
        }
        else if (msg.retcode == 1)
        {
            SuperDebug.Log("已经领取");
        }
        else
        {
            SuperDebug.Log("不能领取");
        }
    }

    private Material GetGrayMaterial()
    {
        if (_grayMaterial == null)
        {
            _grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
        }
        return _grayMaterial;
    }

    private void OnDestroy()
    {
        // The Material is made at runtime rather than loaded as an asset, so the view destroys it
        // here.
        if (_grayMaterial != null)
        {
            Destroy(_grayMaterial);
            _grayMaterial = null;
        }
    }

    private void Dispose()
    {
        for (int i = 0; i < _goodRootArr.Count; i++)
        {
            _goodRootArr[i].SetActive(false);
        }
    }
}
