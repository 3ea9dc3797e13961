/*
 * Shows one sweep result: either a header with experience, coin and title, or, for the extra
 * entry, a status line coloured by sweep type and counts, plus a grid of item icons. SetItemData
 * fills the texts, sizes the cell for rows of ten icons, takes icons from a private pool or the
 * prefab factory, and hides the cell and icons at alpha 0. ItemAnimation then fades the cell in
 * and runs GoodsAnimation, which reveals the icons one at a time. Dispose returns the used icons
 * to the pool for the next SetItemData.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using game.modules.operateactivity.oadoubledrop;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

public class MopUpItemCell : MonoBehaviour
{
    private Text _teamExpDesc;
    private Text _teamExpText;
    private Text _coinText;
    private Text _battleIndex;

    private LayoutElement layoutElement;
    private CanvasGroup _cg;
    private List<CanvasGroup> _goodCgList;
    /// <summary>
    /// Pool of hidden icons ready for reuse; only Dispose adds to it.
    /// </summary>
    private List<GameObject> _goodObjList = new List<GameObject>();
    /// <summary>
    /// Icons shown for the current data; InitItem adds to it and Dispose empties it into the pool.
    /// </summary>
    private List<GameObject> _useGoodList = new List<GameObject>();
    /// <summary>
    /// Set at the end of SetItemData; GoodsAnimation reads its IsTouch to drop the pause between
    /// icons.
    /// </summary>
    public UIMopUpView _mopUpView;
    private Text _mopUpNumText;
    private RectTransform rootRect;
    private GameObject _itemRoot;

    private void Awake()
    {
        _battleIndex = PublicTools.FindChild(gameObject, "Text_mopupgoods_title_num2").GetComponent<Text>();
        layoutElement = transform.GetComponent<LayoutElement>();
        _cg = transform.GetComponent<CanvasGroup>();
        rootRect = transform as RectTransform;
        _itemRoot = PublicTools.FindChild(gameObject, "Root");
    }
    public void SetItemData(MopUpData data, UIMopUpView view, bool isExtra = false)
    {
        //额外掉落
        if (!isExtra)
        {
            if (_teamExpDesc == null)
            {
                _teamExpDesc = PublicTools.FindChild(gameObject, "Text_exp").GetComponent<Text>();
            }
            _teamExpDesc.text = data.LevelMopUpType == LevelMopUpType.SwimmingParty ? TextCsv.Load("UI_pool_sweep_4") : TextCsv.Load("name_tool_4060001");//精灵经验

            if (_teamExpText == null)
            {
                _teamExpText = PublicTools.FindChild(gameObject, "Text_mopup_exp2_num").GetComponent<Text>();
            }
            if (_coinText == null)
            {
                _coinText = PublicTools.FindChild(gameObject, "Text_mopup_gold_num").GetComponent<Text>();
            }

            if (_battleIndex == null)
            {
                _battleIndex = PublicTools.FindChild(gameObject, "Text_mopupgoods_title_num2").GetComponent<Text>();
            }
            _teamExpText.text = "x" + data._teamExp;
            _coinText.text = "x" + data._coin;
            _battleIndex.text = data.Title;
        }
        else
        {
            if (_mopUpNumText == null)
            {
                _mopUpNumText = PublicTools.FindChild(gameObject, "Text_mopup_vit").GetComponent<Text>();
            }
            // For NORMAL, the text turns red and gains a prefix when _totalIndex is below a limit
            // chosen by _flag: 10 for flag 1 and 3 for flag 2. For example, flag 1 with 7 shows
            // the prefix in red. Any other flag always shows white text.
            if ((int)data.LevelMopUpType == (int)LevelMopUpType.NORMAL)
            {
                if (data._flag == 1)
                {
                    if (data._totalIndex < 10)
                    {
                        _mopUpNumText.color = ColorConst.LackRed;
                        _mopUpNumText.text = TextCsv.Load("UI_Level_novit") + "，" + TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                    }
                    else
                    {
                        _mopUpNumText.color = ColorConst.TextQualityWhite;
                        _mopUpNumText.text = TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                    }
                }
                else if (data._flag == 2)
                {
                    if (data._totalIndex < 3)
                    {
                        _mopUpNumText.color = ColorConst.LackRed;
                        _mopUpNumText.text = TextCsv.Load("UI_Level_novit") + "，" + TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                    }
                    else
                    {
                        _mopUpNumText.color = ColorConst.TextQualityWhite;
                        _mopUpNumText.text = TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                    }
                }
                else
                {
                    _mopUpNumText.color = ColorConst.TextQualityWhite;
                    _mopUpNumText.text = TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                }
            }
            else if (data.LevelMopUpType == LevelMopUpType.HARD)
            {
                // For HARD, only flag 1 with a count under 3 is red. The prefix key depends on
                // whether HardLevelFightNum exceeds _totalIndex: 5 against 2 picks UI_Level_novit,
                // while 2 against 2 picks Tips_activity_1.
                if (data._flag == 1 && data._totalIndex < 3)
                {
                    //重置剩余次数显示红色
                    if (data.HardLevelFightNum > data._totalIndex)
                    {
                        _mopUpNumText.color = ColorConst.LackRed;
                        _mopUpNumText.text = TextCsv.Load("UI_Level_novit") + "，" + TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                    }
                    else
                    {
                        _mopUpNumText.color = ColorConst.LackRed;
                        _mopUpNumText.text = TextCsv.Load("Tips_activity_1") + "，" + TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                    }
                }
                else
                {
                    _mopUpNumText.color = ColorConst.TextQualityWhite;
                    _mopUpNumText.text = TextCsv.Load("UI_Level_sdsuccess", data._totalIndex);
                }
            }
        }
        if (layoutElement == null)
        {
            layoutElement = transform.GetComponent<LayoutElement>();
        }
        layoutElement.preferredHeight = 100f; ;
        // Preferred height is 100 plus 110 per row of ten icons; 11 icons make 2 rows, so 320.
        layoutElement.preferredHeight += Mathf.Ceil(data._itemDataList.Count / 10.0f) * (float)110;

        rootRect = transform as RectTransform;
        rootRect.sizeDelta = new Vector2(rootRect.sizeDelta.x, 110f);
        // The rect itself uses a 110 base with the same rows, giving 330 for 11 icons.
        rootRect.sizeDelta = new Vector2(rootRect.sizeDelta.x, rootRect.sizeDelta.y + Mathf.Ceil(data._itemDataList.Count / 10.0f) * (float)110);

        if (_itemRoot == null)
        {
            _itemRoot = PublicTools.FindChild(gameObject, "Root");
        }
        // Icons must be placed under Root before the fade list is built from its children.
        InitItem(data._itemDataList, data.LevelMopUpType);
        // Icons from an earlier call that was not followed by Dispose are still active and are
        // collected as well.
        _goodCgList = new List<CanvasGroup>();
        // The fade list is rebuilt from the active children of Root, which are this call's items;
        // inactive pooled ones are skipped.
        for (int i = 0; i < _itemRoot.transform.childCount; i++)
        {
            if (!_itemRoot.transform.GetChild(i).gameObject.activeSelf)
            {
                continue;
            }
            CanvasGroup cg = _itemRoot.transform.GetChild(i).GetComponent<CanvasGroup>();
            _goodCgList.Add(cg);
        }
        // Everything starts hidden so ItemAnimation can fade it in; SetAlpha needs the _goodCgList
        // built just above.
        SetAlpha(0f);
        _mopUpView = view;
    }

    private void InitItem(List<game.common.info.data.ItemData> itemDataList, LevelMopUpType t)
    {
        for (int i = 0; i < itemDataList.Count; i++)
        {
            GameObject temp = null;
            // The pool is used first, taking from its front. Only when it is empty is a new icon
            // made from the prefab, with a CanvasGroup added so it can be faded.
            if (_goodObjList.Count <= 0)
            {
                temp = GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                temp.AddComponent<CanvasGroup>();
                // Both paths record the icon in _useGoodList so Dispose can give it back.
                _useGoodList.Add(temp);
            }
            else
            {
                temp = _goodObjList[0];
                temp.SetActive(true);
                _goodObjList.RemoveAt(0);
                _useGoodList.Add(temp);
            }
            UIItem item = temp.GetComponent<UIItem>();
            item.IsIconSetNativeSize = false;
            item.SetIconActive = false;
            item.SetItemInfo(itemDataList[i]);
            ItemTipScript script = temp.GetComponent<ItemTipScript>();
            // A reused icon keeps the tip script from its first use, so the script is added only
            // when absent; its data is replaced every time.
            if (script == null)
            {
                script = temp.AddComponent<ItemTipScript>();
            }
            script.showItemData = itemDataList[i];
            // 双倍掉落UI设置
            OADoubleDropManager.Tag(temp, t == LevelMopUpType.NORMAL);
            temp.transform.SetParent(_itemRoot.transform, false);
        }
    }

    public IEnumerator ItemAnimation()
    {
        yield return Yielders.WaitForSeconds(0.3f);
        SuperTween.Instance.To(_cg.alpha, 1, 0.4f,
            value => { _cg.alpha = value; },
            () => { }
            );
        // Waits for GoodsAnimation, which relies on SetItemData having set _goodCgList and
        // _mopUpView.
        yield return StartCoroutineManager.Start(GoodsAnimation());
    }

    public IEnumerator GoodsAnimation()
    {
        yield return Yielders.WaitForSeconds(0.4f);
        // After 0.4 s each icon appears in turn, 0.2 s apart, or with no pause while the view
        // reports IsTouch. With five icons and no touch, the last one appears at 0.4 + 4 × 0.2 =
        // 1.2 s, followed by one more 0.2 s wait.
        for (int i = 0; i < _goodCgList.Count; i++)
        {
            _goodCgList[i].GetComponent<CanvasGroup>().alpha = 1;
                
            if (_mopUpView.IsTouch)
            {
                yield return Yielders.WaitForSeconds(0f); 
            }
            else
            {
                yield return Yielders.WaitForSeconds(0.2f);
            }
        }
    }

    public void SetAlpha(float value)
    {
        if (_cg == null)
        {
            _cg = transform.GetComponent<CanvasGroup>();
        }
        _cg.alpha = value;
        // _goodCgList is null until SetItemData has run, so this loop needs that call first.
        for (int i = 0; i < _goodCgList.Count; i++)
        {
            _goodCgList[i].GetComponent<CanvasGroup>().alpha = value;
        }
    }

    /// <summary>
    /// Returns every icon in use to the pool and hides it. The icons stay under Root, so the fade
    /// list skips them while they are inactive.
    /// </summary>
    public void Dispose()
    {
        for (int i = 0; i < _useGoodList.Count; i++)
        {
            _goodObjList.Add(_useGoodList[i]);
        }
        _useGoodList.Clear();
        // Every pooled icon is hidden, including ones already pooled, so the fade list in
        // SetItemData skips them.
        for (int i = 0; i < _goodObjList.Count; i++)
        {
            _goodObjList[i].SetActive(false);
        }
    }
}
