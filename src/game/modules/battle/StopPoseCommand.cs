/*
 * Ends a big-skill pose: it moves the role to the center place, turns it to the owner or opponent
 * rotation and plays stoppose. The command finishes on the frame after that pose's pose_stop.
 */
using UnityEngine;
using game.common.manager;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using game.common;
using game.data;
using game.modules.battle;
using game.common.tools;
using game.common.effect;
 

namespace game.modules.battle
{
	public class StopPoseCommand : CommandBase
	{

		public StopPoseCommand()
		{

		}

		public override void ExecuteComand()
		{
			AddEventListener();
			role.SetPosition(BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(BattlePlace.ConterPlace).transform.position);
			if (flowData.isOwner)
				role.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
			else
                role.SetRotation(BattleManager.Instance.battleRoleController.OppRotation);
            
			role.PlayAnim(PoseName.StopPose);
		}

		private void AddEventListener()
		{
			SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", stopHandler);
		}

		private void RemoveEventListener()
		{
			SuperFunction.Instance.RemoveEventListener(role.gameObject, "pose_stop", stopHandler);
		}

        

		void stopHandler(SuperEvent e)
		{
            
			// BreakComand runs on the next frame rather than inside the event dispatch, and the
			// scheduled call is tagged Battle_tag.
			int index = SuperTween.Instance.NextFrameCall(BreakComand);
			SuperTween.Instance.SetTag(index, "Battle_tag");
            
            
		}

		public override void BreakComand()
		{
			RemoveEventListener();
			base.BreakComand();
		}
	}
}
