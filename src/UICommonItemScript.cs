/*
 * Shows a floating tooltip for one item or resource and places it beside the UI element that
 * opened it. InitData starts the InitView coroutine, which hides the tip and fills in the icon,
 * name, description and owned count. InitView then waits two end-of-frame yields so that layout
 * can settle, and only after that calls SetPos. SetPos sizes the tip from its content, picks a
 * side of the source element with room, and makes the tip visible again. Awake must run first,
 * because every other method reads the child references it caches.
 */
using UnityEngine;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.game.common.ui;
using UnityEngine.UI;
using lib.fit;
using System.Collections;
using System;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common;
using game.common.ui;
using jalvonia.game.common.manager;
using game.modules.bag;
using utils;

public class UICommonItemScript : MonoBehaviour
{

    GameObject _itemHead;
    Text _itemName;
    Text _hasNum;
    Text _itemDesc;
    GameObject _panelOwn;
    Text _yongyou;
    LayoutElement _down;
    CanvasGroup _cg;
    RectTransform rectContent;
    UIItem _uiItem;

    /// <summary>
    /// Looks up child objects by their names in the prefab and caches them, so a renamed child in
    /// the prefab will fail here.
    /// </summary>
    void Awake()
    {
        _itemHead = PublicTools.FindChild(this.gameObject, "UIGoodsPrefab");
        _uiItem = _itemHead.GetComponent<UIItem>();
        _itemName = PublicTools.FindChild(this.gameObject, "Text_goods_name").GetComponent<Text>();
        _hasNum = PublicTools.FindChild(this.gameObject, "Text_goods_own_num").GetComponent<Text>();
        _itemDesc = PublicTools.FindChild(this.gameObject, "Text_goods_explain").GetComponent<Text>();
        _yongyou = PublicTools.FindChild(this.gameObject, "Text_goods_own").GetComponent<Text>();
        _panelOwn = PublicTools.FindChild(this.gameObject, "Panel_own");
        _down = PublicTools.FindChild(this.gameObject, "DOWN").GetComponent<LayoutElement>();
        _cg = transform.GetComponent<CanvasGroup>();
        rectContent = PublicTools.FindChild(this.gameObject, "content").GetComponent<RectTransform>();
    }
    // Use this for initialization
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitData(UICommonItemTipModel data)
    {
        // The coroutine runs through StartCoroutineManager instead of this component's own
        // StartCoroutine.
        StartCoroutineManager.Start(InitView(data));
    }

