/*
 * Returns the attacker to the place at index flowData.source after an attack. A double-skill
 * partner is first put back on its own place at once, turned to its side's rotation and set to
 * standby. The attacker then moves according to back_type: shift tweens it with an optional
 * animation and effect, teleport places it at once. Both end by setting the side's rotation,
 * standby and the base BreakComand. Other back_type values do not call BreakComand.
 */
using game.common.effect;
using Assets.Scripts.lib.superTween;
using game.modules.battle.buff;
using DG.Tweening;
using game.common;
using game.data;
using UnityEngine;

namespace game.modules.battle
{
    public class BackMoveCommand : CommandBase
    {
        public BackMoveCommand()
        {
        }

        public override void Init(FlowData vo, System.Action callBack, System.Action nextAction)
        {
            base.Init(vo, callBack, nextAction);
        }

        public override void ExecuteComand()
        {
            if (BattleManager.Instance.battleRoleController.IsDoubleSkill(flowData))
            {
                BattleRole doubleRole = BattleManager.Instance.battleRoleController.GetDoubleRole(flowData);
                Vector3 vec3 = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(doubleRole.PlaceIndex).transform.position;
                doubleRole.SetPosition(vec3);

                if (flowData.isOwner)
                {
                    doubleRole.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
                }
                else
                {
                    doubleRole.SetRotation(BattleManager.Instance.battleRoleController.OppRotation);
                }
                doubleRole.PlayAnim("standby");
            }
            // flowData.source is used as the place index for the attacker's home position.
            Vector3 endVec3 = CheckEndPosition();
            move(endVec3);
        }

        private void move(Vector3 v3)
        {
            switch (skillObj.back_type)
            {
                case (int)SkillMoveState.shift:
                    ShiftMove(v3);
                    break;
                case (int)SkillMoveState.teleport:
                    TeleportMove(v3);
                    break;
            }
        }

        private void ShiftMove(Vector3 endPose)
        {
            // Faces the destination before moving.
            role.transform.LookAt(endPose);
            if (!string.IsNullOrEmpty(skillObj.back_action))
            {
                role.PlayAnim(skillObj.back_action);
            }
            // back_effect decides whether an effect plays, and is the effect that plays.
            if (skillObj.back_effect > 0)
            {
                System.Action<EffectUnit> callback = delegate (EffectUnit value)
                {
                };
                EffectManager.Instance.PlayEffect(skillObj.back_effect, role.gameObject, null, null, callback);
            }
            // Each tween step moves the role; back_speed is passed as the tween's third argument.
            System.Action<Vector3> toCallBack = delegate (Vector3 value)
            {
                role.SetPosition(value);
            };
            System.Action completeCallBack = delegate ()
            {
                // Owner roles take the controller's OwnerRotation, opponents OppRotation.
                if (flowData.isOwner)
                {
                    role.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
                }
                else
                {
                    role.SetRotation(BattleManager.Instance.battleRoleController.OppRotation);
                }
                role.PlayAnim("standby");
                BreakComand();
            };
            int id = SuperTween.Instance.To(role.transform.position, endPose, skillObj.back_speed, toCallBack, completeCallBack);
            SuperTween.Instance.SetTag(id, "Battle_tag");
        }

        private void TeleportMove(Vector3 endPosition)
        {
            role.SetPosition(endPosition);

            if (flowData.isOwner)
            {
                role.SetRotation(BattleManager.Instance.battleRoleController.OwnerRotation);
            }
            else
            {
                role.SetRotation(BattleManager.Instance.battleRoleController.OppRotation);
            }
            role.PlayAnim("standby");
            BreakComand();
        }

        private Vector3 CheckEndPosition()
        {
            Vector3 vec3 = BattleManager.Instance.BattlePlaceIns.GetPlaceByIndex(flowData.source).transform.position;
            return vec3;
        }

        public override void BreakComand()
        {
            base.BreakComand();
        }
    }
}
