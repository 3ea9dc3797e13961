/*
 * Drives one star-reward chest in a chapter view. Awake caches the child objects and images once.
 * SetData places the chest and shows its star count, and SetBoxType switches it between the
 * closed, opened and ready-to-open looks. SetBoxType first repaints both chest sprites for the
 * difficulty currently held by CampaignDataManager, so the art follows whichever difficulty is
 * active when the state is set. Awake must have run before either setter is called, because both
 * use the cached references.
 */
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using UnityEngine;
using UnityEngine.UI;
using utils;
using jalvonia.game.common.manager;
using game.common;
using game.modules;

public class ChapterBoxItem : MonoBehaviour
{

    private UnityEngine.UI.Text _boxStar;
    private GameObject _starObj;
    private GameObject _boxClose;
    private GameObject _boxOpen;
    private Animator _anim;
    private GameObject _effectStar;

    private GameObject _boxRedRoot;

    private Image _closeImage;
    private Image _openImage;
    private Image _starImage;

    void Awake()
    {
        // All references are resolved here, once, by child name. The setters below rely on them
        // and never look them up again.
        _boxStar = PublicTools.FindChild(this.gameObject, "Text_star_num").GetComponent<UnityEngine.UI.Text>();
        _boxClose = PublicTools.FindChild(this.gameObject, "Image_star_box");
        _boxOpen = PublicTools.FindChild(this.gameObject, "box_open");
        _anim = this.GetComponent<Animator>();
        _effectStar = PublicTools.FindChild(this.gameObject, "eff_box_star");
        _starObj = PublicTools.FindChild(this.gameObject, "Image_star");
        _boxRedRoot = PublicTools.FindChild(this.gameObject,"Root");
        _closeImage = _boxClose.GetComponent<Image>();
        _openImage = _boxOpen.GetComponent<Image>();
        _starImage = _starObj.GetComponent<Image>();
    }
    void Start()
    {

    }

    void Update()
    {

    }
    /// <summary>
    /// 设置宝箱数据
    /// </summary>
    public void SetData(Vector3 pos, int num)
    {
        (this.transform as RectTransform).anchoredPosition3D = pos;
        _boxStar.text = num.ToString();
    }

    /// <summary>
    /// 设置宝箱类型
    /// </summary>
    public void SetBoxType(int type)
    {
        
        // The sprites are refreshed on every state change, so the chest always matches the
        // difficulty currently selected in CampaignDataManager.
        SetBoxImage();
        
        // Type 1 is opened, 0 is not yet earned, and 2 is earned but unclaimed; any other value
        // changes only the sprites. Types 1 and 0 both play the "close" trigger and hide the red
        // dot. Only type 2 shows the star effect, plays "open" and shows the red dot at the top
        // right.
        if (type == 1)//开启状态
        {
            _boxClose.SetActive(false);
            _boxOpen.SetActive(true);
            _effectStar.SetActive(false);
            RedDotCreater.Instance.HideRedDot(_boxRedRoot,RedDotType.NormalRed);
            _anim.SetTrigger("close");

        }
        else if (type == 0)//未开启
        {
            _boxClose.SetActive(true);
            _boxOpen.SetActive(false);
            _effectStar.SetActive(false);
            _anim.SetTrigger("close");
            RedDotCreater.Instance.HideRedDot(_boxRedRoot, RedDotType.NormalRed);
        }
        else if (type == 2)//可开启状态
        {
            _boxClose.SetActive(true);
            _boxOpen.SetActive(false);
            _effectStar.SetActive(true);
            _anim.SetTrigger("open");
            RedDotCreater.Instance.ShowRedDot(_boxRedRoot, RedPosition.Top_Right, RedDotType.NormalRed);
            return;
        }
    }

    /// <summary>
    /// 设置宝箱图片
    /// </summary>
    private void SetBoxImage()
    {
        // A difficulty other than these three leaves whatever sprites the images already had.
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff)
        {
            TextureUtil.SetImageWithPng(_boxClose, "level_box_emeng", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_emeng2", GameUIPath.Level);
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff)
        {
            TextureUtil.SetImageWithPng(_boxClose, "level_box", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_2", GameUIPath.Level);
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff)
        {
            TextureUtil.SetImageWithPng(_boxClose, "level_box_jinyin", GameUIPath.Level);
            TextureUtil.SetImageWithPng(_boxOpen, "level_box_jinyin2", GameUIPath.Level);
        }
    }
}
