/*
 * Plays one hit landing on one target during a skill. It picks the hit and defend poses, impact
 * effect and sound for the current hit, applies and shows the damage and the attacker's side HP
 * changes, then plays the hit, block or death animation. Init must run before ExecuteComand,
 * copying the hit index, attack phase and in-phase hit counter. ExecuteComand registers for the
 * target's pose_stop. stopHandler then either chains the next pose named in the event data or
 * returns the target to standby, and BreakComand unregisters, clears the target's command and
 * drops the reference.
 */
using UnityEngine;
using game.common.manager;
using Assets.Scripts.lib.superFunction;
using game.common;
using game.data;
using game.modules.battle;
using game.common.tools;
using game.common.effect;
using game.modules.battle.battleview;
using DG.Tweening;
using game.common.ui; 
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.modules.Campaign;

namespace game.modules.battle
{
    public class HitCommand : CommandBase
    {

        BattleRole _target;
        /// <summary>
        /// Index of this hit among the skill's hits; it indexes the per-hit tables directly unless
        /// skill_type is 5.
        /// </summary>
        int _hitIndex;
        /// <summary>
        /// Attack phase copied at Init; for skill_type 5 it selects the entry of
        /// flowData.attackActionList.
        /// </summary>
        int _curAttackPhase;
        /// <summary>
        /// In-phase hit counter copied at Init; for skill_type 5 it is the base table offset and
        /// the InjureEffectList index.
        /// </summary>
        int _curPhaseHit;

        public HitCommand()
        {

        }

        /// <summary>
        /// AttackPhase and CurPhaseHit are ints copied here, so this command keeps reading the
        /// entries that applied when it was created, even if flowData advances.
        /// </summary>
        public void Init(FlowData vo, BattleRole target, int hitIndex)
        {
            base.Init(vo);

            _hitIndex = hitIndex;
            _curAttackPhase = flowData.AttackPhase;
            _target = target;
            _curPhaseHit = flowData.CurPhaseHit;
        }

