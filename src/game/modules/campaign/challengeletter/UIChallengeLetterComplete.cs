/*
 * Plays the challenge-letter completion effect. Its parts stay hidden until 0.2 seconds after
 * Open, then appear with the animator enabled. Once layer 0 has played through once, the coroutine
 * closes the CompleteChallengeLetter alert and dispatches ChallengeLetterEndAnimEnd. Close hides
 * the parts and turns the animator off again, so the next Open also starts hidden.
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
using utils;

namespace game.modules.campaign.challengeletter
{
    public class UIChallengeLetterComplete : ViewBase
    {
        private Animator m_Anim;
        [UIChildAttribute("guangzhu")]
        private GameObject m_Guangzhu;
        [UIChildAttribute("beijing01")]
        private GameObject m_Beijing01;
        [UIChildAttribute("wenli")]
        private GameObject m_wenli;
        [UIChildAttribute("Image_complete_name")]
        private GameObject m_Text;

        #region ViewBase
        private void Awake()
        {
            this.InitAllChildren();
            m_Anim = gameObject.GetComponent<Animator>();

            // Hidden with the animator off from creation, so nothing shows or plays before the
            // delay in Open.
            SetComponentsState(false);
        }

        public override void Open(PanelModelBase model)
        {
            // The coroutine starts before base.Open and continues over later frames.
            StartCoroutineManager.Start(DisplayCoroutine());
            base.Open(model);
        }

        public override void Close()
        {
            SetComponentsState(false);
            base.Close();
        }
        #endregion

        #region 显示与刷新
        private void SetComponentsState(bool isActive)
        {
            m_Guangzhu.SetActive(isActive);
            m_Beijing01.SetActive(isActive);
            m_wenli.SetActive(isActive);
            m_Text.SetActive(isActive);
            m_Anim.enabled = isActive;
        }
        #endregion

        #region 动画
        private IEnumerator DisplayCoroutine()
        {
            yield return Yielders.WaitForSeconds(0.2f);
            SetComponentsState(true);

            // A normalizedTime of 1 means the current state has played once. The alert closes and
            // the event is dispatched only after that.
            while (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
            {
                yield return null;
            }
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.CompleteChallengeLetter);
            EventBus.Instance.Dispatch(CampaignEevnt.ChallengeLetterEndAnimEnd);
        }
        #endregion
    }
}
