/*
 * Runs the battle HUD's row of six hero portraits and the combo, rating and total-damage readouts
 * above them. Awake puts a portrait prefab in each of six slots, routes each slot's pointer events
 * to handlers by slot index, and subscribes to buff, death, anger and skill-refresh events. Open,
 * EmbattleStopToBattle and RefreshHeadToDemonstration then fill RoleHeadList from tempRoleHeadList
 * only for slots that have role data, so entries for empty slots are null. Pressing a portrait,
 * dragging up out of it and releasing casts the big skill in Update, while a click that never
 * leaves the card casts the small skill. Many branches check tutorial guide step numbers to
 * advance the guide or hold back an action, and one guide path sets Time.timeScale to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.ui.model;
using game.common;
using game.data;
using game.common.ui.events;
using DG.Tweening.Core;
using AssemblyCSharp;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superGraphicRaycast;



namespace game.modules.battle

{
    /// <summary>
    /// Slots 0-5 are the player side: heroDead treats an index of 6 or more as an enemy, and
    /// BattleStartRefreshHeadList scans 12 role indices.
    /// </summary>
    public class BattleHeadPanelSubView : BattleSubViewBase
	{
		/// <summary>
		/// Clickable combo area: Awake binds its onDown to ComboDown, and ShowClickComboPanel moves
		/// it to the release point.
		/// </summary>
		[UIChild("Panel_combo_eff")]
		private GameObject Panel_combo_eff;
		/// <summary>
		/// Shown by ShowClickComboPanel only when the skill's attack_type is 3.
		/// </summary>
		[UIChild("eff_combo_minskill")]
		private GameObject eff_combo_minskill;

		/// <summary>
		/// Its GameObject receives the one-shot "event" listener that the guide path in
		/// ShowClickComboPanel adds.
		/// </summary>
		[UIChild("Panel_combo_btn")]
		private Animator 		Panel_combo_btn;

		[UIChild("Image_combo_blue")]
		private RectTransform Image_combo_blue;

		[UIChild("Image_combo_purple")]
		private RectTransform Image_combo_purple;

		[UIChild("Image_combo_bg")]
		private CanvasGroup Image_combo_bg;

		[UIChild("Image_combo_pointer")]
		private RectTransform Image_combo_pointer;

		//评价特效
		[UIChild("eff_battle_evaluation")]
		private RectTransform eff_battle_evaluation;
		[UIChild("eff_combo_prompt")]
		private GameObject eff_combo_prompt;//连击引导
		/// <summary>
		/// Indexed by (int)ComboType in step with _rateObjects, which Awake fills in the order
		/// 4general, 3good, 2verygood, 1perfect, so both lists hold four entries for the same combo
		/// types.
		/// </summary>
		private readonly List<int> _rateSound = new List<int>{39,38,37,36};

		/// <summary>
		/// BG_LIST, COMBO_LIST and NUM_LIST are parallel six-entry palettes, ordered gray, green,
		/// blue, purple, orange, red, with index 0 gray and index 5 red.
		/// </summary>
		public static Color32 BG_GRAY = new Color32(0x6B,0x6B,0x6B,0xFF);
		public static Color32 BG_GREEN = new Color32(0x14,0xBF,0x2C,0xFF);
		public static Color32 BG_BLUE = new Color32(0x1E,0xA9,0xD7,0xFF);
		public static Color32 BG_PURPLE = new Color32(0xB1,0x42,0xEA,0xFF);
		public static Color32 BG_ORANGE = new Color32(0xFF,0xB8,0x20,0xFF);
		public static Color32 BG_RED = new Color32(0xFD,0x64,0x64,0xFF);
		/// <summary>
		/// SetComboNum takes index num-1 from each palette, and ShowTotalDamage uses index 5 for a
		/// negative total and index 1 otherwise.
		/// </summary>
		public static Color32[] BG_LIST = new Color32[]{BG_GRAY,BG_GREEN,BG_BLUE,BG_PURPLE,BG_ORANGE,BG_RED};

		public static Color32 COMBO_GRAY = new Color32(0x5C,0x5C,0x5C,0xFF);
		public static Color32 COMBO_GREEN = new Color32(0x07,0x96,0x00,0xFF);
		public static Color32 COMBO_BLUE = new Color32(0x1F,0x61,0xCF,0xFF);
		public static Color32 COMBO_PURPLE = new Color32(0x62,0x1F,0xB5,0xFF);
		public static Color32 COMBO_ORANGE = new Color32(0xFF,0x72,0x00,0xFF);
		public static Color32 COMBO_RED = new Color32(0xDA,0x0B,0x0B,0xFF);
		public static Color32[] COMBO_LIST = new Color32[]{COMBO_GRAY,COMBO_GREEN,COMBO_BLUE,COMBO_PURPLE,COMBO_ORANGE,COMBO_RED};

		public static Color32 NUM_GRAY = new Color32(0xFF,0xFF,0xFF,0xFF);
		public static Color32 NUM_GREEN = new Color32(0x74,0xF3,0x5F,0xFF);
		public static Color32 NUM_BLUE = new Color32(0x70,0xD5,0xFF,0xFF);
		public static Color32 NUM_PURPLE = new Color32(0xFF,0x70,0xF7,0xFF);
		public static Color32 NUM_ORANGE = new Color32(0xFF,0xE0,0x4F,0xFF);
		public static Color32 NUM_RED = new Color32(0xFF,0x85,0x85,0xFF);
		public static Color32[] NUM_LIST = new Color32[]{NUM_GRAY,NUM_GREEN,NUM_BLUE,NUM_PURPLE,NUM_ORANGE,NUM_RED};



		// 累计伤害
		[UIChild("Panel_zsh2")]
		private Animator Panel_zsh2;
		/// <summary>
		/// Bound to the same child as Panel_zsh2 so one object gives both its Animator and its
		/// CanvasGroup; ClearUI sets this alpha to 0.
		/// </summary>
		[UIChild("Panel_zsh2")]
		private CanvasGroup Panel_zsh2_cg;
		[UIChild("Text_lj_num2")]
		private Text Text_lj_num2;
		[UIChild("Panel_lj_num")]
		private Animator Panel_lj_num_anim;
		[UIChild("Text_lj_num")]
		private Text Text_lj_num;
		[UIChild("Text_zsh")]
		private Text Text_zsh;
		/// <summary>
		/// Same child as Text_zsh, bound a second time to get its Animator.
		/// </summary>
		[UIChild("Text_zsh")]
		private Animator Text_zsh_anim;
		[UIChild("hero_info_light")]
		private Light hero_info_light;

		[UIChild("Panel_Battle_headportrait")]
		private GameObject Panel_Battle_headportrait;


		/// <summary>
		/// Rating effects that HideClickComboPanel shows by combo type; each hides itself when it
		/// dispatches effect_stop.
		/// </summary>
		private List<GameObject> _rateObjects;


        /// <summary>
        /// Holds all six views created in Awake for the life of the panel; RoleHeadList points to
        /// them only for slots with role data.
        /// </summary>
        private BattleHeadView[] tempRoleHeadList;
		private BattleHeadView[] RoleHeadList;
		/// <summary>
		/// Slot containers: index i maps to the child Panel_Battle_hero(6-i).
		/// </summary>
		private GameObject[] BattleHeroHeadList;
		/// <summary>
		/// Tween ids, where 0 means nothing is pending; each is removed and reset to 0 before it is
		/// reused or after it fires.
		/// </summary>
		private int _guideComboid_1;
		private int _guideTimeid;
		[UIChild("eff_combo_baozha")]
		private GameObject eff_combo_baozha;
		/// <summary>
		/// Seconds a press is held at guide step 10312 before the guide advances by itself.
		/// </summary>
		private float _guideTatalTime=0.5f;
		private void Awake()
		{
			// Must run first so every UIChild field is bound before it is used below.
			this.InitAllChildren();
			_rateObjects = new List<GameObject>();
			eff_combo_prompt.SetActive(false);

			_rateObjects.Add(PublicTools.FindChild(gameObject, "4general"));
			_rateObjects.Add(PublicTools.FindChild(gameObject, "3good"));
			_rateObjects.Add(PublicTools.FindChild(gameObject, "2verygood"));
			_rateObjects.Add(PublicTools.FindChild(gameObject, "1perfect"));

			foreach (GameObject os in _rateObjects)
			{
				os.SetActive (false);
				// When a rating effect finishes, it hides both itself and the burst effect.
				SuperFunction.Instance.AddEventListener(os, "effect_stop", (SuperEvent se) =>
				{
					se.target.SetActive(false);
					eff_combo_baozha.SetActive(false);
				});
			}
			eff_combo_baozha.SetActive(false);

            tempRoleHeadList = new BattleHeadView[6];
			RoleHeadList = new BattleHeadView[6];
			BattleHeroHeadList=new GameObject[6];
			for(int i=0;i<6;i++)
			{
				// Reversed naming: i=0 finds Panel_Battle_hero6 and i=5 finds Panel_Battle_hero1.
				GameObject Panel_Battle_hero_1=PublicTools.FindChild(gameObject, "Panel_Battle_hero"+(6-i));
				BattleHeroHeadList[i]=Panel_Battle_hero_1;
				GameObject temp = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIBattleHreoPrefabNew.prefab",null,true);
				temp.name="Panel_Battle_hero_head_"+i;
				// Passing false keeps the prefab's local layout inside the slot instead of keeping
				// its world position.
				temp.transform.SetParent(Panel_Battle_hero_1.transform,false);

                tempRoleHeadList[i] = temp.AddComponent<BattleHeadView>();
                tempRoleHeadList[i].Listener=UIEventListener.Get(tempRoleHeadList[i].gameObject);
                // Each closure needs its own copy of i; a for loop shares one variable, so
                // capturing i directly would make every handler see 6 after the loop.
                int tempIndex = i;
                Action<GameObject> onRoleDown = (GameObject a) =>
                {
                    roleDownHandler(tempIndex);
                };
                tempRoleHeadList[i].Listener.onDown=onRoleDown;
                Action<GameObject> onRoleExit =  (GameObject a) =>
                {
                    roleExitHandler(tempIndex);
                };
                tempRoleHeadList[i].Listener.onExit = onRoleExit;
                Action<GameObject> onRoleUp = (GameObject a) =>
                {
                    roleUpHandler(tempIndex);
                };
                tempRoleHeadList[i].Listener.onUp = onRoleUp;
                Action<GameObject> onRoleEnter = (GameObject) =>
                {
                    roleEnterHandler(tempIndex);
                };
                tempRoleHeadList[i].Listener.onEnter = onRoleEnter;
                Action<GameObject> onRoleClick = (GameObject) =>
                {
                    roleClickHandler(tempIndex);
                };
                tempRoleHeadList[i].Listener.onClick = onRoleClick;
			}
			Panel_combo_eff.SetActive(false);

			// The combo area's press goes to ComboDown, which GuideCombo also calls directly.
			UIEventListener.Get(Panel_combo_eff.gameObject).onDown = ComboDown;
			AddEvent();
		}
		protected override void AddEvent()
		{
			base.AddEvent();
			// Every buff handler reads the slot index from data[0] and turns the matching portrait
			// effect on or off.
			SuperFunction.Instance.AddEventListener(gameObject, "ADD_DIZZY_BUFF", AddDizzyEffect);
			SuperFunction.Instance.AddEventListener(gameObject, "REMOVE_DIZZY_BUFF", RemoveDizzyEffect);
			
			SuperFunction.Instance.AddEventListener(gameObject, "ADD_PARALYSED_BUFF", AddParalysedEffect);
			SuperFunction.Instance.AddEventListener(gameObject, "REMOVE_PARALYSED_BUFF", RemoveParalysedEffect);
			
			SuperFunction.Instance.AddEventListener(gameObject, "ADD_SILENT_BUFF", AddSilentEffect);
			SuperFunction.Instance.AddEventListener(gameObject, "REMOVE_SILENT_BUFF", RemoveSilentEffect);
			
			SuperFunction.Instance.AddEventListener(gameObject, "ADD_SEAL_BUFF", AddSealEffect);
			SuperFunction.Instance.AddEventListener(gameObject, "REMOVE_SEAL_BUFF", RemoveSealEffect);

			SuperFunction.Instance.AddEventListener (gameObject, "HERO_DEAD", heroDead);
			// This subscription goes through EventBus, not SuperFunction, and the handler takes a
			// SimpleEvent.
			EventBus.Instance.Add("CHANGE_ATTACK_SIDE_PRE", changeAttackSide);

			SuperFunction.Instance.AddEventListener (gameObject, "REFRESH_SKILL_EFFECT", refreshSkillEffect);
			SuperFunction.Instance.AddEventListener (gameObject, "REFRESH_PVP_SKILL_EFFECT", refreshPvpSkillEffect);
			SuperFunction.Instance.AddEventListener (gameObject, "CHANGE_ANGER_NUM", RefreshAnger);
			SuperFunction.Instance.AddEventListener (gameObject, "SHOW_HEAD_BIG_SKILL", showHeadBigSkill);
			SuperFunction.Instance.AddEventListener (gameObject, "REFRESH_SKILL_EFFECT_FIRST", refreshSkillEffectFirst);
		}
        public Light GetHeroInfoLight()
        {
             return hero_info_light;
        }
		
		// 按下连击区道可点击
		public void ComboDown(GameObject go)
		{
			// Nothing happens while AttackStop is nonzero. Otherwise the loop scans slots 0-5 in
			// order and casts the small skill for the first role that is not already in the attack
			// list, has a back attack type, still has HP and is not limited. At most one role
			// casts per press: if slot 0 is already attacking and slot 1 qualifies, only slot 1
			// casts.
			if (BattleManager.Instance.battleProcessController.AttackStop != 0)
			{
				return;
			}
			for (int i = 0; i < 6; i++)
			{
				if( !BattleManager.Instance.battleProcessController.IsInAttackList(i) )
				{
					BaseRoleData bs = BattleRoleDataManager.Instance.getRoleData(i);
					if (bs != null && bs.backAttackType != EBattleAttackType.ENone && !bs.hasNoHp && !bs.isLimited())
					{
						BattleManager.Instance.battleProcessController.ConjureSmallSkill(i);
						break;
					}
				}
			}
			
		}
		//引导使用连击
		public void GuideCombo()
		{
			// Removes the guide's click script so the guide prompt does not repeat, advances the
			// guide if it is running, then acts as a combo press with no source object.
			GuideMouseClickScript Script=Panel_combo_eff.GetComponent<GuideMouseClickScript>();
			if(Script!=null)
			{
				UnityEngine.Object.Destroy(Script);
			}

			if(Guide.isStart)
			{
				SuperEvent guideEvent = new SuperEvent("GotoNext");
				SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, guideEvent);
			}
			ComboDown(null);
		}
		// 清除连击伤害
		public override void ClearUI()
		{
			// Each toggle checks the current state first and only changes what is visible.
			if(Panel_zsh2.gameObject.activeSelf)
			{
				Panel_zsh2.gameObject.SetActive(false);
			}
			if(hero_info_light.gameObject.activeSelf)
			{
				hero_info_light.gameObject.SetActive(false);
			}
			if(Panel_zsh2_cg.alpha>0)
			{
				Panel_zsh2_cg.alpha=0;
			}
			foreach (GameObject os in _rateObjects)
			{
				if (os.activeSelf)
				{
					os.SetActive (false);
				}
			}
			eff_combo_baozha.SetActive(false);
		}
		public void ShowTotalDamage(int num)
		{
			// The first call turns the panel on and starts its in animation. If the panel is
			// playing its out state, the trigger fires again so it comes back in instead of fading
			// out.
			if (!Panel_zsh2.gameObject.activeSelf)
			{
				Panel_zsh2.gameObject.SetActive (true);
				Panel_zsh2.StartRecording (0);
				Panel_zsh2.SetTrigger ("PlayAnim");
			}
			if (Panel_zsh2.GetCurrentAnimatorStateInfo (0).IsName ("Base Layer.A_UICombatPrefab_zanel_zsh2_out"))
			{
				Panel_zsh2.StartRecording (0);
				Panel_zsh2.SetTrigger ("PlayAnim");
			}
			// Only the absolute value is shown, and the sign picks the color below: -1200 shows
			// "1200" in the red palette, and 1200 shows it in green.
			Text_zsh.text = Math.Abs(num)+"";
			Text_zsh_anim.StartRecording (0);
			Text_zsh_anim.SetTrigger ("PlayAnim");

			if (BattleManager.Instance.battleProcessController!=null && BattleManager.Instance.battleProcessController.State == EBattleState.BATTLE_STATE_PROCESS)
			{
				// During the process state the coefficient is reset to 100% on every damage
				// update.
				SetComboCefficient(1);
				if (num < 0)
				{
					Text_lj_num2.color = COMBO_LIST[5];
					Text_lj_num.color = BG_LIST[5];
					Text_zsh.color = NUM_LIST[5];
				}
				else
				{
					Text_lj_num2.color = COMBO_LIST[1];
					Text_lj_num.color = BG_LIST[1];
					Text_zsh.color = NUM_LIST[1];
				}
			}
		}
		public void HideTotalDamage()
		{
			Panel_zsh2.StartRecording (0);
			Panel_zsh2.SetTrigger ("PlayOut");
		}
		public void ShowHitNum(int hitNum)
		{
			Text_lj_num.text = hitNum+"";
			Panel_lj_num_anim.StartRecording (0);
			Panel_lj_num_anim.SetTrigger ("PlayAnim");
		}
		public void SetComboCefficient(float cefficientValue)
		{
			// The value is scaled by 100: 1 gives "x100%" and 1.5 gives "x150%".
			Text_lj_num2.text = "x"+(cefficientValue*100)+"%";
		}
		public void SetComboNum(int num)
		{
			// Valid counts are 1 to 6; num 3 picks index 2, the blue entries, and anything outside
			// that range leaves the colors unchanged.
			if(num<1 || num>COMBO_LIST.Length)
			{
				return;
			}
			Text_lj_num2.color=COMBO_LIST[num-1];
			Text_lj_num.color=BG_LIST[num-1];
			Text_zsh.color=NUM_LIST[num-1];
		}
		//收回清除所有特效
		public void HideClickComboPanel(ComboType comboType)
		{
			// Clears any earlier rating, cancels the pending guide tween, then shows the rating
			// for comboType.
			foreach (GameObject os in _rateObjects)
			{
				if (os.activeSelf)
				{
					os.SetActive (false);
				}
			}
			eff_combo_baozha.SetActive(false);
			if(_guideComboid_1>0)
			{
				SuperTween.Instance.Remove(_guideComboid_1);
				_guideComboid_1=0;
			}
			// The combo area stays visible only while the guide is at step 10017; otherwise it is
			// hidden.
			if(Guide.isStart && Guide.Instance.nowIndex==10017)
			{
				Panel_combo_eff.gameObject.SetActive(true);
			}
			else
			{
				Panel_combo_eff.gameObject.SetActive(false);
			}

			// A negative comboType shows no rating. Otherwise the same value indexes _rateSound
			// and _rateObjects, so it must lie between 0 and 3.
			if((int)comboType>-1)
			{
				SoundPlay.Instance.PlayEffectByID(_rateSound[(int)comboType]);
				_rateObjects [(int)comboType].SetActive (true);
				eff_combo_baozha.SetActive(true);
			}
			else
			{
				foreach (GameObject os in _rateObjects)
				{
					if (os.activeSelf)
					{
						os.SetActive (false);
					}
				}
			}
		}
		//10005:攻击力引导
		//拖拽松开显示评价特效
		public void ShowClickComboPanel(Vector2 v2,SkillObj skillObj,int num)
		{
			Panel_combo_eff.gameObject.SetActive(true);
			if(skillObj.attack_type==3)
			{
				eff_combo_minskill.SetActive(true);
			}
			else
			{
				eff_combo_minskill.SetActive(false);
			}
			(Panel_combo_eff.transform as RectTransform).anchoredPosition = v2;
			eff_battle_evaluation.anchoredPosition=v2;
			// At guide step 10005, both raycasters are turned off. After 0.46 s the prompt appears
			// and the game is paused by setting timeScale to 0. Both listeners added below remove
			// themselves the first time they fire, so each runs only once per guide pass.
			if(Guide.isStart && Guide.Instance.nowIndex==10005)
			{
				SuperGraphicRaycast.SetIsOpen(false,"ShowClickComboPanel");
				SuperRaycast.SetIsOpen(false,"ShowClickComboPanel");
				// The id is kept so HideClickComboPanel can cancel the delayed prompt if the combo
				// closes first.
				_guideComboid_1=SuperTween.Instance.DelayCall(0.46f,()=>{
					eff_combo_prompt.SetActive(true);
					Time.timeScale = 0;//暂停游戏
					SuperFunction.Instance.AddEventListener(Panel_combo_btn.gameObject,"event",(SuperEvent se) =>
					{
						SuperFunction.Instance.RemoveEventListener(Panel_combo_btn.gameObject,"event");
						
						SuperTween.Instance.SetTag(_guideComboid_1,"Battle_tag");
						SuperEvent ev = new SuperEvent("RestartGuide");
						SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject,ev);
						// Raycasting is turned back on one frame later, and timeScale stays at 0,
						// so input works while the game is paused.
						SuperTween.Instance.NextFrameCall(()=>{
							SuperGraphicRaycast.SetIsOpen(true,"ShowClickComboPanel");
							SuperRaycast.SetIsOpen(true,"ShowClickComboPanel");
							SuperGraphicRaycast.SetIsOpen(true,"ShowClickComboPanel");
							SuperRaycast.SetIsOpen(true,"ShowClickComboPanel");
							Time.timeScale = 0;//暂停游戏
						});
					});
					// When the prompt animation stops, battle speed is restored through
					// SetBattleLastScale, raycasting is turned off again and the prompt is hidden.
					SuperFunction.Instance.AddEventListener(eff_combo_prompt,"stop",(SuperEvent se) =>
					{
						SuperFunction.Instance.RemoveEventListener(eff_combo_prompt,"stop");
						BattleManager.Instance.SetBattleLastScale();
						SuperGraphicRaycast.SetIsOpen(false,"ShowClickComboPanel");
						SuperRaycast.SetIsOpen(false,"ShowClickComboPanel");
						float[] combo_time = StaticData.GetData<CommonObj>(1).combo_time;
						eff_combo_prompt.SetActive(false);
					});
				});
			}
		}

		public override void Open(PanelModelBase model)
		{
			base.Open (model);
			// The same rebuild appears in EmbattleStopToBattle and RefreshHeadToDemonstration: map
			// slots, then InitHead, then SetData. InitHead must come after the mapping because it
			// visits only non-null entries.
			for (int i=0;i<6;i++)
			{
				BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(i);
				if(role==null)
				{
					BattleHeroHeadList[i].SetActive(false);
					RoleHeadList[i]=null;
				}
				else
				{	
					BattleHeroHeadList[i].SetActive(true);
					RoleHeadList[i]=tempRoleHeadList[i];
				}
			}
			
			InitHead();
			for (int i=0;i<6;i++)
			{
				BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(i);
				if(role!=null)
				{
					RoleHeadList[i].SetData(role);
				}
			}
		}

		private void RefreshAnger(SuperEvent e)
		{
			// data[0] is a role slot index, and only indices below 6 reach the portraits.
			int index = (int)e.data[0];
			if (index < 6)
			{
				RefreshHead(index);
			}
		}

		private void showHeadBigSkill(SuperEvent e)
		{
			int index = (int)e.data[0];
			if (index < 6)
			{
				// Uses the same index check as RefreshAnger, so enemy indices are ignored.
				RoleHeadList[index].ShowBigSkill();
			}
		}

		public void RefreshHead(int index)
		{
			// Indexes RoleHeadList directly, so the slot must hold a role; callers inside this
			// class pass only slots with role data.
			RoleHeadList[index].Refresh();
		}

		public void RefreshProtectHp(int source)
		{
			RoleHeadList[source].RefreshProtectHp();
		}
		void Update()
		{
			// Runs on any left-button release, not just one over a portrait, so a drag that ends
			// off the card is still seen.
			if (Input.GetMouseButtonUp(0))
			{
				for (int i = 0 , max = RoleHeadList.Length ; i < max ; i++)
				{
					// A swipe counts only if the head was pressed and the pointer is still outside
					// it at release.
					if (RoleHeadList[i] != null && RoleHeadList[i].IsDown && RoleHeadList[i].IsExit )
					{
						// A release above the press height is an upward swipe. Pressed at y=120
						// and released outside at y=300, it casts the big skill; released at
						// y=100, nothing happens.
						if (Input.mousePosition.y > RoleHeadList[i].DownY )
						{
							//6则，第4关加血BOSS教程时，英雄卡牌属于引导点击
							if(GuideDemonstration.isStart)
							{
								if(GuideDemonstration.Instance.nowIndex==1007 || GuideDemonstration.Instance.nowIndex==1009
								   || GuideDemonstration.Instance.nowIndex==1011 || GuideDemonstration.Instance.nowIndex==1013
								   || GuideDemonstration.Instance.nowIndex==1015)
								{
									SuperEvent guideEvent = new SuperEvent("GotoNext");
									SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, guideEvent);
								}
							}

							//第一关：2.1我的战斗-1都市防守的引导
							if(Guide.isStart && Guide.Instance.nowIndex==10108)
							{
								SuperEvent guideEvent = new SuperEvent("GotoNext");
								SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, guideEvent);
							}

							// Guide step 10312 only demonstrates the gesture, so the big skill is
							// not cast there.
							if(!Guide.isStart || Guide.Instance.nowIndex!=10312)
							{
								BattleManager.Instance.battleProcessController.ConjureBigSkill(i);
							}
							RoleHeadList[i].showBigSkillClickEffect(false);
							if(_guideTimeid>0)
							{
								SuperTween.Instance.Remove(_guideTimeid);
								_guideTimeid=0;
							}
						}
					}
					
					// Press state is cleared for every non-null head whether or not a skill was
					// cast, so one press never carries over to the next release.
					if (RoleHeadList[i] != null)
					{
						RoleHeadList[i].IsDown = false;
						RoleHeadList[i].IsExit = false;
						RoleHeadList[i].HasExit = false;
						RoleHeadList[i].DownY = 0;
					}
				}
			}
		}
		private void roleUpHandler(int index)
		{
			// A release over the card ends the highlight and cancels the guide timer. The sound
			// plays only if the pointer is inside the card at release.
			if (RoleHeadList[index].IsDown)
			{
				if(_guideTimeid>0)
				{
					SuperTween.Instance.Remove(_guideTimeid);
					_guideTimeid=0;
				}
				RoleHeadList[index].showBigSkillClickEffect(false);
				if(!RoleHeadList[index].IsExit)
				{
					SoundPlay.Instance.PlayEffectByID(35);
				}
			}
		}
		
		private void roleExitHandler(int index)
		{
			// IsExit marks that the pointer is outside now, and HasExit that it left at some point
			// during this press. Enter clears only IsExit, so HasExit stays set until Update
			// resets it, which stops roleClickHandler from casting.
			if (RoleHeadList[index].IsDown)
			{
				RoleHeadList[index].IsExit = true;
				RoleHeadList[index].HasExit = true;
			}
		}
		
		private void roleEnterHandler(int index)
		{
			if (RoleHeadList[index].IsDown && RoleHeadList[index].IsExit)
			{
				RoleHeadList[index].IsExit = false;
			}
		}
		
		private void roleDownHandler(int index)
		{
			// Stores the press height that Update compares against for the upward swipe.
			RoleHeadList[index].IsDown = true;
			RoleHeadList[index].DownY = Input.mousePosition.y;
			
			BaseRoleData currRoleD = BattleRoleDataManager.Instance.getRoleData(index);
			// The highlight shows only during the process state and when the role can use its big
			// skill.
			if (BattleManager.Instance.battleProcessController.State == EBattleState.BATTLE_STATE_PROCESS && currRoleD.CanBigSkill())
			{
				RoleHeadList[index].showBigSkillClickEffect(true);
			}

			// At guide step 10312, after _guideTatalTime (0.5 s) the press state is cleared and
			// the guide advances. A release before then cancels this timer through roleUpHandler
			// or Update.
			if(Guide.isStart && Guide.Instance.nowIndex==10312)
			{
				_guideTimeid=SuperTween.Instance.DelayCall(_guideTatalTime,()=>
				{
					_guideTimeid=0;
					RoleHeadList[index].showBigSkillClickEffect(false);
					if(RoleHeadList[index] != null)
					{
						RoleHeadList[index].IsDown = false;
						RoleHeadList[index].IsExit = false;
						RoleHeadList[index].HasExit = false;
						RoleHeadList[index].DownY = 0;
					}
					SuperEvent guideEvent = new SuperEvent("GotoNext");
					SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, guideEvent);
				});
			}
		}
		public void roleClickHandler(int index)
		{
			// A small skill is cast only for a click whose pointer never left the card during the
			// press. The listed guide steps block it, because in those steps the card is meant to
			// be swiped.
			if (!RoleHeadList[index].HasExit)
			{
				if(GuideDemonstration.isStart)
				{
					if(GuideDemonstration.Instance.nowIndex==1007 || GuideDemonstration.Instance.nowIndex==1009
					   || GuideDemonstration.Instance.nowIndex==1011 || GuideDemonstration.Instance.nowIndex==1013
					   || GuideDemonstration.Instance.nowIndex==1015)
					{
						return;
					}
				}
				if(Guide.isStart && Guide.Instance.nowIndex==10108)
				{
					return;
				}
				// After casting, the head is refreshed, shown in its pre-cast state, and its skill
				// highlight is updated.
				BattleManager.Instance.battleProcessController.ConjureSmallSkill(index);
				RoleHeadList[index].Refresh();
				RoleHeadList[index].SmallSkillPre();
				RoleHeadList[index].RefreshSkillEffect();
			}
		}
		
		/// <summary>
		/// Updates the portraits first, then the skill circle of every battle role in RoleDic.
		/// </summary>
		private void refreshSkillEffectFirst(SuperEvent e)
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						headGO.RefreshSkillEffectFirst();
					}
				}
			}
			foreach (BattleRole role in BattleManager.Instance.battleRoleController.RoleDic.Values)
			{
				role.RefreshSkillEffectCircleFirst();
			}
		}
		/// <summary>
		/// Only non-null slots are touched, so empty slots are skipped.
		/// </summary>
		public void RefreshHeadAction()//刷新高亮物体
		{
			for(int i=0;i<6;i++)
			{
				if(RoleHeadList[i]!=null)
				{
					RoleHeadList[i].RefreshSkillEffect();
				}
			}
		}

		/// <summary>
		/// Calls Refresh on every mapped head, covering all RoleHeadList.Length entries.
		/// </summary>
		public void ResetClick()
		{
			for (int i = 0 , max = RoleHeadList.Length ; i < max ; i++)
			{
				if(RoleHeadList[i] != null)
				{
					RoleHeadList[i].Refresh();
				}
			}
		}
		public void HeadMouseTemp(bool value)
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						headGO.MouseEnbleInBattle(value);
					}
				}
			}
		}
		/// <summary>
		/// Also enables the head's mouse handling through MouseEnbleInBattleInit(true).
		/// </summary>
		public void InitHead()
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						headGO.InitHead();
						headGO.MouseEnbleInBattleInit(true);
					}
				}
			}
		}
		private void refreshSkillEffect(SuperEvent e)
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						headGO.RefreshSkillEffect();
					}
				}
			}
		}
		
		private void refreshPvpSkillEffect(SuperEvent e)
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						headGO.RefreshPvpSkillEffect();
					}
				}
			}
		}
			
		//切换攻防方
		private void changeAttackSide(SimpleEvent e)
		{
			// When this event fires, the handler does nothing, even if RoleHeadList is set.
			if(RoleHeadList != null)
			{
			}
		}
		//战斗开始头像刷新
		public void BattleStartRefreshHeadList()
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						headGO.BattleStartRefresh();
					}
				}
			}
			//攻击方式
			bool isGuide=false;
			// Scans all 12 role indices. Attack types run only in PVE and PVT. When the other
			// guide is at 10105, the first role found runs the guide variant and the rest run the
			// normal one. Only indices below 6 refresh a portrait.
			for (int i = 0; i < 12; i++)
			{
				BaseRoleData bs = BattleRoleDataManager.Instance.getRoleData(i);
				if (bs != null)
				{
					if(BattleManager.Instance.BattleType == EBattleType.PVE || BattleManager.Instance.BattleType == EBattleType.PVT)
					{
						if(!isGuide && Guide.GetOtherGuide()==10105)
						{
							isGuide=true;
							bs.excuteAttackTypeGuide();
						}
						else
						{
							bs.excuteAttackType();
						}
					}
				}
				if (bs != null && i < 6)
				{
					RefreshHead(i);
				}
			}

			SuperEvent se;
			se = new SuperEvent("REFRESH_SKILL_EFFECT_FIRST");
			// Dispatched on the battle view's object once all heads and attack types are updated.
			SuperFunction.Instance.DispatchEvent (BattleManager.Instance.battleView.gameObject, se);
		}
		//隐藏头像列表
		public void HideHeroHeadList()
		{
			if(RoleHeadList != null)
			{
				foreach (BattleHeadView headGO in RoleHeadList)
				{
					if (headGO != null)
					{
						// Dims each portrait to 40% opacity instead of hiding it.
						headGO.canvasGroup.alpha = 0.4f;
					}
				}
			}
		}
		private void heroDead(SuperEvent e)
		{
			// The portrait is marked dead only for player-side indices. In a VirtualBattle the
			// method stops there. In PVE each living player-side role then gains anger from a gene
			// effect: friendDieAddAnger when the dead index is below 6, enemyDieAddAnger
			// otherwise. For example, if index 8 dies and a living role has an enemyDieAddAnger of
			// 10, that role gains 10.
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].Dead();
			}
			if(BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
			{
				return;
			}
			if (BattleManager.Instance.BattleType == EBattleType.PVE)
			{
				for (int i = 0; i < 6; i++)
				{
					BaseRoleData roleD = BattleRoleDataManager.Instance.getRoleData(i);
					if (roleD != null && !roleD.hasNoHp)
					{
                        if (index < 6)
                        {
							int friendDieAddAnger = (int)roleD.GetGeneEffectByType(GeneEffectType.friendDieAddAnger);
							if (friendDieAddAnger > 0)
							{
								roleD.changeAngerNum(friendDieAddAnger,true,true);
							}
						}
						else
						{
							int enemyDieAddAnger = (int)roleD.GetGeneEffectByType(GeneEffectType.enemyDieAddAnger);
							if (enemyDieAddAnger > 0)
							{
								roleD.changeAngerNum(enemyDieAddAnger,true,true);
							}
						}
					}
				}
			}
		}
		private void AddDizzyEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			// Add and remove pairs only act on slots below 6 once RoleHeadList exists.
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doDizzy(true);
			}
		}
		
		private void RemoveDizzyEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doDizzy(false);
			}
		}
		private void AddParalysedEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doParalysed(true);
			}
		}
		
		private void RemoveParalysedEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doParalysed(false);
			}
		}
		private void AddSilentEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doSilent(true);
			}
		}
		
		private void RemoveSilentEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doSilent(false);
			}
		}
		private void AddSealEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doSeal(true);
			}
		}
		
		private void RemoveSealEffect(SuperEvent e)
		{
			int index = (int)e.data[0];
			if(RoleHeadList != null && index < 6)
			{
				RoleHeadList[index].doSeal(false);
			}
		}


		public void StartOrStopEmbattle(bool value)
		{
			// Only true has an effect, hiding the portrait panel; false leaves it as it is, and
			// EmbattleStopToBattle shows it again.
			if(value)//战斗开始时做处理
			{
				Panel_Battle_headportrait.SetActive(!value);
			}
		}
		
		public void EmbattleStopToBattle()
		{
			// Shows the portrait panel again before rebuilding the slot mapping, in the same order
			// that Open uses.
			Panel_Battle_headportrait.SetActive(true);
			for (int i=0;i<6;i++)
			{
				BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(i);
				if(role==null)
				{
					BattleHeroHeadList[i].SetActive(false);
					RoleHeadList[i]=null;
				}
				else
				{	
					BattleHeroHeadList[i].SetActive(true);
					RoleHeadList[i]=tempRoleHeadList[i];
				}
			}
			
			InitHead();
			for (int i=0;i<6;i++)
			{
				BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(i);
				if(role!=null)
				{
					RoleHeadList[i].SetData(role);
				}
			}
		}
		/// <summary>
		/// Rebuilds the slot mapping and head data like Open, but leaves the portrait panel's
		/// visibility as it is.
		/// </summary>
		public void RefreshHeadToDemonstration()
		{
			for (int i=0;i<6;i++)
			{
				BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(i);
				if(role==null)
				{
					BattleHeroHeadList[i].SetActive(false);
					RoleHeadList[i]=null;
				}
				else
				{	
					BattleHeroHeadList[i].SetActive(true);
					RoleHeadList[i]=tempRoleHeadList[i];
				}
			}
			
			InitHead();
			for (int i=0;i<6;i++)
			{
				BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(i);
				if(role!=null)
				{
					RoleHeadList[i].SetData(role);
				}
			}
		}
	}
}
