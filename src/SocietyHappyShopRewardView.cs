/*
 * Popup describing one reward tier of the guild shop activity. Open reads the tier index from the
 * panel model's Obj as an int, and InitInfo looks the tier up through GuildHappyShopProxy. It then
 * fills the threshold texts and up to as many reward slots as the list binds.
 */
using System;
using MsgPb;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using UnityEngine.UI;
using System.Collections.Generic;
using game.common.ui.events;
using game.common.info.data;
using game.modules.Shop;
using game.common.ui;
using game.common;

public class SocietyHappyShopRewardView : ViewBase
{

    [UIChild("btn_close")]
    public Button _close_btn;

    [UIChild("Text_goods_name")]
    public Text _text_goods_name;
    /// <summary>
    /// 文本积分排行
    /// </summary>
    [UIChild("Text_Score1")]
    public Text _score_text1;

    [UIChild("Text_hint1")]
    public Text _score_text2;

    [UIList("Panel_shop_goods_0", 1, 2)]
    public List<UIItem> _rewarditem;
    private void Awake()
    {
        this.InitAllChildren();
        _init();
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        // Obj must be a boxed int tier index, as the main view passes it.
        int index = (int)model.Obj;
        InitInfo(index);
    }

    public void OnClickClose()
    {
        Back();
    }

    public void InitInfo(int index)
    {
        // The tier is dereferenced without a null check, so the index must exist in the current
        // cached data.
        AwardUnit info = GuildHappyShopProxy.Instance.FindAwradInfoByIndex(index);

        int integral = info.right;
        string status = string.Empty;
        status = integral.ToString();
        _score_text1.text = TextExtension.Loc(TextConst.happy_shop_reward_score1, status);
        // 积分记录
        _score_text2.text = TextExtension.Loc(TextConst.happy_shop_reward_score2, integral);
        //物品奖励
        for (int i = 0; i < _rewarditem.Count; i++)
        {
            // Slots beyond the tier's item count are hidden.
            if (i < info.items.Count)
            {
                var itemid = info.items[i].item_id;
                var itemnum = info.items[i].item_num;
                ItemObj obj = StaticData.GetData<ItemObj>(itemid);
                string name = TextCsv.Load(obj.item_name) + "X" + itemnum.ToString();
                // The single name text is rewritten for each item, so it ends up showing the last
                // shown item.
                _text_goods_name.text = UICommonString.GetTextWithQualityColor((ItemQualityType)obj.item_frame, name);
                // Built with count 0, so the slot shows the item itself rather than the granted
                // amount.
                ItemData item = new ItemData(obj.ID, 0);
                _rewarditem[i].SetItemInfo(item);
                _rewarditem[i].gameObject.SetActive(true);
            }
            else
            {
                _rewarditem[i].gameObject.SetActive(false);
            }
        }

    }

    public void _init()
    {
        _close_btn.onClick.AddListener(OnClickClose);
    }
}
