/*
 * Runs the battle screen of the swimming-pool jump game. The time a coloured button is held is
 * counted each frame and graded little, normal or heavy against config thresholds. That grade and
 * the button colour are checked against the next island to pick a Right, Near or Far jump, which
 * goes to SwimmingManager; during the guide it is dispatched and replayed later. Open runs its
 * setup steps in order, the camera opening clip's "stop" event shows the ready-go effect, and that
 * effect's "Ready" event calls ReadyGO. Gold, ticket, turn and score texts follow event-bus
 * messages registered in Awake and removed in OnDestroy.
 */
using AssemblyCSharp;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common.info.data;
using game.common.ui.events;
using game.modules.battle;
using game.modules.dailyactivity.swimmingpool;
using game.modules.fashion;
using game.modules.guild;
using UnityEngine;
using UnityEngine.UI;


public class UISwimmingBattleView : game.modules.dailyactivity.DailyActivityBattleViewBase
{
	//跑道滑动标签
	private const string pathSilderTag = "pathSilderTag";
	
	/// <summary>
	/// While the guide runs, SuperGraphicRaycast.filterTag is set to this tag and the parent of the
	/// guided control is given it; GuideClear removes it again.
	/// </summary>
	private const string GUIDETAGNAME = "auto_btn_tag";
	
	private Camera _mainCamera = null;
	//摄像机到角色的向量值
	private Vector3 _roleToCameraVector;
	
	/// <summary>
	/// Vector3.zero means the start pose has not been captured yet. The first ReadyGO stores it and
	/// later calls restore the camera to it.
	/// </summary>
	private Vector3 startCameraPos = Vector3.zero;
	
	private Quaternion startCameraRot;
	
	private int heroId;
	
	//水花的特效
	private GameObject _fallwaterEffectObj = null;
	
	/// <summary>
	/// Created in InitModel; the camera clip's "stop" listener activates it and fires its "show"
	/// trigger.
	/// </summary>
	private Animator _readygoEffetct;

	[UIChild("btn_red")]
	private Canvas _redImage;

	[UIChild("btn_blue")]
	private Canvas _blueImage;

	[UIChild("btn_green")]
	private Canvas _greenImage;

	[UIChild("RedRoot")]
	private GameObject _redBtn;

	[UIChild("BlueRoot")]
	private GameObject _blueBtn;

	[UIChild("GreenRoot")]
	private GameObject _greenBtn;

	[UIChild("btn_start")]
	private GameObject _startBtn;

	[UIChild("btn_pause")]
	private GameObject _pauseBtn;

	[UIChild("Text_diamond_num")]
	private Text _diamondNumText;

	[UIChild("Text_gold_num")]
	private Text _goldNumText;

	[UIChild("Text_time")]
	private Text _turnNum;

	[UIChild("Text_jr_num")]
	private Text _curIntegralText;

	[UIChild("Text_ls_num")]
	private Text _hisIntegralText;

	private GameObject _loseEffect;

	private GameObject _winEffect;

	public GuideActivityObj guideActivityObj;

	private UISwimmingPoolGuideView guideView;

	/// <summary>
	/// Set by OnBtnDown and cleared by OnBtnUp. While it is true TouchTimeCtrl adds frame time to
	/// _curDownTime, and a release with it false is ignored.
	/// </summary>
	private bool _isDown = false;
	
	/// <summary>
	/// Kept in fields, not locals, because during the guide the jump runs later in GuideMoveNext
	/// with these same values.
	/// </summary>
	private Assets.Scripts.game.modules.DailyActivity.PlayerTouchType touchType = Assets.Scripts.game.modules.DailyActivity.PlayerTouchType.Null;
	private Assets.Scripts.game.modules.DailyActivity.JumpType curJumpType = Assets.Scripts.game.modules.DailyActivity.JumpType.Null;
	
	//按下持续时间，并决定跳跃距离
	private float[] _touchTimeArr = new float[2];
	/// <summary>
	/// Seconds the current press has lasted. GetTouchValue and the wrong-colour branch of OnBtnUp
	/// reset it to 0.
	/// </summary>
	private float _curDownTime = 0;
	private int _totalGoldNum;
	private int _totalTicketNum;
	
