/*
 * Renders one chapter button in a SuperList. SetData takes a retChapter and looks up its static
 * chapter row. From that row and the server record, InitView picks the button sprite: a locked
 * sprite when the player's level is below the first value CheckChapterIsOpen returns; otherwise a
 * sprite for the current difficulty, in a full-star variant or a normal one. Clicks apply the same
 * level check, so a locked-looking cell only shows a tip. RefreshRedDot shows or hides a corner
 * red dot from the campaign manager's flag.
 */
using game.common.ui;
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using utils;
using game.common;
using game.modules;
using game.CsvObj;

public class UIChapterBtnCell:SuperListCell
{
    /// <summary>
    /// Server record for this chapter; it is set by SetData and read by every later method, so
    /// SetData must run before any of them.
    /// </summary>
    private retChapter _retChapter;
    #region UI
    [UIChild("Image_select")]
    private GameObject _selectObj;
    [UIChild("Image_normal")]
    private Image _normalObj;
    [UIChild("Text_num")]
    private Text _levelIndex;
    /// <summary>
    /// Static chapter row for _retChapter.chapterid, reloaded on every SetData.
    /// </summary>
    private CustomeChapterObj customeChapterObj;
    #endregion

    /// <summary>
    /// Shift of the red dot from the bottom-right corner where RefreshRedDot places it.
    /// </summary>
    private readonly Vector2 m_RedDotOffset = new Vector2(0.1f,0.1f);
    void Awake()
    {
        // Binds the UIChild-tagged fields before any data arrives; SetData depends on them.
        this.InitAllChildren();
    }
    void Start()
    {

    }
    void Update()
    {

    }

    public override bool SetData(object _data)
    {
        // The data is expected to be a retChapter; anything else gives null here, and InitView
        // then has no chapterid to read.
        _retChapter = _data as retChapter;
        InitView();
        UpdateChaperFullStar();
        return base.SetData(_data);
    }

    public override void SetSelected(bool _value)
    {
        // Exactly one of the selected and normal images is visible at a time.
        _selectObj.SetActive(_value);
        _normalObj.gameObject.SetActive(!_value);
        base.SetSelected(_value);
    }
    
    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Element 0 is the player level needed to enter; InitView makes the same comparison to
        // show the locked sprite, so look and click behaviour agree.
        int[] resultIds = CampaignDataManager.Instance.CheckChapterIsOpen(_retChapter.chapterid);
        if (UserManager.Instance.UserInfo.level < resultIds[0])
        {
            //关卡不开放
            AlertPup.Instance().AlertOfTextID("Tips_changeChapter_1", resultIds[0]);
        }
        else
        {
            // Sends "CellClick" to this object and its parents; with DontRequireReceiver, nothing
            // fails if no parent handles it.
            base.SendMessageUpwards("CellClick", this, SendMessageOptions.DontRequireReceiver);
        }
    }

    void InitView()
    {
        customeChapterObj = StaticData.GetData<CustomeChapterObj>(_retChapter.chapterid);
       _levelIndex.text = customeChapterObj.chapter_index.ToString();
        // Full when star_num reaches the last threshold in chapter_star_level. For example,
        // thresholds {10, 20, 30} and star_num 30 give true, and 29 gives false.
        bool isFull = customeChapterObj.chapter_star_level[customeChapterObj.chapter_star_level.Length - 1] <= _retChapter.star_num;

        int[] resultIds = CampaignDataManager.Instance.CheckChapterIsOpen(_retChapter.chapterid);
        // The locked check comes before the difficulty check, so a locked chapter shows the
        // disabled sprite on every difficulty. A difficulty outside the three handled below leaves
        // the sprite unchanged.
        if (UserManager.Instance.UserInfo.level < resultIds[0])
        {
            TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_disable", GameUIPath.Button, () =>
            {
                // Resizing runs in the load callback so the image takes the loaded sprite's size.
                _normalObj.SetNativeSize();
            });
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff)
        {
            if (isFull)
            {
                TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_normal_m", GameUIPath.Button, () =>
                {
                    _normalObj.SetNativeSize();
                });
            }
            else
            {
                TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_normal", GameUIPath.Button, () =>
                {
                    _normalObj.SetNativeSize();
                });
            }
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff)
        {
            if (isFull)
            {
                TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_normal_2_m", GameUIPath.Button, () =>
                {
                    _normalObj.SetNativeSize();
                });
            }
            else
            {
                TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_normal_2", GameUIPath.Button, () =>
                {
                    _normalObj.SetNativeSize();
                });
            }
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff)
        {
            if (isFull)
            {
                TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_normal_3_m", GameUIPath.Button, () =>
                {
                    _normalObj.SetNativeSize();
                });
            }
            else
            {
                TextureUtil.SetImageWithPng(_normalObj.gameObject, "btn8_normal_3", GameUIPath.Button, () =>
                {
                    _normalObj.SetNativeSize();
                });
            }
        }
    }

    void UpdateChaperFullStar()
    {

    }

    public override void RefreshRedDot()
    {
        bool isOpenRed = CampaignDataManager.Instance.CheckoutChapterRedDot(_retChapter.chapterid);
        // Places the dot at the bottom-right of this cell's own GameObject.
        Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(isOpenRed,gameObject, Assets.Scripts.utils.RedPosition.Bottom_Right, m_RedDotOffset, Assets.Scripts.utils.RedDotType.NormalRed);
        base.RefreshRedDot();
    }

}
