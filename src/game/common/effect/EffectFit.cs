/*
 * In Start, multiplies each axis of the local scale by ScreenFit's effect factor, which keeps
 * prefab proportions. Each further call to the public Start scales the effect again.
 */
using UnityEngine;
using game.common;
using lib.fit;

namespace game.common.effect
{
    public class EffectFit : MonoBehaviour
    {
        void Awake()
        {
            this.InitAllChildren();

        }

        public void Start()
        {
            var effectFitScale = ScreenFit.Instance.GetEffectFitScale();
            transform.localScale = new Vector3(transform.localScale.x * effectFitScale, transform.localScale.y * effectFitScale, transform.localScale.z * effectFitScale);
        }
    }
}