    /// <summary>
    /// Matches the tip's size to the content rect, then turns the source element's world position
    /// into a local point on the root canvas. The checks treat that point as relative to the centre
    /// of a ScreenFit.DevelopWidth by ScreenFit.DevelopHeigh area. The tip goes above the element
    /// first, then to its left, then to its right, and below it as the last choice.
    /// </summary>
    private void SetPos(UICommonItemTipModel data)
    {
        (this.transform as RectTransform).sizeDelta = new Vector2(rectContent.sizeDelta.x, rectContent.sizeDelta.y);
        Canvas canvas = data.ItemRootCanvas;
        Vector3 worldPos = canvas.worldCamera.WorldToScreenPoint(data.ItemTransform.position);
        Vector2 anchorPos;
        // If the conversion fails, alpha stays at the 0 that InitView set, so the tip stays
        // hidden.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), worldPos,
            canvas.worldCamera, out anchorPos))
        {
            var dataRect = data.ItemTransform as RectTransform;
            var hintRect = this.transform as RectTransform;
            // Moves the point so the tip's pivot lines up with the element's centre. For example,
            // an element 100 wide with pivot x 0 and a tip with pivot x 0.5 gives +50.
            anchorPos.x += dataRect.rect.width * (hintRect.pivot.x - dataRect.pivot.x);
            anchorPos.y += dataRect.rect.height * (hintRect.pivot.y - dataRect.pivot.y);

            const float offsetSum = 5.0f;
            // The space needed on one side is half the element, the whole tip, and a 5-unit
            // margin.
            var heightThreshold = dataRect.rect.height / 2 + hintRect.rect.height + offsetSum;
            var widthThreshold = dataRect.rect.width / 2 + hintRect.rect.width + offsetSum;

            // 屏幕高大于提示高
            if (ScreenFit.DevelopHeigh / 2 - anchorPos.y > heightThreshold && 
                // 左右空余均大于提示宽
                (ScreenFit.DevelopWidth / 2 + anchorPos.x > hintRect.rect.width / 2 && ScreenFit.DevelopWidth / 2 - anchorPos.x > hintRect.rect.width / 2))
            {
                // 放上面
                anchorPos.y += (dataRect.rect.height + hintRect.rect.height) / 2;
            }
            else if (ScreenFit.DevelopWidth / 2 + anchorPos.x > widthThreshold) // 屏幕宽大于提示宽
            {
                // 放左边
                anchorPos.x -= (dataRect.rect.width + hintRect.rect.width) / 2;
                // Shifts the tip down by half the height difference between tip and element.
                anchorPos.y -= Mathf.Abs(dataRect.rect.height - hintRect.rect.height) / 2;
                // 超出屏幕：放下面
                if (ScreenFit.DevelopHeigh / 2 + anchorPos.y + dataRect.rect.height / 2 < hintRect.rect.height)
                    anchorPos.y += hintRect.rect.height;
            }
            else if (ScreenFit.DevelopWidth / 2 - anchorPos.x > widthThreshold)
            {
                // 放右边
                anchorPos.x += (dataRect.rect.width + hintRect.rect.width) / 2;
                anchorPos.y -= Mathf.Abs(dataRect.rect.height - hintRect.rect.height) / 2;
                // 超出屏幕：放下面
                if (ScreenFit.DevelopHeigh / 2 + anchorPos.y + dataRect.rect.height / 2 < hintRect.rect.height)
                    anchorPos.y += hintRect.rect.height;
            }
            else
            {
                // 放下边
                anchorPos.y -= (dataRect.rect.height + hintRect.rect.height) / 2;
            }

            // Uses z of -1000 on the anchored position.
            Vector3 pos3 = new Vector3(anchorPos.x, anchorPos.y, -1000f);
            var rect = this.transform as RectTransform;
            rect.anchoredPosition3D = pos3;
            _cg.alpha = 1;
        }
    }

    /// <summary>
    /// Sets alpha to 0 so the half-built tip is not seen until SetPos shows it.
    /// </summary>
    IEnumerator InitView(UICommonItemTipModel data)
    {
        _cg.alpha = 0;
        // Uses 31 as the base height of the lower section; the description's preferred height is
        // added to it later.
        _down.preferredHeight = 31f;

        ItemData item;
        // Items with a non-zero ID and type_big other than 5 are built from their ID. The rest are
        // resolved as observed resources through type_small_subset and AwardNum.
        if (data.Itemdata.ID != 0 && data.Itemdata.type_big != 5)
        {
            item = new ItemData(data.Itemdata.ID, 0);
        }
        else
        {
            item = BagClassifyData.GetObserveItemWithID(data.Itemdata.type_small_subset, data.AwardNum);
            // Sets num to 0, as the path above does with new ItemData(id, 0).
            item.num = 0;
        }


        _uiItem.IsIconSetNativeSize = false;
        _uiItem.SetItemInfo(item);

        if (String.IsNullOrEmpty(item.itemObj.item_name))
        {
            _itemName.text = string.Empty;
        }
        else
        {
            var finalName = TextCsv.Load(item.itemObj.item_name);
            _itemName.text = UICommonString.GetTextWithQualityColor((ItemQualityType)item.Frame, finalName);
        }

        if (String.IsNullOrEmpty(item.itemObj.item_desc_two))
        {
            _itemDesc.text = string.Empty;
        }
        else if (item.itemObj.type_big == 3 && item.itemObj.type_small == 1)
        {
            var heroObj = StaticData.GetData<HeroObj>(item.itemObj.use_result);
            _itemDesc.text = TextCsv.Load(item.itemObj.item_desc_two, heroObj.fragment_compound);
        }
        else
        {
            _itemDesc.text = TextCsv.Load(item.itemObj.item_desc_two);
        }

        _panelOwn.gameObject.SetActive(true);
        // When the item has an ID, the owned count comes from the bag. Items with type_big 9 use
        // StarStoneCount rather than num.
        if (item.itemObj.ID != 0)
        {
            var ownItem = BagManager.Instance.GetItemDataByTid(data.Itemdata.ID);
            if (ownItem.itemObj.type_big == 9)
            {
                _hasNum.text = BagManager.Instance.StarStoneCount(data.Itemdata.ID).ToString();
            }
            else
            {
                _hasNum.text = ownItem.num.ToString();
            }
        }
        else
        {
            ShowObserveItemNum((ResouceTypeObserveType)(data.Itemdata.type_small_subset));
        }

       

        // Waits one frame so _itemDesc.preferredHeight reflects the new text before it is read.
        yield return Yielders.EndOfFrame;
        _down.preferredHeight += _itemDesc.preferredHeight;

        // Waits a second frame so the changed height reaches content's sizeDelta before SetPos
        // copies it.
        yield return Yielders.EndOfFrame;
        SetPos(data);
    }

    /// <summary>
    /// Phy, Exp and VIPExp hide the owned-count panel. Every other type shows it with the count
    /// from BagClassifyData.
    /// </summary>
    public void ShowObserveItemNum(ResouceTypeObserveType type)
    {
        switch (type)
        {
            case ResouceTypeObserveType.Phy:
            case ResouceTypeObserveType.Exp:
            case ResouceTypeObserveType.VIPExp:
                _panelOwn.gameObject.SetActive(false);
                break;
            default:
                _panelOwn.gameObject.SetActive(true);
                _hasNum.text = BagClassifyData.GetResouceObserveNum(type).ToString();
                break;
        }
    }
}
