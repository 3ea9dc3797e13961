/*
 * Drives the hero detail panel. It shows the selected hero's name, stats, stars, fate entries and
 * equipment slots, plus a 3D model that can be turned by dragging, and a scrolling list for
 * switching heroes. Open subscribes to event-bus notices, resolves the selected hero from the view
 * model's hero id, fills the list and calls refreshUI; Close undoes those subscriptions and
 * disposes the model and background scene. Spending exp items one at a time goes through ChangeExp
 * and CheckExp, which animate the bar level by level against a local projection and then hand over
 * to SynDataView. oneClickUpgrade instead computes one batch of items, sends it in a single remote
 * request and handles the reply in RqupUseExpRet.
 */
using System;
using System.Collections.Generic;

using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

using UnityEngine;
using UnityEngine.UI;

using utils;

using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using game.common;
using game.common.manager;
using game.common.roleFactory;
using game.common.ui.events;
using game.data;
using game.modules.Skill;
using game.modules.card;
using game.modules.equip;
using game.modules.fashion;
using game.modules.gamemain;
using game.modules.user;
using game.modules.vip;
using MsgPb;

namespace game.modules.hero
{
	public class HeroMsgView : jalvonia.game.common.ui.ViewBase
	{
		/// <summary>
		/// Star images Image_equip_star1 to Image_equip_star7, filled in Awake; star j is stored at
		/// index j - 1.
		/// </summary>
		private List<GameObject> _starList = new List<GameObject>();

		private Text _tfHeroName;

		private Text _textEquipHeroCv;

		private GameObject _careerImage;

		private Text _tfPower;

		private Text _tfAttack;

		private Text _tfDef;

		private Text _tfHp;

		private Image Image_zizi;

		private Text _tfLevel;

		private GameObject cardDetailClickBg;

		private GameObject _btnStrength;

		private GameObject Image_grade_left;

		private GameObject Image_grade_right;

		private SuperList _hero_super_list;

		/// <summary>
		/// Parent transforms for the six equipment items built in Awake, which indexes them 0
		/// through 5.
		/// </summary>
		[UIList("equip_", 1, 6, false)]
		private List<Transform> m_listEquipTrans;

		/// <summary>
		/// Filled only when the equipment prefab finishes loading in Awake, so it can be empty at
		/// first; every equipment handler returns early on Count 0 for that reason.
		/// </summary>
		private List<UIEquipItem> m_listEquips = new List<UIEquipItem>();

		private GameObject _mouseImage;

		[UIChild("btn_equip_jn")]
		private GameObject _skillBtn;

		[UIChild("eff_shizhuang")]
		private GameObject m_effFashion;

		/// <summary>
		/// Model yaw when the current drag began; Update subtracts the scaled drag distance from
		/// it. Reset on pointer down and whenever a role model is loaded.
		/// </summary>
		private float _startRotationY = 191.81f;

		private float _startBottomRotationY;

		/// <summary>
		/// Static, so every instance shares it; set from the hero's configured station rotation
		/// each time a model loads, then copied into _nowRoleRotation.
		/// </summary>
		private static Vector3 _rotRole = new Vector3(0, 180, 0);

		/// <summary>
		/// Fate entries; refreshUI fills one per fate name and hides the rest.
		/// </summary>
		[UIList("Panel_equip_yf", 1, 6, false)]
		public List<JiBanItem> _jiebans;

		[UIChild("btn_sj")]
		private GameObject levelUpBtn;

		[UIChild("Text_sj")]
		private Text levelUpText;

		[UIChild("redDotRoot")]
		private GameObject redDotRoot;

		[UIChild("btn_equip_sz")]
		private GameObject btn_equip_sz;

		[UIChild("btn_equip_cs")]
		private GameObject btn_equip_cs;

		[UIChild("btn_equip_dz")]
		private GameObject btn_equip_dz;

		private CommonObj commonObj;

		[UIChild("Image_equip_hero_zy_bg")]
		public Image image_equip_hero_zy;

		[UIChild("Exp_Item")]
		protected HeroExp01Item _hero_expitem;

		[UIChild("UIHeroGradePrefabNew")]
		private HeroLevelUpSubView m_heroLevelUpSubView;

		[UIChild("panel_mask")]
		private GameObject levelUpViewMask;

		[UIChild("eff_ui_Panel_hero_info_shangzhang")]
		private GameObject eff_ui_Panel_hero_info_shangzhang;

		[UIChild("eff_level_01")]
		private GameObject eff_level_01;

		[UIChild("Text_max")]
		private GameObject Text_max;

		[UIChild("eff_level_02")]
		private GameObject eff_level_02;

		[UIChild("btn_yjsj")]
		private GameObject oneKeyLevelUpBtn;

		[UIChild("panel_equip_attribute_root")]
		private RectTransform panel_equip_attribute_root;

		/// <summary>
		/// Set after the level-up sub view is first positioned, so the offset is computed only
		/// once.
		/// </summary>
		private bool hasSetPos;

		private bool _mouseIsDown;

		private float _mouseDownX;

		private GameObject _heroBgScene;

		/// <summary>
		/// Index into HeroDataManager.Instance.HeroDataList, also used as the cell index of
		/// _hero_super_list and passed on to the card detail and skill panels.
		/// </summary>
		private int _curSelectIndex;

		private HeroData _selectHeroData;

		private HeroMsgViewModel _heroMsgViewModel;

		private List<HeroData> _heroDataList;

		public UIRole _curRole;

		/// <summary>
		/// Exp still waiting to be animated: ChangeExp adds to it, and CheckExp spends it one level
		/// at a time.
		/// </summary>
		private int _valueExp;

		/// <summary>
		/// True while a CheckExp slider tween runs, so further ChangeExp calls only add exp to the
		/// running chain instead of starting a second one.
		/// </summary>
		private bool _isCheckExp;

		/// <summary>
		/// Id returned by SuperTween for the running slider tween; StopLevelTween cancels it and
		/// sets it back to 0.
		/// </summary>
		private int leveltweenid;

		/// <summary>
		/// Projected cumulative exp during the bar animation, seeded from the hero's stored exp
		/// when the level-up view opens or the hero changes, and zeroed on close.
		/// </summary>
		private ulong _curTempExp;

		/// <summary>
		/// Projected level during the animation; SynDataView writes it into the hero once both
		/// completion flags are set.
		/// </summary>
		private int _curTempLevel;

		/// <summary>
		/// Set by CheckExp when the animation crosses a level, so SynDataView plays the level
		/// effect once and clears it.
		/// </summary>
		private bool _isShowEff;

		/// <summary>
		/// This flag and _isDataBack form a handshake: SynDataView acts only once both are true,
		/// and UseExpGoods clears both.
		/// </summary>
		private bool _levelTweenEnd;

		private bool _isDataBack;

		private HeroData _curHeroData;

		[UIList("Panel_grad_exp", 1, 6, false)]
		private List<GameObject> _expList;

		/// <summary>
		/// One ExpGoodsItem per Panel_grad_exp entry, created lazily; the loops over it index 0 to
		/// 5, so it needs at least six entries.
		/// </summary>
		private ExpGoodsItem[] _goods;

		/// <summary>
		/// Recorded by oneClickUpgrade when the batch is expected to cross a level; RqupUseExpRet
		/// reads it to decide whether to play the level effect.
		/// </summary>
		private bool _isLevelUp;

		private Vector3 _nowRoleRotation = new Vector3(2.8f, 191.81f, 0.541f);

		private Vector3 _nowBottomRotation = new Vector3(270f, 0f, 0f);

