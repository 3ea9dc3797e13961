/*
 * A list cell for one reward bracket of the swimming-pool ranking: a rank label and up to four
 * item icons. Awake starts four asynchronous icon loads. Because SetData can run before they
 * finish, each load callback applies _curData itself, and SetData skips slots that are still null,
 * so a slot is filled by whichever of the two runs last.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

public class UISwimmingRankAwardItemCell : SuperListCell
{
    [UIChild("Text_award_pm")]
    private Text _rankText;
    [UIChild("Content")]
    private GameObject _root;

    /// <summary>
    /// Four fixed slots; reward items past the fourth are not shown.
    /// </summary>
    private UIItemHead[] _itemArr = new UIItemHead[4];
    private SwimmingRankAwardData _curData;

    void Awake()
    {
        this.InitAllChildren();
        for (int i = 0; i < _itemArr.Length; i++)
        {
            // Copies the loop variable so each callback fills its own slot.
            int index = i;
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefab.prefab", (go) =>
            {
                _itemArr[index] = go.AddComponent<UIItemHead>();
                go.SetActive(false);
                go.transform.SetParent(_root.transform, false);
                go.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
                if (_curData != null && index < _curData._itemdataList.Count)
                {
                    go.SetActive(true);
                    _itemArr[index].SetItemInfo(_curData._itemdataList[index], true, true);
                }
            });
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override bool SetData(object _data)
    {
        SwimmingRankAwardData data = _data as SwimmingRankAwardData;
        // The last bracket uses the UI_pool_ranking1 text; every other bracket uses the numbered
        // rank text.
        if (!data.isLast)
        {
            _rankText.text = TextCsv.Load("UI_pvp_rule6", data.rankText);
        }
        else
        {
            _rankText.text = TextCsv.Load("UI_pool_ranking1", data.rankText);
        }
        _curData = data;
        for (int i = 0; i < _itemArr.Length; i++)
        {
            if (_itemArr[i] == null)
                continue;
            // Slots past the item count are hidden: with 2 items, slots 0 and 1 are shown and
            // slots 2 and 3 are hidden.
            if (i <= data._itemdataList.Count - 1)
            {
                _itemArr[i].gameObject.SetActive(true);
                _itemArr[i].SetItemInfo(data._itemdataList[i], true, true);
            }
            else
            {
                _itemArr[i].gameObject.SetActive(false);
            }
        }

        return base.SetData(_data);
    }
}
