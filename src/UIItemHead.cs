/*
 * Drives one item slot in the UI. Awake looks up the slot's child images and texts once. One of
 * the SetItemInfo or SetItemInfoWithName calls then fills them from an ItemData: icon, count
 * badge, fragment and fashion flags, quality frame and, optionally, a name label on the parent.
 * The pointer handlers reuse the stored item to show a shared item tip while the slot is pressed
 * and hide it on release, so a setter must run before the slot can be pressed. ItemAnim is a
 * coroutine that, for a slot given a hero id, opens a hero display panel and waits until that
 * panel's close action sets a flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.data;
using game.modules;
using game.modules.hero;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using utils;

public class UIItemHead : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private Image _goodFrame;

    private Image _goods;

    private Image _goodAdd;

    private Image _goodDebris;

    private Text _goodNum2;

    private Text _goodNum1;

    private RectTransform _shadeNum1;

    private ItemData _itemData;

    private Text _itemName;

	private GameObject m_fashionForeverFlag;

	private GameObject m_fashionTimeFlag;

    private GameObject _Image_corner;

    [UIChild("Panel_star")]
    private GameObject m_StarPanel;

    /// <summary>
    /// Six star slots, numbered 1 to 6, matching m_StarNumMax.
    /// </summary>
    [UIList("Image_star", 1, 6, false)]
    private List<GameObject> m_StarList;

    private readonly int m_StarNumMax = 6;

    /// <summary>
    /// Only the SetItemInfo overload that takes a hero id sets this. ItemAnim does nothing while it
    /// is zero or less.
    /// </summary>
    private int _heroId;

    /// <summary>
    /// ItemAnim polls this flag. The panel's close action sets it to true, and the only other
    /// writer is the HeroPaneIsOpen setter.
    /// </summary>
    private bool _heroPaneIsOpen;

    public bool HeroPaneIsOpen
    {
        set { _heroPaneIsOpen = value; }
    }

    void Awake()
    {
        // Runs before m_StarPanel, which carries a UIChild attribute, is used at the end of Awake.
        this.InitAllChildren();

        _goodFrame = PublicTools.FindChild(gameObject, "Image_goods_frame").GetComponent<Image>();
        _goods = PublicTools.FindChild(gameObject, "Image_goods").GetComponent<Image>();
        _goodAdd = PublicTools.FindChild(gameObject, "Image_goods_add").GetComponent<Image>();
        // FindChildForce results are null-checked before use, so these two children may be absent.
        // FindChild results are dereferenced at once, so those children must exist.
        _Image_corner = PublicTools.FindChildForce(this.gameObject, "Image_corner");
        if (_Image_corner)
        {
            _Image_corner.SetActive(false);
        }

        _goodDebris = PublicTools.FindChild(gameObject, "Image_goods_debris2").GetComponent<Image>();
        m_fashionForeverFlag = PublicTools.FindChild(gameObject, "Image_fashion_forever");
        m_fashionTimeFlag = PublicTools.FindChild(gameObject, "Image_fashion_time");
        GameObject textNum3 = PublicTools.FindChildForce(gameObject, "Text_goods_num3");
        if (textNum3)
        {
            textNum3.SetActive(false);
        }
        _goodNum2 = PublicTools.FindChild(gameObject, "Text_goods_num2").GetComponent<Text>();
        _goodNum1 = PublicTools.FindChild(gameObject, "Text_goods_num1").GetComponent<Text>();
        _shadeNum1 = PublicTools.FindChild(gameObject, "Image_num1_shade").GetComponent<RectTransform>();

        m_StarPanel.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void SetItemInfo(ItemData data, int heroId, bool needBg = true, bool needFrame = true, bool needName = true)
    {
        _itemData = data;
        _heroId = heroId;
        // A count of zero or less hides both the number and its shade.
        if (data.num <= 0)
        {
            SetPanelNum1Active(false);
        }
        else
        {
            SetPanelNum1Active(true);
            _goodNum1.text = StringUtil.ShowItemGoldNum(data.num);
            // Widens the shade to fit the formatted count plus 10 and keeps its height. For
            // example, text 42 wide gives a shade 52 wide.
            _shadeNum1.sizeDelta = new Vector2(_goodNum1.preferredWidth + 10, _shadeNum1.sizeDelta.y);
        }
        _goodNum2.gameObject.SetActive(false);
        _goodAdd.gameObject.SetActive(false);
        // The size fix runs in the load callback so it applies to the newly loaded sprite. Square
        // icons are then forced to 80x80.
        TextureUtil.SetImageWithPng(_goods.gameObject, data.Icon, GameUIPath.GoodsIcon, () =>
        {
            _goods.SetNativeSize();
            IconSizeHelper.SetNativeSize(_goods);
        });
        if (data.itemObj.type_big == 3)
        {
            _goodDebris.gameObject.SetActive(true);
        }
        else
        {
            _goodDebris.gameObject.SetActive(false);
        }
        // Each fashion flag is shown only when type_big is 4 and type_small matches its fashion
        // type, so at most one of them is visible.
        m_fashionForeverFlag.SetActive(data.itemObj.type_big == 4 && data.itemObj.type_small == (int)ItemType.Fashion_Char);
        m_fashionTimeFlag.SetActive(data.itemObj.type_big == 4 && data.itemObj.type_small == (int)ItemType.Fashion_Time);

        SetFrameImage(data.Frame, needFrame);
        SetBgImage(data.Frame, needBg);

        if (needName)
        {
            // The name label is looked up under the parent, not this object, so the parent must
            // have a Text_goods child.
            _itemName = PublicTools.FindChild(transform.parent.gameObject, "Text_goods").GetComponent<Text>();
            _itemName.text = TextCsv.Load(data.itemObj.item_name);
            _itemName.color = HeroCommon.GetQualityColor(data.Frame);
            _itemName.gameObject.SetActive(true);
        }
        SetStarPanelInfo(data);
    }

    public void SetItemInfoWithName(ItemData data, bool needBg = true, bool needFrame = true)
    {
        _itemData = data;
        if (data.num <= 0)
        {
            SetPanelNum1Active(false);
        }
        else
        {
            SetPanelNum1Active(true);
            _goodNum1.text = StringUtil.ShowItemGoldNum(data.num);
            _shadeNum1.sizeDelta = new Vector2(_goodNum1.preferredWidth + 10, _shadeNum1.sizeDelta.y);
        }
        _goodNum2.gameObject.SetActive(false);
        _goodAdd.gameObject.SetActive(false);
        TextureUtil.SetImageWithPng(_goods.gameObject, data.Icon, GameUIPath.GoodsIcon, () =>
        {
            _goods.SetNativeSize();
            IconSizeHelper.SetNativeSize(_goods);
        });
        if (data.itemObj.type_big == 3)
        {
            _goodDebris.gameObject.SetActive(true);
        }
        else
        {
            _goodDebris.gameObject.SetActive(false);
        }
		m_fashionForeverFlag.SetActive(data.itemObj.type_big == 4 && data.itemObj.type_small == (int)ItemType.Fashion_Char);
		m_fashionTimeFlag.SetActive(data.itemObj.type_big == 4 && data.itemObj.type_small == (int)ItemType.Fashion_Time);

        SetFrameImage(data.Frame, needFrame);
        SetBgImage(data.Frame, needBg);

        // Unlike the overload above, this one always shows the name. An empty item_name gives
        // empty text instead of a text-table lookup.
        _itemName = PublicTools.FindChild(transform.parent.gameObject, "Text_goods").GetComponent<Text>();
        if (String.IsNullOrEmpty(data.itemObj.item_name))
        {
            _itemName.text = string.Empty;
        }
        else
        {
            _itemName.text = TextCsv.Load(data.itemObj.item_name);
        }
        _itemName.color = HeroCommon.GetQualityColor(data.Frame);
        _itemName.gameObject.SetActive(true);
        SetStarPanelInfo(data);
    }

    private void SetFrameImage(int frameQuality, bool needFrame)
    {
        if (needFrame)
        {
            _goodFrame.gameObject.SetActive(true);
            // The frame sprite name adds the quality number to a fixed prefix. For example,
            // quality 3 loads equip_icon_frame3.
            TextureUtil.SetImageWithPng(_goodFrame.gameObject, "equip_icon_frame" + frameQuality, GameUIPath.Common);
        }
        else
        {
            _goodFrame.gameObject.SetActive(false);
        }
    }

    private void SetBgImage(int bgQuality, bool needBg)
    {
        if (needBg)
        {
        }
    }


    /// <summary>
    /// Leaves _heroId as it was, so ItemAnim still uses any hero id set by an earlier call.
    /// </summary>
    public void SetItemInfo(ItemData data, bool needBg = true, bool needFrame = true)
    {
        _itemData = data;
        if (data.num <= 0)
        {
            SetPanelNum1Active(false);
        }
        else
        {
            SetPanelNum1Active(true);
            _goodNum1.text = StringUtil.ShowItemGoldNum(data.num);
            _shadeNum1.sizeDelta = new Vector2(_goodNum1.preferredWidth + 10, _shadeNum1.sizeDelta.y);
        }
        _goodNum2.gameObject.SetActive(false);
        _goodAdd.gameObject.SetActive(false);
        TextureUtil.SetImageWithPng(_goods.gameObject, data.Icon, GameUIPath.GoodsIcon, () =>
        {
            _goods.SetNativeSize();
            IconSizeHelper.SetNativeSize(_goods);
        });
        if (data.itemObj.type_big == 3)
        {
            _goodDebris.gameObject.SetActive(true);
        }
        else
        {
            _goodDebris.gameObject.SetActive(false);
        }
        m_fashionForeverFlag.SetActive(data.itemObj.type_big == 4 && data.itemObj.type_small == (int)ItemType.Fashion_Char);
        m_fashionTimeFlag.SetActive(data.itemObj.type_big == 4 && data.itemObj.type_small == (int)ItemType.Fashion_Time);

        SetFrameImage(data.Frame, needFrame);
        SetBgImage(data.Frame, needBg);
        SetStarPanelInfo(data);
    }

    /// <summary>
    /// The 0.1 second wait comes before the panel opens. After that, the coroutine yields one frame
    /// at a time until the close action sets the flag, and it does not clear the flag itself.
    /// </summary>
    public IEnumerator ItemAnim(float time)
    {
        if (_heroId > 0)
        {
            System.Action end = () => { _heroPaneIsOpen = true; };
            UIRandomCardModel model = new UIRandomCardModel();
            model.heroId = _heroId;
            model.itemType = CardType.Card_Pic;
            model.closeAction = end;
            yield return Yielders.WaitForSeconds(0.1f);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.drawCardShowHero, model);
            while (!_heroPaneIsOpen)
            {
                yield return null;
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        UICommonItemTipModel item;
        // A positive ID builds the tip from the ID. Otherwise it is built from the item object
        // itself.
        if (_itemData.itemObj.ID > 0)
        {
            item = new UICommonItemTipModel(_itemData.itemObj.ID);
        }
        else
        {
            item = new UICommonItemTipModel(_itemData.itemObj);
        }
        item.AwardNum = _itemData.num;
        item.ItemTransform = transform;
        // The tip is given this transform and the UI canvas, so it can be placed relative to the
        // slot.
        item.ItemRootCanvas = DOALayerManager.Instance.CanvasUi1;
        UICommonTip.Instance.ShowItemTip(item);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        UICommonTip.Instance.HideItemTip();
    }

    /// <summary>
    /// Both parts are null-checked, so this can be called even if lookups have not run.
    /// </summary>
    public void SetPanelNum1Active(bool isActive)
    {
        if (_goodNum1 != null)
        {
            _goodNum1.gameObject.SetActive(isActive);
        }
        if (_shadeNum1 != null)
        {
            _shadeNum1.gameObject.SetActive(isActive);
        }
    }

    public void SetStarPanelInfo(ItemData item)
    {
        // Hides the star panel for every item. The item argument is not read.
        if (m_StarPanel != null)
        {
			m_StarPanel.SetActive(false);
        }
    }
}

public class IconSizeHelper
{
    public static void SetNativeSize(Image goods)
    {
        Vector2 size = goods.rectTransform.sizeDelta;
        // Compares the icon's width with its height. When they are equal, the icon is set to
        // 80x80, and non-square icons keep their native size.
        if (Math.Abs(size.x - goods.rectTransform.sizeDelta.y) < float.Epsilon)
        {
            goods.rectTransform.sizeDelta = new Vector2(80, 80);
        }
    }
}

/// <summary>
/// Data handed to the hero display panel. ItemAnim fills heroId, itemType and closeAction.
/// </summary>
public class UIRandomCardModel : PanelModelBase
{
    public int heroId;
    public CardType itemType;
    public System.Action closeAction;
    public int curheroStar;
    public int BackType;
    public bool IsBackMain;
}
