/*
 * Tab button with a lock image and a short unlock effect. Awake binds both children by name and
 * hides the effect, and PlayUnlockAction shows the effect for 0.3 seconds.
 */
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.game.common.ui;
using System.Collections;
using UnityEngine;

namespace game.modules.equip
{
    public class EquitCultivateTabButton : TabButton
    {
        [UIChildAttribute("Image_lock")]
        private GameObject m_imgLock = null;

        [UIChildAttribute("eff_ty_jiesuo")]
        private GameObject m_effectLock = null;

        public EquitCultivateTabButton()
        { }

        protected override void Awake()
        {
            base.Awake();
            // Binding runs after base.Awake, and the effect starts hidden so it appears only when
            // PlayUnlockAction is called.
            MonBehaviourExtension.InitAllChildren(this);
            this.m_effectLock.SetActive(false);
        }

        public void SetLock(bool isLock)
        {
            this.m_imgLock.SetActive(isLock);
        }

        public void PlayUnlockAction()
        {
            // The effect does not change the lock image, so callers hide that separately through
            // SetLock.
            this.m_effectLock.SetActive(true);
            // The coroutine runs on StartCoroutineManager, not on this component.
            StartCoroutineManager.Start(this.FinishAction());
        }

        private IEnumerator FinishAction()
        {
            yield return utils.Yielders.WaitForSeconds(0.3f);
            this.m_effectLock.SetActive(false);
        }
    }
}