        public override void ExecuteComand()
        {
            // The listener goes on before any pose plays, so the pose_stop of the hit, block or
            // die pose is caught.
            AddEventListener();

            string hitPose = string.Empty;
            string defPose = string.Empty;
            int effectID;
            int soundID;

            if(skillObj.skill_type == 5)   //大招特殊处理
            {
                // The table index is the in-phase hit plus hit_distribute summed over the first
                // attackActionList[phase] entries. Example: hit_distribute {2,3,1},
                // attackActionList[phase] 2 and in-phase hit 1 give 1+2+3 = 6.
                int hitIndex = _curPhaseHit;
                for (int i = 0; i < flowData.attackActionList[_curAttackPhase]; i++)
                {
                    hitIndex +=  skillObj.hit_distribute[i];
                }
                hitPose = flowData.SkillObjData.hit_pose[hitIndex];
                defPose = flowData.SkillObjData.defend_pose[hitIndex];
                effectID = flowData.SkillObjData.injure_effect_list[hitIndex];
                soundID = flowData.SkillObjData.hit_sound_effectId[hitIndex];
            }
            else if(flowData.isHold)
            {
                // Hold skills read poses, effect and sound from the first target's Skill_Hold_obj
                // instead of the attacker's skill data.
                hitPose = flowData.TargetRoleDataList[0].Skill_Hold_obj.hit_pose[_hitIndex];
                defPose = flowData.TargetRoleDataList[0].Skill_Hold_obj.defend_pose[_hitIndex];
                effectID = flowData.TargetRoleDataList[0].Skill_Hold_obj.injure_effect_list[_hitIndex];
                soundID = flowData.TargetRoleDataList[0].Skill_Hold_obj.hit_sound_effectId[_hitIndex];
            }
            else if(flowData.IsCombo && flowData.NormalAttackNum <= _hitIndex)
            {
                // Combo hits at or past NormalAttackNum use the special_* tables, shifted so the
                // first combo hit reads entry 0. Example: NormalAttackNum 3 and hit index 4 read
                // entry 1.
                hitPose = flowData.SkillObjData.special_hit_pose[(_hitIndex - flowData.NormalAttackNum)];
                defPose = flowData.SkillObjData.special_defend_pose[(_hitIndex - flowData.NormalAttackNum)];
                effectID = flowData.SkillObjData.special_injure_effect_list[(_hitIndex - flowData.NormalAttackNum)];
                soundID = flowData.SkillObjData.special_hit_sound_effectId[(_hitIndex - flowData.NormalAttackNum)];
            }
            else
            {
                hitPose = flowData.SkillObjData.hit_pose[_hitIndex];
                defPose = flowData.SkillObjData.defend_pose[_hitIndex];
                // When attack_type is 2, the impact effect comes from the attacker's fashion data
                // instead of injure_effect_list.
                if (skillObj.attack_type == 2)
                    effectID = (int)flowData.TrueRoleData.fashionData.FashionUniqueSkillHitEffect[_hitIndex];
                else
                    effectID = flowData.SkillObjData.injure_effect_list[_hitIndex];

           
                // Double skills take only the hit sound from the SkillDoubleObj found by
                // double_skill; poses and effect still come from the single skill's tables.
                if (BattleManager.Instance.battleRoleController.IsDoubleSkill(flowData))
                {
                    SkillDoubleObj doubleObj = StaticData.GetData<SkillDoubleObj>(flowData.SkillObjData.double_skill);
                    soundID = doubleObj.hit_sound_effectId[_hitIndex];
                }
                else
                    soundID = flowData.SkillObjData.hit_sound_effectId[_hitIndex];
            }
            

            // At most one impact effect plays. The first target's SpecialHit wins; next,
            // attackType 1 picks a random id from CommonObj 1's attack_target_effect (Range's int
            // max is exclusive); last, the chosen effectID plays only when play_injure_effect is
            // 1.
            if(flowData.TargetRoleDataList [0].SpecialHit.Length > 0 && flowData.TargetRoleDataList [0].SpecialHit[0] > 0)
            {
                EffectManager.Instance.PlayEffect(flowData.TargetRoleDataList [0].SpecialHit[0], _target.gameObject);
            }
            else if( flowData.attackType == 1)
            {   
                int[] effectIdArr = StaticData.GetData<CommonObj>(1).attack_target_effect;
                int effect_Int = UnityEngine.Random.Range(0, effectIdArr.Length);
                EffectManager.Instance.PlayEffect(effectIdArr[effect_Int], _target.gameObject);
            }
            else if( flowData.skillData.skillObj.play_injure_effect == 1)
            {
                EffectManager.Instance.PlayEffect(effectID, _target.gameObject);
            }

            // A sound id of zero or less plays no sound.
            if( soundID > 0)
            {
                SoundPlay.Instance.PlayEffectByID(soundID);
            }


            // AttackDataSign picks which of the target place's AttackData entries belongs to this
            // attack.
            AttackData data = flowData.attackDataDic[_target.PlaceIndex][flowData.AttackDataSign[_target.PlaceIndex]];

            _target.ShowHitWhiteEffect();
            // PlayDamageNum calls changeHp before the hasNoHp check below reads the target's
            // state.
            PlayDamageNum(data);

            if (_target.DataRole.hasNoHp)
            {
                // The death pose plays only on the last hit: the final of attackNum for normal
                // skills, or for skill_type 5 the last of the current action's hit_distribute
                // count. Earlier hits on a target with no HP fall through to the block or hit
                // pose.
                if((skillObj.skill_type != 5 && _hitIndex == flowData.attackNum - 1)
                   || (skillObj.skill_type == 5 && _curPhaseHit == skillObj.hit_distribute[flowData.attackActionList[_curAttackPhase]] - 1))
                {
                    _target.PlayAnim(PoseName.Die);
                    // Snaps the target to height 0 before dying, keeping X and Z.
                    _target.SetPosition(new Vector3(_target.transform.position.x, 0, _target.transform.position.z));
                    // Award boxes drop only in PVE and Treasure battles, at the target's place
                    // index.
                    if (BattleManager.Instance.BattleType == EBattleType.PVE)
                    {
                        if (_target.DataRole.hasNoHp)
                            BattleDropBoxController.Instance.DropAwardBox(BattleManager.Instance.battleMaveController.Mave, _target.PlaceIndex);
                    }
                    else if(BattleManager.Instance.BattleType == EBattleType.Treasure)
                    {
                        if (_target.DataRole.hasNoHp)
                            BattleDropBoxController.Instance.DropAwardBox(BattleManager.Instance.battleMaveController.Mave, _target.PlaceIndex);
                    }
                    // Returns without a hit pose; the pose_stop listener registered above finishes
                    // the command once the die pose stops.
                    return;
                }
            }

            // A blocked hit plays the defend pose plus a fixed block effect; any other hit plays
            // the hit pose.
            if (data.isBlock)
            {
                _target.PlayAnim(defPose);
                EffectManager.Instance.PlayEffect(1590001, _target.gameObject);
            }
            else
            {
                _target.PlayAnim(hitPose);
                // With the none pose, the command ends at once instead of waiting for pose_stop.
                if(hitPose == PoseName.None)
                {
                    BreakComand();
                }
			}
        }

