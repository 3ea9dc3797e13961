/*
 * Shows the result of a multi-buy. Show fills the crit count, base gold and VIP texts, shows the
 * extra-gold row only for a non-zero fourth argument, and activates the widget.
 * OnWidgetCloseCallback is raised when the effect trigger finishes its animation. OnWidgetClicked
 * also raises it, but only while that effect is not playing. AddGoldView answers the event by
 * hiding the widget and re-enabling its buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.effect;

namespace game.modules.resouce
{
	/// <summary>
	/// 点金10次成功的界面
	/// </summary>
	public class WidgetAddGoldTenSuccess : MonoBehaviour
	{
		[UIChildAttribute("Text_gold_ten_bj")]
		private Text m_textCritNum;
		
		[UIChildAttribute("Text_gold_ten_num")]
		private Text m_textGoldNum;
		
		[UIChildAttribute("Text_gold_ten_vip_num")]
		private Text m_textVIPAdditionGoldNum;
		
		[UIChildAttribute("Text_gold_ten_extra_num")]
		private Text m_gold_one_bj_extra_num;
		
		[UIChildAttribute("comp_ten2")]
		private GameObject _comp_bj2;

		[UIChildAttribute("djcg")]
		private UIEffectTrigger m_effectTrigger;

		public event DOnWidgetCloseCallback OnWidgetCloseCallback;
		
		public WidgetAddGoldTenSuccess()
		{
		}
		
		private void Awake()
		{
			this.InitAllChildren();
			// Subscribed once in Awake, so every finished play of the effect raises the close
			// event.
			m_effectTrigger.OnAnimationPlayEnd += OnEffectEnd;
		}
		
		private void OnEffectEnd()
		{
			if (OnWidgetCloseCallback != null)
			{
				OnWidgetCloseCallback();
			}
		}
		
		private void OnWidgetClicked(GameObject obj)
		{
			if (m_effectTrigger.IsPlay)
			{
				return;
			}
			
			if (OnWidgetCloseCallback != null)
            {
            	OnWidgetCloseCallback();
			}
		}
		
		public void Show(int critNum, int gotGoldNum, int vipAdditionGoldNum, int gold_one_bj_extra_num = 0)
		{
			this.gameObject.SetActive(true);
			
			if (m_textCritNum != null)
			{ m_textCritNum.text = TextCsv.Load("UI_dianjin_baoji", critNum); }

			if (m_textGoldNum != null)
            {
            	m_textGoldNum.text = "+" + gotGoldNum;
			}

            if (m_textVIPAdditionGoldNum != null)
            {
            	m_textVIPAdditionGoldNum.text = string.Format("(VIP+{0})", vipAdditionGoldNum);
			}

			// A zero extra amount hides the whole extra row instead of showing +0; AddGoldView
			// passes the activity bonus here.
			if (gold_one_bj_extra_num == 0)
            {
				_comp_bj2.SetActive(false);
			}
			else
			{
				_comp_bj2.SetActive(true);
				m_gold_one_bj_extra_num.text = "+" + gold_one_bj_extra_num;
			}
		}
		
		public delegate void DOnWidgetCloseCallback();
	}
}
