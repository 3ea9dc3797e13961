/*
 * Shows a chapter star reward box and lets the player claim it. Open reads a LevelAwardModel and
 * stores the chapter and star-level index. InitView then writes the star progress, sets the claim
 * button state and fills a non-scrolling SuperList of ItemCell with the rewards. Claiming sends
 * the chapter and index to the server; on success the button is grayed and an updateChapterBoxData
 * event is dispatched carrying the index. One lazily made gray Material is shared by every grayed
 * state and destroyed with the view.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;

public class UILevelAwardView : ViewBase
{
    private GameObject _closeBtn;

    private Text _starInfo;

    private GameObject _getBtn;

    private SuperList _superList;

    private int _chapterId;

    private int _levelIndex;

    private Image _BtnText;

    private Material _grayMaterial;

    public UILevelAwardView()
    {
    }

    private void Awake()
    {
        _closeBtn = PublicTools.FindChild(base.gameObject, "btn_levelaward_close");
        UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
        _starInfo = PublicTools.FindChild(base.gameObject, "Text_levelaward_allstar_blue_num").GetComponent<Text>();
        _getBtn = PublicTools.FindChild(base.gameObject, "btn_lq");
        UIEventListener.Get(_getBtn).onClick = GetAwardBtn;
        _BtnText = PublicTools.FindChild(base.gameObject, "Image_btn_sd2").GetComponent<Image>();
        _superList = PublicTools.FindChild(base.gameObject, "Root").GetComponent<SuperList>();
    }

    private void Start()
    {

    }

    private void Update()
    {

    }

    private void OnDestroy()
    {
        if (_grayMaterial != null)
        {
            Destroy(_grayMaterial);
        }
    }

    private Material GetGrayMaterial()
    {
        // The Material is created only on first gray use, and later calls return the same
        // instance. OnDestroy releases it because a Material made at runtime is not freed along
        // with the GameObject.
        if (_grayMaterial == null)
        {
            _grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
        }
        return _grayMaterial;
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        LevelAwardModel levelAwardModel = model as LevelAwardModel;
        // Both values are kept for the claim request that GetAwardBtn builds later.
        _levelIndex = levelAwardModel.CurStarLevel;
        _chapterId = levelAwardModel.ChapterId;
        InitView(levelAwardModel);
    }

    public override void Close()
    {
        base.Close();
    }

    private void InitView(LevelAwardModel data)
    {
        int curStarNum = data.CurStarNum;
        int curBoxStar = data.CurBoxStar;
        // The three cases cover every combination: enough stars and unclaimed enables the button,
        // too few stars shows the real count (for example 7/15) and grays it, and enough stars and
        // claimed grays it too. When stars exceed the target, the text is capped, so 18 stars for
        // a 15-star box reads 15/15. Only the first case clears the material, restoring the
        // button's normal look.
        if (curStarNum >= curBoxStar && !data.IsReceive)
        {
            _starInfo.text = string.Format(curBoxStar + "/" + curBoxStar);
            _getBtn.GetComponent<Button>().interactable = true;
            _getBtn.GetComponent<Image>().material = null;
        }
        else if (curStarNum < curBoxStar)
        {
            _starInfo.text = string.Format(curStarNum + "/" + curBoxStar);
            _getBtn.GetComponent<Button>().interactable = false;
            // Each gray state reuses one gray Material on the button image.
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1f); // 置灰
        }
        else if (curStarNum >= curBoxStar && data.IsReceive)
        {
            _starInfo.text = string.Format(curBoxStar + "/" + curBoxStar);
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1f);// 置灰
        }

        _superList.Init<ItemCell>();
        _superList.SetData(data.ItemDataList);
        // Scrolling is turned off after the data is set, so the reward row stays fixed.
        _superList.GetComponent<SuperScrollRect>().enabled = false;
    }

    private void OnCloseClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chapterAward);
    }

    private void GetAwardBtn(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        MsgPb.reqChapterAward msg = new MsgPb.reqChapterAward();
        msg.chpid = _chapterId;
        msg.pos = _levelIndex;
        DOAService.Instance.CallRemote(Command.REQ_GET_CHAPTER_AWARD, msg, Command.RET_GET_CHAPTER_AWARD, SGetAwardBtn);
    }

    private void SGetAwardBtn(byte[] data)
    {
        var msg = ProtobufHelper.DeSerialize<MsgPb.retChapterAward>(data);
        // Only code 0 changes the view: it grays the button and tells listeners which index was
        // claimed. Codes 1 and above are only logged.
        if (msg.retcode == 0)
        {
            _getBtn.GetComponent<Button>().interactable = false;
            _getBtn.GetComponent<Image>().material = GetGrayMaterial();
            _getBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1f); // 置灰
            SuperDebug.Log("领取成功");
            EventBus.Instance.Dispatch(new SimpleEvent("updateChapterBoxData") { data = new object[] { _levelIndex } });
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
}
