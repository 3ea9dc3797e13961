/*
 * Sizes a reward panel to fit its item grid and fills a non-scrolling list with ItemCell entries
 * for the given items.
 */
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖励List
/// </summary>
public class MopUpEndItem : MonoBehaviour
{
    private Assets.Scripts.lib.superList.SuperList _superList;
    private Text _mopUpNumText;

    private void Awake()
    {
        _superList = PublicTools.FindChild(gameObject, "Root").GetComponent<Assets.Scripts.lib.superList.SuperList>();
        _mopUpNumText = PublicTools.FindChild(gameObject, "Text_mopup_vit").GetComponent<Text>();
    }

    public void SetData(System.Collections.Generic.List<game.common.info.data.ItemData> itemDataList)
    {
        // Each height is reset to a fixed base before rows are added, so calling again with
        // another list does not pile up height.
        RectTransform parentRect = transform as RectTransform;
        parentRect.sizeDelta = new Vector2(parentRect.sizeDelta.x, 220f);
        // Height is 220 plus 110 per row of five items, rounded up; 12 items make 3 rows, so 220 +
        // 330 = 550.
        parentRect.sizeDelta = new Vector2(parentRect.sizeDelta.x, parentRect.sizeDelta.y + Mathf.Ceil(itemDataList.Count / 5f) * (float)110);
        parentRect.anchoredPosition = new Vector2(parentRect.anchoredPosition.x, parentRect.sizeDelta.y);

        RectTransform rootRect = _superList.transform as RectTransform;
        rootRect.sizeDelta = new Vector2(rootRect.sizeDelta.x, 110f);
        // The list root uses the same row count on a 110 base, so 12 items make it 440, tall
        // enough that scrolling can be switched off.
        rootRect.sizeDelta = new Vector2(rootRect.sizeDelta.x, rootRect.sizeDelta.y + Mathf.Ceil(itemDataList.Count / 5f) * (float)110);

        //禁止滚动
        _superList.GetComponent<Assets.Scripts.lib.superList.SuperScrollRect>().enabled = false;
        _superList.Init<ItemCell>();
        _superList.SetData<game.common.info.data.ItemData>(itemDataList);
    }
}
