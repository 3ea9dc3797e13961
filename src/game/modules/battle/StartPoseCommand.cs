/*
 * Plays a skill's pose for the acting role. When the role controller reports a double skill, it
 * plays a joint pose with a partner role; otherwise it plays a single pose. Either path places the
 * role(s) by pose_type, may start a pose camera animation and plays pose effects; the single path
 * with a UNIQUE skill also hides UI and shows the hero's unique-skill effect. isInBigSkillPose is
 * set true at the start and reset in BreakComand. The role's pose_stop ends any camera animation
 * this pose started and finishes the command, while shader_out tweens a body material value.
 */
using UnityEngine;
using System.Collections.Generic;
using game.common.manager;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using game.common;
using game.data;
using game.modules.battle;
using Assets.Scripts.lib.publicTools;
using game.common.tools;
using game.common.effect;
using game.modules.battle.battleview;
using jalvonia.game.common.manager;
using System;
using AssemblyCSharp;

namespace game.modules.battle
{
	public class StartPoseCommand : CommandBase
	{

		/// <summary>
		/// Sets where the pose plays: Autochthonous leaves the role in place, Source and Target
		/// pick a slot in the row of the source or the first target, and Center uses
		/// BattlePlace.ConterPlace.
		/// </summary>
		public enum PoseType
		{
			Autochthonous = 0,
			Source,
			Target,
			Center,

		}

		private static Action bkp;

		private SkillDoubleObj _doubleObj;

		/// <summary>
		/// Recorded in ExecuteComand so that stopHandler checks the camera setting of the same
		/// path.
		/// </summary>
		private bool _isDouble;
		public StartPoseCommand()
		{

		}

		public override void ExecuteComand()
		{
			BattleManager.Instance.isInBigSkillPose = true;

			AddEventListener();
			if (BattleManager.Instance.battleRoleController.IsDoubleSkill(flowData))
			{
				// 播放合体动画
				_isDouble = true;
				_doubleObj = StaticData.GetData<SkillDoubleObj>(flowData.SkillObjData.double_skill);
				BattleRole doubleRole = BattleManager.Instance.battleRoleController.GetDoubleRole(flowData);
				this.role.PlayAnim(_doubleObj.pose_anim);
				doubleRole.PlayAnim(_doubleObj.pose_anim);
				SetDoublePosePoint();
				// The camera layer takes the role's position and rotation, and the main camera is
				// parented to it before the named camera animation starts.
				if (!string.IsNullOrEmpty(_doubleObj.pose_camera_anim))
				{
					DOALayerManager.Instance.CameraLayer.transform.position = this.role.gameObject.transform.position;
					DOALayerManager.Instance.CameraLayer.transform.eulerAngles = this.role.gameObject.transform.eulerAngles;
					Camera.main.transform.SetParent(DOALayerManager.Instance.CameraLayer.transform, false);
					BattleManager.Instance.battleScene.SetPoseCameraAnimation(_doubleObj.pose_camera_anim, role);
					BattleTool.StartPoseCameraAnim(flowData.source, doubleRole.PlaceIndex);
				}
				// DoublePoseEffect[0] plays on this role and [1] on the partner; ids of zero or
				// less are skipped.
				if (DoublePoseEffect[0] > 0)
						EffectManager.Instance.PlayEffect(DoublePoseEffect[0], this.role.gameObject);
				if (DoublePoseEffect[1] > 0)
						EffectManager.Instance.PlayEffect(DoublePoseEffect[1], doubleRole.gameObject);
			}
			else
			{
				// The role is placed before its pose animation starts.
				SetPosePoint();
				this.role.PlayAnim(PoseName.Pose);
				// A fashion pose camera clears the camera and parents it to CameraContainer with a
				// fixed local offset, a 180-degree yaw and a field of view of 20.
				if (!string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionPoseCamera))
				{
					CameraTool.ClearCamera();
					Camera.main.transform.SetParent(DOALayerManager.Instance.CameraContainer.transform, false);
					DOALayerManager.Instance.CameraLayer.transform.position = this.role.gameObject.transform.position;
					DOALayerManager.Instance.CameraLayer.transform.eulerAngles = this.role.gameObject.transform.eulerAngles;
					Camera.main.transform.localPosition = new Vector3(0, 0, -0.03f);
					Camera.main.transform.localEulerAngles = new Vector3(0, 180, 0);
					Camera.main.fieldOfView = 20;
					// Roles at source index 6 or above are rescaled to their ModelScale.
					if (flowData.source >= 6)
						this.role.SetScale(Vector3.one * this.role.DataRole.ModelScale);
					BattleManager.Instance.battleScene.SetPoseCameraAnimation(flowData.TrueRoleData.fashionData.FashionPoseCamera, role);
					BattleTool.StartPoseCameraAnim(flowData.source);
				}

				if (PoseEffect > 0)
					EffectManager.Instance.PlayEffect(PoseEffect, this.role.gameObject);

				if (flowData.SkillObjData.attack_type == (int)EBattleSkillType.UNIQUE)
				{
					DOALayerManager.Instance.HideUI(false);
					// The completion callback passed here is empty.
					BattleUniqueSkillEffectController.Instance.ShowHeroUniqueSkillEffectByHeroId(flowData.RoleData.ID, flowData.RoleData.fashionData, () =>
					{
					});
				}
			}
		}

