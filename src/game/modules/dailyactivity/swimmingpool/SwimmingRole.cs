/*
 * Adds facing, sound, race results and event dispatch to the base hop sequence. start turns the
 * role toward its target plate before the base plate animation. over decides the race status from
 * the jump type and whether the target is the last plate, then calls base.over, which advances the
 * index, so these checks see the pre-landing index. end reads that status and dispatches
 * PlayerTurnWin, PlayerLose or NpcWin, or returns to idle3, then runs base.end.
 */
using game.modules.dailyactivity.swimmingpool;
using UnityEngine;
using game.common;

namespace game.modules.dailyactivity.swimmingpool
{
public class SwimmingRole :SwimmingRoleBase
{
	public override void start()
	{
		// Built with the target plate's y so the forward vector below stays horizontal and the
		// role does not tilt.
		Vector3 v2 = Vector3.zero;
		if(PlayerDuckWeekIndex == 0)
		{
			if(RoleType == Assets.Scripts.game.modules.DailyActivity.SwimmingRoleType.Player)
			{
				SoundPlay.Instance.PlayEffectByID(89);
			}
			// The first hop is measured from the start object's position.
			v2 = new Vector3(startObj.transform.position.x, duckWeekList[PlayerDuckWeekIndex].transform.position.y, startObj.transform.position.z);
			this.transform.forward = duckWeekList[PlayerDuckWeekIndex].transform.position - v2;
		}else{
			v2 = new Vector3(duckWeekList[PlayerDuckWeekIndex-1].transform.position.x, duckWeekList[PlayerDuckWeekIndex].transform.position.y, duckWeekList[PlayerDuckWeekIndex-1].transform.position.z);
			this.transform.forward = duckWeekList[PlayerDuckWeekIndex].transform.position - v2;
		}
		// Facing is set before base.start animates the plate being left.
		base.start();
	}

	public override void over()
	{
		if(SwimmingManager.Instance.GetJumpTypeByRoleType(RoleType) == Assets.Scripts.game.modules.DailyActivity.JumpType.Right)
		{
			if(RoleType == Assets.Scripts.game.modules.DailyActivity.SwimmingRoleType.Player)
			{
				SoundPlay.Instance.PlayEffectByID(84);
				Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GetAward");
				// Uses the index before base.over increments it, which is the plate just landed
				// on.
				SwimmingManager.Instance.swimmingScene.SetIslandId(PlayerDuckWeekIndex);
				SwimmingManager.Instance.playerRoleStatus = Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle;
				// Landing on the last plate wins the turn for the player only if the NPC has not
				// already won and no perfect win is set.
				if(PlayerDuckWeekIndex == duckWeekList.Count - 1 && SwimmingManager.Instance.GameStatus != Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.NpcWin && SwimmingManager.Instance.GameStatus != Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.PrefectWin)
				{
					SuperDebug.Log("完成比赛");
					SwimmingManager.Instance.GameStatus = Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.TurnWin;
				}
				Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("ShowGuide");
			}else{
				SwimmingManager.Instance.npcRoleStatus = Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle;
				// Symmetric rule for the NPC: it wins only if the player has not already won the
				// turn.
				if(PlayerDuckWeekIndex == duckWeekList.Count - 1 && SwimmingManager.Instance.GameStatus != Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.TurnWin && SwimmingManager.Instance.GameStatus != Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.PrefectWin)
				{
					SuperDebug.Log("npc先到");
					SwimmingManager.Instance.GameStatus = Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.NpcWin;
				}
			}
		}else{
			if(RoleType == Assets.Scripts.game.modules.DailyActivity.SwimmingRoleType.Player)
			{
				SoundPlay.Instance.PlayEffectByID(100319);
				SwimmingManager.Instance.playerRoleStatus = Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle;
				// A failed player jump ends the turn as FallWater; a failed NPC jump changes no
				// status here.
				SwimmingManager.Instance.GameStatus = Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.FallWater;
			}
		}
		// Runs after the status changes so base.over sees the same jump type and moves the role
		// only on a Right jump.
		base.over();
	}

	public override void end()
	{

		if(RoleType == Assets.Scripts.game.modules.DailyActivity.SwimmingRoleType.Player)
		{
			if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.TurnWin)
			{
				// 本轮游戏结束
				SuperDebug.Log("本轮胜利");
				SoundPlay.Instance.PlayEffectByID(86);
				Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("PlayerTurnWin");
			}else if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.NpcWin)
			{
				SoundPlay.Instance.PlayEffectByID(86);
				SuperDebug.Log("NpcWin");

				// A player who has fallen into the water skips the depressed animation but still
				// loses.
				if(SwimmingManager.Instance.playerRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.FallWater)
				{
				}else{
					this.SetAnimator("toDepressed1");
				}

				SuperDebug.LogWarning("玩家落点之后发现npc先到！");
				Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("PlayerLose");
			}else if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.FallWater)
			{
				SuperDebug.LogWarning("玩家操作失败！");
				Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("PlayerLose");
			}else if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.Playing && SwimmingManager.Instance.playerRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle)
			{
				SetAnimator("toIdel3");
			}
		}else{
			// NpcWin and Playing cannot both hold, so at most one of these two branches fires per
			// call.
			if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.NpcWin)
			{
				SetAnimator("toVictoryBig");
				Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("NpcWin");
			}

			if(SwimmingManager.Instance.GameStatus == Assets.Scripts.game.modules.DailyActivity.SwimmingStatus.Playing && SwimmingManager.Instance.npcRoleStatus == Assets.Scripts.game.modules.DailyActivity.RoleStatus.Idle)
			{
				SetAnimator("toIdel3");
			}
		}
		base.end();
	}
}
}
