/*
 * Moves the casting role into its attack spot for one skill step, using the skill's static data
 * and the flow data given to Init. ExecuteComand either places both roles of a double skill beside
 * the first target, or works out an end point with CheckEndPosition and hands it to Move, which
 * slides the role with a tween or teleports it. When a skill camera animation is configured, it is
 * started first and the placement is put off one frame through SuperTween. Each placement ends by
 * facing the role and calling BreakComand, which drops the cached target list.
 */
using System;
using DG.Tweening;
using game.common;
using game.common.tools;
using UnityEngine;
using Assets.Scripts.lib.superTween;
using game.common.effect;
using game.data;
using System.Collections.Generic;

namespace game.modules.battle {
	/// <summary>
	/// 伴随动画前移
	/// </summary>
	public class AdvanceMoveCommand : CommandBase {
		/// <summary>
		/// Targets cached in Init; the placement steps and shiftHandler read element 0, so at least
		/// one target is expected, and BreakComand sets the list to null.
		/// </summary>
		private List<BattleRole> _targetRole;
        private bool _isDouble = false;
        /// <summary>
        /// Double-skill row loaded in ExecuteComand; attack_offset is read as six numbers, the
        /// first three for the caster and the last three for the partner role.
        /// </summary>
        private SkillDoubleObj _doubleObj;
        /// <summary>
        /// Set once a skill camera animation has been started; it makes the placement wait one
        /// frame and makes it call SetSkillCamera.
        /// </summary>
        private bool _isCamera = false;

		public AdvanceMoveCommand() {
		
		}

		public override void Init (FlowData vo, Action callBack, Action nextAction) {
			base.Init (vo, callBack, nextAction);
			// Read after base.Init, which is where flowData comes from.
			_targetRole = flowData.TargetRole;
		}

		public override void ExecuteComand () {
            // Double skills skip the end-position and move-type logic and return right after
            // MoveDouble.
            if (BattleManager.Instance.battleRoleController.IsDoubleSkill(flowData)) {
                _isDouble = true;
                _doubleObj = StaticData.GetData<SkillDoubleObj>((int)flowData.SkillObjData.double_skill);
                MoveDouble();
                return;
            }
			
            BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(flowData.source);
            // The goal effect is read now but played only after Move has been called, so with a
            // shift move the tween has only just started when it plays.
            int effectId = (int)skillObj.teleposrting_effect_goal;

			if(skillObj.teleposrting_effect_place != 0){
				EffectManager.Instance.PlayEffect((int)skillObj.teleposrting_effect_place, role.gameObject);
			}
			
			// Vector3.zero when position_type matches none of the handled cases.
			Vector3 v3 = CheckEndPosition();
            Move(v3);

            if (effectId != 0) {
                EffectManager.Instance.PlayEffect(effectId, role.gameObject);
            }
		}

        private void MoveDouble() {
            // Runs either at once or on the next frame, depending on whether a camera animation
            // was started below.
            Action action = () => {
                BattleRole role2 = BattleManager.Instance.battleRoleController.GetDoubleRole(flowData);
                Vector3 targetPos = _targetRole[0].transform.position;
                
                // The owner side adds the offsets and the other side subtracts them. Example:
                // target at (0,0,5), first offset (1,0,-2) gives the caster (1,0,3) as owner and
                // (-1,0,7) as opponent.
                if (flowData.isOwner)
                {
                    role.gameObject.transform.position = targetPos + new Vector3(_doubleObj.attack_offset[0], _doubleObj.attack_offset[1], _doubleObj.attack_offset[2]);
                    role2.gameObject.transform.position = targetPos + new Vector3(_doubleObj.attack_offset[3], _doubleObj.attack_offset[4], _doubleObj.attack_offset[5]);
                }
                else
                {
                    role.gameObject.transform.position = targetPos - new Vector3(_doubleObj.attack_offset[0], _doubleObj.attack_offset[1], _doubleObj.attack_offset[2]);
                    role2.gameObject.transform.position = targetPos - new Vector3(_doubleObj.attack_offset[3], _doubleObj.attack_offset[4], _doubleObj.attack_offset[5]);
                }

                role.transform.LookAt(_targetRole[0].transform.position);
                role2.transform.LookAt(_targetRole[0].transform.position);

                if (_isCamera) {
                    BattleManager.Instance.battleScene.SetSkillCamera(_doubleObj.camera_anim, role, true);
                }
                // BreakComand clears _targetRole, so it must come after the LookAt calls that read
                // it.
                BreakComand();
            };
            // A non-empty camera_anim starts the skill camera animation before any placement
            // happens.
            if (!string.IsNullOrEmpty(_doubleObj.camera_anim)){
                BattleManager.Instance.battleScene.SetSkillCameraAnimaction(_doubleObj.camera_anim, role, true);
                BattleTool.StartSkillCameraAnim(flowData.TargetRoleExcept);
                _isCamera = true;
            }
            if (_isCamera) {
                // Tagged "Battle_tag" like the other SuperTween calls of this command.
                int id = SuperTween.Instance.NextFrameCall(action);
                SuperTween.Instance.SetTag(id, "Battle_tag");
            }else {
                action();
            }
        }

