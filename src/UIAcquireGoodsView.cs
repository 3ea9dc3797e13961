/*
 * Shows a reward panel that reveals up to five acquired items or heroes at a time and pages
 * through longer lists on each confirm click. Open turns the model's entries into ItemData and
 * keeps the highest quality among them in showColorId. That value picks a background effect and
 * tint, and then InitView resets the five slots and starts the ShowResult coroutine. ShowResult
 * fills and animates the slots one by one, then drops the shown entries from the front of the
 * list, so the next confirm either reveals the following page or leaves the panel. Close restores
 * the panel position, clears leftovers and raises the model's close event.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common.info.data;
using game.common.manager;
using game.modules;
using game.modules.fashion;
using game.modules.hero;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

public class UIAcquireGoodsView : ViewBase
{
    private UIAcquireGoodsModel _model;
    /// <summary>
    /// ShowBgEffectByColorId uses these five background effects by index: quality 1-2 lights
    /// element 0, and each higher quality up to 6 lights the next element, ending at element 4.
    /// </summary>
    [UIList("eff_congratulations_background_", 1, 5)]
    private List<GameObject> _bgEffectList;
    /// <summary>
    /// Fully transparent black. SetColor1 applies it to a background image that has no sprite yet,
    /// so the image stays invisible until SetBgColor tints it.
    /// </summary>
    public static Color32 delay_color = new Color32(0,0,0,0);
    [UIChild("Image_goods_frame28")]
    private Image bg1;
    [UIChild("Image_goods_frame28_2")]
    private Image bg2;
    private GameObject _confrimBtn;
    /// <summary>
    /// The slot arrays below are parallel: index i in every one of them refers to the same slot
    /// child that Awake finds, and the length of 5 is the page size ShowResult works with.
    /// </summary>
    private Transform[] _awardRoot = new Transform[5];
    private Text[] _awardText = new Text[5];
    private UIItemHead[] _goodList = new UIItemHead[5];
    private CanvasGroup[] _goodGcList = new CanvasGroup[5];
    private UIHeroHead[] _heroList = new UIHeroHead[5];
    private CanvasGroup[] _heroGcList = new CanvasGroup[5];
    private GameObject[] _effectWhiteList = new GameObject[5];
    private GameObject[] _effectOrangeList = new GameObject[5];
    private GameObject[] _effectRedList = new GameObject[5];
    /// <summary>
    /// Entries still waiting to be shown on an ITEM panel: Open appends to it, ShowResult removes
    /// the page it just revealed, and Close empties whatever is left.
    /// </summary>
    private List<ItemData> _showItemDataList = new List<ItemData>();
    /// <summary>
    /// Seconds waited before each slot in the ITEM reveal, and between setting the head and
    /// lighting its effects in the HERO reveal.
    /// </summary>
    private float _deltaTime = 0.15f;
    /// <summary>
    /// Highest quality found among the opened entries, on the 1-6 scale that SetBgColor uses; -1
    /// means none was found, and then neither a background effect nor a tint change happens.
    /// </summary>
    private int showColorId = -1;
    /// <summary>
    /// Off-screen anchored position that parks a slot's head until ShowResult moves it back to
    /// zero.
    /// </summary>
    private Vector3 tempVector3 = new Vector3(10000, 10000, 0);

    private void Awake()
    {
        this.InitAllChildren();
        for (int i = 0; i < _awardRoot.Length; i++)
        {
            // Child names are numbered from 1 while the arrays start at 0, so slot 0 uses
            // Image_goods_roont1.
            int index = i + 1;
            _awardRoot[i] = PublicTools.FindChild(this.gameObject, "Image_goods_roont" + index).transform;
            _awardText[i] = PublicTools.FindChild(_awardRoot[i].gameObject, "Text_goods").GetComponent<Text>();
            _awardText[i].gameObject.SetActive(false);

            GameObject item = PublicTools.FindChild(_awardRoot[i].gameObject, "UIGoodsPrefabNew");
            // Each slot has both an item head and a hero head on separate children; the added
            // CanvasGroups let InitView and ShowResult hide or show each one by alpha alone.
            UIItemHead newItem = item.AddComponent<UIItemHead>();
            _goodList[i] = newItem;
            _goodGcList[i] = item.AddComponent<CanvasGroup>();

            GameObject heroObj = PublicTools.FindChild(_awardRoot[i].gameObject, "UIHeroLeverUPPrefabNew2");
            heroObj.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
            UIHeroHead hero = heroObj.AddComponent<UIHeroHead>();
            _heroList[i] = hero;
            _heroGcList[i] = heroObj.AddComponent<CanvasGroup>();
            heroObj.gameObject.SetActive(false);

            GameObject whiteEff = PublicTools.FindChild(_awardRoot[i].gameObject, "eff_ty_gezi_lingqu");
            _effectWhiteList[i] = whiteEff;

            GameObject orangeEff = PublicTools.FindChild(_awardRoot[i].gameObject, "eff_icon_gezi_4");
            _effectOrangeList[i] = orangeEff;

            GameObject redEff = PublicTools.FindChild(_awardRoot[i].gameObject, "eff_icon_gezi_5");
            _effectRedList[i] = redEff;
        }

        _confrimBtn = PublicTools.FindChild(this.gameObject, "btn_qd");
        // The confirm button drives the paging; see OnConfirmBtnOnClick.
        UIEventListener.Get(_confrimBtn).onClick = OnConfirmBtnOnClick;
    }

    void Start()
    {
    }

    void Update()
    {
    }

    public override void Open(PanelModelBase model)
    {
        // The cast is unchecked and the rest of Open dereferences _model, so the model passed in
        // must be a UIAcquireGoodsModel.
        _model = model as UIAcquireGoodsModel;
        // Reset on every open so a quality left over from a previous panel does not carry over
        // into the running maximum.
        showColorId = -1;

        RectTransform rTr = this.gameObject.transform as RectTransform;
        // Applies the model's offset; Close moves the panel back to the origin.
        rTr.anchoredPosition3D = _model.hideAfter;

        SoundPlay.Instance.PlayEffectByID(71);

        if (_model.dataType == DataType.ITEM)
        {
            for (int i = 0; i < _model.itemList.Count; i++)
            {
                ItemData id;
                // Non-hero entries are rebuilt. An itemid of 0 builds the entry from its itemObj,
                // any other value builds it from the id, and the rebuilt ItemData's Frame feeds
                // the quality maximum.
                if (!_model.itemList[i].isHero)
                {
                    if (_model.itemList[i].itemid == 0)
                    {
                        id = new ItemData(_model.itemList[i].itemObj, _model.itemList[i].num);
                    }
                    else
                    {
                        id = new ItemData(_model.itemList[i].itemid, _model.itemList[i].num);
                    }
                    GetItemQuiltyId(id);
                }
                else
                {
                    // Hero entries keep their original ItemData; the hero is looked up through the
                    // item's use_result, and its aptitude id competes for the maximum in the same
                    // way.
                    id = _model.itemList[i];
                    HeroObj hobj = StaticData.GetData<HeroObj>(id.itemObj.use_result);
                    int aptitude = HeroCommon.GetHeroAptituseId(hobj);
                    // Keeps the larger value: a showColorId of 4 and an aptitude of 6 gives 6.
                    showColorId = showColorId >= aptitude ? showColorId : aptitude;
                }

                _showItemDataList.Add(id);
            }
        }
        else
        {
            if (_model.dataType == DataType.HERO)
            {
                for (int i = 0; i < _model.heroList.Count; i++)
                {
                    // HERO panels read heroList directly; _showItemDataList is not filled for
                    // them.
                    GetHeroQuailtyId(_model.heroList[i]);
                }
            }
        }

        ShowBgEffectByColorId(showColorId);
        // If either background has no sprite yet, the tint goes through the SetColor1 coroutine;
        // otherwise it is applied at once.
        if(bg1.sprite==null || bg2.sprite == null)
        {
            StartCoroutineManager.Start(SetColor1());
        }else
        {
            SetBgColor();
        }

        // The first page starts only after the quality, effect and tint are settled, and base.Open
        // runs last.
        InitView();

        base.Open(model);
    }

    public IEnumerator SetColor1()
    {
        if (bg1.sprite==null)
        {
            bg1.color = delay_color;
        }
        if(bg2.sprite==null)
        {
            bg2.color = delay_color;
        }
        // Waits two frames before tinting. SetBgColor then overwrites both colors for qualities
        // 1-6; any other value leaves the transparent images transparent.
        yield return null;
        yield return null;
        SetBgColor();
    }

    /// <summary>
    /// Maps a hero's aptitude_color to the quality scale by its tens: 150 / 10 = 15 gives 6, and
    /// 110 gives 2. Any other tens value leaves showColorId unchanged, and the result is folded
    /// into showColorId as a running maximum rather than returned.
    /// </summary>
    public void GetHeroQuailtyId(HeroObj heroObj)
    {
        //1白、2绿、3蓝、4紫、5橙、6红
        switch (heroObj.aptitude_color / 10)
        {
            case 15:
                showColorId = showColorId >= 6 ? showColorId : 6;
                break;

            case 14:
                showColorId = showColorId >= 5 ? showColorId : 5;
                break;

            case 13:
                showColorId = showColorId >= 4 ? showColorId : 4;
                break;

            case 12:
                showColorId = showColorId >= 3 ? showColorId : 3;
                break;

            case 11:
                showColorId = showColorId >= 2 ? showColorId : 2;
                break;
        }
    }

    public void GetItemQuiltyId(ItemData itemData)
    {
        // Running maximum against the item's Frame, so Frame values are compared on the same 1-6
        // scale as hero qualities.
        showColorId = showColorId >= itemData.Frame ? showColorId : itemData.Frame;
    }

    public override void Close()
    {
        base.Close();
        RectTransform rTr = this.gameObject.transform as RectTransform;
        rTr.anchoredPosition3D = Vector3.zero;

        // Discards any pages that were not viewed, so the next Open starts from an empty list.
        _showItemDataList.Clear();
        for (int i = 0; i < _bgEffectList.Count; i++)
        {
            _bgEffectList[i].SetActive(false);
        }

        if (_model != null)
        {
            // Raises the model's close event; if Close runs before any Open, the null check skips
            // it.
            _model.ClosePanel();
        }
    }

    private void InitView()
    {
        // Resets all five slots, not only the ones about to be used: labels hidden, both heads
        // transparent and parked off-screen, and slot effects off. This must run before each page
        // because ShowResult only switches things on.
        for (int i = 0; i < _awardText.Length; i++)
        {
            _awardText[i].gameObject.SetActive(false);
            _heroGcList[i].alpha = 0;
            _goodGcList[i].alpha = 0;
            (_heroList[i].transform as RectTransform).anchoredPosition = tempVector3;
            (_goodList[i].transform as RectTransform).anchoredPosition = tempVector3;
            _effectWhiteList[i].SetActive(false);
            _effectOrangeList[i].SetActive(false);
            _effectRedList[i].SetActive(false);
            _heroList[i].gameObject.SetActive(false);
        }
        // The reveal runs as a coroutine, so InitView returns before any slot is filled.
        StartCoroutineManager.Start(ShowResult());
    }

    /// <summary>
    /// 把获得结果显示出来
    /// </summary>
    private IEnumerator ShowResult()
    {
        // The button stays hidden until the whole page is revealed, so a confirm click cannot
        // start the next page while this one is still animating.
        _confrimBtn.SetActive(false);
        if (_model.dataType == DataType.ITEM)
        {
            // Shows at most five entries per page: 12 entries show as pages of 5, 5 and 2 across
            // successive confirm clicks.
            int showItemNum = _showItemDataList.Count <= 5 ? _showItemDataList.Count : 5;
            ShowRootByIndex(showItemNum);
            for (int i = 0; i < showItemNum; i++)
            {
                yield return Yielders.WaitForSeconds(_deltaTime);
                // Items that count as hero cards (see IsHeroCard) use the slot's hero head instead
                // of its item head.
                if (!IsHeroCard(_showItemDataList[i]))
                {
                    UIItemHead item = _goodList[i];
                    item.SetItemInfoWithName(_showItemDataList[i], true, true);
                    // A Frame of 5 or 6 adds the orange or red slot effect; other frames add none.
                    ShowItemBgColor(_showItemDataList[i].Frame, i);
                    _goodGcList[i].alpha = 1;
                    (_goodList[i].transform as RectTransform).anchoredPosition = Vector2.zero;
                }
                else
                {
                    UIHeroHead item = _heroList[i];
                    _heroGcList[i].alpha = 1;
                    (_heroList[i].transform as RectTransform).anchoredPosition = Vector2.zero;
                    FashionData fashion;
                    // Entries flagged isHero get their fashion straight from itemObj.use_result.
                    // Hero-card items reload their ItemObj by ID and also pass its
                    // compose_suoyin_id and item_frame to the head.
                    if (_showItemDataList[i].isHero)
                    {
                        fashion = FashionTools.GetHeroDefaultFashionFromConfig(_showItemDataList[i].itemObj.use_result);
                        item.SetData(fashion);
                        HeroObj hobj = StaticData.GetData<HeroObj>(fashion.HeroId);
                        // Converts aptitude_color to the 1-6 scale: 140 / 10 = 14, 14 % 10 = 4,
                        // and 4 + 1 = 5, which lights the orange effect.
                        ShowItemBgColor(hobj.aptitude_color / 10 % 10 + 1, i);
                    }
                    else
                    {
                        ItemObj itemObj = StaticData.GetData<ItemObj>(_showItemDataList[i].itemObj.ID);
                        fashion = FashionTools.GetHeroDefaultFashionFromConfig(itemObj.use_result);
                        item.SetData(fashion, itemObj.compose_suoyin_id, itemObj.item_frame);
                        HeroObj hobj = StaticData.GetData<HeroObj>(fashion.HeroId);
                        SuperDebug.Log(hobj.aptitude_color / 10 % 10 + 1 + " hero " + i);
                        ShowItemBgColor(hobj.aptitude_color / 10 % 10 + 1, i);
                    }

                    // Hero cards wait for the head's animation to finish before the next slot
                    // starts; plain items do not.
                    yield return StartCoroutineManager.Start(item.ItemAnim(0.1f));
                }

                _effectWhiteList[i].SetActive(true);
            }

            // Drops the page just shown from the front, so the confirm handler sees only unshown
            // entries: 7 left become 2.
            if (_showItemDataList.Count > 5)
            {
                _showItemDataList.RemoveRange(0, 5);
            }
            else
            {
                _showItemDataList.RemoveRange(0, _showItemDataList.Count);
            }
        }
        if (_model.dataType == DataType.HERO)
        {
            int showHeroNum = _model.heroList.Count <= 5 ? _model.heroList.Count : 5;

            ShowRootByIndex(showHeroNum);
            for (int i = 0; i < showHeroNum; i++)
            {
                UIHeroHead item = _heroList[i];
                _heroGcList[i].alpha = 1;
                (_heroList[i].transform as RectTransform).anchoredPosition = Vector2.zero;
                // The hero data is set before the delay, while the quality effect and the
                // animation come after it.
                FashionData fashion = FashionTools.GetHeroDefaultFashionFromConfig(_model.heroList[i].ID);
                item.SetData(fashion);

                yield return Yielders.WaitForSeconds(_deltaTime);
                HeroObj hobj = StaticData.GetData<HeroObj>(fashion.HeroId);
                ShowItemBgColor(hobj.aptitude_color / 10 % 10 + 1, i);
                _effectWhiteList[i].SetActive(true);
                yield return StartCoroutineManager.Start(item.ItemAnim(0.1f));
            }

            // Trims heroList on the model itself, so the model's list is used up as pages are
            // shown.
            if (_model.heroList.Count > 5)
            {
                _model.heroList.RemoveRange(0, 5);
            }
            else
            {
                _model.heroList.RemoveRange(0, _model.heroList.Count);
            }
        }
        _confrimBtn.SetActive(true);
    }

    /// <summary>
    /// An entry counts as a hero card when it is flagged isHero, or when it has an itemObj with a
    /// nonzero ID, a type_big of 7 and a type_small of 1. A missing itemObj or an ID of 0 makes it
    /// a plain item.
    /// </summary>
    private bool IsHeroCard(ItemData itemData)
    {
        if (itemData.isHero)
        {
            return true;
        }

        if (itemData.itemObj == null)
        {
            return false;
        }

        if (itemData.itemObj.ID == 0)
        {
            return false;
        }

        if (itemData.itemObj.type_big != 7)
        {
            return false;
        }

        if (itemData.itemObj.type_small != 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 设置底框颜色
    /// </summary>
    private void SetBgColor()
    {
        // Quality 1 shares the green tint with 2; -1 or any value outside 1-6 leaves both colors
        // as they are.
        switch (showColorId)
        {
            case 1:
            case 2://绿色
                bg1.color = ColorConst.AcquireBgColorGreen;
                bg2.color = ColorConst.AcquireBgColorGreen;
                break;
            case 3: //蓝色
                bg1.color = ColorConst.AcquireBgColorBlue;
                bg2.color = ColorConst.AcquireBgColorBlue;
                break;
            case 4://紫色
                bg1.color = ColorConst.AcquireBgColorPurple;
                bg2.color = ColorConst.AcquireBgColorPurple;
                break;
            case 5://橙色
                bg1.color = ColorConst.AcquireBgColorOrange;
                bg2.color = ColorConst.AcquireBgColorOrange;
                break;
            case 6://红色
                bg1.color = ColorConst.AcquireBgColorRed;
                bg2.color = ColorConst.AcquireBgColorRed;
                break;
        }
    }

    /// <summary>
    /// 显示特效根据颜色ID
    /// </summary>
    /// <param name="colorId"></param>
    private void ShowBgEffectByColorId(int colorId)
    {
        // All five effects are switched off first so at most one stays on; a value outside 1-6
        // leaves none on.
        for (int i = 0; i < _bgEffectList.Count; i++)
        {
            _bgEffectList[i].SetActive(false);
        }

        switch (colorId)
        {
            case 1:
            case 2://绿色
                _bgEffectList[0].SetActive(true);
                break;
            case 3: //蓝色
                _bgEffectList[1].SetActive(true);
                break;
            case 4://紫色
                _bgEffectList[2].SetActive(true);
                break;
            case 5://橙色
                _bgEffectList[3].SetActive(true);
                break;
            case 6://红色
                _bgEffectList[4].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 显示物品的背景框根据颜色
    /// </summary>
    /// <param name="color"></param>
    /// <param name="index"></param>
    private void ShowItemBgColor(int color, int index)
    {
        // Only turns effects on; InitView turns them off again before each page.
        if (color == 5)
        {
            _effectOrangeList[index].SetActive(true);
        }
        else if (color == 6)
        {
            _effectRedList[index].SetActive(true);
        }
    }

    private void ShowRootByIndex(int num)
    {
        // Activates the first num slots and hides the rest: num 3 shows slots 0-2, and num 0 hides
        // them all.
        int index = num - 1;
        for (int i = 0; i < _awardRoot.Length; i++)
        {
            _awardRoot[i].gameObject.SetActive(i <= index ? true : false);
        }
    }

    void OnConfirmBtnOnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // ITEM panels start the next page while entries remain. Once the list is empty, a panel
        // without a title goes back. A panel with a title closes the acquireGoods alert and
        // dispatches TitleEventShowAward with TitleCount as its only data element.
        if (_model.dataType == DataType.ITEM)
        {
            if (_showItemDataList.Count > 0)
            {
                InitView();
            }
            else
            {
                if (!_model.IsHaveTitle)
                {
                    this.Back();
                }
                else
                {
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.acquireGoods);
                    SimpleEvent evt = new SimpleEvent(TitleEventManager.TitleEventShowAward);
                    evt.data = new object[1];
                    evt.data[0] = _model.TitleCount;
                    EventBus.Instance.Dispatch(evt);
                }

            }
        }
        else
        {
            if (_model.dataType == DataType.HERO)
            {
                // HERO panels page the same way through heroList and go back once it is empty.
                if (_model.heroList.Count > 0)
                {
                    InitView();
                }
                else
                {
                    this.Back();
                }
            }
        }
    }

    private void Dispose()
    {
    }
}

/// <summary>
/// Data handed to UIAcquireGoodsView.Open; dataType selects whether itemList or heroList is read.
/// </summary>
public class UIAcquireGoodsModel : PanelModelBase
{
    public List<ItemData> itemList;
    /// <summary>
    /// 打开本界面后，大背景移动位置
    /// </summary>
    public Vector3 hideAfter;
    public List<HeroObj> heroList;

    public DataType dataType;
    /// <summary>
    /// 是否有称号
    /// </summary>
    public bool IsHaveTitle;
    /// <summary>
    /// 称号数量
    /// </summary>
    public int  TitleCount;
    /// <summary>
    /// Raised by ClosePanel, which the view calls from Close, with this model as the argument.
    /// </summary>
    public event DOnAcquireGoodsPanelClose OnAcquireGoodsPanelClose;
    public void ClosePanel()
    {
        if (OnAcquireGoodsPanelClose != null)
        {
            OnAcquireGoodsPanelClose(this);
        }
    }

    public delegate void DOnAcquireGoodsPanelClose(UIAcquireGoodsModel self);
}
