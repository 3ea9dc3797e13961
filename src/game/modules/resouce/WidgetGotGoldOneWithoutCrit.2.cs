/*
 * Popup showing one gold gain without a crit, with a VIP bonus and an optional extra amount. Show
 * fills the texts and activates the object. When the effect animation ends,
 * OnWidgetNeedCloseCallback fires so the owner can close it. OnSelfClicked raises the same
 * callback unless the effect is still playing.
 */
using UnityEngine;

namespace game.modules.resouce
{
    public class WidgetGotGoldOneWithoutCrit : MonoBehaviour
    {
        public delegate void DOnWidgetNeedCloseCallback();
        public event DOnWidgetNeedCloseCallback OnWidgetNeedCloseCallback;

        [UIChildAttribute("Text_gold_one_num")]
        private UnityEngine.UI.Text m_textGoldNum;

        [UIChildAttribute("Text_gold_one_vip_num")]
        private UnityEngine.UI.Text m_textVIPAdditionGoldNum;

        [UIChildAttribute("djcg")]
        private game.common.effect.UIEffectTrigger m_effectTrigger;

        [UIChildAttribute("Text_gold_one_extra_num")]
        private UnityEngine.UI.Text m_gold_one_bj_extra_num;

        [UIChildAttribute("comp_one2")]
        private GameObject _comp_bj2;

        private void Awake()
        {
            this.InitAllChildren();
            m_effectTrigger.OnAnimationPlayEnd += OnEffectEnd;
        }

        private void OnEffectEnd()
        {
            // The event is null when nothing has subscribed, so it is checked before invoking.
            if (OnWidgetNeedCloseCallback != null)
            {
                OnWidgetNeedCloseCallback();
            }
        }   
        /**
         * <Param>gotGoldNum : 获得金币个数
         * <Param>vipAdditionGoldNum : vip附加金币个数
         */
        public void Show(int gotGoldNum, int vipAdditionGoldNum, int gold_one_bj_extra_num = 0)
        {
            gameObject.SetActive(true);
            m_textGoldNum.text = "+" + gotGoldNum;
            // For example, 15 displays as "(VIP+15)".
            m_textVIPAdditionGoldNum.text = string.Format("(VIP+{0})", vipAdditionGoldNum);
            // A zero extra amount hides its group. Any other value shows it, so 30 displays as
            // "+30".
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
            // Clicks are ignored while the effect is still playing.
            if (m_effectTrigger.IsPlay) return;
            if (OnWidgetNeedCloseCallback != null)
            {
                OnWidgetNeedCloseCallback();
            }
        }
    }
}