		/// <summary>
		/// 根据指定的移动方式进行移动
		/// </summary>
        private void Move(Vector3 v3) {
            // move_type 1 slides and 2 teleports; any other value starts no movement.
            switch ((int)(skillObj.move_type)) {
                case 1:
                    ShiftMove(v3);
                    break;
                case 2:
                    TeleportMove(v3);
                    break;
            }
        }

        /// <summary>
        /// 以天南大落星为例 在技能名称和背景出现后，角色向目标位置侧移，且为连击技。
        /// 角色移动ACT_Move，移动特效9022009，移动速度 20
        /// </summary>
        private void ShiftMove(Vector3 endPosition) {
            EffectUnit unit = null;
            EffectUnit combounit = null;

            // Faces the destination during the slide; the success callback turns the role again on
            // arrival.
            role.transform.LookAt(endPosition);

            //播放移动动作
			if(!string.IsNullOrEmpty(skillObj.move_action)){
            	role.PlayAnim(skillObj.move_action);
			}
            
			//移动特效
            if ((int)(skillObj.move_effect) > 0){
                // The effect unit arrives through this callback and is kept so the success
                // callback can delete it; if it never arrives it stays null and the null check
                // skips it.
                Action<EffectUnit> unitAction = delegate (EffectUnit value) {
                    unit = value;
                };
                EffectManager.Instance.PlayEffect((int)(skillObj.move_effect), role.gameObject, null, null, unitAction);
            }
            //预设提升特效
            if (flowData.IsBeforPerfect) {
                //预设提升字符串 9999999 连击            
				Action<EffectUnit> unitAction = delegate (EffectUnit value) {
					combounit = value;
					};
				EffectManager.Instance.PlayEffect(9999999, role.gameObject,  null,null, unitAction);
            }
			
			// Called on each tween step to move the role along the path.
			Action<Vector3> gotoPosition = delegate (Vector3 value) {
				role.SetPosition(value);
			};
			// Runs once when the tween completes: final facing, effect cleanup, then the end of
			// the command.
			Action successCallback = delegate {
				// 位移再转身
			    if(flowData.SkillObjData.position_type == 3){
                    if (flowData.isOwner) {
                        role.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
                    } else {
                        role.SetRotation(BattleManager.Instance.battleRoleController.OppRotation);
                    }

			    }else{
			        role.transform.LookAt(_targetRole[0].transform.position);
			    }
				if(null != unit){
					EffectManager.Instance.DeleteEffect(unit);
				}
				if(null != combounit) {
					EffectManager.Instance.DeleteEffect(combounit);
				}
			    BreakComand();
			};
			// Tweens from the role's current position to endPosition, with advance_speed as the
			// third argument.
			int tweenId = SuperTween.Instance.To(role.transform.position, endPosition, (float)skillObj.advance_speed, gotoPosition, successCallback);
			SuperTween.Instance.SetTag(tweenId, "Battle_tag");
        }

