/*
 * Shows a single buy that hit a crit, in two animated stages. Show registers a play-end action on
 * the light effect and activates the widget. When that effect ends, the up-down effects start and
 * the crit, gold, VIP and extra texts are filled from the values Show captured. OnWidgetClicked,
 * once no effect is playing, starts both transition effects. The end of the first raises
 * OnWidgetNeedCloseCallback through NeedClose, and the end of the second stops the up-down and
 * crit light effects.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using game.common.effect;
using ObjectEvent = game.common.effect.ObjectEvent;

namespace game.modules.resouce
{
	public class WidgetGotGoldOneWithCrit : MonoBehaviour
	{
		[UIChildAttribute("Text_num_bj2")]
		private Text m_critNum;
		
		[UIChildAttribute("Text_num_bj")]
		private Text m_textGold;
		
		[UIChildAttribute("Text_num_vip_add")]
		private Text m_textVIPAdditionGoldNum;
		
		[UIChildAttribute("denghuo")]
		private UIEffect m_uiLightEffect;
		
		[UIChildAttribute("zhuanhuan02")]
		private UIEffectTrigger m_uiTransEffect_00;
		
		[UIChildAttribute("zhuanhuan02_jrbg")]
		private UIEffectTrigger m_uiTransEffect_01;
		
		[UIChildAttribute("denghuo02")]
		private UIEffect m_uiUpDownEffect_00;
		
		[UIChildAttribute("denghuo02_dj")]
		private UIEffect m_uiUpDownEffect_01;
		
		[UIChildAttribute("Text_num_bj3")]
		private Text m_gold_one_bj_extra_num;
		
		[UIChildAttribute("comp_bj2_2")]
		private GameObject m_gold_one_bj_extra;
		
		[UIChildAttribute("comp_bj2")]
		private GameObject _comp_bj2;


		[UIChildAttribute("denghuo_bj")]
		private UIEffect m_uiLightEffect_bj;
		
		public event DOnWidgetNeedCloseCallback OnWidgetNeedCloseCallback;
		
		public WidgetGotGoldOneWithCrit()
		{ Init(); }
		
		private void Awake()
		{
			this.InitAllChildren();
			m_uiTransEffect_00.OnAnimationPlayEnd += NeedClose;
			m_uiTransEffect_01.OnAnimationPlayEnd += Close_01;
		}
		
		public void Show(int critNum, int gotGoldNum, int vipAdditionGoldNum, int gold_one_bj_extra_num = 0)
		{
			// The texts keep their old values until the light effect ends, because they are
			// written inside its play-end action.
			m_uiLightEffect.SetAnimationEvent(new ObjectEvent(EventType.PLAY_END, () =>
			{
				m_uiUpDownEffect_00.PlayAnimation("denghuo02");
				m_uiUpDownEffect_01.PlayAnimation("denghuo02");
				
				m_critNum.text = "*" + critNum;
                m_textGold.text = "+" + gotGoldNum;
				m_textVIPAdditionGoldNum.text = string.Format("(VIP+{0})", vipAdditionGoldNum);

				// A zero extra amount clears the text as well as hiding its row.
				if (gold_one_bj_extra_num == 0)
				{
					_comp_bj2.SetActive(false);
					m_gold_one_bj_extra_num.text = "";
				}
				else
				{
					_comp_bj2.SetActive(true);
					m_gold_one_bj_extra_num.text = "+" + gold_one_bj_extra_num;
				}
			}));

			this.gameObject.SetActive(true);
		}
		
		private void OnWidgetClicked(GameObject go)
		{
			// Clicks during any of the three effects are ignored, so the transition is started
			// only once per display.
			if (m_uiTransEffect_00.IsPlay || m_uiTransEffect_01.IsPlay || m_uiLightEffect.IsPlay) 
            {
				return;
			}
			
			m_uiTransEffect_00.Play();
			m_uiTransEffect_01.Play();
		}
		
		private void Init()
		{ }
		
		/// <summary>
		/// 关闭界面,动画结束后也会调用
		/// </summary>
		public void NeedClose()
		{
			if (OnWidgetNeedCloseCallback != null)
			{
				OnWidgetNeedCloseCallback();
			}
		}
		
		private void Close_01()
		{
			m_uiUpDownEffect_00.StopTipAni();
			m_uiUpDownEffect_01.StopTipAni();

            m_uiLightEffect_bj.Stop();
        }
		
		public delegate void DOnWidgetNeedCloseCallback();
	}
}
