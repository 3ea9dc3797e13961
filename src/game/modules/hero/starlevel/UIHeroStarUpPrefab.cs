/*
 * Runs the star-up result screen as a click-through sequence of pages: stars with attributes, then
 * skills, then genes. Open hides every page, sets the static OnStarUp flag and starts the
 * NextAction iterator, whose first step shows the stars and attributes. Each BackClick advances
 * the iterator. A true value keeps the screen open, while false or the end of the iterator closes
 * it and restores the hero scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.hero.starlevel {
	
	public class UIHeroStarUpPrefab : ViewBase {
		[UIChild("Panel_star")]
		public StarLevelControl PanelStars;
		[UIChild("Image_list_starlevel")]
		public AttributeList attrs;
		[UIChild("GenePanel")]
		public GenePanel ge;
		[UIChild("SkillPanel")]
		public SkillPanel sk;

		[UIChild("BackClick")]
		public Button BackClick;
		
		private LitreStarSucceedModel lssModel;
		public static bool OnStarUp;
		/// <summary>
		/// The role whose animator speed is set back to 1 and which is cleared when the sequence
		/// closes.
		/// </summary>
		public static global::game.modules.gamemain.UIRole CurrentRole;
		private IEnumerator<bool> Next;

		private void Awake() {
			MonBehaviourExtension.InitAllChildren(this);
			attrs.Parent = this;
			ge.Parent = this;
			sk.Parent = this;
			BackClick.onClick.AddListener(() => {
				if(Next != null) {
					// MoveNext returning false means the sequence has already finished, and this
					// closes the screen just as a yielded false does.
					if(Next.MoveNext() && Next.Current) {
						SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
						return;
					}
					else {
						SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
						if(HeroView.Instance != null) {
							CameraTool.PlayCameraStop();
							HeroView.Instance.ResetCurrentCanvasGroup();
                            HeroView.Instance.ResetCurrentRolePosition();
							HeroView.Instance.ResetUpStarScenePos();
							HeroView.Instance.HeroBGSceneEnable(true);
                            HeroView.Instance.HeroUpStarSceneEnable(false);
							HeroView.Instance.EnableStarUPEffect(false);
                            HeroView.Instance.SetMainCamera();
                            HeroView.Instance.ZheZhao3.SetActive(false);

							// The callback is cleared after it runs, so it runs once per star-up.
							if (HeroStarSubView.Instance.StarUpEffectCallback != null)
							{
								HeroStarSubView.Instance.StarUpEffectCallback();
								HeroStarSubView.Instance.StarUpEffectCallback = null;
							}
						}
                        // At guide step 11358 a RestartGuide event is dispatched on the guide
                        // object.
                        if(Guide.isStart && Guide.Instance.nowIndex == 11358) {
							Assets.Scripts.lib.superFunction.SuperEvent e1 = new Assets.Scripts.lib.superFunction.SuperEvent("RestartGuide");
							Assets.Scripts.lib.superFunction.SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, e1);

						}
						Back();
						if(CurrentRole != null) {
							Animator anim = CurrentRole.GetComponent<Animator>();
							anim.speed = 1;
							CurrentRole = null;
						}
						OnStarUp = false;
					}
				}
			});
		}

		public override void Open(PanelModelBase model) {
			OnStarUp = true;
			attrs.gameObject.SetActive(false);
			ge.gameObject.SetActive(false);
			sk.gameObject.SetActive(false);
			PanelStars.gameObject.SetActive(false);
			base.Open(model);
		   
			lssModel = model as LitreStarSucceedModel;
		 
			Next = NextAction();
			Next.MoveNext();
		}

		IEnumerator<bool> NextAction() {
			PanelStars.ShowStar(lssModel.heroData.heroInfoAll.hero.star);
            PanelStars.gameObject.SetActive(true);
            attrs.SetData(lssModel);
			attrs.gameObject.SetActive(true);

			yield return true;
			attrs.gameObject.SetActive(false);
			// The skill and gene pages appear only when their SetData returns true; otherwise the
			// sequence goes straight to the next check. The final false closes the screen on the
			// next click.
			if(sk.SetData(lssModel)) {
				sk.gameObject.SetActive(true);

				yield return true;
				sk.gameObject.SetActive(false);
			}
			if(ge.SetData(lssModel)) {
				ge.gameObject.SetActive(true);
				yield return true;
				ge.gameObject.SetActive(false);
			}

			yield return false;
		}
	}
}