		private void Awake()
		{
			// Runs before anything else, because the following lines already use attribute-marked
			// fields such as m_heroLevelUpSubView and Text_max.
			this.InitAllChildren();
			this.m_heroLevelUpSubView.gameObject.SetActive(false);
			this.Text_max.SetActive(false);
			this.eff_level_02.SetActive(false);
			this._tfHeroName = this._tfHeroName = PublicTools.FindChild(this.gameObject, "Text_equip_hero_name").GetComponent<Text>();
			this._textEquipHeroCv = PublicTools.FindChild(this.gameObject, "Text_equip_hero_cv").GetComponent<Text>();
			this._careerImage = (this._careerImage = PublicTools.FindChild(this.gameObject, "Image_equip_hero_zy"));
			this._tfPower = (this._tfPower = PublicTools.FindChild(this.gameObject, "Text_equip_zdl_num").GetComponent<Text>());
			this._tfAttack = (this._tfAttack = PublicTools.FindChild(this.gameObject, "Text_equip_gj_num").GetComponent<Text>());
			this._tfDef = (this._tfDef = PublicTools.FindChild(this.gameObject, "Text_equip_fy_num").GetComponent<Text>());
			this._tfHp = (this._tfHp = PublicTools.FindChild(this.gameObject, "Text_equip_sm_num").GetComponent<Text>());
			this.Image_zizi = (this.Image_zizi = PublicTools.FindChild(this.gameObject, "Image_zizi").GetComponent<Image>());
			this._tfLevel = (this._tfLevel = PublicTools.FindChild(this.gameObject, "Text_equip_dj_num").GetComponent<Text>());
			this._mouseImage = PublicTools.FindChild(this.gameObject, "mouse_image");
			// Down and up only record the drag start and end; the actual turning happens in Update
			// while _mouseIsDown is true.
			UIEventListener.Get(this._mouseImage).onDown = new Action<GameObject>(this.onDownMouseImage);
			UIEventListener.Get(this._mouseImage).onUp = new Action<GameObject>(this.onUpMouseImage);
			UIEventListener.Get(this._mouseImage).onClick = new Action<GameObject>(this.OnMouseImageClick);
			this._hero_super_list = PublicTools.FindChild(this.gameObject, "Image_grade_frame6").GetComponent<SuperList>();
			// A cell click passes the cell index to SelectListHandler, which treats it as an index
			// into HeroDataManager's hero list.
			this._hero_super_list.CellClickIndexHandle = new Action<int>(this.SelectListHandler);
			this._btnStrength = (this._btnStrength = PublicTools.FindChild(this.gameObject, "btn_equip_qh"));
			UIEventListener.Get(this._btnStrength).onClick = new Action<GameObject>(this.clickBtnStrength);
			this.Image_grade_left = (this.Image_grade_left = PublicTools.FindChild(this.gameObject, "Image_grade_left"));
			UIEventListener.Get(this.Image_grade_left).onClick = new Action<GameObject>(this.clickLeftArrow);
			this.Image_grade_right = (this.Image_grade_right = PublicTools.FindChild(this.gameObject, "Image_grade_right"));
			UIEventListener.Get(this.Image_grade_right).onClick = new Action<GameObject>(this.clickRightArrow);
			this.cardDetailClickBg = (this.cardDetailClickBg = PublicTools.FindChild(this.gameObject, "panel_equip_attribute"));
			UIEventListener.Get(this.cardDetailClickBg).onClick = new Action<GameObject>(this.clickBtnCardDetail);
			UIEventListener.Get(PublicTools.FindChild(this.gameObject, "btn_i")).onClick = new Action<GameObject>(this.clickBtnCardDetail);
			UIEventListener.Get(this._skillBtn).onClick = new Action<GameObject>(this.OnSkillBtnClick);
			UIEventListener.Get(this.btn_equip_dz).onClick = new Action<GameObject>(this.OneKeyEquipLevelUp);
			// num runs 1 to 7, so the names Image_equip_star1 to Image_equip_star7 land at indexes
			// 0 to 6.
			for (int num = 1; num <= 7; num++)
			{
				this._starList.Add(PublicTools.FindChild(this.gameObject, "Image_equip_star" + num));
			}
			// These two subscriptions are made once here in Awake, unlike the per-open listeners
			// that Open adds and Close removes.
			EventBus.Instance.Add("CHANGE_MAIN_HERO", new Action<SimpleEvent>(this.changeMainHero));
			EventBus.Instance.Add("SKILL_REDDOT_UPDATE", new Action<SimpleEvent>(this.SkillRedDotUpate));
			// Config row 1 supplies the camera placement and the level thresholds read later for
			// the one-key buttons.
			this.commonObj = StaticData.GetData<CommonObj>(1);
			UIEventListener.Get(this.btn_equip_cs).onClick = new Action<GameObject>(this.OnBtnRebirthClicked);
			UIEventListener.Get(this.btn_equip_sz).onClick = new Action<GameObject>(this.OnBtnFashionClicked);
			UiUtils.SetGaryMaskMaterial(this.btn_equip_sz, false);
			UiUtils.SetGaryMaskMaterial(this.btn_equip_cs, false);
			// The prefab loads asynchronously. The callback clones it six times, parents each
			// clone under its slot with zero offset and unit scale, and wires the click handler.
			// Until this runs, m_listEquips stays empty.
			GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIEquipPrefabNewNew.prefab", delegate(GameObject go)
			{
				UIEquipItem component = go.GetComponent<UIEquipItem>();
				for (int i = 0; i < 6; i++)
				{
					UIEquipItem uIEquipItem = UnityEngine.Object.Instantiate<UIEquipItem>(component);
					uIEquipItem.gameObject.name = "UIEquipItem_" + i;
					uIEquipItem.transform.SetParent(this.m_listEquipTrans[i]);
					uIEquipItem.transform.localPosition = Vector3.zero;
					uIEquipItem.transform.localScale = Vector3.one;
					uIEquipItem.ClickedCallback += new Action<UIEquipItem>(this.EquipClickedCallback);
					this.m_listEquips.Add(uIEquipItem);
				}
			}, false);
			UIEventListener.Get(this.levelUpBtn).onClick = new Action<GameObject>(this.onLevelUpBtnClick);
			UIEventListener.Get(this.oneKeyLevelUpBtn).onClick = new Action<GameObject>(this.oneClickUpgrade);
		}
		private void OnEnable()
		{
			// Hides the level effect each time the view is enabled, so the view starts without it
			// showing.
			if (this.eff_level_01 != null)
			{
				this.eff_level_01.SetActive(false);
			}
		}
		private void OnDisable()
		{
		}
		private void SkillRedDotUpate(SimpleEvent se)
		{
			// Acts only while the panel's State is 1; otherwise the notice is ignored.
			if (ModuleVoAssemble.heroMsgView.State == 1)
			{
				this._hero_super_list.RefreshRedDot();
				RedDotCreater.Instance.SetRedDotState(SkillDataManager.Instance.SkillCanLevelUpByHeroId(this._selectHeroData.ID), this._skillBtn, RedPosition.Top_Right, RedDotType.NormalRed);
			}
		}
		private void onFashionChange(SimpleEvent obj)
		{
			// Re-reads the hero at the current index and redraws everything, which also reloads
			// the role model.
			this._selectHeroData = HeroDataManager.Instance.HeroDataList[this._curSelectIndex];
			this._heroMsgViewModel.heroId = this._selectHeroData.heroObj.ID;
			this.refreshUI();
		}
		private void onDownMouseImage(GameObject go)
		{
			// Records the pointer x and the model's current yaw as the baseline for the drag
			// computed in Update.
			this._mouseDownX = Input.mousePosition.x;
			if (this._curRole != null)
			{
				this._startRotationY = this._curRole.transform.eulerAngles.y;
			}
			this._mouseIsDown = true;
		}
		private void onUpMouseImage(GameObject go)
		{
			this._mouseIsDown = false;
		}
		private void OnMouseImageClick(GameObject go)
		{
			if (this._selectHeroData != null)
			{
			}
		}
		private void initScene()
		{
			// The scene arrives asynchronously in LoadSceneOk.
			MainGamePool.Instance.GetHeroRotateScene(RotateSceneType.Info, new Action<GameObject>(this.LoadSceneOk));
		}
		private void LoadSceneOk(GameObject go)
		{
			// If the panel has already closed (State 0) by the time the scene arrives, the scene
			// is destroyed instead of attached.
			if (ModuleVoAssemble.heroMsgView.State == 0)
			{
				UnityEngine.Object.Destroy(go);
			}
			else
			{
				go.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
				this._heroBgScene = go;
				// A fresh scene starts with the bottom rotation back at its initial value.
				this._startBottomRotationY = 0f;
				this._nowBottomRotation = new Vector3(270f, 0f, 0f);
				this.SetMainCamera();
			}
		}
		private void SetMainCamera()
		{
			if (Camera.main != null)
			{
				// heroMsgView_camera holds position at indexes 0 to 2, Euler angles at 3 to 5 and
				// field of view at 6, so it needs at least seven values.
				Camera.main.transform.position = new Vector3(this.commonObj.heroMsgView_camera[0], this.commonObj.heroMsgView_camera[1], this.commonObj.heroMsgView_camera[2]);
				Camera.main.transform.eulerAngles = new Vector3(this.commonObj.heroMsgView_camera[3], this.commonObj.heroMsgView_camera[4], this.commonObj.heroMsgView_camera[5]);
				CameraTool.SetCameraFieldOfView(Camera.main, this.commonObj.heroMsgView_camera[6]);
			}
		}
		private void changeMainHero(SimpleEvent e)
		{
			// Only updates the model's hero id, which the equipment methods read; _selectHeroData
			// and the display are not redrawn here. e.data[0] must hold an int.
			this._heroMsgViewModel.heroId = (int)e.data[0];
		}
		private void OnFuncUnlockNotifyCallback(SimpleEvent obj)
		{
			// Returns until the equipment prefab has produced the slot items.
			if (this.m_listEquips.Count == 0)
			{
				return;
			}
			// Gray mask value 1 while hero rebirth is locked, 0 once unlocked.
			UiUtils.SetGaryMask(this.btn_equip_cs, (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JHeroRebirth)) ? 1 : 0);
			EquipCommonUse.CheckEquipUnlockAndPlayAction(this.m_listEquips);
		}
		private void onEquipDataChangeNotify(SimpleEvent obj)
		{
			if (this.m_listEquips.Count == 0)
			{
				return;
			}
			// Equipment is looked up by the view model's hero id. Slot i gets list[i], and slots
			// past the list's end are hidden.
			List<EquipData> list = EquipManager.Instance.HeroEquips[this._heroMsgViewModel.heroId];
			for (int i = 0; i < this.m_listEquips.Count; i++)
			{
				if (i < list.Count)
				{
					this.m_listEquips[i].SetData(list[i]);
					// The red dot uses the check with true. The upgrade tag uses the check with
					// false and shows only when the red dot is off, so a slot never shows both.
					RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipRedDot(list[i], true), this.m_listEquips[i].gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
					if (!EquipRedDot.CheckEquipRedDot(list[i], true))
					{
						this.m_listEquips[i].ShowUpgradeTag(EquipRedDot.CheckEquipRedDot(list[i], false));
					}
					else
					{
						this.m_listEquips[i].ShowUpgradeTag(false);
					}
				}
				else
				{
					this.m_listEquips[i].gameObject.SetActive(false);
				}
			}
		}
		private void clickLeftArrow(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(5);
			// Pages the list by six cells, for example from showIndex 8 to 2; the right arrow
			// moves forward by the same amount.
			this._hero_super_list.DisplayIndex(this._hero_super_list.showIndex - 6);
		}
		private void clickRightArrow(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(5);
			this._hero_super_list.DisplayIndex(this._hero_super_list.showIndex + 6);
		}
		private void SelectListHandler(int index)
		{
			SoundPlay.Instance.PlayEffectByID(35);
			// Clicking the already selected cell only plays the sound.
			if (this._curSelectIndex != index)
			{
				// Disposes the current role playback before switching heroes; refreshUI then loads
				// the new model.
				UIRolePlayManager.Instance.Dispose();
				this._curSelectIndex = index;
				this._selectHeroData = HeroDataManager.Instance.HeroDataList[this._curSelectIndex];
				this._heroMsgViewModel.heroId = this._selectHeroData.heroObj.ID;
				this.refreshUI();
				// If the level-up view is open, it is re-initialised and the projected level and
				// exp are reseeded from the new hero, so the bar animation starts from that hero's
				// values.
				if (this.m_heroLevelUpSubView.gameObject.activeSelf)
				{
					this.m_heroLevelUpSubView.Init(this, this._goods);
					this._curTempLevel = this._selectHeroData.heroInfoAll.hero.level;
					this._curTempExp = this._selectHeroData.heroInfoAll.hero.exp;
				}
			}
		}
		public void ClickSelectHeroHandler()
		{
		}
		private void clickBtnChange(GameObject go)
		{
			string empty = string.Empty;
			if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncChgHeroGoIntoBattle, out empty))
			{
				// A locked function with an empty message returns silently.
				if (!string.IsNullOrEmpty(empty))
				{
					AlertPup.Instance().Alert(empty);
				}
				return;
			}
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		}
		private void clickBtnStrength(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			string text;
			if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncCharacterCultivate, out text))
			{
				HeroViewModel heroViewModel = new HeroViewModel();
				heroViewModel.heroid = this._selectHeroData.heroObj.ID;
				// Opens the hero module for the selected hero's config id, or shows the lock
				// message when cultivation is locked.
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Hero, heroViewModel);
			}
			else
			{
				AlertPup.Instance().Alert(text);
			}
		}
		private void clickBtnAdd(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		}
		private void clickBtnCardDetail(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			CardDetailModel cardDetailModel = new CardDetailModel();
			// Passes the list index, not the hero id, to the card detail panel.
			cardDetailModel.selectHeroIndex = this._curSelectIndex;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.cardDetailView, cardDetailModel);
		}
		private void OnSkillBtnClick(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			string empty = string.Empty;
			bool flag = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncSkill, out empty);
			if (!flag)
			{
				AlertPup.Instance().Alert(empty);
				return;
			}
			SkillTrainModel skillTrainModel = new SkillTrainModel();
			skillTrainModel.curSelectIndex = this._curSelectIndex;
			// Passes both the list index and the hero's config id to the skill view.
			skillTrainModel.heroId = this._selectHeroData.heroObj.ID;
			SkillDataManager.Instance.EnterSkillView(skillTrainModel);
		}
		private void OnBtnRebirthClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			WrapViewManager.Instance.WrapView(EFuncUnlockType.JHeroRebirth, new object[]
			{
				this._selectHeroData
			});
		}
		private void OnBtnFashionClicked(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			// Heroes whose hero_fashion_id has at most one entry get a tip, and no panel opens.
			if (this._selectHeroData.heroObj.hero_fashion_id.Length <= 1)
			{
				AlertPup.Instance().AlertOfTextID("Tips_herofashion_02");
				return;
			}
			FashionModel fashionModel = new FashionModel();
			fashionModel.HeroID = this._selectHeroData.ID;
			List<HeroData> list = new List<HeroData>();
			int selectIndex = 0;
			int filteredIndex = 0;
			// Builds the list of heroes with more than one fashion id and records where the
			// current hero falls in it. For example, with heroes A, B, C and D where only B and D
			// qualify and D is selected, the list is B, D and selectIndex is 1.
			for (int i = 0; i < this._heroDataList.Count; i++)
			{
				if (this._heroDataList[i].heroObj.hero_fashion_id.Length > 1)
				{
					if (this._heroDataList[i] == HeroDataManager.Instance.HeroDataList[this._curSelectIndex])
					{
						selectIndex = filteredIndex;
					}
					list.Add(this._heroDataList[i]);
					filteredIndex++;
				}
			}
			fashionModel.HeroSelectIndex = selectIndex;
			fashionModel.AllHero = list;
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.fashionView, fashionModel);
		}
		private void OneKeyEquipLevelUp(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(56);
			// Does nothing until the equipment items exist.
			if (this.m_listEquips.Count == 0)
			{
				return;
			}
			EquipManager.Instance.OneKeyEquipLevelUp(this._selectHeroData.ID);
		}
		private void onLevelUpBtnClick(GameObject go)
		{
			string empty = string.Empty;
			bool flag = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeLevel, out empty);
			if (flag)
			{
				this.levelUpText.text = TextCsv.Load("ui_hero_level_up_2");
				if (!this.hasSetPos)
				{
					// Places the sub view beside the attribute panel: panel x plus half the
					// panel's width plus half the sub view's width plus the root x. A panel at 100
					// with width 400, a sub view 300 wide and a root at 50 give x = 500.
					this.m_heroLevelUpSubView.transform.localPosition = new Vector3(this.cardDetailClickBg.transform.localPosition.x + this.cardDetailClickBg.GetComponent<RectTransform>().rect.width / 2f + this.m_heroLevelUpSubView.GetComponent<RectTransform>().rect.width / 2f + this.panel_equip_attribute_root.localPosition.x, this.m_heroLevelUpSubView.transform.localPosition.y);
					this.hasSetPos = true;
				}
				this.m_heroLevelUpSubView.gameObject.SetActive(true);
				if (this._goods == null)
				{
					this._goods = new ExpGoodsItem[this._expList.Count];
					for (int i = 0; i < this._expList.Count; i++)
					{
						GameObject gameObject = PublicTools.FindChild(this._expList[i], "expRoot");
						// Reuses an ExpGoodsItem already on expRoot, or adds one.
						ExpGoodsItem value = (!(gameObject.GetComponent<ExpGoodsItem>() != null)) ? gameObject.AddComponent<ExpGoodsItem>() : gameObject.GetComponent<ExpGoodsItem>();
						this._goods[i] = value;
					}
				}
				// Six fixed slots, each bound to HeroCommon.ExpTid[j], so ExpTid also needs at
				// least six entries.
				for (int j = 0; j < 6; j++)
				{
					ExpGoodsItem expGoodsItem = this._goods[j];
					expGoodsItem.Init(this, HeroCommon.ExpTid[j], true);
				}
				this.m_heroLevelUpSubView.Init(this, this._goods);
				// During the guide the mask stays hidden, and the level-up button itself closes
				// the view once before its normal handler is restored. Otherwise the mask is shown
				// and a click on it closes the view.
				if (Guide.isStart)
				{
					this.levelUpViewMask.SetActive(false);
					UIEventListener.Get(this.levelUpBtn).onClick = delegate(GameObject obj)
					{
						this.levelUpViewMask.SetActive(true);
						this.onCloseLevelUpView(obj);
						UIEventListener.Get(this.levelUpBtn).onClick = new Action<GameObject>(this.onLevelUpBtnClick);
					};
				}
				else
				{
					this.levelUpViewMask.SetActive(true);
					UIEventListener.Get(this.levelUpViewMask).onClick = new Action<GameObject>(this.onCloseLevelUpView);
				}
				// Seeds the projection that CheckExp advances from the hero's stored level and
				// exp.
				this._curTempLevel = this._selectHeroData.heroInfoAll.hero.level;
				this._curTempExp = this._selectHeroData.heroInfoAll.hero.exp;
			}
			else
			{
				AlertPup.Instance().Alert(empty);
			}
		}
		private void onCloseLevelUpView(GameObject go)
		{
			// Clears the projection and the label, hides the sub view and both effects with their
			// listeners removed, and stops the bar tween, which also drops any pending exp.
			this._curTempLevel = 0;
			this._curTempExp = 0uL;
			this.levelUpText.text = TextCsv.Load("ui_hero_level_up_1");
			this.m_heroLevelUpSubView.gameObject.SetActive(false);
			SuperFunction.Instance.RemoveEventListener(this.eff_ui_Panel_hero_info_shangzhang);
			this.eff_ui_Panel_hero_info_shangzhang.SetActive(false);
			this.StopLevelTween();
			SuperFunction.Instance.RemoveEventListener(this.eff_level_02);
			this.eff_level_02.SetActive(false);
		}
		private void Start()
		{
		}
		private void Update()
		{
			// Yaw equals the drag-start yaw minus 0.8 times the horizontal pointer travel. A 50
			// pixel drag to the right from 180 gives 130.
			if (this._mouseIsDown)
			{
				float x = Input.mousePosition.x;
				float deltaX = x - this._mouseDownX;
				if (this._curRole != null)
				{
					this._nowRoleRotation.y = this._startRotationY - deltaX * 0.8f;
					this._curRole.transform.eulerAngles = this._nowRoleRotation;
					this._nowBottomRotation.y = this._startBottomRotationY - deltaX * 0.8f;
				}
			}
		}
		public HeroData SelectHeroData
		{
			get
			{
				return this._selectHeroData;
			}
		}
		private void onReconnectSuccess(SimpleEvent e)
		{
			// Only re-sorts the hero list; nothing is redrawn here.
			CommonTool.SortHeroDataList();
		}
		public override void Open(PanelModelBase model)
		{
			this._heroMsgViewModel = (model as HeroMsgViewModel);
			// Each listener added here is removed in Close. EQUIP_DATA_UPDATE gets two handlers,
			// one for equipment and one for stats.
			EventBus.Instance.Add(UserEventName.SYSTEM_UNLOCK_NOTIFY, new Action<SimpleEvent>(this.OnFuncUnlockNotifyCallback));
			EventBus.Instance.Add(FashionTypeConst.FASHION_EVENT_HERO_CURRRENT_FASHION_CHG, new Action<SimpleEvent>(this.onFashionChange));
			EventBus.Instance.Add(FashionTypeConst.FASHION_EVENT_HERO_FASHION_COUNT_CHG, new Action<SimpleEvent>(this.onFashionChange));
			EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_CHANGE_NOTIFY, new Action<SimpleEvent>(this.onEquipDataChangeNotify));
			EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_REFRESH, new Action<SimpleEvent>(this.onEquipDataChangeNotify));
			EventBus.Instance.Add("RECONNECT_SUCCESS", new Action<SimpleEvent>(this.onReconnectSuccess));
			EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_UPDATE, new Action<SimpleEvent>(this.RefreshEquipUI));
			EventBus.Instance.Add(EquipTypeConst.EQUIP_DATA_UPDATE, new Action<SimpleEvent>(this.UpdateHeroData));
			this._heroDataList = HeroDataManager.Instance.HeroDataList;
			CommonTool.SortHeroDataList();
			// The index is looked up after the sort call, from the same manager list that the
			// super list is given.
			this._curSelectIndex = HeroDataManager.Instance.getIndexByHeroId(this._heroMsgViewModel.heroId);
			this._selectHeroData = HeroDataManager.Instance.HeroDataList[this._curSelectIndex];
			base.Open(model);
			this._hero_super_list.Init<HeroCultivateListCell1>();
			this._hero_super_list.SetData<HeroData>(this._heroDataList);
			this._hero_super_list.SetSelectedIndex(this._curSelectIndex);
			// Scrolls so that two cells appear before the selected one, for example index 5
			// displays from index 3.
			this._hero_super_list.DisplayIndex(this._curSelectIndex - 2);
			this.initScene();
			this.refreshUI();
			// The one-key level button uses element 1 of one_key_displaygrade_level; refreshUI
			// uses element 0 for the one-key equip button.
			this.oneKeyLevelUpBtn.SetActive(UserManager.Instance.UserInfo.level >= StaticData.GetData<CommonObj>(1).one_key_displaygrade_level[1]);
		}
		private void refreshUI()
		{
			TextureUtil.SetImageWithPng(this._careerImage, "hero_career_" + this._selectHeroData.heroObj.career, GameUIPath.Common, null);
			TextureUtil.SetImageWithPng(this.image_equip_hero_zy.gameObject, "frame93_" + this._selectHeroData.GetQualityFameBig(), GameUIPath.Common, null);
			this.btn_equip_dz.SetActive(UserManager.Instance.UserInfo.level >= this.commonObj.one_key_displaygrade_level[0]);
			this._selectHeroData.SetHeroName(this._tfHeroName);
			this._textEquipHeroCv.text = this._selectHeroData.heroObj.cv_name.Loc();
			// The fashion effect and the fashion button's gray mask follow the same rule as
			// OnBtnFashionClicked: more than one fashion id.
			this.m_effFashion.SetActive(this._selectHeroData.heroObj.hero_fashion_id.Length > 1);
			UiUtils.SetGaryMask(this.btn_equip_cs, (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JHeroRebirth)) ? 1 : 0);
			UiUtils.SetGaryMask(this.btn_equip_sz, (this._selectHeroData.heroObj.hero_fashion_id.Length <= 1) ? 1 : 0);
			TextureUtil.SetImageWithPng(this.Image_zizi.gameObject, "zizhi_" + this._selectHeroData.heroObj.aptitude_color / 10, GameUIPath.Common, delegate
			{
				this.Image_zizi.SetNativeSize();
			});
			this.UpdateHeroData(null);
			this._hero_expitem.SetInfo(this._selectHeroData);
			string[] allContainColorFateName = HeroFateDataManager.Instance.GetAllContainColorFateName(this._selectHeroData.ID);
			// Entry i is shown only when there is a fate name at i. With two names and six
			// entries, entries 0 and 1 are filled and 2 to 5 are hidden; each filled entry also
			// takes heroObj.fate[i].
			for (int i = 0; i < this._jiebans.Count; i++)
			{
				bool flag = allContainColorFateName.Length > i;
				this._jiebans[i].gameObject.SetActive(flag);
				if (flag)
				{
					this._jiebans[i].SetInfo(allContainColorFateName[i], this._selectHeroData.heroObj.fate[i]);
				}
			}
			// Runs when the model arrives. If the panel closed meanwhile, the new model is
			// disposed; otherwise the previous model is disposed and the new one is placed and
			// played.
			Action<UIRole> action = delegate(UIRole go)
			{
				SuperGraphicRaycast.SetIsOpen(true, "addRole");
				if (ModuleVoAssemble.heroMsgView.State == 0)
				{
					go.Dispose();
				}
				else
				{
					if (this._curRole != null)
					{
						this._curRole.Dispose();
						this._curRole = null;
					}
					go.gameObject.SetActive(true);
					this._curRole = go.GetComponent<UIRole>();
					RoleController component = go.GetComponent<RoleController>();
					component.heroObjConfigId = this._selectHeroData.heroObj.ID;
					component.initMyselfEffect();
					HeroCameraObj data = StaticData.GetData<HeroCameraObj>(this._selectHeroData.heroObj.ID);
					// hero_detail_station holds position at 0 to 2, rotation at 3 to 5 and scale
					// at 6 to 8, so it needs nine values.
					float[] hero_detail_station = data.hero_detail_station;
					Vector3 position = new Vector3(hero_detail_station[0], hero_detail_station[1], hero_detail_station[2]);
					Vector3 vector = new Vector3(hero_detail_station[3], hero_detail_station[4], hero_detail_station[5]);
					Vector3 localScale = new Vector3(hero_detail_station[6], hero_detail_station[7], hero_detail_station[8]);
					HeroMsgView._rotRole.Set(vector.x, vector.y, vector.z);
					// Resets the drag baseline so the next drag starts from the configured facing.
					this._startRotationY = vector.y;
					this._nowRoleRotation = HeroMsgView._rotRole;
					this._curRole.transform.position = position;
					this._curRole.transform.eulerAngles = vector;
					this._curRole.transform.localScale = localScale;
					this._curRole.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
					UIRolePlayManager.Instance.PlayRole(this._selectHeroData.fashionData, this._curRole);
				}
			};
			// Graphic raycasting is switched off under the key "addRole" until the model callback
			// switches it back on, blocking UI input while the model loads.
			SuperGraphicRaycast.SetIsOpen(false, "addRole");
			RoleFactory.Instance.GetUIRole(this._selectHeroData.ModelObj, action, true);
			// Star j is lit when j is at most the hero's star count. Three stars light indexes 0
			// to 2 and hide 3 to 6.
			for (int j = 1; j <= 7; j++)
			{
				if (j <= this._selectHeroData.heroInfoAll.hero.star)
				{
					this._starList[j - 1].SetActive(true);
				}
				else
				{
					this._starList[j - 1].SetActive(false);
				}
			}
			this.RefreshEquipUI(null);
			string empty;
			if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncCharacterCultivate, out empty))
			{
				// The strength red dot is updated only while cultivation is unlocked; the skill
				// and level dots are always updated.
				RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetStrengthRedDot(this._selectHeroData), this._btnStrength, RedPosition.Top_Right, RedDotType.NormalRed);
			}
			RedDotCreater.Instance.SetRedDotState(SkillDataManager.Instance.SkillCanLevelUpByHeroId(this._selectHeroData.ID), this._skillBtn, RedPosition.Top_Right, RedDotType.NormalRed);
			RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroLevel(this._selectHeroData), this.redDotRoot, RedPosition.Top_Right, RedDotType.NormalRed);
		}
		private void UpdateHeroData(SimpleEvent se = null)
		{
			this._tfLevel.text = this._selectHeroData.heroInfoAll.hero.level.ToString();
			this._tfPower.text = this._selectHeroData.FightPower.ToString();
			this._tfAttack.text = this._selectHeroData.GetStaticAttributeShow(AttributeType.attack).ToString();
			this._tfDef.text = this._selectHeroData.GetStaticAttributeShow(AttributeType.defence).ToString();
			this._tfHp.text = this._selectHeroData.GetStaticAttributeShow(AttributeType.hp).ToString();
		}
		private void RefreshEquipUI(SimpleEvent se = null)
		{
			bool flag = false;
			// The equipment list is fetched before the empty check. The slot filling matches
			// onEquipDataChangeNotify, and this method also runs the unlock animation check and
			// sets the one-key equip red dot.
			List<EquipData> list = EquipManager.Instance.HeroEquips[this._heroMsgViewModel.heroId];
			if (this.m_listEquips.Count == 0)
			{
				return;
			}
			for (int i = 0; i < this.m_listEquips.Count; i++)
			{
				if (i < list.Count)
				{
					this.m_listEquips[i].SetData(list[i]);
					RedDotCreater.Instance.SetRedDotState(EquipRedDot.CheckEquipRedDot(list[i], true), this.m_listEquips[i].gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
					if (!EquipRedDot.CheckEquipRedDot(list[i], true))
					{
						this.m_listEquips[i].ShowUpgradeTag(EquipRedDot.CheckEquipRedDot(list[i], false));
					}
					else
					{
						this.m_listEquips[i].ShowUpgradeTag(false);
					}
				}
				else
				{
					this.m_listEquips[i].gameObject.SetActive(false);
				}
			}
			EquipCommonUse.CheckEquipUnlockAndPlayAction(this.m_listEquips);
			flag = EquipManager.Instance.OneKeyLevelUpEquipRedDot(this._heroMsgViewModel.heroId);
			RedDotCreater.Instance.SetRedDotState(flag, this.btn_equip_dz, RedPosition.Top_Right, RedDotType.NormalRed);
		}
		private void EquipClickedCallback(UIEquipItem equipItem)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Opens the equipment view on the clicked slot's equipment type for the view model's
			// hero.
			EquipManager.Instance.OpenView(this._heroMsgViewModel.heroId, equipItem.EquipData.Type, EquipViewTabType.Default);
		}
		public override void Back()
		{
			// Closes the level-up view first, so its projection, effects and tween are cleared
			// before leaving.
			if (this.m_heroLevelUpSubView.gameObject.activeSelf)
			{
				this.onCloseLevelUpView(null);
			}
			base.Back();
		}
		public override void Close()
		{
			// base.Close runs first, then the level-up view, role playback, listeners, model and
			// scene are torn down.
			base.Close();
			if (this.m_heroLevelUpSubView.gameObject.activeSelf)
			{
				this.onCloseLevelUpView(null);
			}
			UIRolePlayManager.Instance.Dispose();
			// Each Remove mirrors an Add in Open and uses a delegate built from the same method on
			// this instance.
			EventBus.Instance.Remove(UserEventName.SYSTEM_UNLOCK_NOTIFY, new Action<SimpleEvent>(this.OnFuncUnlockNotifyCallback));
			EventBus.Instance.Remove(FashionTypeConst.FASHION_EVENT_HERO_CURRRENT_FASHION_CHG, new Action<SimpleEvent>(this.onFashionChange));
			EventBus.Instance.Remove(FashionTypeConst.FASHION_EVENT_HERO_FASHION_COUNT_CHG, new Action<SimpleEvent>(this.onFashionChange));
			EventBus.Instance.Remove(EquipTypeConst.EQUIP_DATA_REFRESH, new Action<SimpleEvent>(this.onEquipDataChangeNotify));
			EventBus.Instance.Remove(EquipTypeConst.EQUIP_DATA_CHANGE_NOTIFY, new Action<SimpleEvent>(this.onEquipDataChangeNotify));
			EventBus.Instance.Remove("RECONNECT_SUCCESS", new Action<SimpleEvent>(this.onReconnectSuccess));
			EventBus.Instance.Remove(EquipTypeConst.EQUIP_DATA_UPDATE, new Action<SimpleEvent>(this.RefreshEquipUI));
			EventBus.Instance.Remove(EquipTypeConst.EQUIP_DATA_UPDATE, new Action<SimpleEvent>(this.UpdateHeroData));
			if (this._curRole != null)
			{
				this._curRole.Dispose();
				this._curRole = null;
			}
			if (this._heroBgScene != null)
			{
				// The scene goes back to the pool instead of being destroyed.
				MainGamePool.Instance.RecicleRotateScene();
				this._heroBgScene = null;
			}
		}
		public void OpenBuyPopup(int shopid, int index)
		{
			BuyPopupModel model = new BuyPopupModel(this, shopid, index);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BuyExpPopup, model);
		}
		public void UpdateAttribute()
		{
			this.UpdateHeroData(null);
			this._hero_expitem.SetInfo(this._selectHeroData);
			// Refreshes the stats, the exp item and the selected list cell.
			this._hero_super_list.UpdateItemAt(this._curSelectIndex, this._selectHeroData);
		}
		public void ChangeExp(int num)
		{
			// Starts the rise effect only if it is not already playing; its listener hides it when
			// it sends effect_stop.
			if (!this.eff_ui_Panel_hero_info_shangzhang.activeSelf)
			{
				this.eff_ui_Panel_hero_info_shangzhang.SetActive(true);
				SuperFunction.Instance.AddEventListener(this.eff_ui_Panel_hero_info_shangzhang, "effect_stop", delegate(SuperEvent se)
				{
					SuperFunction.Instance.RemoveEventListener(se.target);
					se.target.SetActive(false);
				});
			}
			// Exp accumulates here. If a CheckExp chain is already running, it picks up the extra
			// exp when its tween completes.
			this._valueExp += num;
			if (!this._isCheckExp)
			{
				// Both raycasters stay blocked under "WaitForAddExp" until CheckExp runs out of
				// exp.
				SuperGraphicRaycast.SetIsOpen(false, "WaitForAddExp");
				SuperRaycast.SetIsOpen(false, "WaitForAddExp");
				this.CheckExp();
			}
		}
		private void CheckExp()
		{
			if (this._valueExp > 0)
			{
				this._isCheckExp = true;
				int curTempLevel = this._curTempLevel;
				float tempValue = 0f;
				float tempExp = 0f;
				int exp_all = StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(curTempLevel)).exp_all;
				tempExp = (float)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(curTempLevel)).exp_now;
				// Takes the level-crossing branch only when the exp reaches this level's exp_all
				// and the projected level is below the user's level. For example, with exp_all
				// 1000, _curTempExp 900 and 250 pending, 100 is spent, 150 stays pending, the
				// projection moves to 1000 and the level goes up by one.
				if ((int)this._curTempExp + this._valueExp >= exp_all && curTempLevel < UserManager.Instance.UserInfo.level)
				{
					if (!StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(curTempLevel)).lv_max)
					{
						tempValue = 1f;
						int spentExp = exp_all - (int)this._curTempExp;
						this._valueExp -= spentExp;
						this._curTempExp += (ulong)((long)spentExp);
						this._curTempLevel++;
					}
					else
					{
						// At a level marked lv_max, the bar is filled and the projection is pinned
						// at exp_all plus exp_now; the pending exp is left for onComplete, whose
						// max check then zeroes it.
						tempValue = 1f;
						this._curTempExp = (ulong)((long)exp_all + (long)((ulong)tempExp));
					}
				}
				else
				{
					// Otherwise the remaining exp is added as a fraction of the level width. With
					// 150 pending, exp_now 500 and the slider at 0, the tween target is 0.3 and
					// the pending exp drops to 0.
					float levelWidth = (float)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel)).exp_now;
					tempValue = (float)this._valueExp / levelWidth;
					tempValue += this._hero_expitem._exp_slider.value;
					this._curTempExp += (ulong)((long)this._valueExp);
					this._valueExp = 0;
					tempExp = levelWidth;
				}
				Action onComplete = delegate
				{
					// Only a target in [1, 2) counts as a crossed level. The bar is then reset, or
					// the pending exp is cleared at max, and the display is redrawn for the new
					// level.
					if ((int)tempValue == 1)
					{
						HeroLevelExpObj data = StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel));
						bool flag = data.lv_max && (ulong)data.exp_all + (ulong)data.exp_now <= this._curTempExp;
						if (flag)
						{
							this._hero_expitem._exp_lab.text = this._valueExp + "/" + StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel)).exp_now;
							this._valueExp = 0;
						}
						else
						{
							this._hero_expitem._exp_slider.value = 0f;
							this._hero_expitem._exp_lab.text = 0 + "/" + StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel)).exp_now;
						}
						this._isShowEff = true;
						this.LevelRefreshView();
					}
					// The chain repeats CheckExp until no exp is pending.
					this._isCheckExp = false;
					this.CheckExp();
				};
				// A 0.1 second tween from the current slider value to the target; each step shows
				// round(tempExp * value) against the level's exp_now.
				this.leveltweenid = SuperTween.Instance.To(this._hero_expitem._exp_slider.value, tempValue, 0.1f, delegate(float value)
				{
					this._hero_expitem._exp_slider.value = value;
					this._hero_expitem._exp_lab.text = Math.Round((double)(tempExp * value)) + "/" + StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel)).exp_now;
				}, onComplete);
			}
			else
			{
				// With nothing pending, input is unblocked and the tween half of the SynDataView
				// handshake is reported.
				SuperGraphicRaycast.SetIsOpen(true, "WaitForAddExp");
				SuperRaycast.SetIsOpen(true, "WaitForAddExp");
				this.SynDataView(2);
			}
		}
		private void LevelRefreshView()
		{
			this._tfLevel.text = this._curTempLevel.ToString();
			float levelProgress;
			// The bar shows exp within the level: cumulative exp minus the previous level's
			// exp_all. Level 1 uses the raw value. At level 6 with 1000 exp and level 5's exp_all
			// at 1000, the bar shows 0.
			if (this._curTempLevel == 1)
			{
				levelProgress = (float)this._curTempExp;
			}
			else
			{
				levelProgress = (float)this._curTempExp - (float)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel - 1)).exp_all;
			}
			HeroLevelExpObj data = StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel));
			// Max is reached when the level is marked lv_max and the projection has reached
			// exp_all plus exp_now; then Text_max replaces the label.
			bool flag = data.lv_max && (ulong)data.exp_all + (ulong)data.exp_now <= this._curTempExp;
			if (flag)
			{
				this.Text_max.SetActive(true);
				this._hero_expitem._exp_lab.gameObject.SetActive(false);
			}
			else
			{
				this.Text_max.SetActive(false);
				this._hero_expitem._exp_lab.gameObject.SetActive(true);
			}
			this._hero_expitem._exp_slider.value = levelProgress / (float)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel)).exp_now;
			this._hero_expitem._exp_lab.text = levelProgress.ToString() + "/" + StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._curTempLevel)).exp_now;
		}
		public void SynDataView(int type)
		{
			// Type 1 marks the data as back, and any other type marks the tween as ended. Nothing
			// happens until both are true.
			if (type == 1)
			{
				this._isDataBack = true;
			}
			else
			{
				this._levelTweenEnd = true;
			}
			if (this._isDataBack && this._levelTweenEnd)
			{
				// Only the level is copied from the projection; the flags stay set until
				// UseExpGoods clears them.
				this._selectHeroData.heroInfoAll.hero.level = this._curTempLevel;
				this.UpdateAttribute();
				for (int i = 0; i < 6; i++)
				{
					ExpGoodsItem expGoodsItem = this._goods[i];
					expGoodsItem.Init(this, HeroCommon.ExpTid[i], true);
				}
				RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroLevel(this._selectHeroData), this.redDotRoot, RedPosition.Top_Right, RedDotType.NormalRed);
				this._hero_super_list.RefreshRedDot();
				// Plays the level effect once for an animation that crossed a level.
				if (this._isShowEff)
				{
					this._isShowEff = false;
					this.ShowUILevelEffect();
				}
			}
		}
		public bool IsMax()
		{
			// Compares the hero's stored exp with exp_all of the row for the user's own level.
			HeroLevelExpObj heroLevelExpObj = StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(UserManager.Instance.UserInfo.level));
			return (ulong)this._selectHeroData.heroInfoAll.hero.exp >= (ulong)((long)heroLevelExpObj.exp_all);
		}
		public void ShowUILevelEffect()
		{
			// The activeSelf guard keeps a second listener from being attached while the effect
			// still plays.
			if (!this.eff_level_01.activeSelf)
			{
				this.eff_level_01.SetActive(true);
				SoundPlay.Instance.PlayEffectByID(56);
				SuperFunction.Instance.AddEventListener(this.eff_level_01, "effect_stop", delegate(SuperEvent e)
				{
					SuperFunction.Instance.RemoveEventListener(this.eff_level_01);
					this.eff_level_01.SetActive(false);
				});
			}
			this.ShowLevelEffect();
		}
		public void ShowLevelEffect()
		{
			if (!this.eff_level_02.activeSelf)
			{
				this.eff_level_02.SetActive(true);
				SuperFunction.Instance.AddEventListener(this.eff_level_02, "effect_stop", delegate(SuperEvent e)
				{
					SuperFunction.Instance.RemoveEventListener(e.target);
					this.eff_level_02.SetActive(false);
				});
			}
		}
		private void StopLevelTween()
		{
			this._valueExp = 0;
			this._isCheckExp = false;
			// Pending exp is always cleared, but the tween is removed only when _curRole is set
			// and a tween id is held.
			if (this._curRole && this.leveltweenid > 0)
			{
				SuperTween.Instance.Remove(this.leveltweenid);
				this.leveltweenid = 0;
			}
		}
		public void UseExpGoods()
		{
			// Clears both halves of the handshake, so SynDataView needs a new pair of calls.
			this._levelTweenEnd = false;
			this._isDataBack = false;
		}
		private void oneClickUpgrade(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(56);
			string empty = string.Empty;
			bool isUnlocked = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncUpgradeLevel, out empty);
			if (!isUnlocked)
			{
				AlertPup.Instance().Alert(empty);
				return;
			}
			CommonObj data = StaticData.GetData<CommonObj>(1);
			int levelNeeded = data.one_key_upgrade_level[1];
			int vipLevelNeeded = data.grade_op_vip_lvl;
			// Passes on level alone or, below that level, on VIP level. With levelNeeded 30 and
			// VIP 3 required, a level 25 user at VIP 3 passes and one at VIP 2 gets the message.
			bool canUpgrade = UserManager.Instance.UserInfo.level >= levelNeeded || (UserManager.Instance.UserInfo.level < levelNeeded && VipDataManager.Instance.VipLevel >= vipLevelNeeded);
			if (!canUpgrade)
			{
				AlertPup.Instance().AlertOfTextID("UI_Common_Text_283", new object[]
				{
					levelNeeded,
					vipLevelNeeded
				});
				return;
			}
			// A hero already at the user's level is refused.
			if (this._selectHeroData.heroInfoAll.hero.level == UserManager.Instance.UserInfo.level)
			{
				AlertPup.Instance().AlertOfTextID("Tips_hero_levelup_max1");
				return;
			}
			if (this._goods == null)
			{
				this._goods = new ExpGoodsItem[this._expList.Count];
				for (int i = 0; i < this._expList.Count; i++)
				{
					GameObject gameObject = PublicTools.FindChild(this._expList[i], "expRoot");
					ExpGoodsItem value = (!(gameObject.GetComponent<ExpGoodsItem>() != null)) ? gameObject.AddComponent<ExpGoodsItem>() : gameObject.GetComponent<ExpGoodsItem>();
					this._goods[i] = value;
				}
			}
			// Unlike the level-up view, goods here are initialised with false.
			for (int j = 0; j < 6; j++)
			{
				ExpGoodsItem expGoodsItem = this._goods[j];
				expGoodsItem.Init(this, HeroCommon.ExpTid[j], false);
			}
			bool hasExpItems = false;
			for (int k = 0; k < this._goods.Length; k++)
			{
				if (this._goods[k].GoodsTotalNum > 0)
				{
					hasExpItems = true;
					break;
				}
			}
			if (!hasExpItems)
			{
				AlertPup.Instance().AlertOfTextID("one_key_upgrade_02");
				return;
			}
			// itemsExp is the total experience from all owned items, each use_result multiplied by its
			// count. levelProgress is the progress inside the current level, and levelWidth is the width of that
			// level.
			ulong itemsExp = 0uL;
			for (int l = 0; l < this._goods.Length; l++)
			{
				if (this._goods[l].GoodsTotalNum > 0)
				{
					itemsExp += (ulong)this._goods[l].ItemObj.use_result * (ulong)this._goods[l].GoodsTotalNum;
				}
			}
			// levelWidth is the current level's exp_now; levelProgress follows the same
			// subtraction as LevelRefreshView.
			ulong levelWidth = (ulong)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._selectHeroData.heroInfoAll.hero.level)).exp_now;
			ulong levelProgress;
			if (this._selectHeroData.heroInfoAll.hero.level == 1)
			{
				levelProgress = this._selectHeroData.heroInfoAll.hero.exp;
			}
			else
			{
				levelProgress = this._selectHeroData.heroInfoAll.hero.exp - (ulong)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(this._selectHeroData.heroInfoAll.hero.level - 1)).exp_all;
			}
			List<Iteminfo> list = new List<Iteminfo>();
			// If all items cannot finish the current level, every owned item is sent. Width 500,
			// progress 100 and items worth 300 give 400, so all items go.
			if (itemsExp + levelProgress < levelWidth)
			{
				this._isLevelUp = false;
				for (int m = 0; m < this._goods.Length; m++)
				{
					if (this._goods[m].GoodsTotalNum > 0)
					{
						list.Add(new Iteminfo
						{
							itemid = this._goods[m].ItemObj.ID,
							num = this._goods[m].GoodsTotalNum
						});
					}
				}
			}
			else
			{
				this._isLevelUp = true;
				// projectedExp is the cumulative exp after using every item, and targetExp is one
				// more than exp_all of the row for the user's level minus one. With that row at
				// 5000, the target is 5001.
				int level = this._selectHeroData.heroInfoAll.hero.level;
				ulong projectedExp;
				if (level != 1)
				{
					projectedExp = (ulong)((long)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(level - 1)).exp_all + (long)levelProgress + (long)itemsExp);
				}
				else
				{
					projectedExp = levelProgress + itemsExp;
				}
				ulong targetExp = (ulong)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(UserManager.Instance.UserInfo.level - 1)).exp_all + 1uL;
				// If even all items fall short of the target, every owned item is sent; otherwise
				// only the cost computed by CaculateCost is sent.
				if (projectedExp < targetExp)
				{
					for (int n = 0; n < this._goods.Length; n++)
					{
						if (this._goods[n].GoodsTotalNum > 0)
						{
							list.Add(new Iteminfo
							{
								itemid = this._goods[n].ItemObj.ID,
								num = this._goods[n].GoodsTotalNum
							});
						}
					}
				}
				else
				{
					long neededExp;
					if (level != 1)
					{
						// Exact amount still needed. For example, with a previous exp_all of 1000,
						// levelProgress 300 and a target of 5001, this gives 3701.
						neededExp = (long)((long)(targetExp - (ulong)StaticData.GetData<HeroLevelExpObj>(this._selectHeroData.GetLevelId(level - 1)).exp_all) - (long)levelProgress);
					}
					else
					{
						// At level 1 the progress is already cumulative, so the need is simply
						// target minus progress, for example 5001 - 300 = 4701.
						neededExp = (long)(targetExp - levelProgress);
					}
					list = this.CaculateCost(neededExp);
				}
			}
			ReqUseExpItemBatch reqUseExpItemBatch = new ReqUseExpItemBatch();
			// The request carries the hero's typeID, and the reply comes back under RET_USEITEM to
			// RqupUseExpRet. This path skips the ChangeExp animation.
			reqUseExpItemBatch.heroid = this._selectHeroData.heroInfoAll.hero.typeID;
			for (int i = 0; i < list.Count; i++)
			{
				reqUseExpItemBatch.items.Add(list[i]);
			}
			list.Clear();
			DOAService.Instance.CallRemote<ReqUseExpItemBatch>(Command.REQ_HERO_CONSUME_EXP_BATCH, reqUseExpItemBatch, Command.RET_USEITEM, new Action<byte[]>(this.RqupUseExpRet));
		}
		private void RqupUseExpRet(byte[] obj)
		{
			RetUseItem retUseItem = ProtobufHelper.DeSerialize<RetUseItem>(obj);
			// Only retcode 0 refreshes the display, the red dots and the messages; any other code
			// is just logged.
			if (retUseItem.retcode == 0)
			{
				SuperDebug.LogWarning("one key level up success");
				this.UpdateAttribute();
				RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroLevel(this._selectHeroData), this.redDotRoot, RedPosition.Top_Right, RedDotType.NormalRed);
				string empty;
				if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncCharacterCultivate, out empty))
				{
					RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetStrengthRedDot(this._selectHeroData), this._btnStrength, RedPosition.Top_Right, RedDotType.NormalRed);
				}
				RedDotCreater.Instance.SetRedDotState(SkillDataManager.Instance.SkillCanLevelUpByHeroId(this._selectHeroData.ID), this._skillBtn, RedPosition.Top_Right, RedDotType.NormalRed);
				RedDotCreater.Instance.SetRedDotState(HeroRedHot.GetHeroLevel(this._selectHeroData), this.redDotRoot, RedPosition.Top_Right, RedDotType.NormalRed);
				// The level effect plays only when oneClickUpgrade expected to cross a level.
				if (this._isLevelUp)
				{
					this.ShowLevelEffect();
				}
				AlertPup.Instance().AlertOfTextID("one_key_upgrade_03");
			}
			else
			{
				SuperDebug.LogWarning("one key level up fail");
			}
		}
		private List<Iteminfo> CaculateCost(long exp)
		{
			List<Iteminfo> list = new List<Iteminfo>();
			// Walks the goods from last to first. A whole stack is taken while the remaining need
			// is at least the stack's value. The first stack worth more than the need gets need /
			// use_result + 1 items and ends the walk, so it exceeds the need yet never exceeds the
			// stack.
			for (int i = this._goods.Length - 1; i >= 0; i--)
			{
				if (this._goods[i].GoodsTotalNum > 0)
				{
					Iteminfo iteminfo = new Iteminfo();
					iteminfo.itemid = this._goods[i].ItemObj.ID;
					Iteminfo iteminfo2 = iteminfo;
					if (exp >= (long)this._goods[i].GoodsTotalNum * (long)this._goods[i].ItemObj.use_result)
					{
						iteminfo2.num = this._goods[i].GoodsTotalNum;
						list.Add(iteminfo2);
						exp -= (long)((ulong)(this._goods[i].GoodsTotalNum * this._goods[i].ItemObj.use_result));
					}
					else
					{
						// For example, with a need of 3701, a last stack of 2 items at 1000 is
						// taken whole, leaving 1701. A stack of 50 at 100 then gives 1701 / 100 +
						// 1 = 18 items.
						iteminfo2.num = (int)(exp / (long)this._goods[i].ItemObj.use_result) + 1;
						list.Add(iteminfo2);
						break;
					}
				}
			}
			return list;
		}
	}
}