	/// <summary>
	/// The island entry at the player's PlayerDuckWeekIndex, stored for the deferred guide jump.
	/// </summary>
	private SwimmingDuckWeekItem nextItem;

	private void Awake()
	{
		this.InitAllChildren();
		_mainCamera = Camera.main;

		UIEventListener.Get(_blueBtn).onDown = OnBlueBtnDown;
		UIEventListener.Get(_blueBtn).onUp = OnBlueBtnUp;
		UIEventListener.Get(_greenBtn).onDown = OnGreenBtnDown;
		UIEventListener.Get(_greenBtn).onUp = OnGreenBtnUp;
		UIEventListener.Get(_redBtn).onDown = OnRedBtnDown;
		UIEventListener.Get(_redBtn).onUp = OnRedBtnUp;
		UIEventListener.Get(_startBtn).onClick = OnStartBtnClick;
		UIEventListener.Get(_pauseBtn).onClick = OnPauseBtnClick;
		
		// Handlers are registered on the shared event bus here; OnDestroy removes them.
		EventBus.Instance.Add("UpdateTurnNum", UpdateTurnNum);
		EventBus.Instance.Add("UpdateGoldNum", UpdateGoldNum);
		EventBus.Instance.Add("UpdateTicketNum", UpdateTicketNum);
		EventBus.Instance.Add("UpdateIntegral", UpdateIntegral);
		
		EventBus.Instance.Add("guideSuccessToNext", GuideMoveNext);
		EventBus.Instance.Add("ShowGuide", ShowGuide);
		EventBus.Instance.Add("GuideOver", GuideOver);
		
		// pool_touch_time holds milliseconds, so a config value of 300 becomes a 0.3 s threshold.
		CommonObj commonObj = StaticData.GetData<CommonObj>(1);
		_touchTimeArr[0] = commonObj.pool_touch_time[0] / 1000f;
		_touchTimeArr[1] = commonObj.pool_touch_time[1] / 1000f;
	}
	
	private void Start()
	{
	}
	
	private void OnDestroy()
	{
		EventBus.Instance.Remove("UpdateTurnNum", UpdateTurnNum);
		EventBus.Instance.Remove("UpdateGoldNum", UpdateGoldNum);
		EventBus.Instance.Remove("UpdateTicketNum", UpdateTicketNum);
		EventBus.Instance.Remove("UpdateIntegral", UpdateIntegral);
		EventBus.Instance.Remove("guideSuccessToNext", GuideMoveNext);
		EventBus.Instance.Remove("ShowGuide", ShowGuide);
		EventBus.Instance.Remove("GuideOver", GuideOver);
	}
	
	private void Update()
	{
		TouchTimeCtrl();
	}
	/// <summary>
	/// LateUpdate runs after every Update of the frame, so the camera reads the role position after
	/// that frame's updates.
	/// </summary>
	private void LateUpdate()
	{
		CameraFollow();
	}
	
	/// <summary>
	/// Follows only while the player is Jumping or FallWater. Each frame closes half the remaining
	/// gap to role position plus the stored offset, so a 4-unit gap becomes 2, then 1.
	/// </summary>
	private void CameraFollow()
	{
		if(SwimmingManager.Instance.playerRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.Jumping || SwimmingManager.Instance.playerRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.FallWater)
		{
			Vector3 cameraPos = SwimmingManager.Instance.swimmingRoleController.PlayerRole.transform.position + _roleToCameraVector;
			_mainCamera.transform.position = Vector3.Lerp(_mainCamera.transform.position, cameraPos, 0.5f);
		}
	}
	
	/// <summary>
	/// Time.deltaTime is scaled time, so while paused (timeScale 0) a held button adds nothing.
	/// </summary>
	private void TouchTimeCtrl()
	{
		if(_isDown)
		{
			_curDownTime += Time.deltaTime;
		}
	}


	/// <summary>
	/// Order matters. InitData sets up the manager before InitView reads PoolInfo and turn counts.
	/// InitModel creates the ready-go animator before InitCamera registers the listener that uses
	/// it.
	/// </summary>
	public override void Open(PanelModelBase model)
	{
		SoundPlay.Instance.PlayMusicByID(74);
		InitData();
		InitModel();
		InitCamera();
		InitView();
		base.Open(model);
	}


