/*
 * One-shot upgrade effect. It can show or hide its text child, and 0.8 seconds after ShowEffect it
 * destroys its own GameObject through the shared coroutine runner.
 */
using System;
using System.Collections;
using UnityEngine;

namespace game.modules.equip
{
    public class EquipUpgradeEffect : MonoBehaviour
    {
        [UIChildAttribute("eff_level_01 (1)")]
        private GameObject m_showText;

        public EquipUpgradeEffect()
        { }

        public void ShowEffect(bool showText)
        {
            // m_showText is bound in Awake, so this only works after the object has awoken.
            m_showText.SetActive(showText);
            Assets.Scripts.game.common.ui.StartCoroutineManager.Start(RemoveEffect());
        }

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }

        private IEnumerator RemoveEffect()
        {
            yield return utils.Yielders.WaitForSeconds(0.8f);
            // Destroys the whole effect GameObject, not just this component.
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
}
