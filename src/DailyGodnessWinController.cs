/*
 * Rates a goddess fight that has just ended and reports it to the server. The constructor looks up
 * the daily level config for the current activity type. It turns the player's remaining HP
 * fraction into a 0–3 star count against that config's three thresholds, then sends the fight-end
 * request. When the reply arrives, RetBeautyFightEnd turns the awarded items into a finish model,
 * broadcasts the star count and a difficulty refresh on the event bus, and opens the grade panel.
 * The star count lives in a field because the reply handler runs later and needs it.
 */
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.modules.battle;
using game.modules.fashion;
using MsgPb;
using UnityEngine;

public class DailyGodnessWinController
{
    /// <summary>
    /// Set in the constructor and read in RetBeautyFightEnd; stays 0 when the HP fraction is below
    /// every threshold.
    /// </summary>
    private int starNum;

    public DailyGodnessWinController()
    {
        // Config ids are the activity type's integer value plus one.
        DailyLevelListObj data =
            StaticData.GetData<DailyLevelListObj>((int) DailyActivityManager.Instance.CurDailyActivityType + 1);

        var ret = new ReqBeautyFightEnd();
        ret.success = true;
        // Integer percent, truncated: 457 of 1000 HP sends 45.
        ret.left_hp_percent = (int) ((float)BattleManager.Instance.battleView.CurrentMyHp/(float)BattleManager.Instance.battleView.User1TotalHp *100f);
        // Rounded to three decimals before comparing, e.g. 457/1000 gives 0.457.
        var hp = (float) System.Math.Round((float)BattleManager.Instance.battleView.CurrentMyHp/BattleManager.Instance.battleView.User1TotalHp,3);
        // Checked from the highest threshold down, so the first match wins: with thresholds 0.2,
        // 0.5, 0.8 and hp 0.457, the third check matches and the rating is 1 star.
        if (hp >= data.star_condition_fact[2])
        {
            ret.star = 3;
            starNum = 3;
        }
        else if (hp >= data.star_condition_fact[1])
        {
            ret.star = 2;
            starNum = 2;
        }
        else if (hp >= data.star_condition_fact[0])
        {
            ret.star = 1;
            starNum = 1;
        }
        DOAService.Instance.CallRemote<ReqBeautyFightEnd>(Command.REQ_BEAUTY_FIGHT_END, ret,
            Command.RET_BEAUTY_FIGHT_END, RetBeautyFightEnd);
    }

    private void RetBeautyFightEnd(byte[] obj)
    {
        var ret = ProtobufHelper.DeSerialize<RetBeautyFightEnd>(obj);
        var model = new CommonActivityFinishModel();
        model.bandNum = BattleManager.Instance.battleProcessController.CurBand;
        // Recomputed from the battle view when the reply arrives, with the same formula as the
        // star check.
        model.blood = (float) System.Math.Round((float)BattleManager.Instance.battleView.CurrentMyHp/BattleManager.Instance.battleView.User1TotalHp,3);
        var itemDataList = new List<ItemData>();
        foreach (var item in ret.award.item_awards)
        {
            ItemData itemData = new ItemData(item.item_id, item.num);
            itemDataList.Add(itemData);
        }
        model.items = itemDataList;
        model.starNum = starNum;
        // Listeners receive the star count as the event's only data element.
        var se = new SimpleEvent("UpdateStar");
        se.data = new object[1];
        se.data[0] = starNum;
        EventBus.Instance.Dispatch(se);
        EventBus.Instance.Dispatch("UpdateDifficultId");
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.activityGrade, model);
    }
}
