/*
 * Shows one hero slot of a team. InitData records the hero id and team, hides the slot for id 0,
 * and otherwise starts SetHeroInfos. SetHeroInfos draws an owned hero in color on its career
 * background, or an unowned one grayed with its default fashion. In both cases the portrait stays
 * transparent until the background image's load callback runs ShowHeroPanel. ShowHeroPanel
 * positions and reveals the portrait and sets m_IsInitialized, which OnClicked requires before it
 * opens the cultivate panel. UpdateRedDots can be called again from outside to refresh the slot's
 * red dot.
 */
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.firstly
{
	using System.Collections;
	using Assets.Scripts.game.common.ui;
	using Assets.Scripts.utils;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.ui;
	using game.common.manager;
	using game.common.ui.events;
	using game.modules.fashion;
	using utils;
	
	
	public class UISenteTeamHeroDetail : MonoBehaviour
	{
		[UIChild("Image_swhd")]
		private GameObject m_SwhdObj;
		
		[UIChild("Image_hero")]
		private GameObject m_HeroImageObj;
		
		[UIChild("Image_Lineage")]
		private GameObject m_HeroBgObj;
		
		[UIChild("Panel_hero_zz")]
		private GameObject m_HeroPanel;
		
		[UIChild("eff")]
		private GameObject m_EffectObj;
		
		[UIChild("this")]
		private Animator m_HeroBgAnim;

		[UIChild("Image_hero_icon")]
		private RectTransform m_HeroImageAnimTrans;

		/// <summary>
		/// Config id of the hero in this slot; 0 means the slot is empty and gets hidden.
		/// </summary>
		private int m_HeroId;
		
		private HeroFirstlyTeamObj m_TeamObj;
		

		private Transform m_HeroImageTrans;
		
		/// <summary>
		/// False from InitData until ShowHeroPanel runs, so clicks that arrive before the images
		/// are ready are ignored.
		/// </summary>
		private bool m_IsInitialized;
		
		private Image m_HeroImage;
		
		/// <summary>
		/// Working copy of the portrait color, so hiding and revealing change only its alpha.
		/// </summary>
		private Color m_HeroImageColor;
		
		/// <summary>
		/// Null when the player does not own the hero; SetHeroInfos and UpdateRedDots branch on
		/// this.
		/// </summary>
		private game.data.HeroData m_HeroData;
		
		
		private void Awake()
		{
			this.InitAllChildren();
			this.m_HeroImageTrans = this.m_HeroImageObj.transform;
			UIEventListener.Get(gameObject).onClick = new System.Action<GameObject>(this.OnClicked);
			this.m_HeroImage = m_HeroImageObj.GetComponent<Image>();
			// Captured once here, so later alpha changes keep the prefab's own RGB.
			this.m_HeroImageColor = this.m_HeroImage.color;
		}
		
		public void InitData(int heroId, HeroFirstlyTeamObj teamObj)
		{
			// Reset first, so a reused slot ignores clicks while it reloads for a new hero.
			this.m_IsInitialized = false;
			this.gameObject.SetActive(true);
			this.m_HeroPanel.SetActive(false);
			this.m_HeroBgObj.SetActive(false);
			this.m_EffectObj.SetActive(false);
			
			this.m_TeamObj = teamObj;
			this.m_HeroId = heroId;
			this.m_HeroData = null;
			
			if (this.m_HeroId != 0)
			{
				// Lookup by config id; a null result marks the hero as not yet owned.
				m_HeroData = HeroDataManager.Instance.getHeroDataByConfigId(m_HeroId);
			}
			else
			{
				gameObject.SetActive(false);
				return;
			}
			
			StartCoroutineManager.Start(SetHeroInfos());
		}
		
		private IEnumerator SetHeroInfos()
		{
			// The portrait starts fully transparent. It becomes visible only in ShowHeroPanel,
			// after the background image has loaded, so an unpositioned or previous image is never
			// seen.
			m_HeroImageColor.a = 0f;
			m_HeroImage.color = m_HeroImageColor;
			
			if (m_HeroData == null)
			{
				this.m_SwhdObj.SetActive(true);

				// Unowned hero: the portrait uses the config's default fashion with the gray mask,
				// on the background returned for argument 0.
				var heroObj = StaticData.GetData<HeroObj>(this.m_HeroId);

				FashionData fashionData = new FashionData(heroObj.default_fashion_id);
				TextureUtil.SetImageWithPng(m_HeroImageObj, fashionData.CardDetailBg, GameUIPath.CardHero, null);
				UiUtils.SetGrayMaskNew(m_HeroImageObj, true, true);

				TextureUtil.SetImageWithPng(m_HeroBgObj, AssemblyCSharp.SenteCommon.GetSenteHeroBg(0), GameUIPath.Main, delegate
				{
					ShowHeroPanel(fashionData);
				});
				
				// For an unowned hero the Animator is off and the portrait gets a fixed position
				// and a 0.9 scale.
				this.m_HeroBgAnim.enabled = false;
				this.m_HeroImageAnimTrans.anchoredPosition = new Vector2(0f, -270f);
				this.m_HeroImageAnimTrans.localScale = new Vector3(0.9f, 0.9f, 0.9f);
			}
			else
			{
				// Owned hero: the background is chosen by the hero's career and the portrait by
				// its current fashion, without the gray mask.
				this.m_HeroBgAnim.enabled = true;
				this.m_EffectObj.SetActive(true);
				this.m_SwhdObj.SetActive(false);
				
				TextureUtil.SetImageWithPng(m_HeroImageObj, m_HeroData.fashionData.CardDetailBg, GameUIPath.CardHero, null);
				UiUtils.SetGrayMaskNew(m_HeroImageObj, false, true);

				TextureUtil.SetImageWithPng(m_HeroBgObj, AssemblyCSharp.SenteCommon.GetSenteHeroBg(m_HeroData.Career), GameUIPath.Main, delegate
				{
					ShowHeroPanel(m_HeroData.fashionData);
				});
			}
			
			UpdateRedDots();
			
			this.m_HeroBgObj.SetActive(true);
			this.m_HeroPanel.SetActive(true);

			yield break;
		}
		
		public void ShowHeroPanel(FashionData fashionData)
		{
			// The fashion's PositionAmend becomes the portrait's local x, and y and z are kept.
			// For example, an amend of -40 moves (12, 5, 0) to (-40, 5, 0).
			ChangeHeroImagePosX(fashionData.PositionAmend);

			this.m_HeroImageColor.a = 1f;
			this.m_HeroImage.color = m_HeroImageColor;
			this.m_IsInitialized = true;
		}
		
		private void ChangeHeroImagePosX(int localX)
		{
			Vector3 localPosition = this.m_HeroImageTrans.localPosition;
			localPosition.x = (float)localX;
			this.m_HeroImageTrans.localPosition = localPosition;
		}
		
		public void UpdateRedDots()
		{
			// Unowned heroes never get a dot; for owned ones the state comes from
			// HeroRedHot.GetFirstly for this hero and team.
			if (this.m_HeroData == null)
			{
				RedDotCreater.Instance.SetRedDotState(false, this.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
			}
			else
			{
				RedDotCreater.Instance.SetRedDotState(game.modules.hero.HeroRedHot.GetFirstly(this.m_HeroId, this.m_TeamObj), this.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
			}
		}
		
		private void OnClicked(GameObject obj)
		{
			if (!this.m_IsInitialized)
			{
				return;
			}
			
			SoundPlay.Instance.PlayEffectByID(34);
			
			if (this.m_HeroId != 0)
			{
				var firstlyCultivateViewModel = new FirstlyCultivateViewModel();
				firstlyCultivateViewModel.heroid = this.m_HeroId;
				// A cloning team opens the cultivate panel in Cloning mode; any other team opens
				// it in General mode.
				firstlyCultivateViewModel.type = (m_TeamObj.is_clone ? FirstlyTeamType.Cloning : FirstlyTeamType.General);
				firstlyCultivateViewModel.heroFirstlyTeamObj = this.m_TeamObj;
				
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FirstlyCultivate, firstlyCultivateViewModel);
			}
			else
			{
				// Reached only when the hero id is 0.
				AlertPup.Instance().AlertOfTextID("UI_firstly_task_desc5");
			}
		}
	}
}
