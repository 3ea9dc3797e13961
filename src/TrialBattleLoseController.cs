/*
 * Reports a lost trial tower fight to the server and then shows the loss panel. The constructor
 * packs the chosen difficulty, each surviving enemy and each own hero as whole HP percentages into
 * one finish request, counting heroes reported at 0 percent, and sends it with FinishRet as the
 * reply handler. When the reply is not marked as success, FinishRet stores the new main trial data
 * and logs the fight. If any hero died, the trial lineup is fetched, dead heroes are cleared from
 * it and it is uploaded before OpenPanel runs; otherwise OpenPanel runs directly.
 */
using System.Collections.Generic;
using MsgPb;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using AssemblyCSharp;
using game.common;
using game.data;
using game.modules.battle;
using game.modules.phpcount;

public class TrialBattleLoseController
{
    /// <summary>
    /// Heroes whose reported HP percent is 0; decides whether the lineup must be rewritten.
    /// </summary>
    private int dieNum = 0;
    /// <summary>
    /// Snapshot of own heroes taken at construction and read again when the lineup reply arrives.
    /// </summary>
    private List<BaseRoleData> _heroDataList;
    private double _curHp;
    private double _totalHp;

    public TrialBattleLoseController(double curHp, double totalHp)
    {
        _curHp = curHp;
        _totalHp = totalHp;
        var ReqCliChgFinish = new ReqCliChgFinish();
        ReqCliChgFinish.diff = TrialManager.Instance.CurDifficultId;
        ReqCliChgFinish.sucess_client = false;
        var npcEnumerator = BattleRoleDataManager.Instance.EnemyRoleDataDic.GetEnumerator();
        while (npcEnumerator.MoveNext())
        {
            // Enemies at 0 HP or below are left out of the request.
            if (npcEnumerator.Current.Value.CurrentHp > 0)
            {
                CliNpc cliNpc = new CliNpc();
                cliNpc.npcid = npcEnumerator.Current.Value.ID;
                var tHp = (int) npcEnumerator.Current.Value.getTotalHp();
                var curHeroHp = npcEnumerator.Current.Value.CurrentHp;
                var fTemp = curHeroHp*100.0f/tHp;
                // Any HP between 0 and 1 percent rounds up to 1, so a living unit never reports 0;
                // anything else truncates. For example, 5 of 1000 HP gives 0.5 and then 1, and 999
                // of 1000 gives 99.9 and then 99.
                cliNpc.hp = (fTemp > 0 && fTemp < 1) ? (int) 1 : (int) fTemp;

                cliNpc.anger = npcEnumerator.Current.Value.CurrentAnger;
                ReqCliChgFinish.npcs.Add(cliNpc);
                SuperDebug.LogWarning("cliNpc.npcid:" + cliNpc.npcid + "  curHeroHp:" + curHeroHp + "  totalHp:" +
                                      totalHp
                                      + " cliNpc.hp:" + cliNpc.hp);
            }
        }

        _heroDataList = new List<BaseRoleData>(BattleRoleDataManager.Instance.MyRoleDataDic.Values);
        var heroEnumerator = BattleRoleDataManager.Instance.MyRoleDataDic.Values.GetEnumerator();

        while (heroEnumerator.MoveNext())
        {
            if (heroEnumerator.Current != null)
            {
                CliHero cliHero = new CliHero();
                cliHero.heroid = heroEnumerator.Current.ID;
                cliHero.anger = heroEnumerator.Current.CurrentAnger;
                var tHp = (int) heroEnumerator.Current.getTotalHp();
                var curHeroHp = heroEnumerator.Current.CurrentHp;
                var fTemp = curHeroHp*100.0f/tHp;
                
                // Same rounding as for enemies, so a hero counts as dead here only when its
                // percent truncates to 0.
                cliHero.hp_p = (fTemp > 0 && fTemp < 1) ? (int) 1 : (int) fTemp;
                SuperDebug.LogWarning("hero.heroid:" + cliHero.heroid + "  curHeroHp:" + curHeroHp + "  totalHp:" + totalHp
                                      + "  hero.hp_p:" + cliHero.hp_p);
                if (cliHero.hp_p == 0)
                {
                    dieNum++;
                }
                ReqCliChgFinish.heros.Add(cliHero);
            }
        }
        DOAService.Instance.CallRemote(Command.REQ_CLIM_CHAL_FINISH, ReqCliChgFinish,
        Command.RET_CLIM_CHAL_FINISH, FinishRet);
    }

    private void FinishRet(byte[] msg)
    {
        RetCliInfoChg RetCliInfoChg = ProtobufHelper.DeSerialize<RetCliInfoChg>(msg);
        if (!RetCliInfoChg.sucess)
        {
            TrialManager.Instance.CliMainData = RetCliInfoChg.maininfo;
            // The stage is reported as cur_id minus 1, the difficulty as one-based, and the points
            // as 0 for a loss.
            PhpCountManager.Instance.TowerFight(RetCliInfoChg.maininfo.cur_id - 1,
                TrialManager.Instance.CurDifficultId + 1, 0,
                RetCliInfoChg.maininfo.star, RetCliInfoChg.maininfo.score_day);

            // The loss panel opens through the lineup update when a hero died, and directly
            // otherwise.
            if (dieNum > 0)
            {
                //更新英雄阵容
                EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.TRIALBATTLE,
                    GetEmbattleList);
            }
            else
            {
                OpenPanel();
            }
        }
    }

    private void GetEmbattleList(List<formationitem> fs)
    {
        for (int i = 0; i < _heroDataList.Count; i++)
        {
            // Dead heroes are found by CurrentHp equal to 0, and their formation entry gets hero
            // id 0; the edited list is then uploaded with OpenPanel as the completion callback.
            if (_heroDataList[i].CurrentHp == 0)
            {
                var index = fs.FindIndex(x => x.heroid == _heroDataList[i].ID);
                fs[index].heroid = 0;
            }
        }
        EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, fs, OpenPanel);
    }

    private void OpenPanel()
    {
            var model = new BattleResultLoseModel();
            // The model carries the HP figures passed to the constructor, not values recomputed
            // here.
            model.CurNum = _curHp;
            model.TotalNum = _totalHp;
            // The round shown is the battle process controller's current CurBand.
            model.Round = BattleManager.Instance.battleProcessController.CurBand;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, model);
    }
}