		/// <summary>
		/// Places both roles around the pose_type anchor. pose_offset holds two XYZ offsets, [0..2]
		/// for this role and [3..5] for the partner, added on the owner side and subtracted
		/// otherwise. Example: anchor (0,0,5) and offset (1,0,0) put the owner's role at (1,0,5)
		/// and the other side's at (-1,0,5). Autochthonous returns before moving either role, and a
		/// type outside the four cases keeps the anchor at zero.
		/// </summary>
		private void SetDoublePosePoint()
		{
			var targetPlace = Vector3.zero;
			switch (_doubleObj.pose_type)
			{
				case (int)PoseType.Autochthonous:
					return;
				case (int)PoseType.Source:
					targetPlace = sourceHandler();
					break;
				case (int)PoseType.Target:
					targetPlace = targetHandler();
					break;
				case (int)PoseType.Center:
					targetPlace = centerHandler();
					break;
			}
			BattleRole doubleRole = BattleManager.Instance.battleRoleController.GetDoubleRole(flowData);
			if (flowData.isOwner)
			{
				this.role.gameObject.transform.position = targetPlace + new Vector3(_doubleObj.pose_offset[0], _doubleObj.pose_offset[1], _doubleObj.pose_offset[2]);
				doubleRole.gameObject.transform.position = targetPlace + new Vector3(_doubleObj.pose_offset[3], _doubleObj.pose_offset[4], _doubleObj.pose_offset[5]);
			}
			else
			{
				this.role.gameObject.transform.position = targetPlace - new Vector3(_doubleObj.pose_offset[0], _doubleObj.pose_offset[1], _doubleObj.pose_offset[2]);
				doubleRole.gameObject.transform.position = targetPlace - new Vector3(_doubleObj.pose_offset[3], _doubleObj.pose_offset[4], _doubleObj.pose_offset[5]);
			}
		}

		/// <summary>
		/// Single-pose placement moves only this role, straight onto the anchor, with the same
		/// Autochthonous return and zero anchor for unknown types.
		/// </summary>
		private void SetPosePoint()
		{
			var targetPlace = Vector3.zero;
			switch (skillObj.pose_type)
			{
				case (int)PoseType.Autochthonous:
					return;
				case (int)PoseType.Source:
					targetPlace = sourceHandler();
					break;
				case (int)PoseType.Target:
					targetPlace = targetHandler();
					break;
				case (int)PoseType.Center:
					targetPlace = centerHandler();
					break;
			}
			this.role.gameObject.transform.position = targetPlace;
		}

