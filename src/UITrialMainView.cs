/*
 * Runs the trial main screen: it builds the scene for the floor being shown, places a buff effect
 * or a chest plus an enemy model, and moves the camera between fixed views. Open loads
 * TrialManager data (InitData), fills the top bar (InitView), then builds the scene (InitModel)
 * with InitCamera as its callback. InitCamera then sets TrialManager.StatusType, and the click
 * handlers for enemy, buff and chest act only in the matching state. A finished floor ends in
 * SetThirdCameraView, whose camera tween calls EnterNextLevel; that either disposes and rebuilds
 * the scene or, once all floors are done, refreshes it in place. Scene and UI raycasts are
 * switched off at the start of each build or camera transition and back on when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.roleFactory;
using game.modules.hero;
using game.modules.Shop;
using game.modules.trial;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.utils;
using utils;
using AssemblyCSharp;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using game.modules.gamemain;
using game.modules.guide;
using Assets.Scripts.lib.gameObjectFactory;
using game.modules;
/// <summary>
/// 爬塔
/// </summary>
public class UITrialMainView : ViewBase
{
	#region 界面物体引用
	//爬塔主界面显示过程中出现的游戏物体
	private GameObject _sceneObj;
	/// <summary>
	/// Chest child found inside the TrialPrize prefab; set only on non-buff floors, and the target
	/// of the "Open" trigger and the "OpenBox" animation event.
	/// </summary>
	private GameObject _awardObj;
	/// <summary>
	/// Buff effect spawned under _prizeRoot when the current TowerObj has is_buff set; hidden after
	/// the buff drop request returns.
	/// </summary>
	private GameObject _buffObj;
	/// <summary>
	/// Enemy role delivered asynchronously by RoleFactory in InitRole; it stays null until that
	/// callback runs.
	/// </summary>
	private GameObject _enemyObj;
	/// <summary>
	/// Animation on _enemyObj; plays "standby" once loaded and "die" when the floor is won or
	/// skipped.
	/// </summary>
	private Animation _enemyAnim;

	//角色初始化数据
	private RetCliMain _retCliMain;

	//当前展示的唯一id
	private int _curLevelId;

	//当前展示的层数场景id
	private int _curSceneId;
	/// <summary>
	/// Model row looked up from _towerObj.modle_id in InitData and passed to RoleFactory.
	/// </summary>
	private ModelObj _enemyModel;
	/// <summary>
	/// Static row for the floor being shown; is_buff chooses buff or chest, sence_id chooses the
	/// scene, and tower_camera2/tower_camera3 hold the camera targets.
	/// </summary>
	private TowerObj _towerObj;

	/// <summary>
	/// Cached from Camera.main in Awake; reparented under the camera-root animation for scripted
	/// views and back under RootContainerLayer when a move event fires.
	/// </summary>
	private Camera _mainCamera;
	/// <summary>
	/// Door animator in the scene; "Open" is triggered before moving to the next floor and "Close"
	/// once every floor is finished.
	/// </summary>
	private Animator _doorAnim;
	/// <summary>
	/// Barrier objects shown on non-buff floors and hidden once the floor's reward or buff is
	/// reachable.
	/// </summary>
	private GameObject _keepOutObj1;
	private GameObject _keepOutObj2;
	/// <summary>
	/// Chest glow effect, loaded asynchronously; hidden again when the box reward is collected.
	/// </summary>
	private GameObject _prizeEffect;

	private GameObject __enemyRoot;
	#endregion

	#region 界面组件
	//右下角功能区
	[UIChild("Btn_ph")]
	private GameObject _rankBtn;
	[UIChild("Image_question_bg")]
	private GameObject _ruleBtn;
	[UIChild("Btn_jl")]
	private GameObject _awardBtn;
	[UIChild("Btn_sd")]
	private GameObject _shopBtn;

	//---------------------
	//顶部UI控件
	//进度条
	[UIChild("Slider")]
	private Slider _playProgress;
	//层数文本
	[UIChild("Text_dq")]
	private Text _levelNum;
	//星数文本
	[UIChild("Text_star_num")]
	private Text _starNum;
	//积分文本
	[UIChild("Text_sljf_num")]
	private Text _scoreNum;
	//背景进度条
	[UIChild("Background")]
	private RectTransform _sliderBg;

	//Tip
	[UIChild("Panel_right_root")]
	private UITrialMainBuffTipController _tipCtrl;

	/// <summary>
	/// Shown only on a fresh open (null _model) when all floors are finished and nothing is left to
	/// collect.
	/// </summary>
	[UIChild("TopTip")]
	private GameObject _topTip;

	/// <summary>
	/// Score effect; when it raises "effect_stop" the plain score text is shown again.
	/// </summary>
	[UIChild("eff_trial_integral")]
	private GameObject _interalAnim;

	[UIChild("Button_jx")]
	private GameObject _teachingBtn;

	[UIChild("Text_x2")]
	private Text _doubleGold;

	[UIChild("Text_double")]
	private Text _doubleAward;
	#endregion
	private int _todayCanJumpNum;		//今天可以跳过的层数

	/// <summary>
	/// Null when Open received anything other than a FinishModel, and reset to null in
	/// EnterNextLevel's all-finished branch; many branches test for null.
	/// </summary>
	private FinishModel _model;			//胜利窗口的数据

	private GameObject _prizeRoot;
	private GameObject _enemyRoot;
	/// <summary>
	/// Last score shown; it starts at 0, so the score effect plays on the first InitView only for a
	/// non-zero score_day.
	/// </summary>
	private int _curIntegralNum;

	/// <summary>
	/// Animation on the camera-root prefab; its clips move the camera and raise
	/// "move1Over"/"move2Over".
	/// </summary>
	private Animation _cameraRootAnim;
	private List<TowerObj> _towerObjList = new List<TowerObj>();
	//战斗成功出现镜头延迟
	private float _fisrtMoveTime = 1f;
	//战斗成功出现镜头移动时间
	private float _secondMoveTime = 1.5f;

	/// <summary>
	/// Seven digit slots for the score effect, named position01 to position07.
	/// </summary>
	private GameObject[] _interalAnimNumArr = new GameObject[7];

	/// <summary>
	/// Static flag; when set, the next Open only asks TrialManager for data and returns without
	/// building the view.
	/// </summary>
	public static bool _needLoad = false;				//开始用界面

	/// <summary>
	/// Runs once per view instance: builds the slider markers, caches the score digit slots, and
	/// wires button and EventBus handlers.
	/// </summary>
	private void Awake()
	{
		this.InitAllChildren();

		_mainCamera = Camera.main;

		// Total number of TowerObj rows, used as the top marker value.
		int totalLevelNum = StaticData.GetList<TowerObj> ().Count;

		for (int i = 0; i < 4; i++)
		{
			// Four markers on the slider background: floor 1, about one third, about two thirds,
			// and the last floor, at fixed heights.
			GameObject valueObj = GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/GUI/UITrialLevelValue.prefab");
			UITrialLevelValue valueCtrl = valueObj.GetComponent<UITrialLevelValue> ();
			if(i == 0) {
				valueCtrl.SetLevel (1);
				valueObj.transform.SetParent (_sliderBg.transform, false);
				(valueObj.transform as RectTransform).anchoredPosition = new Vector2( 0f, 0f);
			} else if(i == 1) {
				// With 100 floors this gives CeilToInt(33.33) = 34.
				valueCtrl.SetLevel (Mathf.CeilToInt(totalLevelNum / 3f));
				valueObj.transform.SetParent (_sliderBg.transform, false);
				(valueObj.transform as RectTransform).anchoredPosition = new Vector2( 0f, 143.6f);
			} else if(i == 2) {
				// totalLevelNum / 3 is integer division before the multiply, so 100 floors give 33
				// * 2f = 66.
				valueCtrl.SetLevel (Mathf.CeilToInt(totalLevelNum / 3 * 2f));
				valueObj.transform.SetParent (_sliderBg.transform, false);
				(valueObj.transform as RectTransform).anchoredPosition = new Vector2( 0f, 300f);
			} else {
				// Top marker shows the last floor's number.
				valueCtrl.SetLevel (totalLevelNum);
				valueObj.transform.SetParent (_sliderBg.transform, false);
				(valueObj.transform as RectTransform).anchoredPosition = new Vector2( 0f, 462f);
			}
		}


		// Pairs with InitView, which hides _scoreNum while the effect plays.
		SuperFunction.Instance.AddEventListener(_interalAnim, "effect_stop", (SuperEvent se) =>{
			_scoreNum.gameObject.SetActive(true);
		});

		for (int i = 0; i < _interalAnimNumArr.Length; i++) 
		{
			// Names are built as position01 to position07.
			_interalAnimNumArr[i] = base.gameObject.FindChild ("position0" +(i + 1));
		}

		//事件监听


		UIEventListener.Get (_rankBtn).onClick = OnRankBtnClick;
		// Handlers for rule, award, shop and teaching buttons; the rank button is wired just
		// above.
		UIEventListener.Get (_ruleBtn).onClick = OnRuleBtnClick;
		UIEventListener.Get (_awardBtn).onClick = OnAwardBtnClick;
		UIEventListener.Get (_shopBtn).onClick = OnShopBtnClick;
		UIEventListener.Get (_teachingBtn).onClick = OnTeachingBtnClick;

		// Star updates, red-dot refreshes and one-key-skip completion arrive as EventBus messages.
		EventBus.Instance.Add ("TrialUpateStar", UpateStar);
		EventBus.Instance.Add ("UpdateTrialRedDot", UpdateRedDot);
		EventBus.Instance.Add ("OneKeyJumpOk", OneKeyJumpOk);

		// Skip/battle choices made in OnClickEnemy start cleared for each new view instance.
		TrialManager.Instance.IsJump = false;
		TrialManager.Instance.IsBattle = false;
	}

	/// <summary>
	/// Builds the whole screen unless _needLoad is set.
	/// </summary>
	public override void Open (PanelModelBase model) 
	{
		if (_needLoad) 
		{
			FinishModel finishModel = new FinishModel ();

			// The data request goes to TrialManager with a new FinishModel; this call builds
			// nothing itself.
			TrialManager.Instance.GetTrialMianData (finishModel, false);

			// Cleared so the following Open builds the view normally.
			_needLoad = false;

			return;
		}

		// Stays null unless a FinishModel was passed; later branches treat null differently from a
		// model.
		this._model = model as FinishModel;

		// Hidden up front; InitView turns it on again only when the score changed.
		_interalAnim.SetActive (false);

		//播放音乐
		SoundPlay.Instance.PlayMusicByID (StaticConfig.GetMainSceneObj.bg_music);

		// InitData must come first because InitView, InitModel and InitCamera all read _retCliMain
		// and _towerObj.
		this.InitData ();

		this.InitView ();

		// Runs the same path as the "UpdateTrialRedDot" event.
		UpdateRedDot ();

		//下面是 init model 需要注意的事情

		this.InitModel (this.InitCamera);




		// Opens the picture guide on its own if it has not been shown yet.
		AutoShowTeachingView ();
	}

	#region 初始化数据
	//更新奖励红点
	private void UpdateRedDot(SimpleEvent se = null)
	{
		// Red dot on the award button follows TrialManager.hasAwardCanGet; the main view is then
		// told to recheck its trial dot.
		if (TrialManager.Instance.hasAwardCanGet) {
			RedDotCreater.Instance.ShowRedDot (_awardBtn, RedPosition.Top_Right, RedDotType.NormalRed);
		} else {
			RedDotCreater.Instance.HideRedDot (_awardBtn);
		}

		// The main view is told which red dot changed through a MAIN_VIEW_RED_DOT_STATE_CHANGE
		// event carrying TrialRedDot.
		SimpleEvent e = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
		e.data = new object[]{ MainViewRedDotType.TrialRedDot };
		EventBus.Instance.Dispatch(e);
	}
	///<summary> 初始化数据 </summary>
	private void InitData()
	{
		// Copies the shared server state and the shown floor id out of TrialManager; JumpBattle
		// and EnterNextLevel call this again to refresh.
		_retCliMain = TrialManager.Instance.CliMainData;
		_curLevelId = TrialManager.Instance.CurShowTrialId;
        _towerObj = StaticData.GetData<TowerObj>(TrialManager.Instance.CurShowTrialId);
		_towerObjList = StaticData.GetList<TowerObj>();

		// Needs _towerObj to be found for CurShowTrialId, or this line throws.
		_enemyModel = StaticData.GetData<ModelObj>(_towerObj.modle_id);

		// With StatusType at Null, every click handler returns until InitCamera or a camera
		// callback sets Enemy, Buff or Award.
		TrialManager.Instance.StatusType = TrialStatusType.Null;
	}
	#endregion

	#region 主界面视图展示初始化
	///<summary> 场景初始化
	/// endAction执行时机：故事场景播放完或已加载
	///</summary>
	private void InitModel(System.Action endAction = null)
	{
		// Input stays off during the build; each branch below turns it back on, either directly or
		// in the InitRole callback.
		SuperGraphicRaycast.SetIsOpen (false, "UITrialMainView-InitModel");
		SuperRaycast.SetIsOpen (false, "UITrialMainView-InitModel");

		// New roots on every call; they are parented to the scene, so Dispose destroying the scene
		// also removes them.
		_prizeRoot = new GameObject ("PrizeRoot");
		_enemyRoot = new GameObject ("EnemyRoot");
		_prizeRoot.transform.localPosition = new Vector3 (-0.01f, 1.82f, 28.9f);
		_enemyRoot.transform.localPosition = new Vector3 (-0.01f, -0.03f, 11.91f);
		_enemyRoot.transform.localRotation = Quaternion.Euler (new Vector3(0f, 180f, 0f));

		// Camera-root prefab whose clips drive SetFirstView and SetSecView; it is destroyed in
		// Dispose.
		_cameraRootAnim = GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/map/Map_DailyHigher_camera.prefab").GetComponent<Animation> ();
		SuperFunction.Instance.AddEventListener (_cameraRootAnim.gameObject, "move1Over", camera1MoveOver);
		SuperFunction.Instance.AddEventListener (_cameraRootAnim.gameObject, "move2Over", camera2MoveOver);

		//显示场景
		string scenePath = StaticData.GetData<SceneObj> (_towerObj.sence_id).scene_path;
		// Scene prefab path comes from the SceneObj row named by the floor's sence_id.
		GameObject obj = GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/map/" + scenePath + ".prefab");
		_sceneObj = obj;
		// worldPositionStays is false, so the positions set above become offsets inside the scene.
		_prizeRoot.transform.SetParent (_sceneObj.transform, false);
		_enemyRoot.transform.SetParent (_sceneObj.transform, false);

		// Door and light are found by child name in the scene prefab.
		_doorAnim = _sceneObj.FindChild ("S_Main_Map_DailyHigher_pata_DOOR").GetComponent<Animator>();
		GameObject lightObj = _sceneObj.FindChild ("GlobalLight");
		lightObj.transform.localPosition = new Vector3 (0f, 2.3f, 0f);
		lightObj.transform.localRotation = Quaternion.Euler (new Vector3 (41.2f, 266f, 242.5f));

		_keepOutObj1 = _sceneObj.FindChild("KEEP OUT");
		_keepOutObj2 = _sceneObj.FindChild("KEEP OUT_01");
		// Barriers are shown on chest/enemy floors and hidden on buff floors.
		_keepOutObj1.SetActive (!_towerObj.is_buff);
		_keepOutObj2.SetActive (!_towerObj.is_buff);

		// On a fresh open with a reward still pending on a non-buff floor, the barriers are hidden
		// at once.
		if (_model == null && _retCliMain.last_have_income == true && _towerObj.is_buff == false) {
			_keepOutObj1.SetActive (false);
			_keepOutObj2.SetActive (false);
		}

		// When all floors are finished with nothing pending, the barriers are hidden as well.
		if (_retCliMain.finish_all == true && _retCliMain.last_have_income == false) {
			_keepOutObj1.SetActive (false);
			_keepOutObj2.SetActive (false);
		}

		//展示buff
		if (_model == null && _retCliMain.finish_all == true && _retCliMain.last_have_income == false)
		{
			// Top reached with nothing to collect: nothing is spawned, input comes back, and
			// endAction runs at once.
			SuperGraphicRaycast.SetIsOpen (true, "UITrialMainView-InitModel");
			SuperRaycast.SetIsOpen (true, "UITrialMainView-InitModel");
			SuperDebug.Log ("已到达最高层");

			if (endAction != null) {
				endAction();
			}
		} else if (_towerObj.is_buff == true) {
			// Buff floor: the buff effect is made clickable through TrialObjClick and placed at
			// the prize spot.
			_buffObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_scence_buff.prefab");
			_buffObj.AddComponent<TrialObjClick>().ClickAction = this.OnBuffClick;
			_buffObj.transform.SetParent (_prizeRoot.transform, false);
			_buffObj.transform.localPosition = new Vector3 (0f, -1.2f, 0f);

			//如果首次打开展示战斗胜利
			if (_model == null && _retCliMain.last_have_income == true && _retCliMain.cur_id != 1) {
				// Fresh open with the buff still pending (and not on floor 1): the enemy is not
				// loaded and endAction runs at once.
				SuperDebug.Log ("只显示buff");
                SuperGraphicRaycast.SetIsOpen(true, "UITrialMainView-InitModel");
				SuperRaycast.SetIsOpen (true, "UITrialMainView-InitModel");
				if (endAction != null) {
					endAction ();
				}
			} else {
				// Otherwise endAction waits for the enemy to load.
				this.InitRole (endAction);
			}
		}
		//展示宝箱
		else 
		{
			// Chest floor: the clickable chest child is taken from the TrialPrize prefab.
			GameObject chestObj = GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/map/TrialPrize.prefab");
			_awardObj = chestObj.FindChild ("S_Main_Map_DailyHigher_pata_Prize");
			_awardObj.AddComponent<TrialObjClick>().ClickAction = this.OnBoxClick;
			chestObj.transform.SetParent(_prizeRoot.transform, false);

			// The chest's opening animation raises "OpenBox", which leads to OpenBox and then the
			// reward panel.
			SuperFunction.Instance.AddEventListener (_awardObj, "OpenBox", this.OpenBox);
			//如果首次打开展示战斗胜利
			if (_model == null && _retCliMain.last_have_income == true) {
				// Fresh open with a reward pending: the enemy is not loaded and the glow effect
				// goes straight onto the chest.
				SuperDebug.Log ("只显示奖励");
                SuperGraphicRaycast.SetIsOpen(true, "UITrialMainView-InitModel");
				SuperRaycast.SetIsOpen (true, "UITrialMainView-InitModel");
				// Loaded asynchronously; if the panel has closed by then (State 0) the effect is
				// destroyed instead.
				GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/Effect/map/eff_pata_prize.prefab", (GameObject effect) => {
					if(ModuleVoAssemble.TrialMain.State == 0) {
						GameObject.Destroy(effect);
						return;
					}

					_prizeEffect = effect;
					_prizeEffect.transform.SetParent(_awardObj.transform.parent, false);

				});
				if (endAction != null) {
					endAction ();
				}
			} else {
				this.InitRole (endAction);
			}
		}

		// With OneKeyJump a dialog offers the skip, quoting skip_num + 1, and confirming calls
		// TrialManager.OneKeyJump; with CanNotJump the one-key award view is started as a
		// coroutine.
		TrialJumpType trialType = TrialManager.Instance.GetJumpType ();
		if (trialType == TrialJumpType.OneKeyJump) {
			CommonUITool.ShowCommonDialog ("UI_tower_rule_explain12", TextCsv.Load ("UI_tower_rule_explain11", _retCliMain.skip_num + 1), "UI_tower_rule_explain14", TrialManager.Instance.OneKeyJump, true, "UI_tower_rule_explain13");
		} else if (trialType == TrialJumpType.CanNotJump) {
			StartCoroutineManager.Start (TrialManager.Instance.ShowOneKeyJumpAwardView ());
		}
	}

	private void InitRole(System.Action endAction = null)
	{
		// Async load; input comes back before the State check, so it is restored even if the panel
		// closed and the role is destroyed.
		RoleFactory.Instance.GetRole<MainRole> (_enemyModel, AnimationClipType.main, go => {
			SuperGraphicRaycast.SetIsOpen (true, "UITrialMainView-InitModel");
			SuperRaycast.SetIsOpen (true, "UITrialMainView-InitModel");
			if(ModuleVoAssemble.TrialMain.State == 0) {
				GameObject.Destroy(go);
				return;
			}

			_enemyObj = go;
			_enemyObj.AddComponent<TrialObjClick>().ClickAction = this.OnClickEnemy;
			_enemyObj.transform.SetParent(_enemyRoot.transform, false);

			_enemyAnim = _enemyObj.GetComponent<Animation> ();
			// The enemy idles on "standby" until the floor is won.
			_enemyAnim.Play ("standby");

			// endAction (InitCamera) runs only after _enemyObj is set, so WaitEnemyPlayOver can
			// find it.
			if (endAction != null) {
				endAction ();
			}
		}, false);
	}
	#endregion

	//进入下一层
	private void EnterNextLevel()
	{
		// All finished: the current scene is kept and refreshed in place, the door closes, and the
		// enemy is hidden.
		if (_retCliMain.finish_all == true) {
			this._model = null;
			// With _model null and last_have_income false, InitCamera shows the first view and
			// returns before CheckIsWin.
			this.InitData ();
			this.InitView ();
			this.InitCamera ();
			_doorAnim.SetTrigger ("Close");
			if (_enemyObj) {
				_enemyObj.SetActive (false);
			}
		} else {
			// Otherwise the climb count moves on, the old scene and camera root are destroyed, and
			// the next floor is built from scratch.
			TrialManager.Instance.SetCurRightClimbNum ();

			this.Dispose ();

			this.InitData ();
			this.InitView ();
			this.InitModel (this.InitCamera);
		}

		// Turns input back on after SetThirdCameraView or SetOneKeyJumpAction turned it off.
		SuperRaycast.SetIsOpen (true, "UITrialMainView->EnterNextLevel");
		SuperGraphicRaycast.SetIsOpen (true, "UITrialMainView->EnterNextLevel");	
	}

	private void InitView()
	{
		// Slider value is the floor id itself, as are the marker states below.
		_playProgress.value = TrialManager.Instance.CurShowTrialId;

		foreach (UITrialLevelValue valueCtrl in base.GetComponentsInChildren<UITrialLevelValue>()) 
		{
			valueCtrl.UpdateState (TrialManager.Instance.CurShowTrialId);
		}


		//层数
		_levelNum.text = TextCsv.Load ("UI_tower_observe_level", TrialManager.Instance.CurShowTrialId);
		//星星数
		_starNum.text = _retCliMain.star.ToString ();
		//试炼积分
		if (this._curIntegralNum != _retCliMain.score_day) {
			// The effect plays only when score_day differs from the last score shown.
			_curIntegralNum = _retCliMain.score_day;

			_interalAnim.gameObject.SetActive (true);
			_scoreNum.gameObject.SetActive (false);

			// One slot per digit, so a score of 1234 shows slots 1 to 4; scores with more than
			// seven digits show all seven.
			int scoreLenth = _retCliMain.score_day.ToString ().Length;

			for (int i = 0; i < _interalAnimNumArr.Length; i++) 
			{
				if (i < scoreLenth) 
				{
					_interalAnimNumArr [i].SetActive (true);
				} 
				else 
				{
					_interalAnimNumArr [i].SetActive (false);
				}
			}
		}
		// Text is always updated, even while hidden behind the effect.
		_scoreNum.text = _retCliMain.score_day.ToString ();

		//部署已到达最高层标识

		if (_model == null && _retCliMain.finish_all == true && _retCliMain.last_have_income == false) {
			// Same condition as the top-reached branch in InitModel.
			_topTip.SetActive (true);
		} else {
			_topTip.SetActive (false);
		}
	}

	#region 镜头视角变化
	///<summary> 初始化镜头位置 </summary>
	private void InitCamera()
	{
		//如果是首次进入，并且可以领取奖励，则镜头视角在宝箱位置；
		if (_model == null && _retCliMain.cur_id != 1 && _retCliMain.last_have_income == true) {
			this.SetSecView ();
			if (_towerObj.is_buff == true) {
				TrialManager.Instance.StatusType = TrialStatusType.Buff;
			} else {
				TrialManager.Instance.StatusType = TrialStatusType.Award;
				// The double-reward badge is shown only for chest floors.
				this.SetOADoubleGoldSign (true);
			}
			

		} else {
			//如果是首受变化镜头
			this.SetFirstView ();
			if (_retCliMain.finish_all == true && _retCliMain.last_have_income == false && _model == null) {
				return;
			}
			StartCoroutineManager.Start(CheckIsWin());
		}
	}

	void camera1MoveOver (SuperEvent se) 
	{
		// The camera leaves the animated root so later tweens move it freely; input turned off by
		// SetFirstView/SetSecView comes back here.
		_mainCamera.transform.SetParent (DOALayerManager.Instance.RootContainerLayer.transform);
		SuperRaycast.SetIsOpen (true, "UITrialMainView->camera1MoveOver");
		SuperGraphicRaycast.SetIsOpen (true, "UITrialMainView->camera1MoveOver");	
	}

	void camera2MoveOver (SuperEvent se) 
	{
		_mainCamera.transform.SetParent (DOALayerManager.Instance.RootContainerLayer.transform);
		SuperRaycast.SetIsOpen (true, "UITrialMainView->camera2MoveOver");
		SuperGraphicRaycast.SetIsOpen (true, "UITrialMainView->camera2MoveOver");	
	}

	///<summary> 设置首视角 </summary>
	private void SetFirstView()
	{
		// Input stays off until the clip raises its move event.
		SuperRaycast.SetIsOpen (false, "UITrialMainView->SetFirstView");
		SuperGraphicRaycast.SetIsOpen (false, "UITrialMainView->SetFirstView");	
		_mainCamera.transform.SetParent (this._cameraRootAnim.transform, false);
		_mainCamera.transform.localPosition = Vector3.zero;
		_mainCamera.transform.rotation = Quaternion.Euler (Vector3.zero);
		CameraTool.SetCameraFieldOfView (_mainCamera, 30);
		// Camera is zeroed under the root, so the clip alone sets its path.
		_cameraRootAnim.Play ("exercise_camera_soldier");
	}

	///<summary> 设置次视角 </summary>
	private void SetSecView()
	{
		SuperRaycast.SetIsOpen (false, "UITrialMainView->SetSecView");
		SuperGraphicRaycast.SetIsOpen (false, "UITrialMainView->SetSecView");	
		_mainCamera.transform.SetParent (this._cameraRootAnim.transform, false);
		_mainCamera.transform.localPosition = Vector3.zero;
		_mainCamera.transform.rotation = Quaternion.Euler (Vector3.zero);
		CameraTool.SetCameraFieldOfView (_mainCamera, 30);
		// Same setup as SetFirstView but plays the chest clip.
		_cameraRootAnim.Play ("exercise_camera_chest");
	}

	///<summary>设置主镜头视角</summary>
	private void SetSecondView()
	{
		// Clicks are blocked until the victory camera move ends.
		TrialManager.Instance.StatusType = TrialStatusType.Null;

		WaitEnemyPlayOver();
	}

	/// <summary>等待敌人播放动作结束</summary>
	private void WaitEnemyPlayOver()
	{
		SuperDebug.Log ("WaitEnemyPlayOver!!!!");
		// If no enemy was loaded nothing runs, and StatusType stays Null.
		if (_enemyObj != null) {
			SuperDebug.Log ("_enemyObj:" + _enemyObj);
			_enemyAnim.Play ("die");

			if (_retCliMain.finish_all == true) {
				// On the last floor an alert is shown while the enemy dies.
				AlertPup.Instance().Alert (TextCsv.Load ("Localize_Text_Manual_Replace_92"));
			}

			// After a 1 s move to tower_camera2, the barriers go, the chest glow is added on chest
			// floors, and the Buff or Award state allows the next click.
			MoveToCamera (_towerObj.tower_camera2, _fisrtMoveTime, null, delegate {

				if(_keepOutObj1) {
					_keepOutObj1.SetActive(false);
				}
				if(_keepOutObj2) {
					_keepOutObj2.SetActive(false);
				}

				if(_towerObj.is_buff == false) {
					GameObjectFactory.Instance.GetGameObject ("Assets/Prefabs/Effect/map/eff_pata_prize.prefab", (GameObject effect) => {
						if(ModuleVoAssemble.TrialMain.State == 0) {
							GameObject.Destroy(effect);
							return;
						}
						
						_prizeEffect = effect;
						_prizeEffect.transform.SetParent(_awardObj.transform.parent, false);
						
					});
				}

				if (_towerObj.is_buff == true) {
					TrialManager.Instance.StatusType = TrialStatusType.Buff;
				} else {
					TrialManager.Instance.StatusType = TrialStatusType.Award;
					this.SetOADoubleGoldSign (true);
				}
			});
		}
	}

	///<summary> 设置第三视角 </summary>
	private void SetThirdCameraView()
	{
		TrialManager.Instance.StatusType = TrialStatusType.Null;
		MoveToCamera (_towerObj.tower_camera3, _secondMoveTime, delegate {
			// Door opens and input turns off as the 1.5 s move to tower_camera3 starts;
			// EnterNextLevel runs when it ends.
			_doorAnim.SetTrigger ("Open");
			SuperRaycast.SetIsOpen (false, "UITrialMainView->SetThirdCameraView");
			SuperGraphicRaycast.SetIsOpen (false, "UITrialMainView->SetThirdCameraView");	
		}, EnterNextLevel);
	}

	///<summary> 检测是否显示胜负窗口 </summary>
	private IEnumerator CheckIsWin()
	{
        // A floor below the server's cur_id, or every floor finished, counts as won: after 0.5 s
        // the victory camera runs; otherwise the enemy becomes clickable.
        if (_retCliMain.finish_all || TrialManager.Instance.CurShowTrialId < TrialManager.Instance.CliMainData.cur_id)
        {
            yield return Yielders.WaitForSeconds(0.5f);
            //胜利镜头变化
            this.SetSecondView ();
        } else {
			// Yields once before the Enemy state is set.
			yield return Yielders.WaitForSeconds(0f);
			TrialManager.Instance.StatusType = TrialStatusType.Enemy;
		}
	}

	/// <summary>通过传入的镜头数据，镜头移动过去</summary>
	/// <param name="data">Data.</param>
	private void MoveToCamera(int[] data, float time, System.Action startAction = null, System.Action endAction = null)
	{
		// startAction runs synchronously before the tween starts.
		if (startAction != null) {
			startAction ();
		}
		// Array values are thousandths: indices 0-2 are position, 3-5 Euler angles, and 9 field of
		// view; 6-8 are not read. For example, 1500 becomes 1.5.
		Vector3 pos = new Vector3 (data [0] / 1000.0f, data [1] / 1000.0f, data [2] / 1000.0f);
		Vector3 rotation = new Vector3 (data [3] / 1000.0f, data [4] / 1000.0f, data [5] / 1000.0f);
		float fieldOfView = data [9] / 1000.0f;
		CameraTool.CameraMoveRotation (_mainCamera, time, pos, rotation, fieldOfView, endAction);
	}

    /// <summary>直接设置镜头，不带动画</summary>
    /// <param name="data">Data.</param>
    private void SetCameraData(int[] data)
    {
		// Same encoding as MoveToCamera, applied at once with no tween.
		_mainCamera.transform.position = new Vector3 (data [0] / 1000.0f, data [1] / 1000.0f, data [2] / 1000.0f);
		_mainCamera.transform.rotation = Quaternion.Euler (new Vector3 (data [3] / 1000.0f, data [4] / 1000.0f, data [5] / 1000.0f));
		CameraTool.SetCameraFieldOfView (_mainCamera, data [9] / 1000.0f);
    }
	#endregion



	#region 快速通关
	//一键通关
	private void OneKeyJumpOk(SimpleEvent se)
	{
		//快速通关后隐藏BUFF选择
		SetOneKeyJumpAction();
	}

	/// <summary>
	/// Skips the floor's reward steps: badges, chest, buff and barriers are hidden, the enemy dies,
	/// and one 2.5 s move goes to tower_camera3 before EnterNextLevel.
	/// </summary>
	private void SetOneKeyJumpAction()
	{
		//隐藏双倍领取的图标
		this.SetOADoubleGoldSign (false);

		if (_awardObj)
		{
			_awardObj.SetActive (false);
		}
		if (_buffObj)
		{
			_buffObj.SetActive (false);
		}

		if (_keepOutObj1) {
			_keepOutObj1.SetActive (false);
		}
		if (_keepOutObj2) {
			_keepOutObj2.SetActive (false);
		}

		//播放boss动画
		if (_enemyAnim != null) {
			_enemyAnim.Play("die");
		}
		
		MoveToCamera (_towerObj.tower_camera3, _fisrtMoveTime + _secondMoveTime, delegate {
			_doorAnim.SetTrigger ("Open");
			SuperRaycast.SetIsOpen (false, "UITrialMainView->SetOneKeyJumpAction");
			SuperGraphicRaycast.SetIsOpen (false, "UITrialMainView->SetOneKeyJumpAction");	
		}, EnterNextLevel);
	}
	#endregion

	private void SetOADoubleGoldSign(bool isAwardBoxNeedOpen)
	{
		if (isAwardBoxNeedOpen) {
			// Box doubling takes precedence; when it is on, the gold-double badge is hidden.
			bool isAwardBoxDobule = OAViewManager.Instance.CheckFinalEnable (DynamicActivityId.DynamicActivity_ClimBoxDoubling);		//是否开启奖励宝箱双倍
			_doubleAward.transform.parent.gameObject.SetActive (isAwardBoxDobule);		//设置双倍图标显示
			if (isAwardBoxDobule) {
				OAData oaData = OperateActivityManager.Instance.GetOAData (DynamicActivityId.DynamicActivity_ClimBoxDoubling, false);
				// Without activity data the shown multiplier falls back to 2.
				int rate = oaData == null ? 2 : oaData.specialUnit.rate;
				_doubleAward.text = "x" + rate;		//设置显示的倍数 
				_doubleGold.transform.parent.gameObject.SetActive (false);		//关闭loadAward双倍的控件
			} else {
				bool isGoldDouble = OAViewManager.Instance.CheckFinalEnable (DynamicActivityId.DynamicActivity_ClimBoxAward);		// 是否开启loadAward双倍
				_doubleGold.transform.parent.gameObject.SetActive (isGoldDouble);		//设置双倍图标显示			
				if (isGoldDouble) {
					OAData oaData = OperateActivityManager.Instance.GetOAData (DynamicActivityId.DynamicActivity_ClimBoxAward, false);
					int rate = oaData == null ? 2 : oaData.specialUnit.rate;
					_doubleGold.text = "x" + rate;		//设置显示的倍数
				}
			}
		} else {
			// Passing false hides both badges.
			_doubleGold.transform.parent.gameObject.SetActive (false);
			_doubleAward.transform.parent.gameObject.SetActive (false);
		}
	}

	#region 事件监听
	/// <summary> 主角点击 </summary>
	private void OnClickEnemy()
	{
		// Ignored unless CheckIsWin has set the Enemy state.
		if (TrialManager.Instance.StatusType != TrialStatusType.Enemy) {
			return;
		}

		// The second-day dialog clears the flag and opens the main panel instead of the trial
		// flow.
		if (TrialManager.Instance.isSecondDay) {
			string title = "text_common_title";
			string contain = TextCsv.Load ("UI_Common_Text_162");
			string boxLabl = "UI_button_common_2";
			CommonUITool.ShowCommonDialog (title, contain, boxLabl, delegate {
				TrialManager.Instance.isSecondDay = false;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
			}, true);

			return;
		}

		SoundPlay.Instance.PlayEffectByID (51);
		// When one-key skip is possible, the TrialJump panel asks once; cancel stores IsBattle and
		// opens difficulty selection, confirm stores IsJump and skips. Later clicks reuse the
		// stored choice until Awake clears it.
		if (TrialManager.Instance.GetJumpType () == TrialJumpType.OneKeyJump) {
			if (TrialManager.Instance.IsBattle == false) {
				if (TrialManager.Instance.IsJump == false) {
					JumpModel result = new JumpModel ();
					// The panel is told the current skip_num.
					result.jumpToNum = _retCliMain.skip_num;
					result.cancelAction = (bool value) => {
						TrialManager.Instance.IsBattle = value;
						this.OpenSelectDiffView ();
					};
					result.confirmAction = (bool value) => {
						TrialManager.Instance.IsJump = value;
						this.JumpBattle ();
					};
					DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.TrialJump, result);
				} else {
					this.JumpBattle ();
				}
			} else {
				this.OpenSelectDiffView ();
			}
		} else {
			this.OpenSelectDiffView ();
		}
	}

	/// <summary>
	/// 打开难度选择界面
	/// </summary>
	private void OpenSelectDiffView()
	{
		TrialMainModel trialModel = new TrialMainModel ();
		trialModel.mainViewData = _retCliMain;
		TrialManager.Instance.OpenDiffView (trialModel);
	}
		
	/// <summary>
	/// 跳过一层
	/// </summary>
	private void JumpBattle()
	{
		ReqCliSkip req = new ReqCliSkip ();
		// On retcode 0 the returned main info replaces both TrialManager's copy and the local one,
		// the view refreshes, and the victory camera path runs; any other code changes nothing.
		DOAService.Instance.CallRemote<ReqCliSkip> (Command.REQ_CLIM_SKIP, req, Command.RET_CLIM_SKIP, (msg) => {
			RetCliSkip info = ProtobufHelper.DeSerialize<RetCliSkip>(msg);
			if(info.retcode == 0) {
				TrialManager.Instance.SetMainData(info.maininfo);
				_retCliMain = info.maininfo;
				this.InitData();

				this.InitView();
				SetSecondView();

				TrialManager.Instance.UpdateAwardRedDotData();
				UpdateRedDot();
			}

		});
	}

	private void OnRankBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID (51);
		TrialRankModel model = new TrialRankModel ();
		// The floor count is cur_id when all floors are done with nothing pending, otherwise
		// cur_id - 1 (cur_id 12 reports 11).
		if (!_retCliMain.last_have_income && _retCliMain.finish_all) {
			model.floorNum = _retCliMain.cur_id;
		} else {
			model.floorNum = _retCliMain.cur_id - 1;
		}
		model.score = _retCliMain.score_day;
		TrialManager.Instance.OpenRankView (model);
	}

	private void OnRuleBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID (51);
		TrialManager.Instance.OpenRuleView ();
	}

	private void OnAwardBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID (51);
		TrialManager.Instance.OpenTrialAwardView ();
	}

	private void OnShopBtnClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID (51);
		ShopTool.OpenShop (ShopType.ShopType_ClimbTower);
	}

	private void OnTeachingBtnClick(GameObject go)
	{
		UIPictureGuideManager.Instance.ShowPictureGuide (EnumPictureGuideType.ENUM_TYPE_TRIAL);
	}
		

	private void AutoShowTeachingView()
	{
		// The teaching guide opens automatically when IsShowed(2) is false.
		if (!UIPictureGuideManager.Instance.IsShowed (2)) {
			this.OnTeachingBtnClick (this.gameObject);
		}
	}

	///<summary>点击BUFF</summary>
	private void OnBuffClick()
	{
		// Only active in the Buff state, with the same second-day redirect as the enemy click.
		if (TrialManager.Instance.StatusType != TrialStatusType.Buff) {
			return;
		}

		if (TrialManager.Instance.isSecondDay) {
			string title = "text_common_title";
			string contain = TextCsv.Load ("UI_Common_Text_162");
			string boxLabl = "UI_button_common_2";
			CommonUITool.ShowCommonDialog (title, contain, boxLabl, delegate {
				TrialManager.Instance.isSecondDay = false;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
			}, true);

			return;
		}

		SoundPlay.Instance.PlayEffectByID (51);

		TrialBuyBuffModel model = new TrialBuyBuffModel ();
		model.curStarNum = _retCliMain.star;
		// Runs when the buff panel closes: a drop request is sent, and its reply clears the
		// pending flag, hides the buff and moves to the next floor.
		model.closeAction = delegate() {
			//向服务器发送领取奖励
			reqDropCli req = new reqDropCli();
			DOAService.Instance.CallRemote<reqDropCli>(Command.REQ_CLIM_DROP, req, Command.RET_CLIM_DROP, (msg) => {
				_retCliMain.last_have_income = false;
				_buffObj.SetActive(false);
				SetThirdCameraView();
			});
		};
		TrialManager.Instance.OpenBuyBuffView (model);

	}

	///<summary>点击奖励箱</summary>
	private void OnBoxClick()
	{
		if (TrialManager.Instance.StatusType != TrialStatusType.Award) {
			return;
		}

		if (TrialManager.Instance.isSecondDay) {
			string title = "text_common_title";
			string contain = TextCsv.Load ("UI_Common_Text_162");
			string boxLabl = "UI_button_common_2";
			CommonUITool.ShowCommonDialog (title, contain, boxLabl, delegate {
				TrialManager.Instance.isSecondDay = false;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
			}, true);

			return;
		}

		// The state drops to Null first, so repeat clicks are ignored while the chest opens.
		TrialManager.Instance.StatusType = TrialStatusType.Null;
		_awardObj.GetComponent<Animator>().SetTrigger("Open");
		// Input stays off until the chest animation raises "OpenBox".
		SuperRaycast.SetIsOpen (false, "UITrialMainView->RayClickCtrl");
		SuperGraphicRaycast.SetIsOpen (false, "UITrialMainView->RayClickCtrl");	
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		SuperDebug.Log ("click awrad");
	}

	/// <summary>点击打开宝箱</summary>
	private void OnOpenBoxClick(GameObject go)
	{
		SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		TrialOpenBoxModel model = new TrialOpenBoxModel ();
		// Runs when the reward panel closes: a drop request is sent, and the scene is touched only
		// if the panel is still open (State 1).
		model.closeAction = delegate() {
			//向服务器发送领取奖励
			reqDropCli req = new reqDropCli();
			DOAService.Instance.CallRemote<reqDropCli>(Command.REQ_CLIM_DROP, req, Command.RET_CLIM_DROP, (msg) => {
				if(_retCliMain != null) {
					_retCliMain.last_have_income = false;
				}
				if(ModuleVoAssemble.TrialMain.State == 1) {
					this.SetOADoubleGoldSign (false);
					_awardObj.SetActive(false);
					_prizeEffect.SetActive(false);
					SetThirdCameraView();
				}
			});
		};
		//打开宝箱界面
		TrialManager.Instance.OpenGetAwardBox (new ReqCliBox (), (RetCliBox award) => {
			model.awardInfo = award;
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.TrialOpenBox, model);
		});
	}

	///<summary>更新当前星数</summary>
	private void UpateStar(SimpleEvent se)
	{
		// Star count arrives as the first element of the event data.
		int star = (int)(se.data [0]);
		_retCliMain.star = star;
		_starNum.text = _retCliMain.star.ToString ();
	}
		
	/// <summary> 点击打开宝箱动画 </summary>
	private void OpenBox(SuperEvent se)
	{
		// Reached from the chest's "OpenBox" animation event; input turned off in OnBoxClick comes
		// back here.
		this.OnOpenBoxClick (this.gameObject);
		SuperRaycast.SetIsOpen (true, "UITrialMainView->RayClickCtrl");
		SuperGraphicRaycast.SetIsOpen (true, "UITrialMainView->RayClickCtrl");	
	}

	#endregion

	private void ShowIntertalEffect()
	{

	}

	public override void Close ()
	{
		// Scene objects are destroyed before shared images, camera tweens and preloaded trial
		// objects are cleared and the base close runs.
		Dispose ();
		BigImageManager.Instance.Dispose ();
		CameraTool.RemoveAllTween ();
		TrialManager.Instance.ClearPreLoadObj ();
		base.Close();
	}

	private void Dispose()
	{
		// Removes the chest listener, then destroys the scene (which parents the roots, chest,
		// buff and enemy) and the camera root with its move listeners.
		if (_awardObj) {
			SuperFunction.Instance.RemoveEventListener (_awardObj, "OpenBox");
		}
		if (_sceneObj) {
			GameObject.Destroy (_sceneObj);
		}
		if (_cameraRootAnim) {
			GameObject.Destroy (_cameraRootAnim.gameObject);
			SuperFunction.Instance.RemoveEventListener (_cameraRootAnim.gameObject, "move1Over", camera1MoveOver);
			SuperFunction.Instance.RemoveEventListener (_cameraRootAnim.gameObject, "move2Over", camera2MoveOver);
		}
	}
}
