/*
 * Shows the fates newly activated for one hero in a scrolling list and reports back when closed.
 * Open fetches the fates for the model's targetHeroId, hands them to the SuperList and blocks
 * graphic raycasts for one second. Close runs the model's closeCallback after the base close.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
	public class HeroFateActivateViewModel: PanelModelBase
	{
		public int targetHeroId;
		public System.Action closeCallback;
	}

	public class HeroFateActivateView: ViewBase
	{
		private HeroFateActivateViewModel m_model;

		[UIChild("Btn_close")]
		private GameObject m_btnClose;
		[UIChild("fanwei")]
		private SuperList m_superList;

		private List<HeroFateObj> m_listShowFate;

		private void Awake()
		{
			MonBehaviourExtension.InitAllChildren(this);
			m_listShowFate = new List<HeroFateObj>();

			PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;
		}

		private void OnClickClose(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			this.Back();
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			m_model = model as HeroFateActivateViewModel;

			m_listShowFate = HeroFateDataManager.Instance.GetNewActivateFate(m_model.targetHeroId);
			m_superList.SetData<HeroFateObj>(m_listShowFate);


			// The re-enable is scheduled first but runs one second after the disable below, and
			// both calls pass the same key.
			SuperTween.Instance.DelayCall(1.0f, delegate
			{
				SuperGraphicRaycast.SetIsOpen(true, "ActivateFate-ShowActivateFate");
			});
			SuperGraphicRaycast.SetIsOpen(false, "ActivateFate-ShowActivateFate");
		}

		public override void Close()
		{
			base.Close();

			// closeCallback is optional, and a null callback is skipped.
			if (m_model.closeCallback != null)
			{
				m_model.closeCallback();
			}
		}
	}
}
