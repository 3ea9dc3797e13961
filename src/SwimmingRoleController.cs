/*
 * Creates and owns the two SwimmingRole instances, one for the player and one for the NPC. Each
 * role's model comes from an item's bikini_by_hero[1]: the player's item from the pool's
 * clothes_id, the NPC's from the current pool data's swimsuit_id. RoleFactory builds each model,
 * and the role fields are set only when its callback runs. ChangeTurn resets both roles to their
 * start points, rebuilding the NPC only when its model changes, and Dispose destroys both game
 * objects.
 */
using Assets.Scripts.game.modules.DailyActivity;
using UnityEngine;
using game.common.roleFactory;
using game.modules.dailyactivity.swimmingpool;

public class SwimmingRoleController
{
	private ModelObj _playerModelObj;
	public ModelObj PlayerModelObj{
		get{
			return _playerModelObj;
		}
	}
	private ModelObj _npcModelObj;
	public ModelObj NpcModelObj{
		get{
			return _npcModelObj;
		}
	}
	
	private SwimmingRole _playerRole;
	public SwimmingRole PlayerRole{
		get{
			return _playerRole;
		}
	}

	private SwimmingRole _npcRole;
	public SwimmingRole NpcRole{
		get{
			return _npcRole;
		}
	}

	public void Init()
	{
		InitPlayer();
		InitNpc();
	}

	private void InitPlayer()
	{
		var itemObj = StaticData.GetData<ItemObj>(SwimmingManager.Instance.PoolInfo.clothes_id);
		// Element 1 of bikini_by_hero selects the model; the array needs at least two entries.
		_playerModelObj = StaticData.GetData<ModelObj>(itemObj.bikini_by_hero[1]);

		RoleFactory.Instance.GetRole
		(
			_playerModelObj,
			AnimatorCtrlType.attack,
			go =>
		{
			// The role component and its Init run inside the factory callback, so PlayerRole stays
			// null until it is invoked.
			_playerRole = go.AddComponent<SwimmingRole>();
			_playerRole.Init(SwimmingManager.Instance.swimmingScene._playerStart, SwimmingRoleType.Player, _playerModelObj, SwimmingManager.Instance.swimmingScene._playerStart);
		}, false);

	}

	private void InitNpc()
	{
		// Destroys any previous NPC before its replacement is built, so only one NPC exists.
		if(_npcRole)
		{
			GameObject.Destroy(_npcRole.gameObject);
		}
		var poorCommonObj = SwimmingManager.Instance.CurPoorCommonObj;
		var itemObj = StaticData.GetData<ItemObj>(poorCommonObj.swimsuit_id);
		_npcModelObj = StaticData.GetData<ModelObj>(itemObj.bikini_by_hero[1]);
		
		RoleFactory.Instance.GetRole(_npcModelObj, AnimatorCtrlType.attack, go => {
			_npcRole = go.AddComponent<SwimmingRole>();
			_npcRole.Init(SwimmingManager.Instance.swimmingScene._npcStart, SwimmingRoleType.NPC, _npcModelObj, SwimmingManager.Instance.swimmingScene._npcStart);
		}, false);
	}

	public void ChangeTurn()
	{
		_playerRole.Init(SwimmingManager.Instance.swimmingScene._playerStart, SwimmingRoleType.Player, _playerModelObj, SwimmingManager.Instance.swimmingScene._playerStart);

		var poorCommonObj = SwimmingManager.Instance.CurPoorCommonObj;
		var itemObj = StaticData.GetData<ItemObj>(poorCommonObj.swimsuit_id);

		// Same model ID means the existing NPC object is reset in place; otherwise InitNpc
		// destroys and rebuilds it.
		if(itemObj.bikini_by_hero[1] == this._npcModelObj.ID)
		{
			_npcRole.Init(SwimmingManager.Instance.swimmingScene._npcStart, SwimmingRoleType.NPC, _npcModelObj, SwimmingManager.Instance.swimmingScene._npcStart);
		}else{
			InitNpc();
		}
	}

	public void Dispose()
	{
		// Unity's bool conversion is false for null or destroyed objects, so each role is
		// destroyed at most once here.
		if(_playerRole)
		{
			GameObject.Destroy(_playerRole.gameObject);
		}
		if(_npcRole)
		{
			GameObject.Destroy(_npcRole.gameObject);
		}
	}
}
