/*
 * Shows the one-time prompt chosen by JoinFansManager, either a join-fan-group or a rate-the-app
 * message, and runs the caller's callback when the flow ends. Open copies the view type and
 * callback from the model and fills three labels from the matching TextCsv keys. The go button
 * reports the choice to the server, sets the local flag in UserInfo and opens an external URL.
 * When the app later resumes, OnApplicationPause starts CallbackAfterURL, which closes the prompt
 * and invokes the callback. The close button closes and invokes the callback without the URL step.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using UnityEngine;
using System.Collections;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using MsgPb;
using System;
using game.common.config;
using jalvonia.game.common.network;
using game.common;

namespace game.modules.fans
{
    public class JoinFansView : ViewBase
    {
        #region 私有变量

        [UIChild("Btn_close")]
        private GameObject btn_close;

        [UIChild("btn_qw")]
        private GameObject btn_qw;

        [UIChild("Text_title")]
        private UnityEngine.UI.Text txt_title;

        [UIChild("text_content")]
        private UnityEngine.UI.Text txt_content;

        [UIChild("text_content2")]
        private UnityEngine.UI.Text txt_content2;

        /// <summary>
        /// Set from the model on every Open; invoked once the prompt closes, either by the close
        /// button or after returning from the URL.
        /// </summary>
        private System.Action closeCallback = null;
        /// <summary>
        /// Marks that the app was left through the go button, so only that resume triggers the
        /// close-and-callback path.
        /// </summary>
        private bool hasURLClicked = false;
        private ViewType viewType;

        #endregion
        #region 生命周期方法

        public void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(btn_close).onClick = OnBtnCloseClick;
            UIEventListener.Get(btn_qw).onClick = OnBtnGoToClick;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            JoinFansViewModel fansModel = model as JoinFansViewModel;
            closeCallback = fansModel.closeCallback;
            viewType = fansModel.viewType;
            // Reset on each Open so a resume left over from an earlier showing does not close this
            // one.
            hasURLClicked = false;

            switch (viewType)
            {
                case ViewType.JoinFans:
                    txt_title.text = TextCsv.Load("Fans_Team_01");
                    txt_content.text = TextCsv.Load("Fans_Team_02");
                    txt_content2.text = TextCsv.Load("Fans_Team_03");
                    break;
                case ViewType.ShopScore:
                    txt_title.text = TextCsv.Load("Evaluate_01");
                    txt_content.text = TextCsv.Load("Evaluate_02");
                    txt_content2.text = TextCsv.Load("Evaluate_03");
                    break;
            }
        }

        #endregion
        #region 事件委托

        private void OnBtnCloseClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.JoinFansView);
            if (closeCallback != null) closeCallback();
        }

        private void OnBtnGoToClick(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            hasURLClicked = true;
            switch (viewType)
            {
                case ViewType.JoinFans:
                    OpenJoinFansURL();
                    break;
                case ViewType.ShopScore:
                    OpenShopScoreURL();
                    break;
            }
        }

        private void OpenJoinFansURL()
        {
            ReqOnlyOneReward msg = new ReqOnlyOneReward();
            // Index 1 matches the join-fans slot of only_one_reward that SetJoinedFansState
            // writes; the empty handler ignores the reply.
            msg.index = 1;

            DOAService.Instance.CallRemote(Command.REQ_ONLY_ONE_REWARD,
                                                             msg,
                                                             Command.RET_ONLY_ONE_REWARD,
                                                             msgObj => { });
            // The local flag is set immediately rather than from the reply, so
            // OpenJoinFansOrShopScoreView skips this prompt from now on.
            JoinFansManager.SetJoinedFansState(true);
            Application.OpenURL(ConfigurationData.Instance.fansUrl);
        }

        private void OpenShopScoreURL()
        {
            ReqOnlyOneReward msg = new ReqOnlyOneReward();
            // Index 0 is the rating slot, matching SetShopScoreState.
            msg.index = 0;

            DOAService.Instance.CallRemote(Command.REQ_ONLY_ONE_REWARD,
                                                             msg,
                                                             Command.RET_ONLY_ONE_REWARD,
                                                             msgObj => { });

            JoinFansManager.SetShopScoreState(true);
            Application.OpenURL(ConfigurationData.Instance.androidRateUrl);
        }

        #endregion
        #region 私有方法

        private IEnumerator CallbackAfterURL()
        {
            // Yields one frame at a time while timeScale is 0, so the close and callback run only
            // once game time runs again.
            while (Time.timeScale == 0)
            {
                yield return null;
            }

            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.JoinFansView);
            if (closeCallback != null) closeCallback();
        }
        #endregion
        #region 游戏内生命周期的方法
        void OnApplicationPause(bool pause)
        {
            // Acts on resume (pause false) only after the go button; the flag is cleared first so
            // a later resume does not start a second coroutine.
            if (!pause && hasURLClicked)
            {
                hasURLClicked = false;
                StartCoroutine(CallbackAfterURL());
            }
        }
        #endregion
    }
}