	void InitData()
	{
		SwimmingManager.Instance.Init(this);
		_totalGoldNum = 0;
		_totalTicketNum = 0;
	}
	
	/// <summary>
	/// The "this == null" test uses Unity's destroyed-object equality, so the listener does nothing
	/// if the view or effect was destroyed before the clip stopped.
	/// </summary>
	void InitCamera()
	{
		if(Camera.main != null)
		{
			Camera.main.transform.position = new Vector3(-1.39f, 1.29f, -11.53f);
			Camera.main.transform.eulerAngles = new Vector3(6.46f, 134.0f, 2.3239f);
			CameraTool.SetCameraFieldOfView(Camera.main, 44);
		}
		
		AnimationClip clip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/swimming_pool_jump_opening.anim") as AnimationClip;
		CameraTool.PlayCameraAnimation(clip, null);
		
		SuperFunction.Instance.AddEventListener(_mainCamera.gameObject, "stop", (se)=>
		{
			if(this == null || _readygoEffetct == null)
				return;
			SwimmingManager.Instance.GameStatus = SwimmingStatus.Ready;
			_readygoEffetct.gameObject.SetActive(true);
			_readygoEffetct.SetTrigger("show");
		});
	}
	
	/// <summary>
	/// Animation events on the effect drive the flow: "Ready" calls ReadyGO and "start" plays a
	/// sound.
	/// </summary>
	void InitModel()
	{
		GameObject readygo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_ycpd_readygo.prefab");
		_readygoEffetct = readygo.GetComponent<Animator>();
		readygo.transform.SetParent(transform, false);
		readygo.SetActive(false);
		SuperFunction.Instance.AddEventListener(readygo, "Ready", ReadyGO);
		SuperFunction.Instance.AddEventListener(readygo, "start", ReadGoEffectStartSound);
	}
	
	void InitView()
	{
		_goldNumText.text = _totalGoldNum.ToString();
		_diamondNumText.text = _totalTicketNum.ToString();
		_startBtn.SetActive(false);
		// The record score comes from the manager's pool info, while the current score starts at
		// "0" and is then set by UpdateIntegral.
		_hisIntegralText.text = SwimmingManager.Instance.PoolInfo.max_score.ToString();
		_curIntegralText.text = "0";
		
		UpdateTurnNum();
	}
	
	/// <summary>
	/// Acts only when the manager is in guide mode. It first undoes any earlier highlight, then
	/// loads the guide row by guideId. It turns on tag filtering, tags the parent of the child
	/// named in the row, and lifts that child's Canvas with overrideSorting.
	/// </summary>
	private void InitGuideView()
	{
		if(SwimmingManager.Instance.isGuide)
		{
			GuideClear();
			guideActivityObj = StaticData.GetData<GuideActivityObj>(SwimmingManager.Instance.guideId);
			
			SuperGraphicRaycast.filter = true;
			SuperGraphicRaycast.filterTag = GUIDETAGNAME ;
			
			GameObject obj = PublicTools.FindChild(gameObject, guideActivityObj.gameObjectNames);
			PublicTools.SetTag(obj.transform.parent.gameObject, GUIDETAGNAME);
			obj.GetComponent<Canvas>().overrideSorting = true;
			
			// If a guide view already exists it is reopened; the second check then fails, so only
			// a first call instantiates the prefab.
			if(guideView)
			{
				guideView.gameObject.SetActive(true);
				guideView.Open();
			}
			
			if(guideView == null)
			{
				guideView = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UISwimmingPoolGuidePrefabNew.prefab").GetComponent<UISwimmingPoolGuideView>();
				DisplayUtil.addChild(gameObject, guideView.gameObject);
				guideView.Open();
			}
		}
	}
	
	
	/// <summary>
	/// Reverses InitGuideView for all three colour buttons: filtering off, canvas sorting overrides
	/// off and tags cleared from the button roots.
	/// </summary>
	private void GuideClear()
	{
		SuperGraphicRaycast.filter = false;
		SuperGraphicRaycast.filterTag = string.Empty;
		_redImage.overrideSorting = false;
		_greenImage.overrideSorting = false;
		_blueImage.overrideSorting = false;
		PublicTools.ClearTag(_greenBtn);
		PublicTools.ClearTag(_redBtn);
		PublicTools.ClearTag(_blueBtn);
	}
	
	
	private void OnBlueBtnDown(GameObject go)
	{
		OnBtnDown(PlayerBtnType.BlueBtn);
	}

