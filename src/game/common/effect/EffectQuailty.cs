/*
 * Switches its GameObject on or off once, in Awake, by comparing the global effect quality setting
 * with modelType. The object stays active only when the setting is at or above modelType, and
 * later changes to the setting are not re-applied.
 */
using UnityEngine;
using jalvonia.game.common.manager;
using game.modules.performance;
namespace game.common.effect
{
    public class EffectQuailty :MonoBehaviour
    {
        public DOAPerformance.EffectQualityType modelType = DOAPerformance.EffectQualityType.low;

        void Awake()
        {
            if (DOAPerformance.Instance.EffectQuality >= modelType)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        void OnEnable()
        {
        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

    }
}