		/// <summary>
		/// Plaies the damage number.
		/// </summary>
        void PlayDamageNum(AttackData attackData)
        {
            // This uses the same split as ExecuteComand: skill_type 5 indexes InjureEffectList by
            // the in-phase hit, and other skills by the hit index.
            int index = (skillObj.skill_type != 5) ? _hitIndex : _curPhaseHit;
            

            int damage = attackData.InjureEffectList [index].Damage;
			
			var damageNum = System.Math.Abs(damage);
			if (!flowData.isHold)
			{
				// Hold hits are not passed to ShowHitNum.
				BattleManager.Instance.battleProcessController.ShowHitNum(damage);
			}
			
			string numTemp = damageNum.ToString();
			// Positive damage is treated as healing, and its shown number is scaled by the
			// target's cure_rate percent. Example: 200 with cure_rate 50 shows 300. Only the text
			// changes; changeHp still receives 200.
			if (damage > 0)
			{
				var cure_rate = _target.DataRole.GetDynamicAttribute(AttributeType.cure_rate);
				int cure_damage = (int)(damage * (100.0 + cure_rate) / 100.0);
				numTemp = cure_damage.ToString();
			}
			
            // damageType is 1 for healing, 2 for damage and 0 for crit damage. crit is 2 for a
            // crit and 1 for a block, with block winning when both are set.
            int damageType = (damage > 0)?1:2;
            int crit = 0;
            if (damage <= 0)
            {
                if (attackData.isCrit)
                {
                    damageType = 0;
                }
            }
            
            if (attackData.isCrit)
                crit = 2;
            if (attackData.isBlock)
                crit = 1;

            // The popup is skipped when changeHp reports a kill.
            var isKill = _target.DataRole.changeHp(attackData.InjureEffectList[index].Damage, flowData.isHold ? DamageType.Hold : DamageType.Skill);
            if ( !isKill )
                BattleDamageNumNewTool.Instance.GetDamageNum(_target.PlaceIndex, numTemp, damageType, crit, _target.gameObject, false);

			// A nonzero ProtectedDamage shows a second popup with its sign flipped, as type 2,
			// crit 3.
			var update_protected_hp = attackData.InjureEffectList[index].ProtectedDamage;
			if (update_protected_hp != 0)
			{
				BattleDamageNumNewTool.Instance.GetDamageNum(_target.PlaceIndex, System.Convert.ToString(update_protected_hp*-1), 2, 3, _target.gameObject, false);
			}

			// BackBlood, ReDamage and OutBlood change the attacker's HP (TrueRoleData), not the
			// target's. Each shows a number at the attacker's source index, and only BackBlood
			// also plays an effect on the attacker's role.
			var roleData = flowData.TrueRoleData;
			var role = BattleManager.Instance.battleRoleController.GetRoleByIndex (roleData.source);
			var backBloodNum = attackData.InjureEffectList[index].BackBloodNum;
			if (backBloodNum != 0)
			{
				roleData.changeHp(backBloodNum, DamageType.BackBlood);
				BattleDamageNumNewTool.Instance.AddDamageNum(roleData.source, backBloodNum, 1, 0,  DamageType.BackBlood);
				role.PlayEffect(1590009, null);
			}
			var reDamageNum = attackData.InjureEffectList[index].ReDamageNum;
			if (reDamageNum != 0)
			{
				roleData.changeHp(reDamageNum, DamageType.ReDamage);
				BattleDamageNumNewTool.Instance.AddDamageNum(roleData.source, reDamageNum, 2, 0,  DamageType.ReDamage);
			}
			var outBloodNum = attackData.InjureEffectList[index].OutBloodNum;
			if (outBloodNum != 0)
			{
				roleData.changeHp(outBloodNum, DamageType.OutBlood);
				BattleDamageNumNewTool.Instance.AddDamageNum(roleData.source, outBloodNum, 2, 0,  DamageType.OutBlood);
			}
			// The target's anger change for this hit is applied last.
			_target.DataRole.changeAngerNum(attackData.InjureEffectList[index].AngerNum, false, true);
		}

        /// <summary>
        /// 所有事件监听
        /// </summary>
        void RemoveEventListener()
        {

			SuperFunction.Instance.RemoveEventListener(_target.gameObject, "pose_stop", stopHandler);

        }

        private void AddEventListener()
        {
			SuperFunction.Instance.AddEventListener(_target.gameObject, "pose_stop", stopHandler);

        }
        private void stopHandler(SuperEvent e)
        {
            // This is the same last-hit test as in ExecuteComand. After the die pose, Die runs
            // only if IsDead, and the command ends either way.
            if (_target.DataRole.hasNoHp)
            {
                if ((skillObj.skill_type != 5 && _hitIndex == flowData.attackNum - 1)
                   || (skillObj.skill_type == 5 && _curPhaseHit == skillObj.hit_distribute[flowData.attackActionList[_curAttackPhase]] - 1))
                {
                    if (_target.DataRole.IsDead)
                        _target.Die();
                    BreakComand();
                    return;
                }
            }
            //根据类型播放相应动画
            if (e.data != null)
            {
                // The event data's first element names the next pose to chain; the command stays
                // alive and waits for that pose's pose_stop.
                string p = (string)e.data[0];
                _target.PlayAnim(p);
            }
            else
            {
                // With no follow-up pose, the target crossfades to standby and the command ends.
                _target.CrossFade(PoseName.Standby);
                BreakComand();
            }
        }

        public override void BreakComand()
        {
            // RemoveEventListener and RemoveCommand both use _target, so they must run before it
            // is nulled.
            RemoveEventListener();
            base.BreakComand();
            _target.RemoveCommand();
            _target = null;
        }

    }
}