	private void OnBlueBtnUp(GameObject go)
	{
		OnBtnUp(PlayerBtnType.BlueBtn);
	}

	private void OnGreenBtnDown(GameObject go)
	{
		OnBtnDown(PlayerBtnType.GreenBtn);
	}

	private void OnGreenBtnUp(GameObject go)
	{
		OnBtnUp(PlayerBtnType.GreenBtn);
	}

	private void OnRedBtnDown(GameObject go)
	{
		OnBtnDown(PlayerBtnType.RedBtn);
	}

	private void OnRedBtnUp(GameObject go)
	{
		OnBtnUp(PlayerBtnType.RedBtn);
	}

	/// <summary>
	/// The button colour is not used on press. Presses count only while the role is idle
	/// (RoleStatus.None) and the game is in Start or Playing. The first press after Start switches
	/// to Playing and starts the NPCs, unless a guide is running; in that case GuideOver starts
	/// them.
	/// </summary>
	private void OnBtnDown(PlayerBtnType type)
	{
		if(SwimmingManager.Instance.playerRoleStatus == RoleStatus.None)
		{
			if(SwimmingManager.Instance.GameStatus == SwimmingStatus.Start || SwimmingManager.Instance.GameStatus == SwimmingStatus.Playing)
			{
				if(SwimmingManager.Instance.GameStatus == SwimmingStatus.Start)
				{
					SwimmingManager.Instance.GameStatus = SwimmingStatus.Playing;
					//是否引导
					if(!SwimmingManager.Instance.isGuide)
					{
						SwimmingManager.Instance.npcProcessController.Start();
					}
				}
				_isDown = true;
			}
		}
	}
	
	/// <summary>
	/// Picks the jump for the island at the player's PlayerDuckWeekIndex. A colourless island
	/// accepts any button; a coloured one needs the matching button, compared by casting
	/// PlayerBtnType to IslandColorType. For an accepted button, the graded hold equal to the
	/// island's touch_Type gives Right, a lower enum value gives Near, and a higher one gives Far.
	/// On the last list entry a higher value gives Near instead. Example: island needs normal, hold
	/// grades heavy, not last, so Far.
	/// </summary>
	private void OnBtnUp(PlayerBtnType type)
	{
		
		if(!_isDown)
			return;
		if(SwimmingManager.Instance.playerRoleStatus == RoleStatus.None)
		{
			_isDown = false;
			nextItem = SwimmingManager.Instance.swimmingScene.PlayerDuckWeekItemList[SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex];
			curJumpType = JumpType.Null;
			touchType = PlayerTouchType.Null;
			
			if(nextItem.islandColorType == IslandColorType.Null)
			{
				touchType = GetTouchValue();
				if(touchType == (PlayerTouchType)nextItem.dailyPoolLevelObj.touch_Type)
				{
					curJumpType = JumpType.Right;
				}else
				if(touchType < (PlayerTouchType)nextItem.dailyPoolLevelObj.touch_Type)
				{
					curJumpType = JumpType.Near;
				}else
				if(SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex == SwimmingManager.Instance.swimmingScene.PlayerDuckWeekItemList.Count - 1)
				{
					curJumpType = JumpType.Near;
				}else
				{
					curJumpType = JumpType.Far;
				}
			}else
			if(nextItem.islandColorType == (IslandColorType)type)
			{
				touchType = GetTouchValue();
				if(touchType == (PlayerTouchType)nextItem.dailyPoolLevelObj.touch_Type)
				{
					curJumpType = JumpType.Right;
				}else
				if(touchType < (PlayerTouchType)nextItem.dailyPoolLevelObj.touch_Type)
				{
					curJumpType = JumpType.Near;
				}else
				if(SwimmingManager.Instance.swimmingRoleController.PlayerRole.PlayerDuckWeekIndex == SwimmingManager.Instance.swimmingScene.PlayerDuckWeekItemList.Count - 1)
				{
					curJumpType = JumpType.Near;
				}else
				{
					curJumpType = JumpType.Far;
				}
			}else
			{
				// Wrong colour: GetTouchValue is skipped, so the timer is reset here by hand and
				// the jump is forced to the shortest kind.
				touchType = PlayerTouchType.little;
				curJumpType = JumpType.Near;
				_curDownTime = 0f;
			}
			
			//是否引导
			if(SwimmingManager.Instance.isGuide)
			{
				// In the guide the jump is not made yet; the chosen type is sent out and the jump
				// waits for "guideSuccessToNext".
				SimpleEvent se = new SimpleEvent("PlayerPressDown");
				se.data = new object[1];
				se.data[0] = curJumpType;
				EventBus.Instance.Dispatch(se);
			}else
			{
				SwimmingManager.Instance.RoleJumpFuc(touchType, curJumpType, Assets.Scripts.game.modules.DailyActivity.SwimmingRoleType.Player, nextItem.dailyPoolLevelObj.touch_Type);
			}
		}
	}
	
