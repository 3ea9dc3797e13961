/*
 * Shows one material entry in the rebirth list and keeps its displayed count in step with the
 * rebirth panel's mode. SetData copies the item count into _totalNum and applies whichever mode
 * the static HeroRebirthInfoView.IsConsumel currently selects. After that, CONSUMEL_EVENT and
 * DISCOUNT_EVENT broadcasts switch every live cell between the full count and a 90% count rounded
 * up. Pressing the cell opens the shared item tip, and releasing it hides the tip.
 */
using Assets.Scripts.lib.eventBus;
using game.common.info.data;
using game.modules.herorebirth;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(UIItem))]
public class HeroRebirthItemCell : Assets.Scripts.lib.superList.SuperListCell, IPointerDownHandler, IPointerUpHandler
{
    private UIItem m_uiItem;

    /// <summary>
    /// Full, undiscounted count from the last SetData. Both handlers derive their text from this
    /// value, so switching modes back and forth never compounds the discount.
    /// </summary>
    public int _totalNum;

    private ItemData _itemData;

    /// <summary>
    /// 所需物数量
    /// </summary>
    [UIChild("Text_goods_num1")]
    private Text m_textNum;

    /// <summary>
    /// 所需物数扣倍
    /// </summary>
    [UIChild("Image_num1_shade")]
    private RectTransform m_shade;

    void Awake()
    {
        this.InitAllChildren();
        m_uiItem = GetComponent<UIItem>();
        // Listeners are added on Awake and removed on OnDestroy.
        EventBus.Instance.Add(HeroRebirthInfoView.CONSUMEL_EVENT, ConsumelHandler);
        EventBus.Instance.Add(HeroRebirthInfoView.DISCOUNT_EVENT, DiscountHandler);
    }

    void OnDestroy()
    {
        EventBus.Instance.Remove(HeroRebirthInfoView.CONSUMEL_EVENT, ConsumelHandler);
        EventBus.Instance.Remove(HeroRebirthInfoView.DISCOUNT_EVENT, DiscountHandler);
    }

    void ConsumelHandler(SimpleEvent obj)
    {
        // The shade's width follows m_textNum's preferred width plus 10, and its height is kept as
        // it was.
        m_uiItem.GoodNum1Text = StringUtil.ShowItemGoldNum(_totalNum);
        m_uiItem.ShadeNum1SizeDelta = new Vector2(m_textNum.preferredWidth + 10, m_shade.sizeDelta.y);
    }

    void DiscountHandler(SimpleEvent obj)
    {
       // Ceiling stops a fractional result from falling below 90%. For example, _totalNum 25 gives
       // 25 * 0.9f = 22.49999…, which displays as 23.
       int discountNum= (int)System.Math.Ceiling((_totalNum * 0.9f));
        m_uiItem.GoodNum1Text = StringUtil.ShowItemGoldNum(discountNum);
        m_uiItem.ShadeNum1SizeDelta = new Vector2(m_textNum.preferredWidth + 10, m_shade.sizeDelta.y);
    }

    public override bool SetData(object _data)
    {
        _itemData = _data as ItemData;
        m_uiItem.SetItemInfo(_itemData);
        _totalNum = _itemData.num;

        // The static flag is read here because a cell can be filled after the last event was
        // dispatched. The handlers are passed null since they never read their argument.
        if (HeroRebirthInfoView.IsConsumel)
        {
            ConsumelHandler(null);
        }
        else
        {
            DiscountHandler(null);
        }
        return base.SetData(_data);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        UICommonItemTipModel model;
        // A positive ID builds the tip from the id alone; otherwise the whole itemObj is handed
        // over.
        if (_itemData.itemObj.ID > 0)
        {
            model = new UICommonItemTipModel(_itemData.itemObj.ID);
        }
        else
        {
            model = new UICommonItemTipModel(_itemData.itemObj);
        }
        // The tip shows the item's own num, not the discounted count in the cell text.
        model.AwardNum = _itemData.num;
        model.ItemTransform = transform;
        model.ItemRootCanvas = jalvonia.game.common.manager.DOALayerManager.Instance.CanvasUi1;
        UICommonTip.Instance.ShowItemTip(model);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        UICommonTip.Instance.HideItemTip();
    }
}
