/*
 * Reports the end of an experience-activity battle to the server and, once the reply arrives,
 * shows the grade panel. The constructor does all the work. It stores the enemy's current and
 * total HP, sends the share of HP removed as a whole percentage, and registers a reply callback.
 * That callback broadcasts the server's star count and signals that the difficulty can advance. It
 * then recomputes the stars against the level's three thresholds and opens the panel with stars,
 * damage, damage percentage and reward items.
 */
using System;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.info.data;

public class DialyActivityExpFinishController
{
    /// <summary>
    /// 当前敌人血量
    /// </summary>
    private double _curEnemyHp;

    /// <summary>
    /// 敌人总血量
    /// </summary>
    private double _totalEnemyHp;

    public DialyActivityExpFinishController(double curHp, double totalHp)
    {
        _curEnemyHp = curHp;
        _totalEnemyHp = totalHp;
        // The level config ID is the current activity type plus one; it is read here and used
        // later inside the reply callback.
        var dailyLevelListObj = StaticData.GetData<DailyLevelListObj>((int) DailyActivityManager.Instance.CurDailyActivityType + 1);
        var reqExpActResult = new MsgPb.ReqExpActResult();
        reqExpActResult.actid = DailyActivityManager.Instance.CurDiffcultId;
        // Sends the percentage of total HP removed, truncated to an int: a total of 1000 with 250
        // left gives 75.
        reqExpActResult.hp_left = (int)((_totalEnemyHp-_curEnemyHp)/_totalEnemyHp*100);
        DOAService.Instance.CallRemote(Command.REQ_EXP_ACT_FINISH, reqExpActResult, Command.RET_EXP_ACT_FINISH,
            (msg) =>
            {
                var retExpActResult = ProtobufHelper.DeSerialize<MsgPb.RetExpActResult>(msg);
                //更新星数需要条件下一个
                var simpleEvent = new SimpleEvent("UpdateStar");
                simpleEvent.data = new object[] {retExpActResult.star};
                // UpdateStar goes out with the server's star count, before the local recomputation
                // below changes it.
                EventBus.Instance.Dispatch(simpleEvent);

                //协议返回后才算打过了
                EventBus.Instance.Dispatch("UpdateDifficultId");

                //打开结算UI
                var model = new CommonActivityFinishModel();
                var cur_persent = (float) Math.Round((_totalEnemyHp - _curEnemyHp) / _totalEnemyHp, 3);
                // Each threshold reached overwrites the count, so the highest one wins. With
                // thresholds 0.5, 0.7 and 0.9, a value of 0.75 gives 2 stars. Below the first
                // threshold, the server's value stays.
                if (cur_persent >= dailyLevelListObj.star_condition_fact[0])
                {
                    retExpActResult.star = 1;
                }
                if (cur_persent >= dailyLevelListObj.star_condition_fact[1])
                {
                    retExpActResult.star = 2;
                }
                if (cur_persent >= dailyLevelListObj.star_condition_fact[2])
                {
                    retExpActResult.star = 3;
                }

                model.starNum = retExpActResult.star;
                model.harmNum = (int)(_totalEnemyHp - curHp);
                var tempData = (float)Math.Round((model.harmNum*100f)/_totalEnemyHp, 3);
                // With a total of 0 and no damage the division gives NaN, which is shown as "0".
                model.percentageHarm = !float.IsNaN(tempData)?tempData.ToString():"0";
                var items = new System.Collections.Generic.List<ItemData>();
                for (var i = 0; i < retExpActResult.award.Count; i++)
                {
                    var item = new ItemData(retExpActResult.award[i].itemid, retExpActResult.award[i].itemnum);
                    items.Add(item);
                }
                model.items = items;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.activityGrade, model);
            });
    }
}
