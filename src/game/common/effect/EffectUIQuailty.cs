/*
 * Shows or hides the child named High_Quailty_Root each time the object is enabled, keeping it
 * visible only when the global effect quality is at or above modelType. The child is looked up
 * once in Awake, which runs before the first OnEnable.
 */
using UnityEngine;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.publicTools;

namespace game.common.effect
{
    public class EffectUIQuailty : MonoBehaviour
    {
        private GameObject _effectItem;
        public game.modules.performance.DOAPerformance.EffectQualityType modelType = game.modules.performance.DOAPerformance.EffectQualityType.low;

        void Awake()
        {
            _effectItem = PublicTools.FindChild(gameObject, "High_Quailty_Root");
        }
        void OnEnable()
        {
            if (game.modules.performance.DOAPerformance.Instance.EffectQuality < modelType)
            {
                _effectItem.SetActive(false);
            }
            else
            {
                _effectItem.SetActive(true);
            }
        }

    }
}
