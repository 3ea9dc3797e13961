/*
 * Confirmation dialog for recovering score lost in a tournament defeat. Open shows the values from
 * UITournamentPopUpModel. Confirm sends a recovery request, and the reply handler updates
 * TournamentManager's score, level and small level. On success it records the diamond spend,
 * closes the alert, then runs the model's callback. Close and cancel dismiss the alert without
 * sending anything.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.utils;
using game.common;
using game.modules.phpcount;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view
{
    public class UITournamentPopUpView : ViewBase
    {
        #region UI组件配置

        [UIChild("Text_1_num")]
        private Text Text_1_num;

        [UIChild("Text_cost_num")]
        private Text Text_cost_num;

        [UIChild("Text_2")]
        private Text Text_2;

        [UIChild("Text_2_num")]
        private Text Text_2_num;

        [UIChild("Btn_close")]
        private GameObject Btn_close;

        [UIChild("btn_qd")]
        private GameObject btn_qd;

        [UIChild("btn_qx")]
        private GameObject btn_qx;

        #endregion UI组件配置

        private UITournamentPopUpModel _pm;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(Btn_close).onClick = this.CloseHandler;
            UIEventListener.Get(btn_qx).onClick = this.CloseHandler;
            UIEventListener.Get(btn_qd).onClick = this.ConfirmHandler;
        }

        private void ConfirmHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The request carries no fields; RecoverScore handles the RET_ROOMFAILRECOVERSCORE
            // reply.
            DOAService.Instance.CallRemote<MsgPb.RqRoomFailRecoverScore>(Command.REQ_ROOMFAILRECOVERSCORE, new MsgPb.RqRoomFailRecoverScore(), Command.RET_ROOMFAILRECOVERSCORE,RecoverScore);
        }

        private void RecoverScore(byte[] msg)
        {
            MsgPb.RetRoomFailRecoverScore ret = ProtobufHelper.DeSerialize<MsgPb.RetRoomFailRecoverScore>(msg);
            // Only retcode 0 changes state; any other code just logs an error and leaves the
            // dialog open.
            if (ret.retcode == 0)
            {
                TournamentManager.Instance.TournamentInfo.score = ret.score;
                TournamentManager.Instance.TournamentInfo.level = ret.level;
                TournamentManager.Instance.TournamentInfo.smallLevel = ret.smallLevel;
                // Records the diamond spend as _pm.Cost under category 57.
                PhpCountManager.Instance.DiamondCost(57, _pm.Cost);
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentRecoverScore);
                // Runs after the alert is closed and is called without a null check, so the opener
                // must set CallBack.
                _pm.CallBack();
            }
            else
            {
                SuperDebug.LogError("恢复积分 RecoverScore 没有回来");
            }
        }

        private void CloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentRecoverScore);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            _pm = model as UITournamentPopUpModel;
            Text_1_num.text = (_pm.ChgScore).ToString();
            Text_cost_num.text = _pm.Cost.ToString();
            // Percentage is passed as a format argument to the localized text.
            Text_2.text = TextCsv.Load("Localize_Text_Manual_Replace_1", _pm.Percentage);
            Text_2_num.text = _pm.recover.ToString();
        }
    }
}
