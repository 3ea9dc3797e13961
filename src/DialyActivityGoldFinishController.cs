/*
 * Rates a finished gold-island run by the share of enemy HP removed and reports it to the server.
 * Star thresholds come from the daily level config for the current activity type. They are checked
 * in rising order, so the highest threshold met decides the count. The local starNum is captured
 * by the reply lambda. That lambda broadcasts the stars, converts the awards, and opens the grade
 * panel with damage, damage percent, gold and items.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using MsgPb;
using UnityEngine;

public class DialyActivityGoldFinishController
{
    /// <summary>
    /// Enemy HP values are kept in fields so the reply lambda can rebuild the damage figures.
    /// </summary>
    private double _curEnemyHp;
    private double _totalEnemyHp;

    public DialyActivityGoldFinishController(double curHp, double totalHp)
    {
        DailyLevelListObj data =
            StaticData.GetData<DailyLevelListObj>((int) DailyActivityManager.Instance.CurDailyActivityType + 1);
        this._curEnemyHp = curHp;
        this._totalEnemyHp = totalHp;
        SuperDebug.Log(curHp + "   " + totalHp);
        var ret2 = new ReqGoldIslandEnd();
        ret2.success = true;
        int starNum = 0;
        // Fraction of enemy HP removed: total 2000 and remaining 500 give 0.75. A total of 0 gives
        // NaN, every comparison below is then false, and the star count stays 0.
        var num = (this._totalEnemyHp - this._curEnemyHp ) / this._totalEnemyHp * 1d;
        // Each later check overwrites the earlier one, so thresholds 0.2, 0.5, 0.8 and num 0.75
        // end at 2 stars.
        if (num >= data.star_condition_fact[0])
        {
            starNum = 1;
        }
        if (num >= data.star_condition_fact[1])
        {
            starNum = 2;
        }
        if (num >= data.star_condition_fact[2])
        {
            starNum = 3;
        }
        ret2.star = starNum;
        ret2.hurt_percent = (float)num;
        DOAService.Instance.CallRemote<ReqGoldIslandEnd>(Command.REQ_GOLD_ISLAND_END, ret2,
            Command.RET_GOLD_ISLAND_END, (byte[] msg) =>
            {
                // The star and difficulty events go out before the reply is deserialized.
                var se = new SimpleEvent("UpdateStar");
                se.data = new object[1];
                se.data[0] = starNum;
                EventBus.Instance.Dispatch(se);
                EventBus.Instance.Dispatch("UpdateDifficultId");
                var ret = ProtobufHelper.DeSerialize<RetGoldIslandEnd>(msg);
                var itemList = new List<ItemData>();
                for (int i = 0; i < ret.awards.item_awards.Count; i++)
                {
                    ItemData item = new ItemData(ret.awards.item_awards[i].item_id, ret.awards.item_awards[i].num);
                    itemList.Add(item);
                }
                var goldFinish = new CommonActivityFinishModel();
                goldFinish.starNum = starNum;
                // Damage is truncated to a whole number.
                goldFinish.harmNum = (int)(this._totalEnemyHp - this._curEnemyHp);
                // Rounded to three decimals and then scaled, so 1500/2000 becomes 75.
                float percent = (float) System.Math.Round((float)goldFinish.harmNum/this._totalEnemyHp,3)*100;
                // A zero total makes the ratio NaN, which is shown as "0".
                goldFinish.percentageHarm = !float.IsNaN(percent) ? percent.ToString() : "0";
                goldFinish.goldNum = ret.gold_num;
                goldFinish.items = itemList;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.activityGrade, goldFinish);
            });
    }
}