		/// <summary>
		/// Picks a slot in the row that holds the source's place. pose_type_posi 1-4 counts from
		/// the row's start on the owner side and from its end otherwise; with a 4-slot row, posi 1
		/// gives placeList[0] or placeList[3]. A posi of 0 picks a random slot, and any other value
		/// leaves toPlace at 0.
		/// </summary>
		private Vector3 sourceHandler()
		{
			int source = flowData.source;
			int row = BattlePlace.GetRowByIndex(source, flowData.isOwner);
			List<int> placeList = BattlePlace.TacticalPosition[row];
			int toPlace = 0;
			switch (skillObj.pose_type_posi)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					if (flowData.isOwner)
						toPlace = placeList[skillObj.pose_type_posi - 1];
					else
						toPlace = placeList[placeList.Count - skillObj.pose_type_posi];
					break;
				case 0:
					// Random.value can return 1.0, so the index is capped at the last slot.
					int index = Mathf.Min((int)(UnityEngine.Random.value * placeList.Count), placeList.Count - 1);
					toPlace = placeList[index];
					break;
			}
			Vector3 targetPlace = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(toPlace).transform.position;
			return targetPlace;

		}

		/// <summary>
		/// Uses the same selection as sourceHandler, but on the first target's row; the row lookup
		/// uses the negated owner flag, while the start/end choice still follows isOwner.
		/// </summary>
		private Vector3 targetHandler()
		{
			int source = flowData.target[0];
			int row = BattlePlace.GetRowByIndex(source, !flowData.isOwner);
			List<int> placeList = BattlePlace.TacticalPosition[row];
			int toPlace = 0;
			switch (skillObj.pose_type_posi)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					if (flowData.isOwner)
						toPlace = placeList[skillObj.pose_type_posi - 1];
					else
						toPlace = placeList[placeList.Count - skillObj.pose_type_posi];
					break;
				case 0:
					// Random.value can return 1.0, so the index is capped at the last slot.
					int index = Mathf.Min((int)(UnityEngine.Random.value * placeList.Count), placeList.Count - 1);
					toPlace = placeList[index];
					break;
			}
			Vector3 targetPlace = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(toPlace).transform.position;
			return targetPlace;
		}
		private Vector3 centerHandler()
		{

			Vector3 targetPlace = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(BattlePlace.ConterPlace).transform.position;
			return targetPlace;
		}
		/// <summary>
		/// Both listeners sit on the acting role's object, and RemoveEventListener removes the same
		/// pair.
		/// </summary>
		private void AddEventListener()
		{
			SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", stopHandler);
			SuperFunction.Instance.AddEventListener(role.gameObject, "shader_out", Rongjie);
		}
		private void RemoveEventListener()
		{
			SuperFunction.Instance.RemoveEventListener(role.gameObject, "pose_stop", stopHandler);
			SuperFunction.Instance.RemoveEventListener(role.gameObject, "shader_out", Rongjie);
		}
		private void Rongjie(SuperEvent obj)
		{
			// Finds the body child's material by its instance name and tweens its _rongjie float
			// from 0 to 1.5 over 0.8, setting 1.5 again on completion; if no material matches,
			// nothing happens.
			Transform bodyTran = PublicTools.FindChild(obj.target, "body").transform;
			Renderer bodyRen = bodyTran.GetComponent<Renderer>();
			Material[] mats = bodyRen.materials;

			Material rj = null;
			for (int i = 0; i < mats.Length; i++)
			{
				if (mats[i].name == "Phase4_DOA_body1_D (Instance)")
				{
					rj = mats[i];
					break;
				}

			}
			if (rj != null)
			{
				SuperTween.Instance.To(0, 1.5f, 0.8f, (value) =>
				{
					rj.SetFloat("_rongjie", value);
				}, () =>
				{
					rj.SetFloat("_rongjie", 1.5f);
				});
			}
		}
		private void stopHandler(SuperEvent e)
		{
			if (_isDouble ? !string.IsNullOrEmpty(_doubleObj.pose_camera_anim)
				: !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionPoseCamera))
			{
				// Ends the camera animation only when this pose started one: the double pose's
				// own camera, or the fashion camera for a single pose.
				BattleTool.EndPoseCameraAnim();
			}
			// The listeners come off before BreakComand clears the big-skill flag.
			RemoveEventListener();
			BreakComand();
		}
		public override void BreakComand()
		{
			BattleManager.Instance.isInBigSkillPose = false;
			base.BreakComand();
		}

	}
}
