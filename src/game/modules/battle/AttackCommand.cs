/*
 * Plays the attack part of a skill and turns animation events into hits. ExecuteComand picks
 * animations, fashion effects and the skill camera for one of four cases: order damage across
 * phases, hold (the targets animate), double skill with a partner, or a plain attack. It then
 * subscribes to the animated roles' pose events. Each "pose_hit" goes to a handler for the skill
 * type, which queues HitCommands and ends the attack once the hit count reaches
 * flowData.attackNum. Ending calls LastHit, then BreakComand (anger, buffs, _nextAction), then
 * AttackCommandStop (_callBack, unsubscribe, clear state), either from the hit paths or from
 * stopHandler.
 */
using game.common.effect;
using game.common.tools;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using game.data;
using game.common;
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using UnityEngine;

namespace game.modules.battle
{
    public class AttackCommand : CommandBase
    {
        /// <summary>
        /// Lifts both the start and end points of p2p projectiles one unit above the roles'
        /// positions.
        /// </summary>
        private readonly Vector3 _offsetV3 = new Vector3(0F, 1F, 0F);
        /// <summary>
        /// Set by each hit handler to its own skill type; the finishing checks compare against it
        /// so that only the path that started the attack can end it.
        /// </summary>
        private SkillType _attackEndType;
        /// <summary>
        /// Running hit count, compared with flowData.attackNum to find the last hit and passed to
        /// each HitCommand. Only the normal, orderDamage and aoe handlers increment it.
        /// </summary>
        private int _curHitNum;
        private EffectObj _shootEffectObj;
        /// <summary>
        /// Per target, the number of shots already fired; _shootNumList holds how many to fire
        /// (attackNum each).
        /// </summary>
        private List<int> _shootIndexList;
        private List<int> _shootNumList;
        private List<int> _ss = new List<int>();
        private List<BattleRole> _targetRoleList;
        /// <summary>
        /// Set only in the non-hold path when the controller reports a double skill; it switches
        /// ExecuteComand to the partner animation branch.
        /// </summary>
        private bool _isDouble;
        private SkillDoubleObj _doubleObj;
        public AttackCommand()
        {
        }

        public override void Init(FlowData vo, System.Action callBack, System.Action nextAction)
        {
            base.Init(vo, callBack, nextAction);
            // Cached so handlers can index targets by phase or loop index. AttackCommandStop sets
            // it to null at the end.
            _targetRoleList = flowData.TargetRole;
        }

        public override void ExecuteComand()
        {
            if (skillObj.skill_type == (int)SkillType.orderDamage)
            {
                // attackActionList maps the phase to a pose index. That pose indexes attack_action
                // and the fashion effect arrays, while the camera array is indexed by AttackPhase
                // itself. Example: list [2,0] at phase 0 gives pose 2 and attack_action[2].
                int pose = flowData.attackActionList[flowData.AttackPhase];
                AddEventListener(role);
                if (skillObj.attack_type == (int)SkillEffectType.uniqueSkill && flowData.TrueRoleData.fashionData.FashionUniqueSkillEffect.Length > 0)
                {
                    EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionUniqueSkillEffect[pose], role.gameObject);
                }
                else if (skillObj.attack_type == (int)SkillEffectType.minSkill && flowData.TrueRoleData.fashionData.FashionMinSkillEffect.Length > 0)
                {
                    EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionMinSkillEffect[pose], role.gameObject);
                }
                // Starts the per-phase hit count at zero; OrderDamageHandler increments it on each
                // hit.
                flowData.CurPhaseHit = 0;
                role.PlayAnim(skillObj.attack_action[pose]);