        /// <summary>
        /// 以诸葛孔明大招 卧龙凤雏为例。技能名称和背景出现后，角色瞬移向目标位置侧面，
        /// 第一段修改摄像机向{270.72, 278.59, -23.49}，第二段摄像机回到技能角度，第三段恢复默认角度。
        /// 避免先出现位移再使用摄像机的操作。
        /// </summary>
        private void TeleportMove(Vector3 endPosition) {
            // 摄像机移动动画
            BattleRole role2;
            // For a double skill the pose camera gets the partner's place index; for a single role
            // it gets -1 and starts only when the fashion data names a pose camera.
            if (BattleManager.Instance.battleRoleController.IsDoubleSkill(flowData)) {
                role2 = BattleManager.Instance.battleRoleController.GetDoubleRole(flowData);
                if (!string.IsNullOrEmpty(_doubleObj.pose_camera_anim)){
                    BattleTool.StartPoseCameraAnim(flowData.source, role2.PlaceIndex);
                }

            } else {
                if (!string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionPoseCamera)) {
                    BattleTool.StartPoseCameraAnim(flowData.source, -1);
                }
            }

            // The pose camera is ended before the role is placed and turned.
            Action action = () => {
                BattleTool.EndPoseCameraAnim();
                role.SetPosition(endPosition);
                if (flowData.SkillObjData.position_type == 3){
                    if (flowData.isOwner) {
                        role.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
                    } else {
                        role.SetRotation(BattleManager.Instance.battleRoleController.OppRotation);
                    }
                }
                else {
                    role.transform.LookAt(_targetRole[0].transform.position);
                }

                if (_isCamera) {
                    // Camera index is AttackPhase for skill_type other than 5 and element 0 for
                    // skill_type 5, matching the entry checked below when the animation was
                    // started.
                    BattleManager.Instance.battleScene.SetSkillCamera(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[skillObj.skill_type != 5 ? flowData.AttackPhase : 0], role, skillObj.skill_type != 5);
                }
                BreakComand();
            };
            // A skill camera animation starts only for attack_type 2 with a non-empty entry in
            // FashionUniqueSkillCamera.
            if (skillObj.skill_type != 5) {
                if (skillObj.attack_type == 2 && flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera.Length > 0 && !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase])) {
                    BattleManager.Instance.battleScene.SetSkillCameraAnimaction(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase], role, skillObj.skill_type != 5);
                    BattleTool.StartSkillCameraAnim(flowData.TargetRoleExcept);
                    _isCamera = true;
                }
            } else {
                if (skillObj.attack_type == 2 && flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera.Length > 0 && !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[0])) {
                    BattleManager.Instance.battleScene.SetSkillCameraAnimaction(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[0], role, skillObj.skill_type != 5);
                    BattleTool.StartSkillCameraAnim(flowData.TargetRoleExcept);
                    _isCamera = true;
                }
            }

            if (_isCamera) {
                int id = SuperTween.Instance.NextFrameCall(action);
                SuperTween.Instance.SetTag(id, "Battle_tag");
            } else {
                action();
            }
        }
		
		/// <summary>
		/// 确定最终位置
		/// </summary>
		private Vector3 CheckEndPosition() {
			Vector3 v3 = Vector3.zero;
			
			switch ((int)skillObj.position_type) {
				//自身站位
				case (int)TypePosition.TypeAutochthonous:
					v3 = autochthonousHandler();
					break;
				//发起人站位
				case (int)TypePosition.TypeSource:
					v3 = sourceHandler();
					break;
				//目标站位
				case (int)TypePosition.TypeTarget:
					v3 = targetHandler();
					break;
				//场地中央
				case (int)TypePosition.TypeCenter:
					v3 = centerHandler();
					break;
				//偏移
				case (int)TypePosition.TypeShift:
					v3 = shiftHandler();
					break;
			    case (int) (TypePosition.TypeCenterFront):
			    {
                    v3 = centerFrontHandler();
			    	break;
			    }
			}
			return v3;
		}
		
		//当前自身站位
		private Vector3 autochthonousHandler() {
			Vector3 v3 = BattleManager.Instance.battleRoleController.GetRoleByIndex(flowData.source).transform.position;
			return v3;
		}
		
		//计算发起者站位
		private Vector3 sourceHandler() {
			int index = flowData.source;
			// Row comes from the source's index and side; TacticalPosition maps the row to a list
			// of place indices.
			int row = BattlePlace.GetRowByIndex(index,flowData.isOwner);
			List<int> list = BattlePlace.TacticalPosition[row];
			int pos = 0;
			// (type)1：左上/后， 2：左下/前， 3：右上/前， 4：右下/左后， 0：随机
			switch((int)skillObj.point_type){
			case 1:
			case 2:
			case 3:
			case 4:
				if (flowData.isOwner) {
					pos = list [(int)(skillObj.point_type - 1)];
				} else {
					pos = list [(int)(list.Count - skillObj.point_type)];
				}
				break;
			case 0:
				// Random.value can return 1.0, so the product can equal Count; Min clamps it.
				// Example: Count 4 and value 1.0 give 4, clamped to 3.
				int randomIndex = Mathf.Min((int)(UnityEngine.Random.value * list.Count), list.Count - 1);
				pos = list[randomIndex];
				break;
			}
			
			// A point_type outside 0 to 4 leaves pos at 0.
			Vector3 v3 = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(pos).transform.position;
			return v3;
		}
		
		//发起者目标站位  暂时用第一个目标站位站位假定
		private Vector3 targetHandler() {
			int index = flowData.target [0];
			// The row is looked up on the target's side (!isOwner), while the mirroring below
			// still follows the attacker's isOwner.
			int row = BattlePlace.GetRowByIndex(index,!flowData.isOwner);
			List<int> list = BattlePlace.TacticalPosition[row];
			int pos = 0;
			// (type)1：左上/后， 2：左下/前， 3：右上/前， 4：右下/前后， 0：随机
			switch((int)skillObj.point_type){
			case 1:
			case 2:
			case 3:
			case 4:
				if (flowData.isOwner) {
					pos = list [(int)(skillObj.point_type - 1)];
				} else {
					pos = list [(int)(list.Count - skillObj.point_type)];
				}
				break;
			case 0:
				int randomIndex = Mathf.Min((int)(UnityEngine.Random.value * list.Count), list.Count - 1);
				pos = list[randomIndex];
				break;
			}
			
			Vector3 v3 = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(pos).transform.position;
			return v3;
		}
		
		//场景中央
		private Vector3 centerHandler() {
			Vector3 v3 = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(BattlePlace.ConterPlace).transform.position;
			return v3;
		}
		//场景中央前
		private Vector3 centerFrontHandler() {
		    // Returns the same place as centerHandler.
		    Vector3 v3 = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(BattlePlace.ConterPlace).transform.position;
		    return v3;
		}
		
		//目标进行偏移
		private Vector3 shiftHandler() {
			// Starts at the first target's position and moves along one axis by offset_num; other
			// offset_type values return it unchanged.
			Vector3 v3 = _targetRole [0].transform.position;
			//偏移
			switch ((int)skillObj.offset_type) {
				//向左
				case 1:
					if (flowData.isOwner) {
						// Left and right, like forward and back, flip sign between sides. Example:
						// target x 2, offset_num 1.5, type 1 gives 0.5 for the owner and 3.5 for
						// the opponent.
						v3.x = v3.x - (float)skillObj.offset_num;
					}else{
						v3.x = v3.x + (float)skillObj.offset_num;
					}
					break;
				//向右
				case 2:
					if (flowData.isOwner) {
						v3.x = v3.x + (float)skillObj.offset_num;
					}else{
						v3.x = v3.x - (float)skillObj.offset_num;
					}
					break;
				//向上
				case 3:
					// Up and down use the same sign for both sides.
					v3.y = v3.y + (float)skillObj.offset_num;
					break;
				//向下	
				case 4:
					v3.y = v3.y - (float)skillObj.offset_num;
					break;
				//向前
				case 5:
					if (flowData.isOwner) {
						v3.z = v3.z + (float)skillObj.offset_num;
					}else{
						v3.z = v3.z - (float)skillObj.offset_num;
					}
					break;
				//向后
				case 6:
					if (flowData.isOwner) {
						v3.z = v3.z - (float)skillObj.offset_num;
					}else{
						v3.z = v3.z + (float)skillObj.offset_num;
					}
					break;
			}
			return v3;
		}
		
		public override void BreakComand () {
			// Cleared before the base BreakComand runs.
			_targetRole = null;
			base.BreakComand ();
		}
	}
}