	/// <summary>
	/// Replays the jump with the touch, jump type and island stored by the last OnBtnUp.
	/// </summary>
	private void GuideMoveNext(SimpleEvent se)
	{
		SwimmingManager.Instance.RoleJumpFuc(touchType, curJumpType, Assets.Scripts.game.modules.DailyActivity.SwimmingRoleType.Player, nextItem.dailyPoolLevelObj.touch_Type);
	}
	
	private void ShowGuide(SimpleEvent se)
	{
		InitGuideView();
	}
	
	/// <summary>
	/// Starts the NPCs here because OnBtnDown skips them while the guide runs.
	/// </summary>
	private void GuideOver(SimpleEvent se)
	{
		GuideClear();
		SwimmingManager.Instance.npcProcessController.Start();
	}
	
	/// <summary>
	/// Both limits are inclusive. With limits 0.3 and 0.8, a 0.3 s hold is little, 0.5 s is normal
	/// and 1.0 s is heavy. The timer is reset so the next press starts at 0.
	/// </summary>
	private PlayerTouchType GetTouchValue()
	{
		PlayerTouchType PlayerTouchType;
		if(_curDownTime <= _touchTimeArr[0])
		{
			PlayerTouchType = Assets.Scripts.game.modules.DailyActivity.PlayerTouchType.little;
		}else if(_curDownTime <= _touchTimeArr[1])
		{
			PlayerTouchType = Assets.Scripts.game.modules.DailyActivity.PlayerTouchType.normal;
		}else
		{
			PlayerTouchType = Assets.Scripts.game.modules.DailyActivity.PlayerTouchType.heavy;
		}
		_curDownTime = 0f;
		return PlayerTouchType;
	}
	

	private void OnStartBtnClick(GameObject go)
	{
		Time.timeScale = 1f;
		TouchEffectController.Instance.ShowTouchEffect();
		_startBtn.SetActive(false);
		_pauseBtn.SetActive(true);
	}
	
	/// <summary>
	/// Setting timeScale to 0 also freezes the press timer and any scaled-time motion until
	/// OnStartBtnClick restores 1.
	/// </summary>
	private void OnPauseBtnClick(GameObject go)
	{
		TouchEffectController.Instance.HideTouchEffect();
		_startBtn.SetActive(true);
		_pauseBtn.SetActive(false);
		Time.timeScale = 0;
	}
	
