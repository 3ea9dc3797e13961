/*
 * Shows a hero's star level, fragment progress and gold cost, and drives the star-up flow. Awake
 * caches child objects by name and wires three buttons plus two event-bus listeners that rebuild
 * the display through RefreshSubView, which SetData also calls. The star-up button checks
 * fragments, gold and max star, records the current stats in a model and sends a request. A
 * successful reply starts a chain: canvas fade, role slide, then a coroutine with star-up and
 * victory animations that ends by opening the result panel. Raycasting is switched off at the
 * start of the chain and back on inside the coroutine.
 */
using System;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common;
using game.common.ui.events;
using game.data;
using game.modules.Shop;
using game.modules.gamemain;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using AssemblyCSharp;
using MsgPb;
using System.Collections;

namespace game.modules.hero
{
	public class HeroStarSubView : HeroSubViewBase
	{
		/// <summary>
		/// Static, so it is shared by every instance; set true when a star-up reply succeeds and
		/// cleared on enable and when the result panel opens.
		/// </summary>
		public static bool IsPlayingAnimations;
		/// <summary>
		/// Each array holds 7 slots found by a name suffix of 1 to 7, so index i belongs to star
		/// i+1.
		/// </summary>
		private GameObject[] _star;
		private GameObject[] _star2;
		private GameObject[] _starBg;
		Slider Panel_starlevel_gauge_debris;
		Text Text_starlevel_debris_num;
		Text Text_starlevel_debris_cost_num;
		Text Text_starlevel_debris_cost;

		GameObject btn_starlevel_debris_add;
		GameObject btn_starlevel_wnsp;
		GameObject btn_starlevel_sx;
		GameObject Text_full;
		GameObject Image_starlevel_icon_gold;
		GameObject Image_head_icon;
		GameObject Image_starlevel_icon_debris1;
		GameObject eff_sstar_02;
		public static HeroStarSubView Instance { get; private set; }

		GameObject eff_sstar_03;
		/// <summary>
		/// Created on each star-up press with the hero's values from before the upgrade, then
		/// passed to the result panel for comparison.
		/// </summary>
		LitreStarSucceedModel lssModel;
		/// <summary>
		/// The delegate reads the hero's star when it is invoked, not when it is assigned, so it
		/// sees the upgraded value.
		/// </summary>
		public Action StarUpEffectCallback;
		void Awake()
		{
			Instance = this;
            eff_sstar_02 = PublicTools.FindChild(this.gameObject, "eff_sstar_02");
			eff_sstar_03 = PublicTools.FindChild (this.gameObject, "eff_sstar_03");
			// Stays hidden until ShowStarLevelSubEffect moves it onto a star slot and shows it.
			eff_sstar_03.SetActive (false);
            Text_full = PublicTools.FindChild(this.gameObject, "Text_full");
            Image_starlevel_icon_gold = PublicTools.FindChild(this.gameObject, "Image_starlevel_icon_gold");
			
			_star = new GameObject[7];
			_star2 = new GameObject[7];
            _starBg = new GameObject[7];
			for (int i = 0; i < 7; i++)
			{
				_star[i] = PublicTools.FindChild(gameObject, "Image_star_normal" + (i + 1));
                _star2[i] = PublicTools.FindChild(gameObject, "Panel_star" + (i + 1));
                _starBg[i] = PublicTools.FindChild(gameObject, "Image_starlevel_star" + (i + 1));
			}
            Panel_starlevel_gauge_debris = PublicTools.FindChild(gameObject, "Panel_starlevel_gauge_debris").GetComponent<Slider>();
            Text_starlevel_debris_num = PublicTools.FindChild(gameObject, "Text_starlevel_debris_num").GetComponent<Text>();
            Text_starlevel_debris_cost_num = PublicTools.FindChild(gameObject, "Text_starlevel_debris_cost_num").GetComponent<Text>();
            Text_starlevel_debris_cost = PublicTools.FindChild(gameObject, "Text_starlevel_debris_cost").GetComponent<Text>();

            Image_head_icon = PublicTools.FindChild(gameObject, "Image_head_icon");
            Image_starlevel_icon_debris1 = PublicTools.FindChild(gameObject, "Image_starlevel_icon_debris1");

            btn_starlevel_debris_add = PublicTools.FindChild(gameObject, "btn_starlevel_debris_add");
            UIEventListener.Get(btn_starlevel_debris_add).onClick = AddDebrisHandler;

            btn_starlevel_wnsp = PublicTools.FindChild(gameObject, "btn_starlevel_wnsp");
            UIEventListener.Get(btn_starlevel_wnsp).onClick = ConversionHandler;

            btn_starlevel_sx = PublicTools.FindChild(gameObject, "btn_starlevel_sx");
            UIEventListener.Get(btn_starlevel_sx).onClick = LitresStarHandler;

            // Both handlers refresh on any gold or bag change; they are removed in OnDestroy.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", OnResourceChange);
            EventBus.Instance.Add("BAG_ITEM_CHANGE", OnResourceChange);
		}
		private void OnResourceChange(SimpleEvent e)
		{
			RefreshSubView();
		}
		private void OnDestroy()
		{
			EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", OnResourceChange);
			EventBus.Instance.Remove("BAG_ITEM_CHANGE", OnResourceChange);
		}
		private void OnEnable()
		{
            IsPlayingAnimations = false;
		}
		/// <summary>
		/// Fragment count and star config are filled only by RefreshSubView, so the button handlers
		/// need SetData to have run first.
		/// </summary>
		private int num = 0;
		HeroStarObj heroStarObj;
		/// <summary>
		/// The checks run in order: missing fragments open the source view, missing gold opens the
		/// gold purchase prompt, and max star shows an alert; only when all three pass is the
		/// request sent.
		/// </summary>
		private void LitresStarHandler(GameObject obj)
		{
            if (num < heroStarObj.addstar_fragment)
            {
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); 
                UIResourceJumpManager.Instance.OpenResourceJumpView(heroData.heroObj.fragment_id, num, heroStarObj.addstar_fragment);
                return;
            }

