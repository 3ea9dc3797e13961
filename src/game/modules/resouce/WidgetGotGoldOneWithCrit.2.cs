/*
 * Popup showing one gold gain with a crit multiplier, a VIP bonus and an optional extra amount.
 * Show fills the texts and activates the object. When the effect animation ends,
 * OnWidgetNeedCloseCallback fires so the owner can close it. OnSelfClicked raises the same
 * callback, but only when the effect is not playing.
 */
using UnityEngine;

namespace game.modules.resouce
{
    public class WidgetGotGoldOneWithCrit : MonoBehaviour
    {
        public delegate void DOnWidgetNeedCloseCallback();

        public event DOnWidgetNeedCloseCallback OnWidgetNeedCloseCallback;

        [UIChildAttribute("Text_gold_num")] private UnityEngine.UI.Text m_textCritMultiplying;

        [UIChildAttribute("Text_gold_one_bj_num")]
        private UnityEngine.UI.Text m_textGoldNum;

        [UIChildAttribute("Text_gold_one_bj_vip_num")]
        private UnityEngine.UI.Text m_textVIPAdditionGoldNum;

        [UIChildAttribute("effect_bj")] private game.common.effect.UIEffectTrigger m_effectTrigger;

        [UIChildAttribute("Text_gold_one_bj_extra_num")]
        private UnityEngine.UI.Text m_gold_one_bj_extra_num;

        [UIChildAttribute("comp_bj2")] private GameObject _comp_bj2;

        private void Awake()
        {
            this.InitAllChildren();
            // Subscribing in Awake ties the close callback to the end of the effect animation.
            m_effectTrigger.OnAnimationPlayEnd += OnEffectEnd;
        }

        private void OnEffectEnd()
        {
            // The event is null when nothing has subscribed, so invoking it without this check
            // would throw.
            if (OnWidgetNeedCloseCallback != null)
            {
                OnWidgetNeedCloseCallback();
            }
        }

        /**
         * <Param>critMultiplying : 暴击倍数
         * <Param>gotGoldNum : 获得金币个数
         * <Param>vipAdditionGoldNum : vip附加金币个数
         */
        public void Show(int critMultiplying, int gotGoldNum, int vipAdditionGoldNum, int gold_one_bj_extra_num = 0)
        {
            gameObject.SetActive(true);
            // Only this text is null-checked, so the widget still works without it. The other
            // fields must be bound.
            if (m_textCritMultiplying != null)
            {
                m_textCritMultiplying.text = critMultiplying.ToString();
            }
            m_textGoldNum.text = "+" + gotGoldNum;
            // For example, 20 displays as "(VIP+20)".
            m_textVIPAdditionGoldNum.text = string.Format("(VIP+{0})", vipAdditionGoldNum);
            // With the default of 0 the extra group is hidden. Any non-zero value shows it with a
            // plus prefix, so 50 displays as "+50".
            if (gold_one_bj_extra_num == 0)
                _comp_bj2.SetActive(false);
            else
            {
                _comp_bj2.SetActive(true);
                m_gold_one_bj_extra_num.text = "+" + gold_one_bj_extra_num;
            }
        }

        private void OnSelfClicked(GameObject obj)
        {
            // Clicks are ignored until the effect has finished playing.
            if (m_effectTrigger.IsPlay) return;
            if (OnWidgetNeedCloseCallback != null)
            {
                OnWidgetNeedCloseCallback();
            }
        }
    }
}
