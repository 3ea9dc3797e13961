/*
 * Reports a won trial tower fight and then opens the trial victory panel with stars and points.
 * The constructor sends a finish request marked as a client win, with the difficulty and each own
 * hero's HP percent, counting heroes reported at 0 percent; FinishRet handles the reply. Only a
 * reply marked success stores the new main trial data. When any hero died, lineup cleanup for dead
 * heroes runs first, and OpenPanel is reached either way.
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
using game.modules.phpcount;

public class TrialBattleWinController
{
    /// <summary>
    /// Number of heroes reported at 0 percent; drives both the lineup cleanup and the star count.
    /// </summary>
    private int dieNum = 0;
    /// <summary>
    /// Kept because OpenPanel may run later, after the lineup round trip, and still needs the
    /// reply.
    /// </summary>
    private RetCliInfoChg retCliInfoChg;
    private List<BaseRoleData> _heroDataList;
    public TrialBattleWinController()
    {

        var ReqCliChgFinish = new ReqCliChgFinish();
        ReqCliChgFinish.diff = TrialManager.Instance.CurDifficultId;
        ReqCliChgFinish.sucess_client = true;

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
                // Same rounding as in the loss report: anything between 0 and 1 percent becomes 1,
                // and the rest truncates.
                cliHero.hp_p = (fTemp > 0 && fTemp < 1) ? (int) 1 : (int) fTemp;
                SuperDebug.LogWarning("hero.heroid:" + cliHero.heroid + "  curHeroHp:" + curHeroHp + "  totalHp:" + tHp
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
        retCliInfoChg = ProtobufHelper.DeSerialize<RetCliInfoChg>(msg);
        if (retCliInfoChg.sucess)
        {
            TrialManager.Instance.CliMainData = retCliInfoChg.maininfo;
            //更新英雄阵容
            if (dieNum > 0)
            {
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
            if (_heroDataList[i].CurrentHp == 0)
            {
                // Each hero at 0 HP has its matching formation entry's hero id set to 0 before the
                // upload.
                var nowF = fs.Find(x => x.heroid == _heroDataList[i].ID);
                nowF.heroid = 0;
            }
        }
        EmbattleDataManager.Instance.UpdateEmbattleData(EmbattleType.TRIALBATTLE, fs, OpenPanel);
    }

    private void OpenPanel()
    {
        var model = new TrialWinModel();
        model.baseIntegral = retCliInfoChg.pt_add;
        // Stars come from deaths: 0 dead gives 3, 1 gives 2, and 2 or more give 1.
        if (dieNum == 0)
        {
            model.starNum = 3;
        }
        else if (dieNum == 1)
        {
            model.starNum = 2;
        }
        else
        {
            model.starNum = 1;
        }
        var towerObj = StaticData.GetData<TowerObj>(retCliInfoChg.maininfo.cur_id-1);
        int curDifficulty = TrialManager.Instance.CurDifficultId+1;
        // The cast applies to the rate before multiplying, so a rate of 2.5 with 3 stars gives 2
        // times 3, which is 6 points.
        int addIntegral = (int)towerObj.diff_star_rate[TrialManager.Instance.CurDifficultId] * model.starNum;
        PhpCountManager.Instance.TowerFight(retCliInfoChg.maininfo.cur_id - 1, curDifficulty, addIntegral,
            retCliInfoChg.maininfo.star, retCliInfoChg.maininfo.score_day);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TrialBattleView, model);
    }
}
