/*
 * Shows the challenge-letter opening animation with a title. After layer 0 plays once, it
 * dispatches ChallengeLetterStartAnimEnd and then closes the GetChallengeLetter alert.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Assets.Scripts.lib.eventBus;

namespace game.modules.campaign.challengeletter
{
    public class UIChallengeLetterGet : ViewBase
    {
        [UIChildAttribute("Text_title_name")]
        private Text m_Title;

        private Animator m_Anim;

        #region ViewBase
        private void Awake()
        {
            this.InitAllChildren();
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            // Open requires a UIChallengeLetterStartModel. With any other model the cast gives
            // null and this line throws.
            m_Title.text = (model as UIChallengeLetterStartModel).Title;
            m_Anim = gameObject.GetComponent<Animator>();

            StartCoroutineManager.Start(DisplayCoroutine());

            base.Open(model);
        }
        #endregion

        #region 动画
        private IEnumerator DisplayCoroutine()
        {
            while (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
            {
                yield return null;
            }
            EventBus.Instance.Dispatch(CampaignEevnt.ChallengeLetterStartAnimEnd);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.GetChallengeLetter);
        }
        #endregion
    }
}
