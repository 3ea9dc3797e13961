/*
 * Shows a single buy with no crit. Show writes the gold, VIP and optional extra amounts and
 * activates the widget. OnWidgetClicked raises OnWidgetNeedCloseCallback once the effect trigger
 * has stopped playing, and AddGoldView answers by hiding the widget and re-enabling its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using game.common.effect;

namespace game.modules.resouce
{
	public class WidgetGotGoldOneWithoutCrit : MonoBehaviour
	{
		[UIChildAttribute("Text_num_bj2_without")]
		private Text m_textGold;
		
		[UIChildAttribute("Text_num_m_bj_vip")]
		private Text m_textVIPAdditionGoldNum;
		
		[UIChildAttribute("R_UIAnimationPlayer_4.1")]
		private UIEffectTrigger m_effectTrigger;
		
		[UIChildAttribute("denghuo")]
		private UIEffect m_uiLightingEffect;
		
		[UIChildAttribute("Text_num_m_bj1")]
		private Text m_gold_one_bj_extra_num;
		
		[UIChildAttribute("comp_bj2_1")]
		private GameObject m_gold_one_bj_extra;
		
		public event DOnWidgetNeedCloseCallback OnWidgetNeedCloseCallback;
		
		public WidgetGotGoldOneWithoutCrit()
		{ Init(); }
		
		private void Awake()
		{
			this.InitAllChildren();
		}
		
		public void Show(int jiangli_gold, int vipAdditionGoldNum, int gold_one_bj_extra_num = 0)
		{
			// If the extra-amount Text was not found, Show returns before writing any text or
			// activating the widget, so nothing appears.
			if (m_gold_one_bj_extra_num == null) 
            {
				return;
			}
			
			
			// The extra row is shown only for a non-zero amount; zero hides it without touching
			// its text.
			if (gold_one_bj_extra_num == 0)
			{
				m_gold_one_bj_extra.SetActive(false);
			}
			else
			{
				m_gold_one_bj_extra.SetActive(true);
				m_gold_one_bj_extra_num.text = "+" + gold_one_bj_extra_num;
			}

            if(m_textGold != null)
            m_textGold.text = "+" + jiangli_gold;
			m_textVIPAdditionGoldNum.text = string.Format("(VIP+{0})", vipAdditionGoldNum);

			this.gameObject.SetActive(true);
		}
		
		private void OnWidgetClicked(GameObject go)
		{
			if (m_effectTrigger.IsPlay)
			{
				return;
			}
			
			if (OnWidgetNeedCloseCallback != null)
			{
				OnWidgetNeedCloseCallback();
			}
		}
		
		private void Init()
		{ }

		public delegate void DOnWidgetNeedCloseCallback();
	}
}