                // The camera runs only for non-teleport unique skills whose camera name for this
                // phase is non-empty. Both scene calls get the same name, and the last argument is
                // always false here because the type is orderDamage.
                if (skillObj.move_type != (int)SkillMoveState.teleport && skillObj.attack_type == (int)SkillEffectType.uniqueSkill && flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera.Length > 0 && !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase]))
                {
                    BattleManager.Instance.battleScene.SetSkillCameraAnimaction(
                        flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase], role, skillObj.skill_type != (int)SkillType.orderDamage);
                    BattleTool.StartSkillCameraAnim(flowData.TargetRoleExcept);
                    BattleManager.Instance.battleScene.SetSkillCamera(
                        flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase], role, skillObj.skill_type != (int)SkillType.orderDamage);
                }
            }
            else
            {
                // In a hold, the listeners go on each target and the targets play the hold skill's
                // first action, so pose events arrive from the targets. The attack data is the
                // first entry stored for flowData.source.
                if (flowData.isHold)
                {
                    AttackData ad = flowData.attackDataDic[flowData.source][0];
                    foreach (BattleRole tr in _targetRoleList)
                    {
                        AddEventListener(tr);
                        tr.PlayAnim(ad.holdSkillObj.attack_action[0]);
                        EffectManager.Instance.PlayEffect(1510400, tr.gameObject);
                    }
                }
                else
                {
                    AddEventListener(role);
                    // The double-skill path skips the single fashion effects; the partner branch
                    // below plays the double effects instead.
                    if (BattleManager.Instance.battleRoleController.IsDoubleSkill(flowData))
                    {
                        _isDouble = true;
                        _doubleObj = StaticData.GetData<SkillDoubleObj>(flowData.SkillObjData.double_skill);
                    }
                    else
                    {
                        if (skillObj.attack_type == (int)SkillEffectType.uniqueSkill && flowData.TrueRoleData.fashionData.FashionUniqueSkillEffect.Length > 0)
                        {
                            EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionUniqueSkillEffect[0], role.gameObject);
                        }
                        else if (skillObj.attack_type == (int)SkillEffectType.minSkill && flowData.TrueRoleData.fashionData.FashionMinSkillEffect.Length > 0)
                        {
                            EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionMinSkillEffect[0], role.gameObject);
                        }
                    }
                }

                // _isDouble is never set in the hold path, so a hold also reaches the else branch
                // and the attacker plays attack_action[0].
                if (_isDouble)
                {
                    BattleRole doubleRole = BattleManager.Instance.battleRoleController.GetDoubleRole(flowData);
                    doubleRole.PlayAnim("doubleuniqueskills");
                    role.PlayAnim("doubleuniqueskills");
                    // Fashion double-effect slot 0 plays on the attacker and slot 1 on the
                    // partner; an id of 0 or below means no effect.
                    if (flowData.TrueRoleData.fashionData.FashionDoubleSkillEffect[0] > 0)
                    {
                        EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionDoubleSkillEffect[0], role.gameObject);
                    }
                    if (flowData.TrueRoleData.fashionData.FashionDoubleSkillEffect[1] > 0)
                    {
                        EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionDoubleSkillEffect[1], doubleRole.gameObject);
                    }
                }
                else
                {
                    role.PlayAnim(skillObj.attack_action[0]);
                    if (skillObj.move_type != (int)SkillMoveState.teleport && skillObj.attack_type == (int)SkillEffectType.uniqueSkill && flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera.Length > 0 && !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[0]))
                    {
                        BattleManager.Instance.battleScene.SetSkillCameraAnimaction(
                            flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[0], role, skillObj.skill_type != (int)SkillType.orderDamage);
                        BattleTool.StartSkillCameraAnim(flowData.TargetRoleExcept);
                        BattleManager.Instance.battleScene.SetSkillCamera(
                            flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[0], role, skillObj.skill_type != (int)SkillType.orderDamage);
                    }
                }
            }
        }

        /// <summary>
        /// RemoveEventListener must be given the same roles to unsubscribe. AttackCommandStop
        /// mirrors ExecuteComand: the targets for a hold, the attacker otherwise.
        /// </summary>
        private void AddEventListener(BattleRole eventRole)
        {
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "pose_start", startHandler);
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "pose_stop", stopHandler);
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "pose_hit", hitHandler);
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "pose_combo", ComboHandler);
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "pose_tremble", trembleHandler);
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "show_buff_txt", showBuffTxtHandler);
            SuperFunction.Instance.AddEventListener(eventRole.gameObject, "camera_scale", CameraScaleHandler);
        }

        private void RemoveEventListener(BattleRole eventRole)
        {
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "pose_start", startHandler);
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "pose_stop", stopHandler);
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "pose_hit", hitHandler);
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "pose_combo", ComboHandler);
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "pose_tremble", trembleHandler);
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "show_buff_txt", showBuffTxtHandler);
            SuperFunction.Instance.RemoveEventListener(eventRole.gameObject, "camera_scale", CameraScaleHandler);
        }

        private void CameraScaleHandler(SuperEvent se)
        {
            // data[0] is the scale power and data[1] the delay in seconds, both strings. Example:
            // "0.5" and "1.2" set 0.5, then reset it to 1 after 1.2 s. A value that is not a
            // number makes float.Parse throw.
            if (flowData.source < 6 && BattleManager.Instance.BattleType != EBattleType.Ladder && se.data != null)
            {
                BattleManager.Instance.SetBattleScalePower(float.Parse((string)se.data[0]));
                float time = float.Parse((string)se.data[1]);
                int id = SuperTween.Instance.DelayCall(time, delegate ()
                {
                    BattleManager.Instance.SetBattleScalePower(1);
                });
                // Tagged "Battle_tag", like every delayed call in these commands.
                SuperTween.Instance.SetTag(id, "Battle_tag");
            }
        }

        private void ComboHandler(SuperEvent e)
        {
            // Hands the attacker's index and the current flow data to the process controller's
            // combo start.
            BattleManager.Instance.battleProcessController.StartCombo(flowData.source, flowData);
        }

        private void trembleHandler(SuperEvent e)
        {

        }

        private void showBuffTxtHandler(SuperEvent e)
        {
            // Plays the cached buff text, then the data, then the icons.
            game.modules.battle.buff.BuffManager.Instance.PlayCacheBuffTxt();
            game.modules.battle.buff.BuffManager.Instance.PlayCacheBuffData();
            game.modules.battle.buff.BuffManager.Instance.PlayCacheBuffIcon();
        }

        private void startHandler(SuperEvent e)
        {
        }

        private void stopHandler(SuperEvent e)
        {
            // Looks up the "body" child of the role that raised the event and sets "_rongjie" to 0
            // on the material with that exact instance name, if there is one.
            Material[] materials = PublicTools.FindChild(e.target, "body").GetComponent<UnityEngine.Renderer>().materials;
            Material bodyMat = null;
            for (int i = 0; i < materials.Length; i++)
            {
                if (materials[i].name == "Phase4_DOA_body1_D (Instance)")
                {
                    bodyMat = materials[i];
                    break;
                }
            }
            if (bodyMat != null)
            {
                bodyMat.SetFloat("_rongjie", 0);
            }

            if (skillObj.skill_type == (int)SkillType.orderDamage)
            {
                // Records a finished phase at the target's place index, then advances the phase.
                // The ++ relies on CreateHitCommand having already added that key during this
                // phase's hits.
                flowData.AttackDataSign[_targetRoleList[flowData.AttackPhase].PlaceIndex]++;
                flowData.AttackPhase++;
            }

            // If phases remain, the attacker jumps to the next target's position and plays that
            // phase's effect and pose. Example: with 3 entries, the stops after phases 0 and 1
            // continue, and the third stop falls to the else branch.
            if (skillObj.skill_type == (int)SkillType.orderDamage && flowData.AttackPhase < flowData.attackActionList.Count)
            {
                int pose = flowData.attackActionList[flowData.AttackPhase];
                role.SetPosition(flowData.TargetRole[flowData.AttackPhase].transform.position);
                if (skillObj.attack_type == (int)SkillEffectType.uniqueSkill && flowData.TrueRoleData.fashionData.FashionUniqueSkillEffect.Length > 0)
                {
                    EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionUniqueSkillEffect[pose], role.gameObject);
                }
                else if (skillObj.attack_type == (int)SkillEffectType.minSkill && flowData.TrueRoleData.fashionData.FashionMinSkillEffect.Length > 0)
                {
                    EffectManager.Instance.PlayEffect(flowData.TrueRoleData.fashionData.FashionMinSkillEffect[pose], role.gameObject);
                }
                flowData.CurPhaseHit = 0;
                role.PlayAnim(skillObj.attack_action[pose]);
                if (skillObj.attack_type == (int)SkillEffectType.uniqueSkill)
                {
                    // If the next phase has no camera name, the running skill camera stops instead
                    // of carrying over.
                    if (flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera.Length > 0 && !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase]))
                    {
                        BattleManager.Instance.battleScene.SetSkillCameraAnimaction(
                            flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase], role, skillObj.skill_type != (int)SkillType.orderDamage);
                        BattleManager.Instance.battleScene.SetSkillCamera(
                            flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[flowData.AttackPhase], role, skillObj.skill_type != (int)SkillType.orderDamage);
                    }
                    else
                    {
                        BattleManager.Instance.battleScene.SkillCameraAnimationStop(role);
                    }
                }
            }
            else
            {
                if (skillObj.attack_type == (int)SkillEffectType.uniqueSkill && flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera.Length > 0 && !string.IsNullOrEmpty(flowData.TrueRoleData.fashionData.FashionUniqueSkillCamera[0]))
                {
                    // The camera is left running only while the guide demonstration is active at
                    // step 1017.
                    if (!GuideDemonstration.isStart || GuideDemonstration.Instance.nowIndex != 1017)
                    {
                        BattleManager.Instance.battleScene.SkillCameraAnimationStop(role);
                    }
                }

                // && binds tighter than ||, so this reads (last hit of a normal attack) or hold.
                // Only a hold does work inside: targets return to standby and BreakComand runs.
                // Every other stop puts the attacker in standby.
                if (_curHitNum == flowData.attackNum && _attackEndType == SkillType.normal || flowData.isHold)
                {
                    if (flowData.isHold)
                    {
                        foreach (BattleRole tr in _targetRoleList)
                        {
                            tr.PlayAnim("standby");
                        }
                        BreakComand();
                    }
                }
                else
                {
                    role.PlayAnim("standby");
                }

                // Runs for every non-phase stop except p2p, summon and aoe, whose paths call
                // AttackCommandStop themselves.
                if (skillObj.skill_type != (int)SkillType.p2p && skillObj.skill_type != (int)SkillType.summon && skillObj.skill_type != (int)SkillType.aoe)
                {
                    AttackCommandStop();
                }
            }
        }

        private void hitHandler(SuperEvent e)
        {
            // Skill types not listed here ignore hit events.
            switch (skillObj.skill_type)
            {
                case (int)SkillType.normal:
                    normalAttackHandler(e);
                    break;
                case (int)SkillType.p2p:
                    p2pActtackHandler();
                    break;
                case (int)SkillType.summon:
                    summonAttackHandler();
                    break;
                case (int)SkillType.aoe:
                    aoeAttackHandler();
                    break;
                case (int)SkillType.orderDamage:
                    OrderDamageHandler(e);
                    break;
            }
        }

        private void OrderDamageHandler(SuperEvent e)
        {
            _attackEndType = SkillType.orderDamage;
            // When the event carries a height and the current target's model_type is 0, the
            // target's y is set to that height and its x and z are kept.
            if (e.data != null && _targetRoleList[flowData.AttackPhase].DataRole.ModelObj.model_type == 0)
            {
                float dis = float.Parse((string)e.data[0]);
                _targetRoleList[flowData.AttackPhase].SetPosition(new Vector3(_targetRoleList[flowData.AttackPhase].transform.position.x, dis, _targetRoleList[flowData.AttackPhase].transform.position.z));
            }
            CreateHitCommand(flowData.AttackPhase);
            flowData.CurPhaseHit++;
            _curHitNum++;
            if (_curHitNum == flowData.attackNum)
            {
                LastHit();
                // The attack ends here on the total hit count over all phases; the later stop
                // event then calls AttackCommandStop, since orderDamage is not one of the skipped
                // types.
                BreakComand();
            }
        }

        private void normalAttackHandler(SuperEvent e)
        {
            _attackEndType = SkillType.normal;
            if (flowData.isHold)
            {
                // A hold sends the hit to the attacker, so the index is ignored.
                CreateHitCommand(-1);
            }
            else
            {
                // Each hit event hits every target once.
                for (int i = 0, len = _targetRoleList.Count; i < len; i++)
                {
                    if ((e.data != null) && _targetRoleList[i].DataRole.ModelObj.model_type == 0)
                    {
                        float dis = float.Parse((string)e.data[0]);
                        _targetRoleList[i].SetPosition(new Vector3(_targetRoleList[i].transform.position.x, dis, _targetRoleList[i].transform.position.z));
                    }
                    CreateHitCommand(i);

                }
            }
            _curHitNum++;
            // On a combo, reaching NormalAttackNum hits switches to the special action and effect.
            // Example: NormalAttackNum 2 triggers them on the second hit.
            if (flowData.IsCombo && flowData.NormalAttackNum == _curHitNum)
            {
                role.PlayAnim(skillObj.special_attack_action);
                EffectManager.Instance.PlayEffect(skillObj.special_attack_effectId, role.gameObject);
            }
            if (_curHitNum == flowData.attackNum)
            {
                LastHit();
            }
            // For a hold, BreakComand is left to stopHandler's hold branch; AttackCommandStop
            // always comes from the stop event on this path.
            if (_curHitNum == flowData.attackNum && _attackEndType == SkillType.normal && !flowData.isHold)
            {
                BreakComand();
            }
        }

        private void p2pActtackHandler()
        {
            _attackEndType = SkillType.p2p;
            // Every shot uses the first attack material effect, which supplies the prefab name,
            // fly time and gap.
            _shootEffectObj = StaticData.GetData<EffectObj>(skillObj.attack_material_effectId[0]);

            _shootNumList = new List<int>();
            _shootIndexList = new List<int>();

            // Each target gets attackNum shots. Example: 2 targets and attackNum 3 give 6
            // projectiles, and the attack finishes when shot 2 lands on target 1.
            for (int i = 0; i < _targetRoleList.Count; i++)
            {
                _shootNumList.Add(flowData.attackNum);
                _shootIndexList.Add(0);
                Shoot(i);
            }
        }

        private void Shoot(int targetIndex)
        {
            if (_shootIndexList[targetIndex] < _shootNumList[targetIndex])
            {
                // Copies are captured so the asynchronous prefab callback and the delayed call use
                // the indices at firing time, not later values.
                int tempIndex = targetIndex;
                int shotIndex = _shootIndexList[targetIndex];
                System.Action<GameObject> call = delegate (GameObject go)
                {
                    BattleRole target = _targetRoleList[tempIndex];
                    Vector3 srcPos = role.transform.position + _offsetV3;
                    Vector3 endPos = target.transform.position + _offsetV3;
                    // The projectile flies between the raised positions over fly_time, then calls
                    // shootHandler with the target and shot indices.
                    ActorParabolaEffectUnit p = new ActorParabolaEffectUnit(go, srcPos, endPos, 1, _shootEffectObj.fly_time,
                        shootHandler, tempIndex, shotIndex);
                };
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/" + _shootEffectObj.name + ".prefab", call, true);

                // The counter advances as soon as the prefab is requested, before it loads. The
                // next shot for this target is scheduled gap seconds later.
                _shootIndexList[tempIndex]++;
                if (_shootIndexList[tempIndex] < _shootNumList[tempIndex])
                {
                    System.Action callBack = delegate ()
                    {
                        Shoot(tempIndex);
                    };
                    int id = SuperTween.Instance.DelayCall(_shootEffectObj.gap, callBack);
                    SuperTween.Instance.SetTag(id, "Battle_tag");
                }
            }
        }

        private void shootHandler(int targetIndex, int shootIndex)
        {
            CreateHitCommand(targetIndex);

            // Only the last target's final shot ends the attack; every other landing just creates
            // a hit.
            if (targetIndex == _targetRoleList.Count - 1 &&
                shootIndex == flowData.attackNum - 1 &&
                _attackEndType == SkillType.p2p)
            {
                LastHit();
                BreakComand();
                AttackCommandStop();
            }
        }

        private void summonAttackHandler()
        {
            _attackEndType = SkillType.summon;
            for (int i = 0; i < _targetRoleList.Count; i++)
            {
                int tempIndex = i;
                // tempIndex holds a copy for each loop pass, so each callback reports its own
                // target together with the number the effect passes in.
                System.Action<int> callback = (int value) => { summonHandler(tempIndex, value); };
                EffectManager.Instance.PlayEffect(skillObj.attack_material_effectId[0], _targetRoleList[i].gameObject, callback, flowData.SkillObjData);
            }
        }

        private void summonHandler(int targetIndex, int num)
        {
            CreateHitCommand(targetIndex);

            // The attack ends when the last target's effect reports number attackNum - 1.
            if (targetIndex == _targetRoleList.Count - 1 &&
               num == flowData.attackNum - 1 &&
                _attackEndType == SkillType.summon)
            {
                LastHit();
                BreakComand();
                AttackCommandStop();
            }
        }

        private void aoeAttackHandler()
        {
            _attackEndType = SkillType.aoe;
            // A single effect plays on the attacker; each of its callbacks counts as one hit on
            // every target.
            EffectManager.Instance.PlayEffect(skillObj.attack_material_effectId[0], role.gameObject, aoeHitHandler, null);
        }

        private void aoeHitHandler(int num)
        {
            _curHitNum++;
            for (int i = 0, len = _targetRoleList.Count; i < len; i++)
            {
                CreateHitCommand(i);
            }

            // Example: attackNum 2 ends the attack on the second callback.
            if (_curHitNum == flowData.attackNum && _attackEndType == SkillType.aoe)
            {
                LastHit();
                BreakComand();
                AttackCommandStop();
            }
        }

        private void CreateHitCommand(int index)
        {
            // AttackDataSign is created when first needed and shared through flowData.
            if (flowData.AttackDataSign == null)
            {
                flowData.AttackDataSign = new Dictionary<int, int>();
            }
            BattleRole HitRole = null;
            if (!flowData.isHold)
            {
                HitRole = _targetRoleList[index];
            }
            else
            {
                HitRole = role;
            }
            // Adds a zero entry for the hit role's place so that stopHandler's increment finds the
            // key.
            if (!flowData.AttackDataSign.ContainsKey(HitRole.PlaceIndex))
                flowData.AttackDataSign.Add(HitRole.PlaceIndex, 0);
            HitCommand hit = new HitCommand();
            // Receives _curHitNum as it stands now; the normal path calls this before
            // incrementing, so its first hit carries 0.
            hit.Init(flowData, HitRole, _curHitNum);
            HitRole.AddCommand(hit);
        }

        private void LastHit()
        {
            // Asks the process controller to check whether the attack is over.
            BattleManager.Instance.battleProcessController.CheckAttackStop();
        }

        public override void BreakComand()
        {
            // An ultimate first calls changeAngerNum(1000, false, false), then adds
            // attackerChangeAnger. A hold takes the attacker's data from the manager by source
            // index instead of from role.
            if (flowData.isHold)
            {
                BaseRoleData attackRd = BattleRoleDataManager.Instance.getRoleData(flowData.source);
                if (flowData.attackType == (int)SkillEffectType.ultimateSkill)
                {
                    attackRd.changeAngerNum(1000, false, false);
                }
                attackRd.changeAngerNum(flowData.attackerChangeAnger, false, true);
            }
            else
            {
                if (flowData.attackType == (int)SkillEffectType.ultimateSkill)
                {
                    role.DataRole.changeAngerNum(1000, false, false);
                }
                role.DataRole.changeAngerNum(flowData.attackerChangeAnger, false, true);
            }

            //必杀技不需要重新刷新信息
            if (flowData.SkillObjData.attack_type != (int)SkillEffectType.ultimateSkill)
            {
                // Non-ultimate attacks run the buff, anger and HP updates here. For ultimates they
                // run in AttackCommandStop after the scene change.
                flowData.handleBackBuff();
                flowData.handleBuffChange();
                flowData.handleKillAngerReward();
                flowData.handleKillAngerByBuff();
                flowData.handleGeneAttackAddAnger();
                flowData.handleGeneDefenceAddAnger();
                flowData.handleGeneRoleDieAddAnger();
                foreach (BattleRole br in _targetRoleList)
                {
                    br.RefreshHp();
                }
                role.RefreshHp();
            }
            // Unlike the base, this keeps _callBack and the cached fields, because
            // AttackCommandStop still needs them; it must therefore run after this.
            _nextAction();
        }

        private void AttackCommandStop()
        {
            // Ultimates restore the scene with ChangeScene(false, -1) before their deferred buff
            // and anger updates.
            BattleTool.EndSkillCameraAnim();
            if (flowData.SkillObjData.attack_type == (int)SkillEffectType.ultimateSkill)
            {
                BattleManager.Instance.battleScene.ChangeScene(false, -1);
            }
            if (flowData.SkillObjData.attack_type == (int)SkillEffectType.ultimateSkill)
            {
                flowData.handleBackBuff();
                flowData.handleBuffChange();
                flowData.handleKillAngerReward();
                flowData.handleKillAngerByBuff();
                flowData.handleGeneAttackAddAnger();
                flowData.handleGeneDefenceAddAnger();
                flowData.handleGeneRoleDieAddAnger();
                foreach (BattleRole br in _targetRoleList)
                {
                    br.RefreshHp();
                }
                role.RefreshHp();
            }

            // The owner callback runs before the listeners are removed and the fields are cleared
            // to null. Clearing them means any later pose event on these roles would find no data,
            // which is why unsubscribing comes first.
            _callBack();
            if (flowData.isHold)
            {
                foreach (BattleRole tr in _targetRoleList)
                {
                    RemoveEventListener(tr);
                }
            }
            else
            {
                RemoveEventListener(role);
            }
            _targetRoleList = null;
            flowData = null;
            role = null;
            skillObj = null;
        }
    }
}
