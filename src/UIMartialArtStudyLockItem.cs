using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using game.modules;
using game.modules.materialArtStudy;
using utils;
using game.CsvObj;

/// <summary>
/// List cell that draws one study stage from a MaterialArtItemData and switches it between
/// unlocked, next-to-unlock and hidden-locked looks.
/// </summary>
public class UIMartialArtStudyLockItem : SuperListCell
{
    [UIChild("Image_xuanzhong")]
    private GameObject _touchobj;

    [UIChild("TouchEffectRoot")]
    private GameObject _touchEffectRoot;

    [UIChild("Panel_icon_normal")]
    private GameObject _bg;

    [UIChild("Image_icon1")]
    private GameObject _iconImage;

    /// <summary>
    /// Set by SetData just before InitView reads it; the "as" cast leaves it null for any other
    /// data type.
    /// </summary>
    private MaterialArtItemData _artData;
    private GameObject _touchEffect;
    private NoDrawGraphic _draw;
    protected Image _selectImg;

    void Awake()
    {
        this.InitAllChildren();
        // Enabled or disabled per item at the end of InitView.
        _draw = GetComponent<NoDrawGraphic>();

        UiUtils.SetGaryMaskMaterial(_bg, false);
        UiUtils.SetGaryMaskMaterial(_iconImage, false);

        //选中背景特效
        _selectImg = PublicTools.FindChild(gameObject, "Panel_icon_normal").GetComponent<Image>();
    }

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// Redraws from the new data before handing it to the base cell.
    /// </summary>
    public override bool SetData(object _data)
    {
        _artData = _data as MaterialArtItemData;
        InitView();
        return base.SetData(_data);
    }

    public override void SetSelected(bool _value)
    {
        _touchobj.SetActive(_value);
        //选中效果
        if (_selectImg != null)
        {
            // Swaps the background between selected and normal art, then resizes it to the loaded
            // image once the callback runs.
            TextureUtil.SetImageWithPng(_selectImg.gameObject, _value ? "LimitBreak03_01" : "LimitBreak03",
                             GameUIPath.Martial, () => { _selectImg.SetNativeSize(); });
        }

        _touchEffectRoot.SetActive(_value);
        base.SetSelected(_value);
    }

    void InitView()
    {
        // The stage row is looked up by the item id cast to int.
        CorpsStudyStageObj obj = StaticData.GetData<CorpsStudyStageObj>((int)_artData.ItemId);
        //scrollview显示 解锁的 
        bool curIsOpen = _artData.curIsOpen;
        if (curIsOpen)
        {
            UiUtils.SetGaryMask(_bg, 0);
            UiUtils.SetGaryMask(_iconImage, 0);
            TextureUtil.SetImageWithPng(_iconImage, obj.corps_icon, GameUIPath.Martial);
        }
        else
        {
            //下一个未开启
            if (_artData.preIsOpen)
            {
                // The next stage to unlock shows its real icon, but greyed by the masks below.
                TextureUtil.SetImageWithPng(_iconImage, obj.corps_icon, GameUIPath.Martial);
            }
            else
            {
                TextureUtil.SetImageWithPng(_iconImage, "LimitBreak_wjs", GameUIPath.Martial);
            }
            UiUtils.SetGaryMask(_bg, 1);
            UiUtils.SetGaryMask(_iconImage, 1);
        }
        //开启的要和前一个未开启一起显示 所以不能设置为false
        _draw.enabled = curIsOpen || _artData.preIsOpen;
    }

}