            if (heroStarObj.addstar_money > UserManager.Instance.UserInfo.gold)
            {
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); 
                ShopTool.DoubleConfirmOpenAddGold();
                return;
            }

            if (heroStarObj.star_max)
            {
				AlertPup.Instance().AlertOfTextID("Tips_hero_starup_max");
				SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); 
                return;
            }
			// Old stats are captured before the request so the result panel can show them beside
			// the upgraded ones.
			View.HideInfoView (); 
			SoundPlay.Instance.PlayEffectByID(56); 
			lssModel = new LitreStarSucceedModel ();
			lssModel.heroData = heroData; 
			lssModel.OldAtk = heroData.FightPower;
			lssModel.OldFirststrike = heroData.GetStaticAttributeShow(AttributeType.action_first);
			lssModel.Oldgongjili = heroData.GetStaticAttributeShow(AttributeType.attack);
			lssModel.Oldfangyuli =heroData.GetStaticAttributeShow(AttributeType.defence);
			lssModel.Oldshengmingzhi = heroData.GetStaticAttributeShow(AttributeType.hp);
			lssModel.Oldjinengdian = heroData.heroInfoAll.hero.skillpt;

			RqUpStar request = new RqUpStar();
			request.typeID = heroData.heroInfoAll.hero.typeID;
			DOAService.Instance.CallRemote<RqUpStar>(Command.REQ_UPSTAR, request, Command.RET_UPSTAR, RqUpStarRet);
		}
		private void RqUpStarRet(byte[] obj)
		{
			RetUpStar ret = ProtobufHelper.DeSerialize<RetUpStar>(obj);
			// Retcode 0 means success; any other code shows a generic alert and leaves the view
			// unchanged.
			if (ret.retcode == 0) {
				StarUpEffectCallback = delegate
				{
					ShowStarLevelSubEffect(heroData.heroInfoAll.hero.star);
				};
				IsPlayingAnimations = true;
				StarUpAnimation();
			} else {
				AlertPup.Instance().AlertOfTextID("UI_hero_smallquality_system");
			}
		}

        /// <summary>
        /// The starLevel argument is 1-based, so star 3 places the effect on _star[2],
        /// "Image_star_normal3"; values outside 1 to 7 index past the array. Input stays off until
        /// the effect stops and the view's star-level effect completes.
        /// </summary>
        public void ShowStarLevelSubEffect(int starLevel)
        {
            SuperGraphicRaycast.SetIsOpen(false, "HeroStarSubView -> RqUpStarRet");
            SuperRaycast.SetIsOpen(false, "HeroStarSubView -> RqUpStarRet");
			
			eff_sstar_03.transform.SetParent(_star[starLevel - 1].transform.parent,false);
            eff_sstar_03.transform.position = _star[starLevel - 1].transform.position;
			eff_sstar_03.SetActive(true);
            // 监听星级特效完成后的事件
			SuperFunction.Instance.AddEventListener(eff_sstar_03, "effect_stop", e =>
			{
				// The listener removes itself on the first "effect_stop", so the callback runs
				// once per shown effect.
				SuperFunction.Instance.RemoveEventListener(e.target);

				e.target.SetActive(false);
				View.RefreshAttSubView();
				View.ShowStarLevelEffect(lssModel.heroData.heroInfoAll.hero.star,()=>{
					SuperGraphicRaycast.SetIsOpen(true, "HeroStarSubView -> ShowStarLevelSubEffect");
					SuperRaycast.SetIsOpen(true, "HeroStarSubView -> ShowStarLevelSubEffect");
				});
			});
        }
		/// <summary>
		/// 升星镜头跟随.
		/// </summary>
		void StarUpAnimation()
		{
            // Input stays blocked through the fade and slide; ShengXingEff turns it back on after
            // its 1.3 second wait.
            SuperGraphicRaycast.SetIsOpen(false, "HeroStarSubView -> RqUpStarRet");
            SuperRaycast.SetIsOpen(false, "HeroStarSubView -> RqUpStarRet");

            View._heroBgScene.SetActive(false);
            View._heroStarUpScene.SetActive(true);
            View.ZheZhao3.SetActive(true);

			// Fades the UI canvas from alpha 1 to 0 over 0.2 seconds, then starts the role slide.
			SuperTween.Instance.To(1f,0f,0.2f,
				val =>{
					View.canvasGroup.alpha = val;
				},()=>{
					
					MoveRoleToCenter();
				}
				);
        }
		
		void MoveRoleToCenter()
		{
			// Only the x coordinate changes; curPos is a Vector3 copy whose y and z stay fixed
			// while x is overwritten on each tween step.
			float newX = 7.5f;
			Vector3 curPos = View._curRole.gameObject.transform.localPosition;
			SoundPlay.Instance.PlayEffectByID(114); 
			SuperTween.Instance.To(curPos.x, newX, 0.2f,
				val => {
					curPos.x = val;
					View._curRole.gameObject.transform.localPosition = curPos;
				}, ()=>{

					StartCoroutine(ShengXingEff());

				});
		}

		/// <summary>
		/// Plays the body effect and star-up animation, waits 1.3 seconds, then loads the victory
		/// camera clip named by the hero model. When the clip arrives it sets the camera, plays the
		/// victory sound and animation, opens the result panel and clears IsPlayingAnimations.
		/// </summary>
		IEnumerator  ShengXingEff()
		{
			View.EffBodyShengXing.SetActive(true);

			View._curRole.PlayStarUp();
		
			yield return new WaitForSeconds(1.3f);
			string clipPath = "Assets/Prefabs/AnimationClip/Camera/" + View.CurrentHeroData.ModelObj.victory_camera + ".anim";
         
            SuperGraphicRaycast.SetIsOpen(true, "HeroStarSubView -> ShowStarLevelSubEffect");
            SuperRaycast.SetIsOpen(true, "HeroStarSubView -> ShowStarLevelSubEffect");
			// The role and its object are captured in locals so the listeners act on this role
			// even if View._curRole changes later.
			GameObject go = View._curRole.gameObject;
			UIRole curRole = View._curRole;
			// Each of the two pose listeners removes itself on its first event, so stop and slow
			// run once per victory play.
			SuperFunction.Instance.AddEventListener(go, "victory_pose", se =>
			{
				SuperFunction.Instance.RemoveEventListener(go, "victory_pose");
				curRole.AnimStop();
			});
			SuperFunction.Instance.AddEventListener(go, "victory_slow", se =>
			{
				SuperFunction.Instance.RemoveEventListener(go, "victory_slow");
				curRole.AnimSlow();
			});
			AnimationClipFactory.Instance.GetAnimationClip (clipPath, (clip) =>
			{
				Camera mainCamera = Camera.main;
				CameraTool.SetCameraFieldOfView(mainCamera, 35f);
				
				View.ZeroStarUpScenePosAndRolePos();
				SoundPlay.Instance.PlayEffectByID(lssModel.heroData.heroObj.sound_victory_id);
				// View._curRole is read again inside the load callback, and the victory animation
				// is skipped if it is null by then.
				if (View._curRole != null)
				{
					View._curRole.PlayAnim("victory");
					View._curRole.GetComponent<Animator>().speed = 1f;
				}
				CameraTool.PlayPoseCameraAnimation(clip,
				                                   () =>
				                                   {
				}
				                                   ,true);
				// The panel receives the model holding the old stats taken before the request.
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LitreStarSucceed, lssModel);
				IsPlayingAnimations = false;
			});
		}
		private void ConversionHandler(GameObject obj)
		{
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			View.ShowDebrisInfoView(heroData);
		}

		/// <summary>
		/// Opens the same fragment source view as the star-up button does when fragments run short,
		/// using the cached count and cost.
		/// </summary>
		private void AddDebrisHandler(GameObject obj)
		{
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIResourceJumpManager.Instance.OpenResourceJumpView(heroData.heroObj.fragment_id, num, heroStarObj.addstar_fragment);
		}


		public override void Init(HeroView view)
		{
			base.Init(view);
		}
		public override void RefreshView()
		{
			base.RefreshView();
		}
		public override void SetData(HeroData data)
		{
			base.SetData(data);
			RefreshSubView();
		}

		public override void RefreshSubView()
		{
            HeroCommon.ShowStar(_star, heroData.heroInfoAll.hero.star);
            HeroCommon.ShowStar(_star2, heroData.heroInfoAll.hero.star);

            // A background slot is shown only above the current star, so star 3 shows indexes 3 to
            // 6, the empty slots 4 to 7.
            for (int i = 0; i < this._starBg.Length; i++)
            {
                this._starBg[i].SetActive(i >= heroData.heroInfoAll.hero.star);
            }

            // Star config comes from the hero's current star id and sets the fragment and gold
            // costs of the next upgrade.
            heroStarObj = StaticData.GetData<HeroStarObj>(heroData.GetStarId());

			var starItemData = BagManager.Instance.GetItemDataByTid(heroData.heroObj.fragment_id);

			num = starItemData.num;

            //初始化英雄头像
			TextureUtil.SetImageWithPng(Image_head_icon, heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);

            //碎片icon的刷新
			TextureUtil.SetImageWithPng(Image_starlevel_icon_debris1, "equip_icon_frame" + starItemData.Frame, GameUIPath.Common);

		    // The multiply by 1.0f forces float division: 15 owned of 30 needed gives 0.5 and the
		    // text "15/30".
		    Panel_starlevel_gauge_debris.value = num*1.0f / heroStarObj.addstar_fragment;
		    Text_starlevel_debris_num.text = "" + num + "/" + heroStarObj.addstar_fragment;

		    // At max star the cost texts and gold icon are hidden, the gauge is forced full and
		    // the max-star effect shows.
		    if (heroStarObj.star_max)
		    {
              	Text_full.SetActive(true);
                Image_starlevel_icon_gold.SetActive(false);
		        Text_starlevel_debris_cost_num.gameObject.SetActive(false);
                Text_starlevel_debris_cost.gameObject.SetActive(false);
                Text_starlevel_debris_num.gameObject.SetActive(false);
		        Panel_starlevel_gauge_debris.value = 1;

                eff_sstar_02.SetActive(true);
		    }
		    else
		    {
              	Text_full.SetActive(false);
                Image_starlevel_icon_gold.SetActive(true);
		        Text_starlevel_debris_cost.gameObject.SetActive(true);
                Text_starlevel_debris_cost_num.gameObject.SetActive(true);
		        Text_starlevel_debris_cost_num.text = heroStarObj.addstar_money.ToString();
			    // Cost turns red when the player's gold is below the upgrade price, matching the
			    // gold check in LitresStarHandler.
			    Text_starlevel_debris_cost_num.color = UserManager.Instance.UserInfo.gold < heroStarObj.addstar_money? Color.red:Color.white;
                Text_starlevel_debris_num.gameObject.SetActive(true);
                eff_sstar_02.SetActive(false);
		    }


            // The red dot on the star-up button follows the hero's star-up state each time the
            // view refreshes.
            RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroStar(heroData), btn_starlevel_sx, RedPosition.Top_Right, RedDotType.NormalRed);

		}
	}
}
