/*
 * Reports the result of a finished virtual battle to the server and, on success, shows the grade
 * panel. The constructor does all the work at once: it gathers each occupied battle slot's hero id
 * and dead flag, counts the player's surviving heroes, turns that count into a star rating from
 * the level's thresholds, and sends the finish request. The reply handler reads the alive count
 * and stars stored in fields, so both must be set before the request goes out.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.data;
using MsgPb;
using game.common;
using game.modules.battle;
using Assets.Scripts.game.modules.DailyActivity;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using AssemblyCSharp;

public class DailyVirtualWinController
{
    private int starNum;
    private int heroNum;
    public DailyVirtualWinController()
    {
        this.heroNum = 0;
        this.starNum = 0;
        // The static-data key is the current activity type's integer value plus one; the grade
        // view uses the same lookup to show the condition texts.
        DailyLevelListObj starObj = StaticData.GetData<DailyLevelListObj>((int)DailyActivityManager.Instance.CurDailyActivityType + 1);
        req_vr_finish req = new req_vr_finish();
        req.code = 0;

        // Six battle positions are probed; empty positions return null and are left out, so the
        // heros list can have fewer than six entries.
        for (int i = 0; i < 6; i++)
        {
            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
            if (battleRole != null)
            {
                BaseRoleData data = battleRole.DataRole;
                hero_status status = new hero_status();
                status.dead = data.hasNoHp ? 1 : 0;
                status.typid = data.ID;
                req.heros.Add(status);
            }
        }

        foreach (BaseRoleData role in BattleRoleDataManager.Instance.MyRoleDataDic.Values)
        {
            if (!role.hasNoHp)
            {
                heroNum++;
            }
        }
        // Each check overwrites the one before, so the last threshold reached wins. With
        // thresholds 1, 3, 5 and four survivors, the first two checks pass and starNum ends at 2;
        // below the first threshold it stays 0.
        if (heroNum >= starObj.star_condition_fact[0])
        {
            starNum = 1;
        }

        if (heroNum >= starObj.star_condition_fact[1])
        {
            starNum = 2;
        }

        if (heroNum >= starObj.star_condition_fact[2])
        {
            starNum = 3;
        }
        req.star = starNum;
        req.difficulty = DailyActivityManager.Instance.CurDiffcultId;
        DOAService.Instance.CallRemote<req_vr_finish>(Command.REQ_VR_FT_FINISH, req, Command.RET_VR_FT_FINISH, RetVRFTFinish);
    }

    private void RetVRFTFinish(byte[] obj)
    {
        ret_vr_finish ret = ProtobufHelper.DeSerialize<ret_vr_finish>(obj);
        // A nonzero retcode only logs, and no panel opens.
        if (ret.retcode == 0)
        {
            CommonActivityFinishModel model = new CommonActivityFinishModel();
            model.bandNum = BattleManager.Instance.battleProcessController.CurBand;
            model.aliveNum = heroNum;
            model.starNum = starNum;
            List<game.common.info.data.ItemData> list = new List<game.common.info.data.ItemData>();
            foreach (vr_award dataSource in ret.award)
            {
                game.common.info.data.ItemData item = new game.common.info.data.ItemData(dataSource.itemid, dataSource.num);
                list.Add(item);
            }
            model.items = list;
            // The star count is broadcast, with a difficulty refresh event, before the grade panel
            // opens.
            SimpleEvent se = new SimpleEvent("UpdateStar");
            se.data = new object[] { starNum };
            EventBus.Instance.Dispatch(se);
            EventBus.Instance.Dispatch("UpdateDifficultId");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.activityGrade, model);
        }
        else
        {
            SuperDebug.Log("虚拟之战结算报错了");
        }
    }
}
