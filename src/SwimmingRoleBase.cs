/*
 * Drives one swimming-race character's Animator and the floating plates in duckWeekList that it
 * hops across. Awake caches clips and Update cycles idle animations while the race is Ready. Init
 * resets the role to its start point and chooses the player or NPC plate list. A hop runs start(),
 * over(), end(): start animates the plate behind (index minus one), over animates the target plate
 * at the current index and, on a Right jump, reparents onto it and advances the index, and end
 * returns to idle3. _isRightStep alternates left and right step triggers and plate animation
 * names.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superTween;
using UnityEngine;
using game.modules.dailyactivity.swimmingpool;

public class SwimmingRoleBase :MonoBehaviour
{
	/// <summary>
	/// Filled in Awake from the controller's clips; clips sharing a name leave only the last one.
	/// </summary>
	private Dictionary<string, AnimationClip> _clipInfoDic = new Dictionary<string, AnimationClip>();
	
	private Animator _animator;
	private AnimatorStateInfo _curAnimatorStateInfo;
	private float _curAnimPlayTime;
	public List<SwimmingDuckWeekItem> duckWeekList;
	
	private SwimmingDuckWeekItem _nextItem;

	private SwimmingDuckWeekItem preItem;

	/// <summary>
	/// Loop count that the idle state's normalizedTime must reach before idle2 may be rolled; set
	/// back to 2 each time idle2 finishes.
	/// </summary>
	private int Idel1LoopNum = 2;

	/// <summary>
	/// Chance per frame, once the idle threshold is met, of switching to idle2.
	/// </summary>
	private float playerIdle2Rate = 0.3f;

	/// <summary>
	/// Index into duckWeekList of the plate the next hop targets; 0 means the role is still on its
	/// start object.
	/// </summary>
	private int _playerDuckWeekIndex;

	public int PlayerDuckWeekIndex{
		get{
			return _playerDuckWeekIndex;
		}
		set{
			_playerDuckWeekIndex = value;
		}
	}

	public SwimmingRoleType RoleType;
	public ModelObj _modelObj;
	public GameObject startObj;

	void Awake()
	{
		//get animator info
		this._animator = GetComponent<Animator>();
		var ctrl = this._animator.runtimeAnimatorController;
		foreach (var clip in ctrl.animationClips)
		{
			this._clipInfoDic[clip.name] = clip;
		}
	}
	
	void Start()
	{
		this._curAnimatorStateInfo = this._animator.GetCurrentAnimatorStateInfo(0);
	}
	
	void Update()
	{
		AutoPlayAnimation();
	}
	
	private void AutoPlayAnimation()
	{
		// Re-read each frame so the state checks below see the current base-layer state.
		_curAnimatorStateInfo = _animator.GetCurrentAnimatorStateInfo(0);
		switch(SwimmingManager.Instance.GameStatus)
		{
		case Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.EnterGame:
			break;
		case Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.Ready:
			// normalizedTime reaches 1 when idle2 has played through once.
			if(_curAnimatorStateInfo.IsName("Base Layer.idle2") && this._curAnimatorStateInfo.normalizedTime >= 1.0f)
			{
				SetAnimator("toIdel1");

				Idel1LoopNum = 2;
			}else if(_curAnimatorStateInfo.IsName("Base Layer.idle") && this._curAnimatorStateInfo.normalizedTime >= Idel1LoopNum)
			{
				int random = UnityEngine.Random.Range(0, 100000);
				// Range(int, int) excludes 100000, so values 0..29999 pass: a 30% chance on every
				// qualifying frame.
				if(random < 100000 * playerIdle2Rate)
				{
					SetAnimator("toIdel2");
					Idel1LoopNum = Idel1LoopNum + Idel1LoopNum;
				}
			}
			break;
		case Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.Start:
			if(SwimmingManager.Instance.playerRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle)
			{
			}
			break;
		}
		
	}
	
	public void Init(GameObject startRoot, SwimmingRoleType type, ModelObj modelObj, GameObject start)
	{
		// Resetting the index lets ChangeTurn reuse Init to restart a round from the first plate.
		_playerDuckWeekIndex = 0;
		RoleType = type;
		_modelObj = modelObj;
		this.startObj = start;
		SwimmingManager.Instance.playerRoleStatus = Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle;
		// With worldPositionStays false, this zero local position is kept under startRoot, placing
		// the role exactly on its start point.
		this.transform.localPosition = Vector3.zero;
		transform.SetParent(startRoot.transform, false);
		SetAnimator("toIdel2");
		// For any other role type, duckWeekList keeps its previous value.
		if(type == SwimmingRoleType.NPC)
		{
			duckWeekList = SwimmingManager.Instance.swimmingScene.NpcDuckWeekItemList;
		}else if(type == SwimmingRoleType.Player)
		{
			duckWeekList = SwimmingManager.Instance.swimmingScene.PlayerDuckWeekItemList;
		}
	}
    public void SetAnimator(string triggerName)
    {
        _animator.SetTrigger(triggerName);
    }

	/// <summary>
	/// Each call also flips _isRightStep, so consecutive steps alternate sides.
	/// </summary>
	public void SetAnimator(PlayerTouchType type)
	{
		var animationName = this.GetRoleAnimationName(type);
		_animator.SetTrigger(animationName);
	}

    public void SetAnimatorDepressd()
    {
        _curAnimatorStateInfo = _animator.GetCurrentAnimatorStateInfo(0);
        // Depressed is triggered only from idle or idle3; other states ignore the call.
        if (_curAnimatorStateInfo.IsName("Base Layer.idle") || _curAnimatorStateInfo.IsName("Base Layer.idle3"))
        {
            SetAnimator("toDepressed1");
        }
    }

	/// <summary>
	/// Starts false, so the first step uses the Right triggers.
	/// </summary>
	private bool _isRightStep;

	private string GetRoleAnimationName(PlayerTouchType type)
	{
		var animationName = string.Empty;
		switch(type)
		{
			case PlayerTouchType.little:
			if(_isRightStep)
			{
				animationName = "toLeftSmall";
			}else{
				animationName = "toRightSmall";
			}
			break;
			case PlayerTouchType.normal:
			if(_isRightStep)
			{
				animationName = "toLeftBig";
			}else{
				animationName = "toRightBig";
			}
			break;
		}
		// The flag flips even when no case matched and the name stays empty.
		_isRightStep = !_isRightStep;
		return animationName;
	}

	public string GetDuckWeekNextAnimName()
	{
		// Read after a step trigger, true means that step used a Right trigger, e.g. after
		// "toRightSmall" this returns the Right variant.
		if(_isRightStep){
			return "A_FloatingPlate_Centre_Right";
		}else{
			return "A_FloatingPlate_Centre_Left";
		}
	}

	public string GetDuckWeekPerAnimPreName()
	{
		if(_isRightStep)
		{
			return "A_FloatingPlate_Right";
		}else{
			return "A_FloatingPlate_Left";
		}
	}

	public virtual void start()
	{
		int playerDuckWeekIndex = _playerDuckWeekIndex;
		if(playerDuckWeekIndex == 0)
		{
			// At index 0 no plate lies behind the role, so nothing is animated.
			return;
		}

		// The plate the role is leaving, which the previous over() call landed on.
		preItem = duckWeekList[playerDuckWeekIndex - 1];

		if(SwimmingManager.Instance.GetJumpTypeByRoleType(this.RoleType) == JumpType.Right)
		{

			if(playerDuckWeekIndex == 0)
			{
				
			}else if(playerDuckWeekIndex == duckWeekList.Count - 1)
			{
				preItem.SetDuckWeekAnim("A_FloatingPlate_Centre");
			}else{
				var animName = GetDuckWeekPerAnimPreName();
				preItem.SetDuckWeekAnim(animName);
			}
		}else if(SwimmingManager.Instance.GetJumpTypeByRoleType(this.RoleType) == JumpType.Near){
			// Near and Far are both treated as a miss: the departure plate plays Back and the
			// player is marked as fallen.
			if(playerDuckWeekIndex > 0)
			{
				preItem.SetDuckWeekAnim("A_FloatingPlate_Back");
				if(RoleType == SwimmingRoleType.Player)
				{
					SwimmingManager.Instance.playerRoleStatus = Assets.Scripts.game.modules.DailyActivity.RoleStatus.FallWater;
				}
			}
		}else if(SwimmingManager.Instance.GetJumpTypeByRoleType(this.RoleType) == JumpType.Far)
		{
			if(playerDuckWeekIndex > 0)
			{
				preItem.SetDuckWeekAnim("A_FloatingPlate_Back");
				if(RoleType == SwimmingRoleType.Player)
				{
					SwimmingManager.Instance.playerRoleStatus = Assets.Scripts.game.modules.DailyActivity.RoleStatus.FallWater;
				}
			}
		}
	}

	public virtual void over()
	{
		int playerDuckWeekIndex = _playerDuckWeekIndex;
		// Needs the index to be below duckWeekList.Count, or the List indexer throws.
		_nextItem = duckWeekList[playerDuckWeekIndex];
		if(SwimmingManager.Instance.GetJumpTypeByRoleType(this.RoleType) == JumpType.Right)
		{
			if(playerDuckWeekIndex == 0)
			{
				_nextItem.SetDuckWeekAnim("A_FloatingPlate_Centre");
			}else if(playerDuckWeekIndex < duckWeekList.Count - 1)
			{
				_nextItem.SetDuckWeekAnim("A_FloatingPlate_Centre");
			}

			// SetParent keeps world position by default, so the role stays where it landed but now
			// moves with the plate's CenterRoot.
			this.transform.SetParent(_nextItem.CenterRoot.transform);

			_playerDuckWeekIndex++;
			
			
		}else{
			// A failed jump plays the failure animation on the target plate and leaves the index
			// unchanged.
			_nextItem.SetDuckWeekAnim("A_FloatingPlate_Failure_Fronnt");
		}
	}

	public virtual void moveOver()
	{

	}

	public virtual void end()
	{
		if(RoleType == SwimmingRoleType.NPC)
		{
			if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.Playing && SwimmingManager.Instance.npcRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle)
			{
				SetAnimator("toIdel3");
			}
		}else if(RoleType == SwimmingRoleType.Player)
		{
			if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.Playing && SwimmingManager.Instance.playerRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle)
			{
				SuperDebug.Log("end->toIdel3");
				SetAnimator("toIdel3");
			}
		}
	}

	public void Dispose()
	{
		// Removes every SuperTween tagged "jump".
		SuperTween.Instance.RemoveWithTag("jump");
	}
}