	/// <summary>
	/// 通过动画中的animation事件调用
	/// 好比游戏中调用的外挂
	/// </summary>
	public void ReadyGO(SuperEvent se = null)
	{
		SwimmingManager.Instance.GameStatus = SwimmingStatus.Start;
		// A restart takes the first branch only while the stored position is still zero; after
		// that it resets the camera to the captured pose.
		if(startCameraPos == Vector3.zero)
		{
			startCameraPos = _mainCamera.transform.position;
			startCameraRot = _mainCamera.transform.rotation;
		}else
		{
			_mainCamera.transform.position = startCameraPos;
			_mainCamera.transform.rotation = startCameraRot;
		}
		
		// This offset is what CameraFollow adds to the role position, so it must be computed after
		// the camera pose is set or restored.
		_roleToCameraVector = _mainCamera.transform.position - SwimmingManager.Instance.swimmingRoleController.PlayerRole.transform.position;
		
		//初始化新手引导部分
		EventBus.Instance.Dispatch("ShowGuide");
		SuperDebug.Log("ready"+_mainCamera.transform.position);
	}
	
	private void ReadGoEffectStartSound(SuperEvent se)
	{
		//动画特效开始就播放
		SoundPlay.Instance.PlayEffectByID(86);
	}
	
	/// <summary>
	/// Shows current and maximum turn, for example "2/5". The event is optional so InitView can
	/// call it directly.
	/// </summary>
	private void UpdateTurnNum(SimpleEvent se = null)
	{
		_turnNum.text = string.Format("{0}/{1}",  SwimmingManager.Instance.CurTurnIndex, SwimmingManager.Instance.TurnMaxIndex);
	}
		
	/// <summary>
	/// The event carries a boxed int delta that is added to the total reset in InitData.
	/// </summary>
	private void UpdateGoldNum(SimpleEvent se)
	{
		_totalGoldNum += (int)se.data[0];
		_goldNumText.text = _totalGoldNum.ToString();
	}
	
	private void UpdateTicketNum(SimpleEvent se)
	{
		_totalTicketNum += (int)se.data[0];
		_diamondNumText.text = _totalTicketNum.ToString();
	}
	
	/// <summary>
	/// Unlike gold and tickets, the score is shown as sent and not added up.
	/// </summary>
	private void UpdateIntegral(SimpleEvent se)
	{
		_curIntegralText.text = se.data[0].ToString();
	}
	
	public void ShowLoseWaterEffect()
	{
		// Placed at the role's x and z with a fixed height of -0.5.
		_fallwaterEffectObj=GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_ycpd_juese_luoshui.prefab");
		//在主角的当前位置掉水
		_fallwaterEffectObj.transform.position = new Vector3(SwimmingManager.Instance.swimmingRoleController.PlayerRole.transform.position.x, -0.5f, SwimmingManager.Instance.swimmingRoleController.PlayerRole.transform.position.z);
	}

	/// <summary>
	/// The player role is disposed before its GameObject is destroyed. Path-slider tweens and
	/// camera tweens are removed before the manager is disposed, and base.Close runs last.
	/// </summary>
	public override void Close()
	{
		if(_fallwaterEffectObj)
		{
			GameObject.Destroy(_fallwaterEffectObj);
		}
		
		if(SwimmingManager.Instance.swimmingRoleController.PlayerRole)
		{
			SwimmingManager.Instance.swimmingRoleController.PlayerRole.Dispose();
			GameObject.Destroy(SwimmingManager.Instance.swimmingRoleController.PlayerRole.gameObject);
		}
		
		
		if(_readygoEffetct)
		{
			GameObject.Destroy(_readygoEffetct.gameObject);
		}
		
		SuperTween.Instance.RemoveWithTag(pathSilderTag, false);
		CameraTool.RemoveAllTween();
		SwimmingManager.Instance.Dispose();
		BattleDamageNumNewTool.Instance.Dispose();
		base.Close();
		
	}
	
	/// <summary>
	/// Stops camera tweens and animation, zeroes the camera layer and this panel's anchored
	/// position, and moves the main camera under the root container layer.
	/// </summary>
	public void CameraInit()
	{
		CameraTool.RemoveAllTween();
		CameraTool.PlayCameraStop();
		DOALayerManager.Instance.CameraLayer.transform.position = Vector3.zero;
		DOALayerManager.Instance.CameraLayer.transform.localEulerAngles = Vector3.zero;
		(this.transform as RectTransform).anchoredPosition = Vector2.zero;
		Camera.main.transform.SetParent(DOALayerManager.Instance.RootContainerLayer.transform, false);
	}
}
