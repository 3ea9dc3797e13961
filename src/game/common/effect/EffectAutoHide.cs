/*
 * Hides the effect's GameObject when an EFFECT_STOP event is dispatched on that same object, using
 * a listener registered in Awake.
 */
using UnityEngine;
using Assets.Scripts.lib.superFunction;

namespace game.common.effect
{
    /// <summary>
    /// 特效结束后自动隐藏，避免特效结束后卡顿
    /// </summary>
    public class EffectAutoHide : MonoBehaviour
    {
        void Awake()
        {
            this.InitAllChildren();
            SuperFunction.Instance.AddEventListener(this.gameObject, EffectEventConst.EFFECT_STOP, AutoHide);
        }

        private void AutoHide(SuperEvent se)
        {
            this.gameObject.SetActive(false);
        }
    }
}
