/*
 * Reports a lost godness battle and then shows the defeat panel. Constructing the component sends
 * the fight-end request with success set to false. The reply handler dispatches ClearCdTime, then
 * opens the lose panel with figures taken from the running battle.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using game.common;
using game.common.info;
using game.common.info.data;
using MsgPb;
using game.modules;
using UnityEngine;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using game.modules.battle;

namespace game.modules.dailyactivity.godness
{
    /// <summary>
    /// 女神试炼战斗失败
    /// </summary>
    public class DailyGodnessLoseController : MonoBehaviour
    {
        public DailyGodnessLoseController()
        {
            ReqBeautyFightEnd reqBeautyFightEnd = new ReqBeautyFightEnd();
            reqBeautyFightEnd.success = false;
            DOAService.Instance.CallRemote<ReqBeautyFightEnd>(Command.REQ_BEAUTY_FIGHT_END,reqBeautyFightEnd,Command.RET_BEAUTY_FIGHT_END,RetBeautyFightEnd);
        }

        /// <summary>
        /// The enemy's current HP, the total HP and the current band are read from BattleManager's
        /// battle view and process controller, so both must still exist when the reply arrives.
        /// </summary>
        private void RetBeautyFightEnd(byte[] msg)
        {
            EventBus.Instance.Dispatch("ClearCdTime");

            BattleResultLoseModel model = new BattleResultLoseModel();
            model.CurNum = game.modules.battle.BattleManager.Instance.battleView.CurrentEnemyHp;
            model.TotalNum = game.modules.battle.BattleManager.Instance.battleView.User2TotalHp;
            model.Round = BattleManager.Instance.battleProcessController.CurBand;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, model);
        }
    }
}
