/*
 * Drives the battle HUD overlay: it binds named child objects once in Awake, then fills names,
 * icons, countdown, wave dots, drop counters and guild-battle buff panels when Open runs for the
 * current battle type. HP is shown as two bars per side: the front bar jumps to the summed
 * CurrentHp of that side's roles when a CHANGE_HP_NUM event arrives, and a trailing bar is walked
 * down toward it each frame in Update. ShowTotalHp has to run before damage events so that totals,
 * trailing values and drain speeds are set. A selected role gets a marker and a life bar that
 * follow it on screen until HideSelectArrow clears them.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.eventBus;
using game.common;
using jalvonia.game.common.manager;
using game.common.ui.events;
using game.data;
using game.modules.battle.pvp;
using jalvonia.game.modules.battle.pvp;
using game.modules.fashion;
using game.modules.battle.tournament.view;
using game.modules.firststart;
using game.modules.guild;
using AssemblyCSharp;
using game.CsvObj;

namespace game.modules.battle {
	public class BattleInfoSubView : BattleSubViewBase {

		/// <summary>
		/// Full-width size of each side's HP bar; every bar width below is this length times a
		/// current/total ratio, e.g. 3000 of 6000 HP gives 237.5.
		/// </summary>
		public const float HaemalStrandLength = 475;
		public const float HaemalStrandHeight = 25;
		//  2016-3-1 红色血条
		public const float HaemalStrandLengthRed = 475;
		public const float HaemalStrandHeightRed = 25;

		private GameObject ImageBattleWx;
		private Text TextBattleDegreeNum1;
		private Text TextBattleNum1;
		private Text TextBattleUser1Name;
		private Text TextBattleUser2Name;
		private GameObject Text_Battle_user1_icon;
		private GameObject Text_Battle_user2_icon;
		private Text TextBattleUser1Xsz;
		private Text TextBattleUser2Xsz;

		private RectTransform ImageBattleUser1Slider1Fill;
		private RectTransform ImageBattleUser1Slider1Fill2;
		private RectTransform ImageBattleUser2Slider1Fill;
		private RectTransform ImageBattleUser2Slider1Fill2;

		/// <summary>
		/// Units of HP the trailing bar loses per second; the default only holds until
		/// ShowOwnerTotalHp sets it to total HP / 2.5, so a full bar drains in 2.5 seconds.
		/// </summary>
		private double hp_anim_speed_mine = 1000; //hp播放速度,每秒掉多少血 = totalHp / animTime
		private double hp_anim_speed_enemy = 1000; //hp播放速度,每秒掉多少血 = totalHp / animTime

		private GameObject Panel_Battle_degree;
		private List<GameObject> Panel_dot;
		private List<GameObject> Image_dot_touch;

		private GameObject Image_interim;

		private GameObject logo2_1;

		private GameObject _ui_eff_select_role;
		private RectTransform _ui_eff_select_role_transform;

		// 3.11 头顶显示血条
		private GameObject Panel_lifebar;
		private RectTransform lifebar_hp_transform;
		private Text select_hero_name;
		private Text select_hero_hp_num;
		private RectTransform _canvasRect;


		//小岛
		private Animator _goldIslandTip;
		private Text _islandText;

		//岛宝箱
		private Text _goldNumText; //用作对外开放,	需要对外开放变量时请声明变量 以及 text声明 然后在 Awake中赋值
		private int _goldNum;
		private Text _boxNumText; //用作对外开放,	需要对外开放变量时请声明变量 以及 text声明 然后在 Awake中赋值
		private int _boxNum;

		//章节、活动副本底下的item
		private GameObject Panel_Battle_drop;

		/// <summary>
		/// Summed max HP of each side, taken from the role data dictionaries in ShowTotalHp; a
		/// value of 0 makes the bar updates below skip resizing.
		/// </summary>
		public double _user1TotalHp;
		public double _user2TotalHp;
		public double _currentMyHp;
		public double _currentEnemyHp;
		/// <summary>
		/// Trailing HP values drawn by the second bar; Update moves them toward _currentMyHp /
		/// _currentEnemyHp.
		/// </summary>
		private double _tempMyHp;
		private double _tempEnemyHp;

		//warning boss预制
		private GameObject UIWarningPrefab;
		private GameObject warning_animation;
		public GameObject Panel_WinningStreak1;
		public GameObject Panel_WinningStreak2;
		public GameObject Panel_buff1;
		public GameObject Panel_buff2;
		public Text Text_success_num1;
		public Text Text_success_num2;
		public Text Text_buff_desc1;
		public Text Text_buff_desc2;
		public GameObject Panel_desc1;
		public GameObject Panel_desc2;
		public GameObject Image_arrow1;
		public GameObject Image_arrow2;
		/// <summary>
		/// Whether the description panel of the left / right buff is open; toggled by the arrow and
		/// buff-icon handlers and reset in setGuildBattleUI.
		/// </summary>
		private bool buff1_show = false;
		private bool buff2_show = false;
		public GameObject Image_buff1;
		public GameObject Image_buff2;
		public GameObject eff_UILevelPrefab_GH;
		//特效摄像机的UI
		public GameObject Panel_Camera;

		/// <summary>
		/// World position the selection marker is placed at, recomputed every frame while a role is
		/// selected.
		/// </summary>
		private Vector3 _battleRolePos;
		private BattleRole _selectBattleRole;

		/// <summary>
		/// Looks up every child by name once; all later methods assume these references are bound,
		/// so Open and the event handlers depend on Awake having run first.
		/// </summary>
		private void Awake() {
			Panel_Camera = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_Camera");
			Panel_Camera.SetActive (false);

			UIWarningPrefab = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "UIWarningPrefab");
			UIWarningPrefab.SetActive(false);
			warning_animation = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "warning_animation");

			Panel_Battle_degree = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_Battle_degree");
			Panel_dot = new List<GameObject>();
			Image_dot_touch = new List<GameObject>();
			// Loop runs for suffixes 1 to 3, so list index 0 holds Panel_dot1 and index 2 holds
			// Panel_dot3; UpdateMave indexes these lists with 0 to 2.
			for (int i = 1; i < 4; i++) {
				Panel_dot.Add(Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_dot" + i.ToString()));
				Image_dot_touch.Add(Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_dot_touch" + i.ToString()));
			}

			ImageBattleUser1Slider1Fill = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_Battle_user1_slider1_fill").GetComponent<RectTransform>();
			ImageBattleUser1Slider1Fill2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_Battle_user1_slider1_fill2").GetComponent<RectTransform>();

			ImageBattleUser2Slider1Fill = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_Battle_user2_slider1_fill").GetComponent<RectTransform>();
			ImageBattleUser2Slider1Fill2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_Battle_user2_slider1_fill2").GetComponent<RectTransform>();

			ImageBattleWx = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_battle_wx");

			TextBattleDegreeNum1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_degree_num1").GetComponent<Text>();

			TextBattleNum1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_num1").GetComponent<Text>();

			TextBattleUser1Name = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_user1_name").GetComponent<Text>();
			TextBattleUser1Name.text = "为什么没有名字要查";

			TextBattleUser2Name = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_user2_name").GetComponent<Text>();
			TextBattleUser2Name.text = "为什么没有名字要查";

			Text_Battle_user1_icon = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_user1_icon");
			Text_Battle_user2_icon = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_user2_icon");

			TextBattleUser1Xsz = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_user1_sz").GetComponent<Text>();
			TextBattleUser2Xsz = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_Battle_user2_sz").GetComponent<Text>();
			TextBattleUser2Xsz.text = "0";

			_ui_eff_select_role= Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "ui_eff_select_role");
			_ui_eff_select_role_transform = _ui_eff_select_role.GetComponent<RectTransform>();
			_ui_eff_select_role.SetActive(false);

			logo2_1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "logo2_1");
			Image_interim = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Image_interim");
			Image_interim.SetActive(false);

			//  3.11 头顶血条
			_canvasRect = DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>();
			Panel_lifebar = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_lifebar");
			lifebar_hp_transform = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "lifebar_hp").GetComponent<RectTransform>();
			select_hero_name = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_name").GetComponent<Text>();
			select_hero_hp_num = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_lifebar, "Text_num").GetComponent<Text>();

			// 宝箱信息
			Panel_Battle_drop = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_Battle_drop");
			_goldNumText = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_Battle_drop, "Text_Battle_gold1_num").GetComponent<Text>();
			_boxNumText = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_Battle_drop, "Text_Battlet_box1_num").GetComponent<Text>();

			//帮派考验
			Panel_WinningStreak1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_WinningStreak1");
			Panel_WinningStreak2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_WinningStreak2");
			Panel_buff1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_buff1");
			Panel_buff2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Panel_buff2");

			Text_success_num1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_WinningStreak1,"Text_num").GetComponent<Text>();
			Text_success_num2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_WinningStreak2,"Text_num").GetComponent<Text>();
			Text_buff_desc1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff1,"Text_describe").GetComponent<Text>();
			Text_buff_desc2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff2,"Text_describe").GetComponent<Text>();
			Panel_desc1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff1,"Panel_describe");
			Panel_desc2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff2,"Panel_describe");
			Image_arrow1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff1,"Image_arrow1");
			// The arrow and the buff icon of each side share one handler, so tapping either
			// toggles that side's description.
			UIEventListener.Get(Image_arrow1).onDown = onDownBuffLeftArrow;
			Image_arrow2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff2,"Image_arrow2");
			UIEventListener.Get(Image_arrow2).onDown = onDownBuffRightArrow;
			Image_buff1 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff1,"Image_buff1");
			UIEventListener.Get(Image_buff1).onDown = onDownBuffLeftArrow;
			Image_buff2 = Assets.Scripts.lib.publicTools.PublicTools.FindChild(Panel_buff2,"Image_buff2");
			UIEventListener.Get(Image_buff2).onDown = onDownBuffRightArrow;

			eff_UILevelPrefab_GH = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "eff_UILevelPrefab_GH_1");

			// The gold island tip and its counter text are optional: they are only bound when the
			// children exist.
			GameObject go = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "eff_ui_gold");
			if(go) {
				_goldIslandTip = go.GetComponent<Animator>();
				_goldIslandTip.gameObject.SetActive(false);
			}

			GameObject gonum = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this.gameObject, "Text_num_up");
			if(gonum) {
				_islandText = gonum.GetComponent<Text>();
			}
			// Subscribed last, after all references are bound, because the handlers write to those
			// UI objects.
			AddEvent();
		}

		/// <summary>
		/// Each frame advances the trailing HP bars and keeps the selection marker over its role.
		/// </summary>
		private void Update() {
			udpateHpAnimation();
			updateSelectArrowPos();
		}

		/// <summary>
		/// Resets per-battle state and refills the HUD; called for each battle, while Awake only
		/// runs once.
		/// </summary>
		public override void Open(jalvonia.game.common.ui.model.PanelModelBase model) {
			_boxNum = 0;
			_goldNum = 0;
			_boxNumText.text = _boxNum.ToString();
			_goldIslandTip.gameObject.SetActive(false);
			HideSelectArrow();

			SetName();

			// Only my front and trailing bars are reset to full width here; ShowTotalHp then sets
			// both sides from real role data when totals are above 0.
			ImageBattleUser1Slider1Fill.sizeDelta = new Vector2(HaemalStrandLength, HaemalStrandHeight);
			ImageBattleUser1Slider1Fill2.sizeDelta = new Vector2(HaemalStrandLength, HaemalStrandHeight);
			//  我方为初始状态，当战斗马上开始时，显示默认上阵的己方初始总血量
			ShowTotalHp();

			// Tournament (PVT) battles read their forepart and backend phase times from
			// RoomCommonObj row 1, every other type from CommonObj row 1; the forepart time is
			// then shown as the starting countdown.
			if(BattleManager.Instance.BattleType == game.common.EBattleType.PVT) { //竞技场
				BattlePveProcessController.ForepartTime = StaticData.GetData<RoomCommonObj>(1).forepart_time;
				BattlePveProcessController.BackendTime = StaticData.GetData<RoomCommonObj>(1).backend_time;
			} else {
				BattlePveProcessController.ForepartTime = StaticData.GetData<CommonObj>(1).prepare_forepart_fight;
				BattlePveProcessController.BackendTime = StaticData.GetData<CommonObj>(1).prepare_back_fight;
			}

			RefreshTime(BattlePveProcessController.ForepartTime);
			// Band text starts as "N/N" using the same BandNum for both parts.
			RefreshBand(BattleProcessControllerBase.BandNum + "/" + BattleProcessControllerBase.BandNum);
			SetMyFirstNum(0);
			SetEnemyFirstNum(0);
			setGuildBattleUI();
			setChapterBattleUI();
			setUIWu(model as BattlePanelModel);
		}

		/// <summary>
		/// Shows the level effect only when the model has a level whose CustomeLevelObj row sets
		/// is_observe_wu; a null model, e.g. when Open's model is not a BattlePanelModel, hides it.
		/// </summary>
		public void setUIWu(BattlePanelModel model) {
			if(model != null && model.levelObj != null) {
				if(StaticData.GetData<CustomeLevelObj>(model.levelObj.ID).is_observe_wu == true) {
					eff_UILevelPrefab_GH.SetActive(true);
				} else {
					eff_UILevelPrefab_GH.SetActive(false);
				}
			} else {
				eff_UILevelPrefab_GH.SetActive(false);
			}
		}



		/// <summary>
		/// The drop panel with box and gold counters only appears in PVE battles.
		/// </summary>
		private void setChapterBattleUI() {
			if(BattleManager.Instance.BattleType == game.common.EBattleType.PVE) { //PVE
				Panel_Battle_drop.SetActive(true);
			} else {
				Panel_Battle_drop.SetActive(false);
			}
		}
		/// <summary>
		/// Hides every streak and buff panel first so nothing from a previous battle stays visible;
		/// in guild battles each side's streak and buff panels come back only when its succ_num is
		/// above 0, with the description taken from text key "buff_desc_" plus its weakbuf.
		/// </summary>
		public void setGuildBattleUI() {
			Panel_WinningStreak1.SetActive(false);
			Panel_WinningStreak2.SetActive(false);
			Panel_buff1.SetActive(false);
			Panel_buff2.SetActive(false);
			buff1_show = false;
			buff2_show = false;
			Panel_desc1.SetActive(false);
			Panel_desc2.SetActive(false);
			if(BattleManager.Instance.BattleType == game.common.EBattleType.GuildBattle) {
				if(PvpManager.Instance.MT1.succ_num > 0) {
					Panel_WinningStreak1.SetActive(true);
					Panel_buff1.SetActive(true);
					Text_success_num1.text = PvpManager.Instance.MT1.succ_num.ToString();
					Text_buff_desc1.text = TextCsv.Load("buff_desc_" + PvpManager.Instance.MT1.weakbuf);
				}
				if(PvpManager.Instance.MT2.succ_num > 0) {
					Panel_WinningStreak2.SetActive(true);
					Panel_buff2.SetActive(true);
					Text_success_num2.text = PvpManager.Instance.MT2.succ_num.ToString();
					Text_buff_desc2.text = TextCsv.Load("buff_desc_" + PvpManager.Instance.MT2.weakbuf);
				}
			}
		}

		/// <summary>
		/// Flips the left description open or closed; the arrow is hidden while the description is
		/// shown, and the reverse.
		/// </summary>
		public void onDownBuffLeftArrow(GameObject go) {
			buff1_show = !buff1_show;
			Image_arrow1.SetActive(!buff1_show);
			Panel_desc1.SetActive(buff1_show);
		}
		public void onDownBuffRightArrow(GameObject go) {
			buff2_show = !buff2_show;
			Image_arrow2.SetActive(!buff2_show);
			Panel_desc2.SetActive(buff2_show);
		}

		/// <summary>
		/// Picks the source of names and head icons by battle type: the user for PVE and Treasure,
		/// TournamentManager for PVT, LadderFightManager for Ladder, and PvpManager MT1/MT2 for any
		/// other type. A PVE demonstration sets neither side here; UpdateMave sets them per wave.
		/// </summary>
		public void SetName() {
			if(BattleManager.Instance.BattleType == game.common.EBattleType.PVE) {
				if(!DemonstrationBattleManager.Instance.IsDemonstration) {
					SetUser1NameAndIcon(UserManager.Instance.UserInfo.charname
						, StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).user_head_icon);
				}
			} else if(BattleManager.Instance.BattleType == game.common.EBattleType.PVT) {
				SetUser1NameAndIcon(TournamentManager.Instance.OwnerInfo.name
					, StaticData.GetData<UserHeadObj>((int)TournamentManager.Instance.OwnerInfo.icon).user_head_icon);
				SetUser2NameAndIcon(TournamentManager.Instance.OppInfo.name
					, StaticData.GetData<UserHeadObj>((int)TournamentManager.Instance.OppInfo.icon).user_head_icon);
			} else if(BattleManager.Instance.BattleType == game.common.EBattleType.Ladder) {
				SetUser1NameAndIcon(LadderFightManager.Instance.AttackHeroMation.name
					, StaticData.GetData<UserHeadObj>(LadderFightManager.Instance.AttackHeroMation.icon).user_head_icon);
				SetUser2NameAndIcon(LadderFightManager.Instance.DefenceHeroMation.name
					, StaticData.GetData<UserHeadObj>(LadderFightManager.Instance.DefenceHeroMation.icon).user_head_icon);
			} else if(BattleManager.Instance.BattleType == game.common.EBattleType.Treasure) {
				//幻灵之地活动
				SetUser1NameAndIcon(UserManager.Instance.UserInfo.charname, StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).user_head_icon);
				// In Treasure battles the opponent is the area's boss: its name comes from
				// MonsterObj and its head icon from the monster's default fashion.
				SocietyTreasureAreaObj treasureData = StaticData.GetData<SocietyTreasureAreaObj>(GuildManager.Instance.AreaId);
				FashionData monsterFashion = FashionTools.GetMonsterDefaultFashionFromConfig(treasureData.boss_id);
				MonsterObj monsterData = StaticData.GetData<MonsterObj>(treasureData.boss_id);
				SetUser2NameAndIcon(TextCsv.Load(monsterData.fight_boss_name), monsterFashion.HeadIcon);
			} else {  //公会战
				SetUser1NameAndIcon(PvpManager.Instance.MT1.name, StaticData.GetData<UserHeadObj>(PvpManager.Instance.MT1.icon).user_head_icon);
				SetUser2NameAndIcon(PvpManager.Instance.MT2.name, StaticData.GetData<UserHeadObj>(PvpManager.Instance.MT2.icon).user_head_icon);
			}
		}

		private void SetUser1NameAndIcon(string name, string icon) {
			TextBattleUser1Name.text = name;
			TextureUtil.SetImageWithPng(Text_Battle_user1_icon, icon, GameUIPath.GoodsIcon);
		}

		private void SetUser2NameAndIcon(string name, string icon) {
			TextBattleUser2Name.text = name;
			TextureUtil.SetImageWithPng(Text_Battle_user2_icon, icon, GameUIPath.GoodsIcon);
		}

		/// <summary>
		/// HP events arrive through SuperFunction listeners bound to this gameObject, while drop
		/// and gold counters come through string-keyed EventBus messages.
		/// </summary>
		override protected void AddEvent() {
			SuperFunction.Instance.AddEventListener(gameObject, "CHANGE_HP_NUM", RefreshHp);
			SuperFunction.Instance.AddEventListener(gameObject, "REFRESH_PROTECT_HP", RefreshProtectHp);
			EventBus.Instance.Add("UPDATE_BOX_NUM", UpdateBoxNum);
			EventBus.Instance.Add("UPDATE_GOLD_NUM", UpdateGoldNum);
			EventBus.Instance.Add("UPDATE_ISLAND_GOLD_NUM", UpdateHitGoldNum);
		}

		/// <summary>
		/// Each UPDATE_BOX_NUM message adds exactly one box, whatever its data.
		/// </summary>
		private void UpdateBoxNum(SimpleEvent se) {
			_boxNum++;
			_boxNumText.text = _boxNum.ToString();
		}

		private void UpdateGoldNum(SimpleEvent se) {
		}
		/// <summary>
		/// Adds se.data[0] to the island gold and caps it at extra_basic_gold of the current
		/// difficulty, e.g. 80 + 50 with a cap of 100 shows 100. The tip animator is activated if
		/// needed and retriggered on every hit.
		/// </summary>
		private void UpdateHitGoldNum(SimpleEvent se) {
			if(!_goldIslandTip.gameObject.activeSelf) {
				_goldIslandTip.gameObject.SetActive(true);
			}
			_goldIslandTip.SetTrigger("show");
			_goldNum += (int)se.data[0];
			int maxNum = StaticData.GetData<DailyGoldLevelObj>(DailyActivityManager.Instance.CurDiffcultId).extra_basic_gold;
			if(_goldNum > maxNum) _goldNum = maxNum;
			_islandText.text = _goldNum.ToString();
		}

		/// <summary>
		/// Shows the first total wave dots and marks the first num as reached, over at most 3
		/// slots; e.g. num 2, total 3 shows all three dots with the first two marked. Values above
		/// 3 behave like 3.
		/// </summary>
		public void UpdateMave(int num, int total) {
			for(int i = 0; i < 3; ++i) {
				if(i < total) {
					Panel_dot[i].SetActive(true);
				} else {
					Panel_dot[i].SetActive(false);
				}
				if(i < num) {
					Image_dot_touch[i].SetActive(true);
				} else {
					Image_dot_touch[i].SetActive(false);
				}
			}

			// In PVE the opponent's name and icon follow the wave: fixed hero and monster IDs per
			// wave in a demonstration, the trial monster in trial battles when its ID is above 0,
			// otherwise the level's enemy_info hero.
			if(BattleManager.Instance.BattleType == game.common.EBattleType.PVE) {
				FashionData monsterFashion = null;
				if(DemonstrationBattleManager.Instance.IsDemonstration) {
					int roleId = 0;
					int monsterId = 0;
					// A num outside 1 to 3 leaves both IDs at 0.
					switch(num) {
					case 1:
						roleId = 10091000;
						monsterId = 1000105; 
						break;
					case 2:
						roleId = 10101000;
						monsterId = 1000105;
						break;
					case 3:
						roleId = 10161000;
						monsterId = 1000301;
						break;
					}
					monsterFashion = FashionTools.GetMonsterDefaultFashionFromConfig(monsterId);

					FashionData heroFashion = FashionTools.GetHeroDefaultFashionFromConfig(roleId);
					SetUser1NameAndIcon(heroFashion.Name, heroFashion.HeadIcon);
				} else if(BattleRoleDataManager.Instance.RoleMave1 != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.TrialBattle) {
					int trialMonsterId = TrialManager.Instance.CurShowMonsterId;
					if(trialMonsterId > 0) {
						monsterFashion = FashionTools.GetMonsterDefaultFashionFromConfig(trialMonsterId);
					}
				} else {
					monsterFashion = FashionTools.GetHeroDefaultFashionFromConfig(BattleManager.Instance.battlePanelModel.levelObj.enemy_info);
				}

				// TeamCustoms battles prefix the enemy name with the Tips_clone_25 text; no
				// fashion found leaves the previous name and icon.
				if(monsterFashion != null){
					if(BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == game.common.BattleType.TeamCustoms) {
						SetUser2NameAndIcon(TextCsv.Load("Tips_clone_25") + monsterFashion.Name, monsterFashion.HeadIcon);
					} else {
						SetUser2NameAndIcon(monsterFashion.Name, monsterFashion.HeadIcon);
					}
				}
			}
		}

		// <summary>
		// 受到攻击，通过索引刷新 掉血
		// </summary>
		private void RefreshHp(SuperEvent e) {
			// Indices below 6 are my side and refresh that role's head; any other index counts as
			// the enemy. Each side's HP is re-summed from all of its role data rather than
			// adjusted by a delta.
			int index = (int)e.data[0];
			BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(index);
			if(index < 6) {
				BattleManager.Instance.battleView.RefreshHead(index);
				_currentMyHp = 0;
				foreach(BaseRoleData data in BattleRoleDataManager.Instance.MyRoleDataDic.Values) {
					_currentMyHp += data.CurrentHp;
				}
				// Only the front bar is resized here; the trailing bar catches up in
				// udpateHpAnimation, which draws the drain effect.
				if(_user1TotalHp > 0)
					ImageBattleUser1Slider1Fill.sizeDelta = new Vector2((float)(_currentMyHp / _user1TotalHp * HaemalStrandLength), HaemalStrandHeight);
			} else {
				_currentEnemyHp = 0;
				foreach(BaseRoleData data in BattleRoleDataManager.Instance.EnemyRoleDataDic.Values) {
					_currentEnemyHp += data.CurrentHp;
				}
				if(_user2TotalHp > 0)
					ImageBattleUser2Slider1Fill.sizeDelta = new Vector2((float)(_currentEnemyHp / _user2TotalHp * HaemalStrandLength), HaemalStrandHeight);
			}
			battleRole.RefreshHp();
		}

		/// <summary>
		/// Only my side (indices below 6) has protect HP refreshed on the battle view; enemy
		/// indices are ignored.
		/// </summary>
		private void RefreshProtectHp(SuperEvent e) {
			int index = (int)e.data[0];
			if(index < 6)
				BattleManager.Instance.battleView.RefreshProtectHp(index);
		}

		/// <summary>
		/// Moves each trailing value down by speed × frame time and clamps it at the current value.
		/// With a 10000 HP total the speed is 4000/s, so a drop from 10000 to 6000 drains in about
		/// 1 second. If current HP rises above the trailing value, the clamp snaps it up in one
		/// frame.
		/// </summary>
		private void udpateHpAnimation() {
			float deltaTime = Time.deltaTime;
			if(_tempMyHp != _currentMyHp) {
				_tempMyHp -= hp_anim_speed_mine * deltaTime;
				_tempMyHp = _tempMyHp <= _currentMyHp ? _currentMyHp : _tempMyHp;
				ImageBattleUser1Slider1Fill2.sizeDelta = new Vector2((float)(_tempMyHp / _user1TotalHp * HaemalStrandLength), HaemalStrandHeight);
			}
			if(_tempEnemyHp != _currentEnemyHp) {
				_tempEnemyHp -= hp_anim_speed_enemy * deltaTime;
				_tempEnemyHp = _tempEnemyHp <= _currentEnemyHp ? _currentEnemyHp : _tempEnemyHp;
				ImageBattleUser2Slider1Fill2.sizeDelta = new Vector2((float)(_tempEnemyHp / _user2TotalHp * HaemalStrandLength), HaemalStrandHeight);
			}
		}

		/// <summary>
		/// Only in a client battle with a selected role: the marker sits 0.6 world units above the
		/// role and is converted to canvas coordinates through the main camera.
		/// </summary>
		private void updateSelectArrowPos() {
			if(BattleManager.Instance.IsClientBattle() && _selectBattleRole != null) {
				_battleRolePos = new Vector3(_selectBattleRole.transform.position.x, _selectBattleRole.transform.position.y + 0.6f, _selectBattleRole.transform.position.z);
				_ui_eff_select_role_transform.anchoredPosition = Assets.Scripts.lib.publicTools.PublicTools.WorldPositionToCanvasPosition(Camera.main, _canvasRect, _battleRolePos);
			}
		}

		/// <summary>
		/// Sums max and current HP of my roles, sets the trailing value equal to current so no
		/// drain plays, and derives the drain speed; with a total of 0 the bars and speed keep
		/// their previous values.
		/// </summary>
		public void ShowOwnerTotalHp() {
			_user1TotalHp = 0;
			_currentMyHp = 0;
			foreach(BaseRoleData data in BattleRoleDataManager.Instance.MyRoleDataDic.Values) {
				_user1TotalHp += data.getTotalHp();
				_currentMyHp += data.CurrentHp;
				_tempMyHp = _currentMyHp;
			}
			if(_user1TotalHp > 0) {
				ImageBattleUser1Slider1Fill.sizeDelta = new Vector2((float)(_currentMyHp / _user1TotalHp * HaemalStrandLength), HaemalStrandHeight);
				ImageBattleUser1Slider1Fill2.sizeDelta = new Vector2((float)(_tempMyHp / _user1TotalHp * HaemalStrandLength), HaemalStrandHeight);
				hp_anim_speed_mine = _user1TotalHp / 2.5;
			}
		}

		/// <summary>
		/// Same as ShowOwnerTotalHp for the enemy side, then calls ShowOwnerTotalHp so one call
		/// resets both sides.
		/// </summary>
		public void ShowTotalHp() {
			_user2TotalHp = 0;
			_currentEnemyHp = 0;
			foreach(BaseRoleData data in BattleRoleDataManager.Instance.EnemyRoleDataDic.Values) {
				_user2TotalHp += data.getTotalHp();
				_currentEnemyHp += data.CurrentHp;
			}
			_tempEnemyHp = _currentEnemyHp;
			if(_user2TotalHp > 0) {
				ImageBattleUser2Slider1Fill.sizeDelta = new Vector2((float)(_currentEnemyHp / _user2TotalHp * HaemalStrandLength), HaemalStrandHeight);
				ImageBattleUser2Slider1Fill2.sizeDelta = new Vector2((float)(_tempEnemyHp / _user2TotalHp * HaemalStrandLength), HaemalStrandHeight);
				hp_anim_speed_enemy = _user2TotalHp / 2.5;
			}

			ShowOwnerTotalHp();
		}

		public void RefreshBand(string str) {
			TextBattleDegreeNum1.text = str;
		}


		// <summary>
		// 刷新倒计时
		// </summary>
		public void RefreshTime(int time) {
			if(time > 0) {
				if(time <= 10) {
					TextBattleNum1.color = Color.red;
				} else {
					TextBattleNum1.color = Color.white;
				}
				ImageBattleWx.SetActive(false);
				TextBattleNum1.gameObject.SetActive(true);
				TextBattleNum1.text = time.ToString();
			} else {
				ImageBattleWx.SetActive(true);
				TextBattleNum1.gameObject.SetActive(false);
			}
		}



		#region 选中角色展示
		/// <summary>
		/// Shows the selected role's name and "current/total" HP, with the life bar 257 wide at
		/// full HP and scaled by the HP ratio, e.g. 50 of 200 gives 64.25. In a demonstration at
		/// wave 2 the name is replaced by the Battle_guide_name text.
		/// </summary>
		public void ShowSelectArrow(BattleRole battleRole) {
			Panel_lifebar.SetActive(true);

			if(BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == game.common.BattleType.TeamCustoms) {
				select_hero_name.text = TextCsv.Load("Tips_clone_25") + battleRole.DataRole.Name;
			} else {
				select_hero_name.text = battleRole.DataRole.Name;
			}
			if(DemonstrationBattleManager.Instance.IsDemonstration && BattleManager.Instance.battleMaveController.Mave == 2) {
				select_hero_name.text = TextCsv.Load("Battle_guide_name");
			}
			// The total is cast to int for display, while the current HP is printed as stored.
			select_hero_hp_num.text = battleRole.DataRole.CurrentHp + "/" + (int)battleRole.DataRole.getTotalHp();
			lifebar_hp_transform.sizeDelta = new Vector2((float)(battleRole.DataRole.CurrentHp / battleRole.DataRole.getTotalHp() * 257), 22);
			_ui_eff_select_role.SetActive(false); //非我方角色会保持选中状态,为了刷新选中角色特效必须先隐藏,再显示
			_ui_eff_select_role.SetActive(true);

			// Stored after the UI is set so updateSelectArrowPos starts following this role from
			// the next frame.
			_selectBattleRole = battleRole;
		}

		/// <summary>
		/// Clearing _selectBattleRole stops updateSelectArrowPos from moving the marker.
		/// </summary>
		public void HideSelectArrow() {
			_ui_eff_select_role.SetActive(false);
			_selectBattleRole = null;
			Panel_lifebar.SetActive(false);
		}
		#endregion
		/// <summary>
		/// Shows or hides the wave transition image; when shown, mave picks the wave title image
		/// set on logo2_1.
		/// </summary>
		public void ShowInterim(bool value, int mave) {
			Image_interim.SetActive(value);
			if(value) {
				if(mave == 1) TextureUtil.SetImageWithPng(logo2_1, "ui_artistictext_wave_01", GameUIPath.LoadBg);
				if(mave == 2) TextureUtil.SetImageWithPng(logo2_1, "ui_artistictext_wave_02", GameUIPath.LoadBg);
				else if(mave == 3) TextureUtil.SetImageWithPng(logo2_1, "ui_artistictext_wave_03", GameUIPath.LoadBg);
			}
		}

		public void SetMyFirstNum(int value) {
			TextBattleUser1Xsz.text = value.ToString();
		}

		public void SetEnemyFirstNum(int value) {
			TextBattleUser2Xsz.text = value.ToString();
		}

		/// <summary>
		/// Registers a listener on warning_animation's "stop" event before showing the warning, so
		/// the end of the animation is not missed. When it fires, the listener is removed, the
		/// warning is hidden and CallBack runs.
		/// </summary>
		public void ShowBossWaning(Action CallBack) {
			SuperFunction.Instance.AddEventListener(warning_animation, "stop", delegate(SuperEvent se) {
				SuperFunction.Instance.RemoveEventListener(warning_animation);
				UIWarningPrefab.SetActive(false);
				CallBack.Invoke();
			});
			UIWarningPrefab.SetActive(true);
		}

		/// <summary>
		/// Gives other code the effect-camera panel that Awake found and hid.
		/// </summary>
		public GameObject GetCamaraPanel() {
			return Panel_Camera;
		}
	}
}
