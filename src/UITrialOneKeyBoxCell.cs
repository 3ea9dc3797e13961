/*
 * A list cell for one cached trial box entry. SetData takes an ItemStruct and shows its item_id
 * with a text suffix as the level. It also shows the entry's num against TrialManager's
 * BoxOpenNum.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UITrialOneKeyBoxCell : SuperListCell
{
    [UIChild("Text_buy_counts")]
    Text _buyNumText;
    [UIChild("Text_cs_num")]
    Text _levelText;
    ItemStruct boxInfo;
    void Awake()
    {
        this.InitAllChildren();
    }
    public override bool SetData(object _data)
    {
        boxInfo = _data as ItemStruct;
        _levelText.text = boxInfo.item_id + TextCsv.Load("UI_tower_rule_explain20");
        _buyNumText.text = TextCsv.Load("UI_tower_rule_explain18", boxInfo.num, TrialManager.Instance.BoxOpenNum);

        return base.SetData(_data);
    }
}
