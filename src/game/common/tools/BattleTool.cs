/*
 * Computes damage, heal and related per-hit numbers for skills, picks target slots on a grid
 * numbered 0–11 that splits into two halves, and moves role models up and down for camera
 * sequences. The Generate…AttackDataList methods build a target list, pass it to a callback that
 * may change it, then compute each target's result. Results are collected as AttackData lists
 * keyed by slot. Skills with skill_type 5 go instead through the order-attack methods, which
 * spread a fixed number of hits over the targets in shuffled order. The Filter…Target methods
 * mirror the Filter…Source/Enemy ones but keep empty or dead slots. The camera methods remember in
 * static fields which roles they shifted, so each Start call must be paired with its own End call.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using game.data;
using jalvonia.game.common.manager;
using game.modules.battle;
using game.common.manager;
using AssemblyCSharp;
using game.common;
using game.modules.arena;
using game.modules.fashion;

namespace game.common.tools
{
    /// <summary>
    /// Only the camera methods read or write the static fields below; every other method reads role
    /// state through BattleRoleDataManager and config rows through StaticData on each call.
    /// </summary>
    public class BattleTool
    {


        /// <summary>
        /// Slot remembered by StartPoseCameraAnim so EndPoseCameraAnim skips the same role; it
        /// holds 0 before the first Start call and -1 after each End call.
        /// </summary>
        private static int _source;
        /// <summary>
        /// Second slot left in place by the pose shift; -1 means none, and EndPoseCameraAnim resets
        /// it to -1.
        /// </summary>
        private static int _doubleSource;
        //脱离战斗队列里需要移除的数组
        static private List<int> _removeBattleRoleList = new List<int>();
        //脱离战斗队列或者切屏的时候 需要放的地方
        static private Vector3 _battleRoleOriginPos = Vector3.zero;

        /// <summary>
        /// 伤
        /// </summary>
        public static double GetDamage(int source, int targetSource, SkillData skillData, int attackType, AttackData attackData
            , float combo, bool isHold)
        {
            // Returns damage as a negative number. The base is (attacker dynamic attack − target
            // dynamic defence) × Attack_rate/100, or just the rate when that difference is under
            // 1. Crit, block or hold then scale that base, and the attack_type branch below
            // multiplies in percentage bonuses and adds flat terms. Example: attack 500, defence
            // 200 and Attack_rate 150 give a base of 300 × 1.5 = 450.
            SkillObj skill = skillData.skillObj;

            // Neither lookup is null-checked, so both source and targetSource must be slots that
            // have role data.
            BaseRoleData attackRoleData = BattleRoleDataManager.Instance.getRoleData(source);
            BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(targetSource);
            
            // The static attack is read only for the 10% minimum at the end; every scaling term
            // uses the dynamic attack read on the next line.
            double sourceAttack = attackRoleData.GetStaticAttribute(AttributeType.attack);
            double attackRoleDataAttack = attackRoleData.GetDynamicAttribute(AttributeType.attack);
            double targetRoleDataDefence = targetRoleData.GetDynamicAttribute(AttributeType.defence);
            // Attack_rate is a percentage, so 150 means × 1.5; Attack_value is added flat at the
            // end of each attack_type branch.
            double attackRate = skillData.Attack_rate / 100d;
            double attackValue = skillData.Attack_value;

            // Example of the small-gap case: attack 100 against defence 200 gives a difference of
            // −100, so currentAttack is just 1.5 for a rate of 150, and every later multiplier
            // works on that tiny base.
            double currentAttack = attackRoleDataAttack - targetRoleDataDefence < 1 ? attackRate : (attackRoleDataAttack - targetRoleDataDefence) * attackRate;

            // Crit intensity is read from the attacker and block intensity from the target; each
            // one is used only in its own branch below.
            double attack_crit_intensity = attackRoleData.GetDynamicAttribute(AttributeType.crit_intensity);
            double defence_block_intensity = targetRoleData.GetDynamicAttribute(AttributeType.block_intensity);

            bool isCrit = false;
            bool isBlock = false;

            // A held attack never crits or blocks. It skips both rolls and instead adds
            // hold_intensity percent to the rate.
            if (isHold)
            {
                // 如果是长按 暂时和技能挂钩
                double attack_hold_intensity = attackRoleData.GetDynamicAttribute(AttributeType.hold_intensity);
                // Keeps the same two cases as the base formula, using rate + hold_intensity/100.
                // Example: gap 300, rate 1.5 and hold_intensity 50 give 300 × 2.0 = 600.
                currentAttack = attackRoleDataAttack - targetRoleDataDefence < 1 ? attackRate + attack_hold_intensity / 100 : (attackRoleDataAttack - targetRoleDataDefence) * (attackRate + attack_hold_intensity / 100);
                isCrit = false;
                isBlock = false;
            }
            else
            {
                // 正常攻击
                isCrit = SkillTool.isCrit(source, targetSource);
                // Crit is rolled first and block is rolled only when crit misses, so at most one
                // of the two flags ends up true.
                if (isCrit)
                {
                    // The multiplier is (crit_ratio from CommonObj row 1 + attacker
                    // crit_intensity) percent. Example: 150 + 20 gives × 1.7, so 450 becomes 765.
                    currentAttack = currentAttack * ((StaticData.GetData<CommonObj>(1).crit_ratio + attack_crit_intensity) / 100);
                    isBlock = false;// 暴击和格挡不会同时存在
                }
                else
                {
                    isBlock = SkillTool.isBlock(source, targetSource);
                    if (isBlock)
                    {
                        currentAttack = currentAttack * ((100f - StaticData.GetData<CommonObj>(1).block_ratio - defence_block_intensity) / 100);
                    }
                }
            }

            // The roll results are written into the caller's AttackData so the Generate methods
            // can copy them to later targets; a null attackData just skips this step.
            if (attackData != null)
            {
                attackData.isCrit = isCrit;
                attackData.isBlock = isBlock;
            }

            // Stays 0 when attack_type matches none of the branches below.
            double damage = 0;

            // The random term is multiplied by the attacker's level, so the spread of the final
            // damage grows with level.
            int attribute_hold_num = attackRoleData.Level;
            // 6.1增加了伤害浮动值
            int floor = StaticData.GetData<CommonObj>(1).hurt_floor;
            int top = StaticData.GetData<CommonObj>(1).hurt_top;
            // UnityEngine.Random.Range with int arguments excludes the upper bound, hence top + 1:
            // the roll is any integer from hurt_floor to hurt_top inclusive. Example: floor 1, top
            // 3 and level 20 add 20, 40 or 60.
            int random_num = Random.Range(floor, top + 1);
            


            // These attributes come in attacker-up / target-down pairs. The two rate pairs enter
            // as a (1 + up/100 − down/100) factor, and the value pair enters as a flat difference.
            double attack_final_atk = attackRoleData.GetDynamicAttribute(AttributeType.final_atk);
            double hurt_final_def = targetRoleData.GetDynamicAttribute(AttributeType.final_def);
            double attack_attack_addition_rate = attackRoleData.GetDynamicAttribute(AttributeType.attack_addition_rate);
            double hurt_hurt_addition_rate = targetRoleData.GetDynamicAttribute(AttributeType.hurt_addition_rate);
            double attack_attack_addition_value = attackRoleData.GetDynamicAttribute(AttributeType.attack_addition_value);
            double hurt_hurt_addition_value = targetRoleData.GetDynamicAttribute(AttributeType.hurt_addition_value);

            // Each attack_type value reads its own skill up/down attribute pair. Types 1 and 3
            // also multiply by combo, type 2 leaves combo out, and type 5 has no skill-pair factor
            // at all.
            if (skill.attack_type == 1)
            {
                double attack_skill_common_up = attackRoleData.GetDynamicAttribute(AttributeType.skill_common_up);
                double hurt_skill_common_down = targetRoleData.GetDynamicAttribute(AttributeType.skill_common_down);
                // Example: currentAttack 450, final_atk 10, final_def 0, skill_common_up 20, down
                // 0, addition rates 0, combo 1.0, flat values 0, random term 40 and Attack_value
                // 50. That gives 450 × 1.1 × 1.2 = 594, plus 40 + 50, for 684.
                damage = (currentAttack * (1 + attack_final_atk / 100 - hurt_final_def / 100) * (1 + attack_skill_common_up / 100 - hurt_skill_common_down / 100) * (1 + attack_attack_addition_rate / 100 - hurt_hurt_addition_rate / 100) * combo) + (attack_attack_addition_value - hurt_hurt_addition_value) + random_num * attribute_hold_num + attackValue;
            }
            else if (skill.attack_type == 3)
            {
                double attack_skill_little_up = attackRoleData.GetDynamicAttribute(AttributeType.skill_little_up);
                double hurt_skill_little_down = targetRoleData.GetDynamicAttribute(AttributeType.skill_little_down);
                // Same formula as type 1, with the skill_little pair in place of skill_common.
                damage = (currentAttack * (1 + attack_final_atk / 100 - hurt_final_def / 100) * (1 + attack_skill_little_up / 100 - hurt_skill_little_down / 100) * (1 + attack_attack_addition_rate / 100 - hurt_hurt_addition_rate / 100) * combo) + (attack_attack_addition_value - hurt_hurt_addition_value) + random_num * attribute_hold_num + attackValue;
            }
            else if (skill.attack_type == 2)
            {
                // Type 2 reads the skill_big up/down pair.
                double attack_skill_big_up = attackRoleData.GetDynamicAttribute(AttributeType.skill_big_up);
                double hurt_skill_big_down = targetRoleData.GetDynamicAttribute(AttributeType.skill_big_down);
                // 大招不需要连击系统
                damage = (currentAttack * (1 + attack_final_atk / 100 - hurt_final_def / 100) * (1 + attack_skill_big_up / 100 - hurt_skill_big_down / 100) * (1 + attack_attack_addition_rate / 100 - hurt_hurt_addition_rate / 100)) + (attack_attack_addition_value - hurt_hurt_addition_value) + random_num * attribute_hold_num + attackValue;
            }
            else if (skill.attack_type == 5)
            {
                // 其他技能只有倍率
                damage = (currentAttack * (1 + attack_final_atk / 100 - hurt_final_def / 100) * (1 + attack_attack_addition_rate / 100 - hurt_hurt_addition_rate / 100)) + (attack_attack_addition_value - hurt_hurt_addition_value) + random_num * attribute_hold_num + attackValue;
            }
            else
            {
                // Any other attack_type only logs. Damage stays 0, so the floor below makes the
                // result −10% of the attacker's static attack.
                SuperDebug.LogError("你放了一个不存在的技能------- " + skill.ID);
            }

            // 17.6.30 补丁： 伤害不能小于攻击力的10%
            double currentDamage = damage <= sourceAttack * 0.1 ? sourceAttack * 0.1 : damage;

            // The result is negated so damage is negative while heals from GetTreat stay positive;
            // the Generate methods test currentDamage < 0 on this sign. Example: static attack
            // 1000 and computed damage 60 give max(60, 100) = 100, returned as −100.
            return -currentDamage;
        }



        /// <summary>
        /// 获得反血数字
        /// </summary>
        static private double getBackBloodNum(double damageNum, int attackSource)
        {
            //伤害打出来的是负数
            BaseRoleData attackRoleData = BattleRoleDataManager.Instance.getRoleData(attackSource);
            // Multiplies the negative damage by −1, so the result is positive. Example: damage
            // −150 with back_blood_rate 10 gives 15, and −155 gives 15.5, which Math.Ceiling
            // rounds up to 16.
            double backBlood = attackRoleData.GetDynamicAttribute(AttributeType.back_blood_rate);
            return System.Math.Ceiling(damageNum * -1 * backBlood / 100);
        }

        /// <summary>
        /// 输出吸血
        /// </summary>
        static private double getOutBloodNum(double damageNum, int attackSource)
        {
            BaseRoleData attackRoleData = BattleRoleDataManager.Instance.getRoleData(attackSource);
            // Unlike getBackBloodNum this keeps the sign, so negative damage yields a negative
            // result, and Math.Ceiling then rounds toward zero. Example: −155 with out_blood_rate
            // 10 gives −15.5, which becomes −15.
            double outBloodValue = attackRoleData.GetDynamicAttribute(AttributeType.out_blood_rate);
            return System.Math.Ceiling(damageNum * outBloodValue / 100);
        }

        /// <summary>
        /// 获得负向伤害数值
        /// </summary>
        static private double getReDamageNum(double damageNum, int targetSource)
        {
            BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(targetSource);
            // Reads redamage_rate from the target, not the attacker. As in getOutBloodNum the sign
            // is kept, so −150 at rate 20 gives −30.
            double redamageValue = targetRoleData.GetDynamicAttribute(AttributeType.redamage_rate);
            return System.Math.Ceiling(damageNum * redamageValue / 100);
        }

        /// <summary>
        /// Returns a positive amount: the caster's dynamic attack × Attack_rate/100 + Attack_value.
        /// No defence, crit, random term or target attribute is involved. Example: attack 400, rate
        /// 50 and value 30 give 230.
        /// </summary>
        public static double GetTreat(int source, int targetSource, SkillData skillData, int attackType, AttackData attackData
            , float combo)
        {
            BaseRoleData attackRoleData = BattleRoleDataManager.Instance.getRoleData(source);
            double sourceAttack = attackRoleData.GetDynamicAttribute(AttributeType.attack);

            double attackRate = skillData.Attack_rate / 100d;
            double attackValue = skillData.Attack_value;

            double currentAttack = sourceAttack * attackRate + attackValue;
            return currentAttack;
        }

        /// <summary>
        /// Follows the same per-target flow as GenerateAttackDataList, but the starting list holds
        /// only selectEnemySource. No area, sex, career, pai, attribute or count filtering happens
        /// before the callback.
        /// </summary>
        public static Dictionary<int,List<AttackData>> GenerateGuideAttackDataList(int source,  int selectEnemySource, SkillData skillData ,
           List<int> target, System.Action<List<int>, int> preBuffCallBack, int attackType, float combo, bool isHold)
        {
            // A new dictionary is built per call. Keys are target slots, and each value lists that
            // slot's AttackData in the order they were produced.
            Dictionary<int, List<AttackData>> attackDataDic = new Dictionary<int, List<AttackData>>();
            List<int> targetSourceList = new List<int>();
            targetSourceList.Add(selectEnemySource);
            // The callback receives the live list and the caster slot before any damage is
            // computed, so targets it adds or removes take part in the loop below.
            if (preBuffCallBack != null)
            {
                preBuffCallBack(targetSourceList, source);
            }
            // skill_type 5 skips the per-target loop and goes to the order-attack path, which
            // appends to target itself.
            if (skillData.skillObj.skill_type == 5)
            {
                //普通攻击忽略效果
                GetOrderAttackInfo(attackDataDic, targetSourceList, target, skillData, combo, source);
            }
            else
            {
                // Every target is recorded here before anything is computed, so target also lists
                // slots that are healed.
                if (target != null)
                {
                    foreach (int t in targetSourceList)
                    {
                        target.Add(t);
                    }
                }

                // These carry the first target's result over to later targets when the skill has
                // an other_damage_rate.
                double damage = 0;
                bool isCrit = false;
                bool isBlock = false;
                for (int i = 0; i < targetSourceList.Count; i++)
                {
                    // A fresh AttackData per target carries skillId, the crit and block flags set
                    // inside GetDamage, and the four numbers assigned after the branch.
                    AttackData attackData = new AttackData();
                    attackData.skillId = skillData.skillId;
                    int t = targetSourceList[i];
                    double currentDamage;
                    double backBloodValue = 0;
                    double outBloodValue = 0;
                    double redamageValue = 0;
                    // Target_type 2 takes the heal path. No suppress attributes are applied, and
                    // the three blood values stay 0 because only the other branch fills them.
                    if (skillData.Target_type == 2)
                    {
                        currentDamage = GetTreat(source, t, skillData, attackType, attackData, combo);
                    }
                    else
                    {
                        // Temporary suppress bonuses for this attacker/target pair are applied
                        // before GetDamage and cleared right after it, so they never carry into
                        // the next pair. Which gene manager is used depends on whether the current
                        // battle type is TeamCustoms.
                        TrainManager.Instance.CaculateSuppressAddAttribute(source, t);
                        if (game.modules.battle.BattleManager.Instance.battlePanelModel != null
                            && game.modules.battle.BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                        {
                            jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.CaculateSuppressAddAttribute(source, t);
                        }
                        else
                        {
                            jalvonia.game.common.manager.HeroGeneManager.Instance.CaculateSuppressAddAttribute(source, t);
                        }

                        // When other_damage_rate is above 0, only the first target rolls damage.
                        // Later targets take a percentage of that roll and copy its crit and block
                        // flags. Example: a first roll of −1000 with rate 50 gives −500 to every
                        // other target.
                        if (i == 0)
                        {
                            currentDamage = GetDamage(source, t, skillData, attackType, attackData, combo, isHold);
                            if (skillData.skillObj.other_damage_rate > 0)
                            {
                                damage = currentDamage;
                                isCrit = attackData.isCrit;
                                isBlock = attackData.isBlock;
                            }
                        }
                        else
                        {
                            if (skillData.skillObj.other_damage_rate > 0)
                            {
                                currentDamage = damage * skillData.skillObj.other_damage_rate / 100;
                                attackData.isCrit = isCrit;
                                attackData.isBlock = isBlock;
                            }
                            else
                            {
                                // With other_damage_rate at 0, each target rolls independently,
                                // including its own crit and block.
                                currentDamage = GetDamage(source, t, skillData, attackType, attackData, combo, isHold);
                            }
                        }

                        // Must mirror the Caculate calls above, using the same pair and the same
                        // manager choice.
                        TrainManager.Instance.ClearSuppressAddAttribute(source, t);
                        if (game.modules.battle.BattleManager.Instance.battlePanelModel != null
                            && game.modules.battle.BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                        {
                            jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.ClearSuppressAddAttribute(source, t);
                        }
                        else
                        {
                            jalvonia.game.common.manager.HeroGeneManager.Instance.ClearSuppressAddAttribute(source, t);
                        }
                        // Only a negative result gets blood values; a result of exactly 0 leaves
                        // all three at 0.
                        if (currentDamage < 0)
                        {
                            backBloodValue = getBackBloodNum(currentDamage, source);
                            outBloodValue = getOutBloodNum(currentDamage, source);
                            redamageValue = getReDamageNum(currentDamage, t);
                        }
                    }

                    // Casting to int truncates toward zero, so −99.7 becomes −99.
                    attackData.Damage = (int)currentDamage;
                    attackData.BackBloodNum = (int)backBloodValue;
                    attackData.OutBloodNum = (int)outBloodValue;
                    attackData.ReDamageNum = (int)redamageValue;
                    // Results are grouped by target slot; a slot that appears twice in the list
                    // gets two entries.
                    if (!attackDataDic.ContainsKey(t))
                    {
                        attackDataDic[t] = new List<AttackData>();
                    }
                    attackDataDic[t].Add(attackData);
                }
            }
            return attackDataDic;
        }

        /// <summary>
        /// Targets come from FilterEnemyList. When it returns an empty list, for example for
        /// Target_type 4, the method returns an empty dictionary and target is unchanged.
        /// </summary>
        public static Dictionary<int, List<AttackData>> GenerateAttackDataList(int source, int selectEnemySource, SkillData skillData,
            List<int> target, System.Action<List<int>, int> preBuffCallBack, int attackType, float combo, bool isHold)
        {
            Dictionary<int, List<AttackData>> attackDataDic = new Dictionary<int, List<AttackData>>();
            // The callback can still change the filtered list, and Target_num is not applied again
            // to anything it adds.
            List<int> targetSourceList = FilterEnemyList(source, skillData, selectEnemySource);
            if (preBuffCallBack != null)
            {
                preBuffCallBack(targetSourceList, source);
            }
            // Target_type is not checked on this path, so skill_type 5 always produces damage
            // through GetDamage, never a heal.
            if (skillData.skillObj.skill_type == 5)
            {
                //普通攻击忽略效果
                GetOrderAttackInfo(attackDataDic, targetSourceList, target, skillData, combo, source);
            }
            else
            {
                if (target != null)
                {
                    foreach (int t in targetSourceList)
                    {
                        target.Add(t);
                    }
                }

                double damage = 0;
                bool isCrit = false;
                bool isBlock = false;
                // Position i matters: with other_damage_rate set, only index 0 takes the full
                // roll. Which slot that is depends on the order left by the sort or shuffle in
                // FilterEnemyList.
                for (int i = 0; i < targetSourceList.Count; i++)
                {
                    AttackData attackData = new AttackData();
                    attackData.skillId = skillData.skillId;
                    int t = targetSourceList[i];
                    double currentDamage;
                    double backBloodValue = 0;
                    double outBloodValue = 0;
                    double redamageValue = 0;
                    if (skillData.Target_type == 2)
                    {
                        currentDamage = GetTreat(source, t, skillData, attackType, attackData, combo);
                    }
                    else
                    {
                        TrainManager.Instance.CaculateSuppressAddAttribute(source, t);
                        if (game.modules.battle.BattleManager.Instance.battlePanelModel != null
                            && game.modules.battle.BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                        {
                            jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.CaculateSuppressAddAttribute(source, t);
                        }
                        else
                        {
                            jalvonia.game.common.manager.HeroGeneManager.Instance.CaculateSuppressAddAttribute(source, t);
                        }
                        if (i == 0)
                        {
                            currentDamage = GetDamage(source, t, skillData, attackType, attackData, combo, isHold);
                            if (skillData.skillObj.other_damage_rate > 0)
                            {
                                damage = currentDamage;
                                isCrit = attackData.isCrit;
                                isBlock = attackData.isBlock;
                            }
                        }
                        else
                        {
                            if (skillData.skillObj.other_damage_rate > 0)
                            {
                                // The shared value is taken from an already floored, negative
                                // roll, so with a rate under 100 each later target's share can
                                // fall below GetDamage's 10% floor. Example: −100 at rate 50 gives
                                // −50.
                                currentDamage = damage *
                                                skillData.skillObj.other_damage_rate / 100;
                                attackData.isCrit = isCrit;
                                attackData.isBlock = isBlock;
                            }
                            else
                            {
                                currentDamage = GetDamage(source, t, skillData, attackType, attackData, combo, isHold);
                            }
                        }

                        TrainManager.Instance.ClearSuppressAddAttribute(source, t);
                        if (game.modules.battle.BattleManager.Instance.battlePanelModel != null
                            && game.modules.battle.BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                        {
                            jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.ClearSuppressAddAttribute(source, t);
                        }
                        else
                        {
                            jalvonia.game.common.manager.HeroGeneManager.Instance.ClearSuppressAddAttribute(source, t);
                        }
                        if (currentDamage < 0)
                        {
                            backBloodValue = getBackBloodNum(currentDamage, source);
                            outBloodValue = getOutBloodNum(currentDamage, source);
                            redamageValue = getReDamageNum(currentDamage, t);
                        }
                    }

                    attackData.Damage = (int)currentDamage;
                    attackData.BackBloodNum = (int)backBloodValue;
                    attackData.OutBloodNum = (int)outBloodValue;
                    attackData.ReDamageNum = (int)redamageValue;
                    if (!attackDataDic.ContainsKey(t))
                    {
                        attackDataDic[t] = new List<AttackData>();
                    }
                    attackDataDic[t].Add(attackData);
                }
            }
            return attackDataDic;
        }

        /// <summary>
        /// Same target selection and damage flow as GenerateAttackDataList, except that no
        /// TrainManager or gene-manager suppress attributes are applied around GetDamage, and the
        /// order path goes through GetPvtOrderAttackInfo.
        /// </summary>
        public static Dictionary<int, List<AttackData>> GeneratePvtAttackDataList(int source, int selectEnemySource, SkillData skillData,
            List<int> target, System.Action<List<int>, int> preBuffCallBack, int attackType, float combo, bool isHold)
        {
            Dictionary<int, List<AttackData>> attackDataDic = new Dictionary<int, List<AttackData>>();
            // Targets are filtered exactly as in GenerateAttackDataList.
            List<int> targetSourceList = FilterEnemyList(source, skillData, selectEnemySource);
            if (preBuffCallBack != null)
            {
                preBuffCallBack(targetSourceList, source);
            }
            if (skillData.skillObj.skill_type == 5)
            {
                //普通攻击忽略效果
                GetPvtOrderAttackInfo(attackDataDic, targetSourceList, target, skillData, combo, source);
            }
            else
            {
                if (target != null)
                {
                    foreach (int t in targetSourceList)
                    {
                        target.Add(t);
                    }
                }

                double damage = 0;
                bool isCrit = false;
                bool isBlock = false;
                for (int i = 0; i < targetSourceList.Count; i++)
                {
                    AttackData attackData = new AttackData();
                    attackData.skillId = skillData.skillId;
                    int t = targetSourceList[i];
                    double currentDamage;
                    double backBloodValue = 0;
                    double outBloodValue = 0;
                    double redamageValue = 0;
                    if (skillData.Target_type == 2)
                    {
                        currentDamage = GetTreat(source, t, skillData, attackType, attackData, combo);
                    }
                    else
                    {
                        // Without the suppress step, damage here depends only on each role's own
                        // dynamic attributes at the time of the call.
                        if (i == 0)
                        {
                            currentDamage = GetDamage(source, t, skillData, attackType, attackData, combo, isHold);
                            if (skillData.skillObj.other_damage_rate > 0)
                            {
                                damage = currentDamage;
                                isCrit = attackData.isCrit;
                                isBlock = attackData.isBlock;
                            }
                        }
                        else
                        {
                            if (skillData.skillObj.other_damage_rate > 0)
                            {
                                currentDamage = damage *
                                                skillData.skillObj.other_damage_rate / 100;
                                attackData.isCrit = isCrit;
                                attackData.isBlock = isBlock;
                            }
                            else
                            {
                                currentDamage = GetDamage(source, t, skillData, attackType, attackData, combo, isHold);
                            }
                        }
                        // The blood values read the attacker's and target's dynamic attributes as
                        // they are at this moment.
                        if (currentDamage < 0)
                        {
                            backBloodValue = getBackBloodNum(currentDamage, source);
                            outBloodValue = getOutBloodNum(currentDamage, source);
                            redamageValue = getReDamageNum(currentDamage, t);
                        }
                    }

                    attackData.Damage = (int)currentDamage;
                    attackData.BackBloodNum = (int)backBloodValue;
                    attackData.OutBloodNum = (int)outBloodValue;
                    attackData.ReDamageNum = (int)redamageValue;
                    if (!attackDataDic.ContainsKey(t))
                    {
                        attackDataDic[t] = new List<AttackData>();
                    }
                    attackDataDic[t].Add(attackData);
                }
            }
            return attackDataDic;
        }

        /// <summary>
        /// Spreads damage_num hits over targetSourceList in shuffled order and writes each hit into
        /// attackDataDic. It matches GetOrderAttackInfo except that no suppress attributes are
        /// applied. target must not be null, because every hit appends to it.
        /// </summary>
        public static void GetPvtOrderAttackInfo(Dictionary<int, List<AttackData>> attackDataDic, List<int> targetSourceList
            , List<int> target, SkillData skillData, float combo, int source)
        {

            // dragCountDic counts the hits already dealt to each slot and indexes damage_decrease.
            // sumDamageDic adds up the scaled, negative damage that is passed to WillDead.
            // Dictionary.Add throws on a repeated key, so targetSourceList must not hold the same
            // slot twice.
            Dictionary<int, int> dragCountDic = new Dictionary<int, int>();
            Dictionary<int, int> sumDamageDic = new Dictionary<int, int>();

            List<int> dieList = new List<int>();
            List<int> preList = new List<int>();

            for (int i = 0; i < targetSourceList.Count; i++)
            {
                preList.Add(targetSourceList[i]);
                dragCountDic.Add(targetSourceList[i], 0);
                sumDamageDic.Add(targetSourceList[i], 0);
            }

            // Swaps each position with a random position anywhere in the list. This shuffled order
            // is used only for the first pass.
            for (int i = 0; i < preList.Count; i++)
            {
                int index = UnityEngine.Random.Range(0, preList.Count);
                int data = preList[i];
                preList[i] = preList[index];
                preList[index] = data;
            }

            // damage_num of 0 or less produces no hits and leaves both attackDataDic and target
            // unchanged.
            int attackNum = skillData.skillObj.damage_num;
            int attackIndex = 0;
            // Each iteration deals one hit; the loop also stops early once every target has been
            // marked dead.
            for (int i = 0; i < attackNum; i++)
            {
                // Dead slots are removed at the start of each hit. A slot killed by the previous
                // hit, or put back by a refill, is therefore never hit again.
                for (int j = 0; j < dieList.Count; j++)
                {
                    preList.Remove(dieList[j]);
                }

                // An empty targetSourceList also ends here on the first hit, leaving everything
                // unchanged.
                if (preList.Count <= 0)
                {
                    break;
                }

                // The head of the queue is always hit and then removed, so each living slot is hit
                // once per pass.
                int t = preList[0];


                target.Add(t);

                BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(t);
                AttackData attackData = new AttackData();
                attackData.attackIndex = attackIndex;
                attackData.skillId = skillData.skillId;

                // isHold is forced to false, so crit and block are rolled on every hit, and
                // skillObj.attack_type is passed as the attack type.
                double currentDamage = GetDamage(source, t, skillData, skillData.skillObj.attack_type, attackData, combo, false);

                // The k-th hit on the same slot, counted from 0, is scaled by damage_decrease[k]
                // percent, so the array needs an entry for the most hits any one slot can take.
                // Example: damage_decrease {100, 70} and a −1000 roll give −1000 on the first hit
                // and −700 on the second hit to that slot.
                attackData.Damage = (int)(currentDamage * skillData.skillObj.damage_decrease[dragCountDic[t]] / 100);
                // The three blood values use the unscaled currentDamage, not the decreased Damage.
                attackData.BackBloodNum = (int)getBackBloodNum(currentDamage, source);
                attackData.OutBloodNum = (int)getOutBloodNum(currentDamage, source);
                attackData.ReDamageNum = (int)getReDamageNum(currentDamage, t);

                if (!attackDataDic.ContainsKey(t))
                {
                    attackDataDic[t] = new List<AttackData>();
                }
                attackDataDic[t].Add(attackData);

                dragCountDic[t] = dragCountDic[t] + 1;
                sumDamageDic[t] = sumDamageDic[t] + attackData.Damage;

                // The running total of negative Damage values is what WillDead checks, so it
                // covers everything this skill has dealt to the slot, not only the current hit.
                if (targetRoleData.WillDead(sumDamageDic[t]))
                {
                    dieList.Add(t);
                }

                // List.Remove drops only the first occurrence.
                preList.Remove(t);

                // Once the pass is used up, the queue refills from targetSourceList in its
                // original, unshuffled order, dead slots included; they are removed again at the
                // next hit. Example: targets {A, B} shuffled to B, A with damage_num 3 give hits
                // on B, A, then A.
                if (preList.Count == 0)
                {
                    for (int j = 0; j < targetSourceList.Count; j++)
                    {
                        preList.Add(targetSourceList[j]);
                    }
                }
                // attackIndex numbers the hits 0, 1, 2 … across all targets, giving each
                // AttackData its place in the overall sequence.
                attackIndex++;
            }
        }

        /// <summary>
        /// Same hit distribution as GetPvtOrderAttackInfo, with TrainManager and gene-manager
        /// suppress attributes applied and cleared around each GetDamage call.
        /// </summary>
        public static void GetOrderAttackInfo(Dictionary<int, List<AttackData>> attackDataDic, List<int> targetSourceList
            , List<int> target, SkillData skillData, float combo, int source)
        {

            Dictionary<int, int> dragCountDic = new Dictionary<int, int>();
            Dictionary<int, int> sumDamageDic = new Dictionary<int, int>();

            List<int> dieList = new List<int>();
            List<int> preList = new List<int>();

            for (int i = 0; i < targetSourceList.Count; i++)
            {
                preList.Add(targetSourceList[i]);
                dragCountDic.Add(targetSourceList[i], 0);
                sumDamageDic.Add(targetSourceList[i], 0);
            }

            for (int i = 0; i < preList.Count; i++)
            {
                int index = UnityEngine.Random.Range(0, preList.Count);
                int data = preList[i];
                preList[i] = preList[index];
                preList[index] = data;
            }

            int attackNum = skillData.skillObj.damage_num;
            int attackIndex = 0;
            for (int i = 0; i < attackNum; i++)
            {
                for (int j = 0; j < dieList.Count; j++)
                {
                    preList.Remove(dieList[j]);
                }

                if (preList.Count <= 0)
                {
                    break;
                }

                int t = preList[0];


                // target receives one entry per hit, so a slot hit three times appears three
                // times.
                target.Add(t);

                BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(t);
                AttackData attackData = new AttackData();
                attackData.attackIndex = attackIndex;
                attackData.skillId = skillData.skillId;
                // The bonuses are applied per hit, not per target, so a slot hit twice has them
                // applied and cleared twice.
                TrainManager.Instance.CaculateSuppressAddAttribute(source, t);
                if (game.modules.battle.BattleManager.Instance.battlePanelModel != null
                            && game.modules.battle.BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                {
                    jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.CaculateSuppressAddAttribute(source, t);
                }
                else
                {
                    jalvonia.game.common.manager.HeroGeneManager.Instance.CaculateSuppressAddAttribute(source, t);
                }
                double currentDamage = GetDamage(source, t, skillData, skillData.skillObj.attack_type, attackData, combo, false);
                TrainManager.Instance.ClearSuppressAddAttribute(source, t);
                if (game.modules.battle.BattleManager.Instance.battlePanelModel != null
                            && game.modules.battle.BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                {
                    jalvonia.game.common.manager.HeroOfflineGeneManager.Instance.ClearSuppressAddAttribute(source, t);
                }
                else
                {
                    jalvonia.game.common.manager.HeroGeneManager.Instance.ClearSuppressAddAttribute(source, t);
                }

                attackData.Damage = (int)(currentDamage * skillData.skillObj.damage_decrease[dragCountDic[t]] / 100);
                attackData.BackBloodNum = (int)getBackBloodNum(currentDamage, source);
                attackData.OutBloodNum = (int)getOutBloodNum(currentDamage, source);
                attackData.ReDamageNum = (int)getReDamageNum(currentDamage, t);

                if (!attackDataDic.ContainsKey(t))
                {
                    attackDataDic[t] = new List<AttackData>();
                }
                attackDataDic[t].Add(attackData);

                dragCountDic[t] = dragCountDic[t] + 1;
                sumDamageDic[t] = sumDamageDic[t] + attackData.Damage;

                // WillDead is checked after the hit has been stored, so the killing hit is still
                // in attackDataDic.
                if (targetRoleData.WillDead(sumDamageDic[t]))
                {
                    dieList.Add(t);
                }

                preList.Remove(t);

                if (preList.Count == 0)
                {
                    for (int j = 0; j < targetSourceList.Count; j++)
                    {
                        preList.Add(targetSourceList[j]);
                    }
                }
                attackIndex++;
            }
        }

        /// <summary>
        /// Target type 3 returns only the caster. Type 4 returns every slot index below
        /// MAX_ROLE_COUNT without checking whether it is occupied or alive. Any other type goes to
        /// FilterCommonSource without the row fallback.
        /// </summary>
        public static List<int> FilterSourceListByArea(int source, int targetSource, int target_type, int target_area)
        {
            List<int> result = new List<int>();
            if (target_type == 3)
            {
                result.Add(source);
            }
            else if (target_type == 4)
            {
                for (int i = 0; i < BattleRoleController.MAX_ROLE_COUNT; i++)
                {
                    result.Add(i);
                }
            }
            else
            {
                FilterCommonSource(source, targetSource,  target_type,  target_area, result, false);
            }

            return result;
        }


        /// <summary>
        /// Steps run in this order: area selection of living slots, sex, career and pai filters, an
        /// attribute sort, an optional shuffle, then truncation to Target_num. Target_type 3
        /// returns only the caster, and type 4 returns an empty list.
        /// </summary>
        public static List<int> FilterEnemyList(int source, SkillData skillData, int selectTargetSource)
        {
            List<int> result = new List<int>();
            if (skillData.Target_type == 3)
            {
                result.Add(source);
            }
            else if (skillData.Target_type == 4)
            {
            }
            else
            {
                FilterCommonSource(source, selectTargetSource, skillData.Target_type, skillData.Target_area, result, true);
                // Each filter returns the same list instance when its setting is 0 and a new list
                // otherwise, so the result must be reassigned.
                result = FilterSex(result, skillData.skillObj.target_sex);
                result = FilterCareer(result, skillData.skillObj.target_career);
                result = FilterPai(result, skillData.skillObj.target_pai);
                // Sorts in place, so no reassignment is needed.
                FilterAttribute(result, skillData.skillObj.target_attribute, skillData.skillObj.attribute_type);

                // The shuffle runs after the sort, so with is_target_random set the attribute
                // order is lost before truncation.
                if (skillData.skillObj.is_target_random)
                {
                    for (int i = 0; i < result.Count; i++)
                    {
                        int index = Random.Range(0, result.Count);
                        int data = result[i];
                        result[i] = result[index];
                        result[index] = data;
                    }
                }


                // Truncation comes last, so Target_num counts only the targets that passed every
                // filter.
                result = FilterNum(result, skillData.Target_num);
            }

            return result;
        }

        /// <summary>
        /// A setting of 0 means no filtering. Otherwise only slots whose role Sex equals the
        /// setting are kept, in their current order, and every slot in the list must have role
        /// data.
        /// </summary>
        private static List<int> FilterSex(List<int> targetSourceList, int targetSex)
        {
            List<int> result;
            if (targetSex == 0)
            {
                result = targetSourceList;
            }
            else
            {
                result = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (roleData.Sex == targetSex)
                    {
                        result.Add(source);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape as FilterSex, matching Career.
        /// </summary>
        private static List<int> FilterCareer(List<int> targetSourceList, int targetCareer)
        {
            List<int> result;
            if (targetCareer == 0)
            {
                result = targetSourceList;
            }
            else
            {
                result = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (roleData.Career == targetCareer)
                    {
                        result.Add(source);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape as FilterSex, matching Pai.
        /// </summary>
        private static List<int> FilterPai(List<int> targetSourceList, int targetPai)
        {
            List<int> result;
            if (targetPai == 0)
            {
                result = targetSourceList;
            }
            else
            {
                result = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (roleData.Pai == targetPai)
                    {
                        result.Add(source);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reorders the list in place. A targetAttribute of 0 leaves it untouched, attribute_type 1
        /// sorts highest first, 2 sorts lowest first, and any other compare type leaves the order
        /// as it is.
        /// </summary>
        private static void FilterAttribute(List<int> targetSourceList, int targetAttribute, int attributeCompareType)
        {
            if (targetAttribute == 0)
            {
                return;
            }

            if (attributeCompareType == 1)
            {
                targetSourceList.Sort(delegate (int sourceA, int sourceB)
                {
                    BaseRoleData roleDataA = BattleRoleDataManager.Instance.getRoleData(sourceA);
                    BaseRoleData roleDataB = BattleRoleDataManager.Instance.getRoleData(sourceB);

                    double sortValueA = 0;
                    double sortValueB = 0;
                    // A targetAttribute of 100 compares CurrentHp / getTotalHp, and 3 compares
                    // CurrentHp directly. Any other value is cast to AttributeType and compared
                    // through GetDynamicAttribute.
                    if (targetAttribute == 100)
                    {
                        sortValueA = roleDataA.CurrentHp / roleDataA.getTotalHp();
                        sortValueB = roleDataB.CurrentHp / roleDataB.getTotalHp();
                    }
                    else if (targetAttribute == 3)
                    {
                        sortValueA = roleDataA.CurrentHp;
                        sortValueB = roleDataB.CurrentHp;
                    }
                    else
                    {
                        sortValueA = roleDataA.GetDynamicAttribute((AttributeType) targetAttribute);
                        sortValueB = roleDataB.GetDynamicAttribute((AttributeType) targetAttribute);
                    }

                    // Returning −1 when A is larger puts larger values first. List.Sort is not
                    // stable, so slots with equal values may come out in any order.
                    if (sortValueA > sortValueB)
                    {
                        return -1;
                    }
                    else if (sortValueA < sortValueB)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
            else if (attributeCompareType == 2)
            {
                targetSourceList.Sort(delegate (int sourceA, int sourceB)
                {
                    BaseRoleData roleDataA = BattleRoleDataManager.Instance.getRoleData(sourceA);
                    BaseRoleData roleDataB = BattleRoleDataManager.Instance.getRoleData(sourceB);

                    double sortValueA = 0;
                    double sortValueB = 0;
                    if (targetAttribute == 100)
                    {
                        sortValueA = roleDataA.CurrentHp / roleDataA.getTotalHp();
                        sortValueB = roleDataB.CurrentHp / roleDataB.getTotalHp();
                    }
                    else if (targetAttribute == 3)
                    {
                        sortValueA = roleDataA.CurrentHp;
                        sortValueB = roleDataB.CurrentHp;
                    }
                    else
                    {
                        sortValueA = roleDataA.GetDynamicAttribute((AttributeType)targetAttribute);
                        sortValueB = roleDataB.GetDynamicAttribute((AttributeType)targetAttribute);
                    }

                    // The signs are reversed from the comparer above, giving an ascending order.
                    if (sortValueA > sortValueB)
                    {
                        return 1;
                    }
                    else if (sortValueA < sortValueB)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
        }

        /// <summary>
        /// Keeps the first num entries in order. A num of 0 or less gives an empty list, and a num
        /// at or above the count copies the whole list. Example: {4, 1, 5} with num 2 gives {4, 1}.
        /// </summary>
        private static List<int> FilterNum(List<int> targetSourceList, int num)
        {
            List<int> result = new List<int>();
            for (int i = 0; i < targetSourceList.Count; i++)
            {
                if (i < num)
                {
                    result.Add(targetSourceList[i]);
                }
            }
            return result;
        }


        /// <summary>
        /// Appends to heroSourceList the slots chosen by target_area, keeping only slots whose role
        /// data exists and is not hasNoHp; area 1 instead adds one slot unchecked. It first builds
        /// side, row, column and neighbour tables, then runs one area branch on them. Area values
        /// outside 1–8 add nothing.
        /// </summary>
        public static void FilterCommonSource(int source, int targetSource, int target_type, int target_area, List<int> heroSourceList, bool needAutoFrontAndBehind)
        {
            List<int> frontRowEnemySixGrid;
            List<int> backRowEnemySixGrid;
            List<int> twoColumn;
            List<int> threeColumn;
            List<int> frontRow;
            List<int> fourColumnLeft;
            List<int> twoColumnLeft;
            // Picks the half used by the two row lists and twoColumn. target_type 2 picks the
            // caster's own half, and target_type 1 picks the other half. Any other target_type
            // always picks 6–11. Example: caster 7 with target_type 1 gives slots 0–5.
            if ((target_type == 2 && source < 6) ||
                (target_type == 1 && source >= 6))
            {
                // The list used as the front row holds 3–5 and the one used as the back row holds
                // 0–2; areas 2 and 6 read them under those names.
                frontRowEnemySixGrid = new List<int> {3, 4, 5};
                backRowEnemySixGrid = new List<int> {0, 1, 2};
                twoColumn = new List<int> {0, 1, 2, 3, 4, 5};
            }
            else
            {
                frontRowEnemySixGrid = new List<int> {9, 10, 11};
                backRowEnemySixGrid = new List<int> {6, 7, 8};
                twoColumn = new List<int> {6, 7, 8, 9, 10, 11};
            }

            // 缓存一侧的敌人
            if (target_type == 2)
            {
                // For target_type 2 the column, row and neighbour tables are built around the
                // caster; for any other type they are built around targetSource. These tables
                // ignore the half chosen above. threeColumn pairs a slot with the slot three away
                // in its half, e.g. 1 and 4. Any slot not matched earlier, including 11, falls to
                // {8, 11}.
                if (source == 0 || source == 3)
                {
                    threeColumn = new List<int> {0, 3};
                }
                else if (source == 1 || source == 4)
                {
                    threeColumn = new List<int> {1, 4};
                }
                else if (source == 2 || source == 5)
                {
                    threeColumn = new List<int> {2, 5};
                }
                else if (source == 6 || source == 9)
                {
                    threeColumn = new List<int> {6, 9};
                }
                else if (source == 7 || source == 10)
                {
                    threeColumn = new List<int> {7, 10};
                }
                else
                {
                    threeColumn = new List<int> {8, 11};
                }

                // frontRow is the group of three consecutive slots that contains the anchor, e.g.
                // 4 gives {3, 4, 5}; any slot outside 0–8 lands in {9, 10, 11}.
                if (source == 0 || source == 1 || source == 2)
                {
                    frontRow = new List<int> {0, 1, 2};
                }
                else if (source == 3 || source == 4 || source == 5)
                {
                    frontRow = new List<int> {3, 4, 5};
                }
                else if (source == 6 || source == 7 || source == 8)
                {
                    frontRow = new List<int> {6, 7, 8};
                }
                else
                {
                    frontRow = new List<int> {9, 10, 11};
                }

                // Both neighbour lists start with the anchor and list fixed slots after it. For
                // slots 1, 4, 7 and 10 the two lists hold the same four slots, while every other
                // slot gets three in twoColumnLeft. Any slot not matched earlier falls to the
                // tables for 11.
                if (source == 0)
                {
                    fourColumnLeft = new List<int> {0, 1, 2, 3};
                    twoColumnLeft = new List<int> {0, 1, 3};
                }
                else if (source == 1)
                {
                    fourColumnLeft = new List<int> {1, 0, 2, 4};
                    twoColumnLeft = new List<int> {1, 0, 2, 4};
                }
                else if (source == 2)
                {
                    fourColumnLeft = new List<int> {2, 1, 0, 5};
                    twoColumnLeft = new List<int> {2, 1, 5};
                }
                else if (source == 3)
                {
                    fourColumnLeft = new List<int> {3, 0, 4, 5};
                    twoColumnLeft = new List<int> {3, 0, 4};
                }
                else if (source == 4)
                {
                    fourColumnLeft = new List<int> {4, 3, 1, 5};
                    twoColumnLeft = new List<int> {4, 3, 1, 5};
                }
                else if (source == 5)
                {
                    fourColumnLeft = new List<int> {5, 3, 4, 2};
                    twoColumnLeft = new List<int> {5, 4, 2};
                }
                else if (source == 6)
                {
                    fourColumnLeft = new List<int> {6, 7, 8, 9};
                    twoColumnLeft = new List<int> {6, 7, 9};
                }
                else if (source == 7)
                {
                    fourColumnLeft = new List<int> {7, 6, 8, 10};
                    twoColumnLeft = new List<int> {7, 6, 8, 10};
                }
                else if (source == 8)
                {
                    fourColumnLeft = new List<int> {8, 7, 6, 11};
                    twoColumnLeft = new List<int> {8, 7, 11};
                }
                else if (source == 9)
                {
                    fourColumnLeft = new List<int> {9, 6, 10, 11};
                    twoColumnLeft = new List<int> {9, 6, 10};
                }
                else if (source == 10)
                {
                    fourColumnLeft = new List<int> {10, 9, 7, 11};
                    twoColumnLeft = new List<int> {10, 9, 7, 11};
                }
                else
                {
                    fourColumnLeft = new List<int> {11, 9, 10, 8};
                    twoColumnLeft = new List<int> {11, 10, 8};
                }
            }
            else
            {
                // Same tables as the branch above, built around targetSource instead of the
                // caster.
                if (targetSource == 0 || targetSource == 3)
                {
                    threeColumn = new List<int> {0, 3};
                }
                else if (targetSource == 1 || targetSource == 4)
                {
                    threeColumn = new List<int> {1, 4};
                }
                else if (targetSource == 2 || targetSource == 5)
                {
                    threeColumn = new List<int> {2, 5};
                }
                else if (targetSource == 6 || targetSource == 9)
                {
                    threeColumn = new List<int> {6, 9};
                }
                else if (targetSource == 7 || targetSource == 10)
                {
                    threeColumn = new List<int> {7, 10};
                }
                else
                {
                    threeColumn = new List<int> {8, 11};
                }

                if (targetSource == 0 || targetSource == 1 || targetSource == 2)
                {
                    frontRow = new List<int> {0, 1, 2};
                }
                else if (targetSource == 3 || targetSource == 4 || targetSource == 5)
                {
                    frontRow = new List<int> {3, 4, 5};
                }
                else if (targetSource == 6 || targetSource == 7 || targetSource == 8)
                {
                    frontRow = new List<int> {6, 7, 8};
                }
                else
                {
                    frontRow = new List<int> {9, 10, 11};
                }

                if (targetSource == 0)
                {
                    fourColumnLeft = new List<int> {0, 1, 2, 3};
                    twoColumnLeft = new List<int> {0, 1, 3};
                }
                else if (targetSource == 1)
                {
                    fourColumnLeft = new List<int> {1, 0, 2, 4};
                    twoColumnLeft = new List<int> {1, 0, 2, 4};
                }
                else if (targetSource == 2)
                {
                    fourColumnLeft = new List<int> {2, 1, 0, 5};
                    twoColumnLeft = new List<int> {2, 1, 5};
                }
                else if (targetSource == 3)
                {
                    fourColumnLeft = new List<int> {3, 0, 4, 5};
                    twoColumnLeft = new List<int> {3, 0, 4};
                }
                else if (targetSource == 4)
                {
                    fourColumnLeft = new List<int> {4, 3, 1, 5};
                    twoColumnLeft = new List<int> {4, 3, 1, 5};
                }
                else if (targetSource == 5)
                {
                    fourColumnLeft = new List<int> {5, 3, 4, 2};
                    twoColumnLeft = new List<int> {5, 4, 2};
                }
                else if (targetSource == 6)
                {
                    fourColumnLeft = new List<int> {6, 7, 8, 9};
                    twoColumnLeft = new List<int> {6, 7, 9};
                }
                else if (targetSource == 7)
                {
                    fourColumnLeft = new List<int> {7, 6, 8, 10};
                    twoColumnLeft = new List<int> {7, 6, 8, 10};
                }
                else if (targetSource == 8)
                {
                    fourColumnLeft = new List<int> {8, 7, 6, 11};
                    twoColumnLeft = new List<int> {8, 7, 11};
                }
                else if (targetSource == 9)
                {
                    fourColumnLeft = new List<int> {9, 6, 10, 11};
                    twoColumnLeft = new List<int> {9, 6, 10};
                }
                else if (targetSource == 10)
                {
                    fourColumnLeft = new List<int> {10, 9, 7, 11};
                    twoColumnLeft = new List<int> {10, 9, 7, 11};
                }
                else
                {
                    fourColumnLeft = new List<int> {11, 9, 10, 8};
                    twoColumnLeft = new List<int> {11, 10, 8};
                }
            }

            // Area 1 adds a single slot, the caster for target_type 2 and targetSource otherwise,
            // with no role-data or hp check.
            if (target_area == 1)
            {
                if (target_type == 2)
                {
                    heroSourceList.Add(source);
                }
                else
                {
                    heroSourceList.Add(targetSource);
                }
            }
            else if (target_area == 2)
            {
                // Area 2 takes the living slots of the list used as the front row.
                foreach (int td in frontRowEnemySixGrid)
                {
                    // A slot counts only if its role data exists and is not hasNoHp. Every area
                    // branch except 1 repeats this check.
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(td);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(td);
                    }
                }

                // The fallback tests the whole heroSourceList, so it runs only if the list was
                // empty on entry and no front slot was alive. Example: caster 0 with target_type 1
                // and slots 9–11 all dead gives the living slots among 6–8.
                if (needAutoFrontAndBehind && heroSourceList.Count <= 0)
                {
                    foreach (int td in backRowEnemySixGrid)
                    {
                        BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(td);
                        if (roleData != null && !roleData.hasNoHp)
                        {
                            heroSourceList.Add(td);
                        }
                    }
                }
            }
            else if (target_area == 3)
            {
                // Area 3 takes the living slots of the anchor's column pair.
                for (int i = 0; i < threeColumn.Count; i++)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(threeColumn[i]);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(threeColumn[i]);
                    }
                }
            }
            else if (target_area == 4)
            {
                // Area 4 takes every living slot in the chosen half.
                for (int i = 0; i < twoColumn.Count; i++)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(twoColumn[i]);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(twoColumn[i]);
                    }
                }
            }
            else if (target_area == 5)
            {
                // Area 5 takes the living slots of fourColumnLeft, keeping the anchor-first order
                // of the table.
                for (int i = 0; i < fourColumnLeft.Count; i++)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(fourColumnLeft[i]);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(fourColumnLeft[i]);
                    }
                }
            }
            else if (target_area == 6)
            {
                // Area 6 mirrors area 2 with the rows swapped: living back-row slots first, and
                // the front row as the fallback.
                foreach (int td in backRowEnemySixGrid)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(td);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(td);
                    }
                }

                if (needAutoFrontAndBehind && heroSourceList.Count <= 0)
                {
                    foreach (int td in frontRowEnemySixGrid)
                    {
                        BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(td);
                        if (roleData != null && !roleData.hasNoHp)
                        {
                            heroSourceList.Add(td);
                        }
                    }
                }
            }
            else if (target_area == 7)
            {
                // Area 7 reads frontRow, which is built around the anchor and so may lie in either
                // half, whatever side was chosen above.
                for (int i = 0; i < frontRow.Count; i++)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(frontRow[i]);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(frontRow[i]);
                    }
                }
            }
            else if (target_area == 8)
            {
                // Area 8 takes the living slots of twoColumnLeft.
                for (int i = 0; i < twoColumnLeft.Count; i++)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(twoColumnLeft[i]);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        heroSourceList.Add(twoColumnLeft[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Shifts each listed role 10000 units up on y, then calls HideUI(false);
        /// EndSkillCameraAnim undoes both. The caller's list is stored by reference, so later
        /// changes to it alter which roles End moves back, and End clears that same list.
        /// </summary>
        public static void StartSkillCameraAnim(List<int> removeBattleRoleList)
        {
            _removeBattleRoleList = removeBattleRoleList;
            // The count is read once into i, and n walks the list.
            for (int i = _removeBattleRoleList.Count, n = 0; n < i; n++)
            {
                BattleRole monsterRole = game.modules.battle.BattleManager.Instance.battleRoleController.GetRoleByIndex(removeBattleRoleList[n]);
                // Empty slots are skipped. End looks the same slots up again, so a role that
                // appears or disappears between the two calls is moved only once.
                if (monsterRole != null)
                {
                    // _battleRoleOriginPos is only scratch space for the changed position; nothing
                    // reads it between calls.
                    _battleRoleOriginPos = monsterRole.transform.position;
                    _battleRoleOriginPos.y += 10000;
                    monsterRole.transform.position = _battleRoleOriginPos;
                }
            }
            DOALayerManager.Instance.HideUI(false);
        }


        /// <summary>
        /// Subtracts 10000 from every role still listed. Running it without a matching Start, or
        /// twice, moves those roles below where they began.
        /// </summary>
        public static void EndSkillCameraAnim()
        {
            for (int i = _removeBattleRoleList.Count, n = 0; n < i; n++)
            {
                BattleRole monsterRole = game.modules.battle.BattleManager.Instance.battleRoleController.GetRoleByIndex(_removeBattleRoleList[n]);
                if (monsterRole != null)
                {
                    _battleRoleOriginPos = monsterRole.transform.position;
                    _battleRoleOriginPos.y -= 10000;
                    monsterRole.transform.position = _battleRoleOriginPos;
                }
            }
            // This also empties the list the caller passed to StartSkillCameraAnim.
            _removeBattleRoleList.Clear();
            DOALayerManager.Instance.HideUI(true);
        }

        /// <summary>
        /// Shifts every role up 10000 on y except source and, when doubleSource is 0 or more,
        /// doubleSource, then remembers both slots for EndPoseCameraAnim. A second Start before End
        /// overwrites the remembered slots, so End would then move back a different set.
        /// </summary>
        public static void StartPoseCameraAnim(int source, int doubleSource = -1)
        {
            _source = source;
            _doubleSource = doubleSource;
            for (int i = 0; i < BattleRoleController.MAX_ROLE_COUNT; i++)
            {
                // With the default doubleSource of -1, no second slot is excluded.
                if (i != source)
                {
                    if(doubleSource > -1 && doubleSource == i)
                    {
                        continue;
                    }
                    // Empty slots are skipped, matching the check in EndPoseCameraAnim.
                    BattleRole monsterRole = game.modules.battle.BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (monsterRole != null)
                    {
                        _battleRoleOriginPos = monsterRole.transform.position;
                        _battleRoleOriginPos.y += 10000;
                        monsterRole.transform.position = _battleRoleOriginPos;
                    }
                }
            }
        }


        /// <summary>
        /// Moves down the same slots Start moved, using _source and _doubleSource, then resets both
        /// to -1. Without a preceding Start, _source holds 0 before any call, or -1 after an
        /// earlier End, and the slots it does not exclude are still moved down.
        /// </summary>
        public static void EndPoseCameraAnim()
        {
            for (int i = 0; i < BattleRoleController.MAX_ROLE_COUNT; i++)
            {
                if (i != _source)
                {
                    if (_doubleSource > -1 && _doubleSource == i)
                    {
                        continue;
                    }
                    BattleRole monsterRole = game.modules.battle.BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (monsterRole != null)
                    {
                        _battleRoleOriginPos = monsterRole.transform.position;
                        _battleRoleOriginPos.y -= 10000;
                        monsterRole.transform.position = _battleRoleOriginPos;
                    }
                }
            }
            _source = -1;
            _doubleSource = -1;
        }

        /// <summary>
        /// Shifts every role whose slot is not in source up 10000 on y when isStart is true, and
        /// down by the same amount when it is false. The stopping call must pass the same slots as
        /// the starting call, or some roles stay offset.
        /// </summary>
        public static void StartOrStopDoubleSkill(List<int> source, bool isStart, FashionData fd)
        {
            for (int i = 0; i < BattleRoleController.MAX_ROLE_COUNT; i++)
            {
                // IndexOf returns -1 for slots not in the list; source must not be null.
                if(source.IndexOf(i) == -1)
                {
                    BattleRole monsterRole = game.modules.battle.BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (monsterRole != null)
                    {
                        _battleRoleOriginPos = monsterRole.transform.position;
                        if (isStart)
                        {
                            _battleRoleOriginPos.y += 10000;
                        }
                        else
                        {
                            _battleRoleOriginPos.y -= 10000;
                        }
                        monsterRole.transform.position = _battleRoleOriginPos;
                    }
                }
            } 
        }
         
        /// <summary>
        /// Counts slots in the caster's half that have role data and are not hasNoHp, the caster
        /// itself included when alive.
        /// </summary>
        public static int GetFriendLiveNum(int source)
        {
            int num = 0;

            int startIndex = 0;
            int endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;

            // Slots below MAX_ROLE_COUNT / 2 form one half and the rest the other; source only
            // decides which half is scanned.
            if (source < BattleRoleController.MAX_ROLE_COUNT / 2)
            {
                startIndex = 0;
                endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
            }
            else
            {
                startIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
                endIndex = BattleRoleController.MAX_ROLE_COUNT;
            }

            for (int i = startIndex; i < endIndex; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null && !roleData.hasNoHp)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Same count over the half that does not contain source.
        /// </summary>
        public static int GetEnemyLiveNun(int source)
        {
            int num = 0;

            int startIndex = 0;
            int endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;

            if (source < BattleRoleController.MAX_ROLE_COUNT / 2)
            {
                startIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
                endIndex = BattleRoleController.MAX_ROLE_COUNT;
            }
            else
            {
                startIndex = 0;
                endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
            }

            for (int i = startIndex; i < endIndex; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null && !roleData.hasNoHp)
                {
                    num++;
                }
            }
            return num;
        }



        /// <summary>
        /// Counts living roles across both halves.
        /// </summary>
        public static int GetTotalLiveNum()
        {
            int num = 0;

            for (int i = 0; i < BattleRoleController.MAX_ROLE_COUNT; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null && !roleData.hasNoHp)
                {
                    num++;
                }
            }
            return num;
        }


        /// <summary>
        /// Like GetFriendLiveNum, but counts only living roles whose Pai equals pai.
        /// </summary>
        public static int GetFriendMistMemberCount(int pai, int source)
        {
            int num = 0;

            int startIndex = 0;
            int endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;

            if (source < BattleRoleController.MAX_ROLE_COUNT / 2)
            {
                startIndex = 0;
                endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
            }
            else
            {
                startIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
                endIndex = BattleRoleController.MAX_ROLE_COUNT;
            }

            for (int i = startIndex; i < endIndex; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null && !roleData.hasNoHp && roleData.Pai == pai)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Counts living roles with the given Pai in the half that does not contain source.
        /// </summary>
        public static int GetEnemyMistMemberCount(int pai, int source)
        {
            int num = 0;

            int startIndex = 0;
            int endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;

            if (source < BattleRoleController.MAX_ROLE_COUNT / 2)
            {
                startIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
                endIndex = BattleRoleController.MAX_ROLE_COUNT;
            }
            else
            {
                startIndex = 0;
                endIndex = BattleRoleController.MAX_ROLE_COUNT / 2;
            }

            for (int i = startIndex; i < endIndex; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null && !roleData.hasNoHp && roleData.Pai == pai)
                {
                    num++;
                }
            }
            return num;
        }




        /// <summary>
        /// Counts living roles with the given Pai across every slot.
        /// </summary>
        public static int GetAllMistMemberCount(int pai)
        {
            int num = 0;

            for (int i = 0; i < BattleRoleController.MAX_ROLE_COUNT; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null && !roleData.hasNoHp && roleData.Pai == pai)
                {
                    num++;
                }
            }
            return num;
        }


        /// <summary>
        /// Slots 0–2 and 6–8 return true; everything else returns false, including negative or
        /// out-of-range slots.
        /// </summary>
        public static bool IsFront(int source)
        {
            if ((source >= 0 && source <= 2) || (source >= 6 && source <= 8))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Slots 3–5 and 9–11 return true, so IsFront and IsBehind are never both true, and both
        /// are false outside 0–11.
        /// </summary>
        public static bool IsBehind(int source)
        {
            if ((source >= 3 && source <= 5) || (source >= 9 && source <= 11))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Computes √((hp + defence × DWA_ai_ce_def) × attack × DWA_ai_ce_atk) / fighting_capacity,
        /// truncates it to an int and returns it widened to double. Example: hp 1000, defence 100,
        /// defence weight 2, attack 200, attack weight 1 and fighting_capacity 2 give √(1200 × 200)
        /// ≈ 489.9, then 244.9, returned as 244.
        /// </summary>
        public static double GetMonsterFightPower(double attack, double defence, double hp)
        {
            float w_attack = StaticData.GetData<DwaBasicObj>(1).DWA_ai_ce_atk;
            float w_defence = StaticData.GetData<DwaBasicObj>(1).DWA_ai_ce_def;
            float w_hp = StaticData.GetData<CommonObj>(1).fighting_capacity;

            return (int)(System.Math.Sqrt((hp + defence * w_defence) * attack * w_attack) / w_hp);
        }

        /// <summary>
        /// Uses the configured attack, defence and hp of the monster row with that id, not any
        /// in-battle value.
        /// </summary>
        public static double GetMonsterFightPower(int monsterId)
        {
            MonsterObj monsterObj = StaticData.GetData<MonsterObj>(monsterId);
            return GetMonsterFightPower(monsterObj.GetConfigAttribute(AttributeType.attack),
                                        monsterObj.GetConfigAttribute(AttributeType.defence),
                                        monsterObj.GetConfigAttribute(AttributeType.hp));
        }

        /// <summary>
        /// Same pipeline as FilterEnemyList, but built from the …Target helpers, which keep empty
        /// or dead slots, and with no shuffle. With is_target_random set, the whole filtered list
        /// is returned uncut; otherwise it is cut to Target_num.
        /// </summary>
        public static List<int> FilterTargetList(int source, SkillData skillData, int selectTargetSource)
        {
            List<int> result = new List<int>();
            if (skillData.Target_type == 3)
            {
                result.Add(source);
            }
            else if (skillData.Target_type == 4)
            {
            }
            else
            {
                FilterCommonTarget(source, selectTargetSource, skillData.Target_type, skillData.Target_area, result, true);
                result = FilterSexTarget(result, skillData.skillObj.target_sex);
                result = FilterCareerTarget(result, skillData.skillObj.target_career);
                result = FilterPaiTarget(result, skillData.skillObj.target_pai);
                FilterAttributeTarget(result, skillData.skillObj.target_attribute, skillData.skillObj.attribute_type);
                if (!skillData.skillObj.is_target_random)
                {
                    result = FilterNum(result, skillData.Target_num);
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike FilterSex, slots with no role data or with hasNoHp pass through, so only living
        /// roles of another sex are removed.
        /// </summary>
        private static List<int> FilterSexTarget(List<int> targetSourceList, int targetSex)
        {
            List<int> result;
            if (targetSex == 0)
            {
                result = targetSourceList;
            }
            else
            {
                result = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
                    // Null or dead slots kept here reach FilterAttributeTarget, which places them
                    // after the living ones.
                    if (roleData == null || roleData.hasNoHp || roleData.Sex == targetSex)
                    {
                        result.Add(source);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same rule as FilterSexTarget, matching Career.
        /// </summary>
        private static List<int> FilterCareerTarget(List<int> targetSourceList, int targetCareer)
        {
            List<int> result;
            if (targetCareer == 0)
            {
                result = targetSourceList;
            }
            else
            {
                result = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (roleData == null || roleData.hasNoHp || roleData.Career == targetCareer)
                    {
                        result.Add(source);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same rule as FilterSexTarget, matching Pai.
        /// </summary>
        private static List<int> FilterPaiTarget(List<int> targetSourceList, int targetPai)
        {
            List<int> result;
            if (targetPai == 0)
            {
                result = targetSourceList;
            }
            else
            {
                result = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (roleData == null || roleData.hasNoHp || roleData.Pai == targetPai)
                    {
                        result.Add(source);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same sort keys as FilterAttribute, but in both directions any slot with no role data or
        /// hasNoHp is ordered after living ones before any value is read, so the value lookups
        /// below never touch such slots.
        /// </summary>
        private static void FilterAttributeTarget(List<int> targetSourceList, int targetAttribute, int attributeCompareType)
        {
            if (targetAttribute == 0)
            {
                return;
            }

            if (attributeCompareType == 1)
            {
                targetSourceList.Sort(delegate (int sourceA, int sourceB)
                {
                    BaseRoleData roleDataA = BattleRoleDataManager.Instance.getRoleData(sourceA);
                    BaseRoleData roleDataB = BattleRoleDataManager.Instance.getRoleData(sourceB);

                    if (roleDataA == null || roleDataA.hasNoHp)
                    {
                        return 1;
                    }
                    else if (roleDataB == null || roleDataB.hasNoHp)
                    {
                        return -1;
                    }

                    double sortValueA = 0;
                    double sortValueB = 0;
                    if (targetAttribute == 100)
                    {
                        sortValueA = roleDataA.CurrentHp / roleDataA.getTotalHp();
                        sortValueB = roleDataB.CurrentHp / roleDataB.getTotalHp();
                    }
                    else if (targetAttribute == 3)
                    {
                        sortValueA = roleDataA.CurrentHp;
                        sortValueB = roleDataB.CurrentHp;
                    }
                    else
                    {
                        sortValueA = roleDataA.GetDynamicAttribute((AttributeType)targetAttribute);
                        sortValueB = roleDataB.GetDynamicAttribute((AttributeType)targetAttribute);
                    }

                    // Living slots then come highest value first.
                    if (sortValueA > sortValueB)
                    {
                        return -1;
                    }
                    else if (sortValueA < sortValueB)
                    {
                        return 1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
            else if (attributeCompareType == 2)
            {
                targetSourceList.Sort(delegate (int sourceA, int sourceB)
                {
                    BaseRoleData roleDataA = BattleRoleDataManager.Instance.getRoleData(sourceA);
                    BaseRoleData roleDataB = BattleRoleDataManager.Instance.getRoleData(sourceB);

                    if (roleDataA == null || roleDataA.hasNoHp)
                    {
                        return 1;
                    }
                    else if (roleDataB == null || roleDataB.hasNoHp)
                    {
                        return -1;
                    }

                    double sortValueA = 0;
                    double sortValueB = 0;
                    if (targetAttribute == 100)
                    {
                        sortValueA = roleDataA.CurrentHp / roleDataA.getTotalHp();
                        sortValueB = roleDataB.CurrentHp / roleDataB.getTotalHp();
                    }
                    else if (targetAttribute == 3)
                    {
                        sortValueA = roleDataA.CurrentHp;
                        sortValueB = roleDataB.CurrentHp;
                    }
                    else
                    {
                        sortValueA = roleDataA.GetDynamicAttribute((AttributeType)targetAttribute);
                        sortValueB = roleDataB.GetDynamicAttribute((AttributeType)targetAttribute);
                    }

                    // Living slots then come lowest value first.
                    if (sortValueA > sortValueB)
                    {
                        return 1;
                    }
                    else if (sortValueA < sortValueB)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                });
            }
        }


        /// <summary>
        /// Uses the same side and geometry tables as FilterCommonSource, but adds slots whether or
        /// not a role is there or alive. Liveness only decides the row fallback in areas 2 and 6,
        /// so the result lists positions and later filters keep the empty ones.
        /// </summary>
        public static void FilterCommonTarget(int source, int targetSource, int target_type, int target_area, List<int> heroSourceList, bool needAutoFrontAndBehind)
        {
            List<int> frontRowEnemySixGrid;
            List<int> backRowEnemySixGrid;
            List<int> twoColumn;
            List<int> threeColumn;
            List<int> frontRow;
            List<int> fourColumnLeft;
            List<int> twoColumnLeft;

            // Same side choice as FilterCommonSource: own half for target_type 2, other half for
            // 1, and slots 6–11 for any other type.
            if ((target_type == 2 && source < 6) ||
                (target_type == 1 && source >= 6))
            {
                frontRowEnemySixGrid = new List<int> {3, 4, 5};
                backRowEnemySixGrid = new List<int> {0, 1, 2};
                twoColumn = new List<int> {0, 1, 2, 3, 4, 5};
            }
            else
            {
                frontRowEnemySixGrid = new List<int> {9, 10, 11};
                backRowEnemySixGrid = new List<int> {6, 7, 8};
                twoColumn = new List<int> {6, 7, 8, 9, 10, 11};
            }

            // 缓存一侧的敌人
            if (target_type == 2)
            {
                if (source == 0 || source == 3)
                {
                    threeColumn = new List<int> {0, 3};
                }
                else if (source == 1 || source == 4)
                {
                    threeColumn = new List<int> {1, 4};
                }
                else if (source == 2 || source == 5)
                {
                    threeColumn = new List<int> {2, 5};
                }
                else if (source == 6 || source == 9)
                {
                    threeColumn = new List<int> {6, 9};
                }
                else if (source == 7 || source == 10)
                {
                    threeColumn = new List<int> {7, 10};
                }
                else
                {
                    threeColumn = new List<int> {8, 11};
                }

                if (source == 0 || source == 1 || source == 2)
                {
                    frontRow = new List<int> {0, 1, 2};
                }
                else if (source == 3 || source == 4 || source == 5)
                {
                    frontRow = new List<int> {3, 4, 5};
                }
                else if (source == 6 || source == 7 || source == 8)
                {
                    frontRow = new List<int> {6, 7, 8};
                }
                else
                {
                    frontRow = new List<int> {9, 10, 11};
                }

                if (source == 0)
                {
                    fourColumnLeft = new List<int> {0, 1, 2, 3};
                    twoColumnLeft = new List<int> {0, 1, 3};
                }
                else if (source == 1)
                {
                    fourColumnLeft = new List<int> {1, 0, 2, 4};
                    twoColumnLeft = new List<int> {1, 0, 2, 4};
                }
                else if (source == 2)
                {
                    fourColumnLeft = new List<int> {2, 1, 0, 5};
                    twoColumnLeft = new List<int> {2, 1, 5};
                }
                else if (source == 3)
                {
                    fourColumnLeft = new List<int> {3, 0, 4, 5};
                    twoColumnLeft = new List<int> {3, 0, 4};
                }
                else if (source == 4)
                {
                    fourColumnLeft = new List<int> {4, 3, 1, 5};
                    twoColumnLeft = new List<int> {4, 3, 1, 5};
                }
                else if (source == 5)
                {
                    fourColumnLeft = new List<int> {5, 3, 4, 2};
                    twoColumnLeft = new List<int> {5, 4, 2};
                }
                else if (source == 6)
                {
                    fourColumnLeft = new List<int> {6, 7, 8, 9};
                    twoColumnLeft = new List<int> {6, 7, 9};
                }
                else if (source == 7)
                {
                    fourColumnLeft = new List<int> {7, 6, 8, 10};
                    twoColumnLeft = new List<int> {7, 6, 8, 10};
                }
                else if (source == 8)
                {
                    fourColumnLeft = new List<int> {8, 7, 6, 11};
                    twoColumnLeft = new List<int> {8, 7, 11};
                }
                else if (source == 9)
                {
                    fourColumnLeft = new List<int> {9, 6, 10, 11};
                    twoColumnLeft = new List<int> {9, 6, 10};
                }
                else if (source == 10)
                {
                    fourColumnLeft = new List<int> {10, 9, 7, 11};
                    twoColumnLeft = new List<int> {10, 9, 7, 11};
                }
                else
                {
                    fourColumnLeft = new List<int> {11, 9, 10, 8};
                    twoColumnLeft = new List<int> {11, 10, 8};
                }
            }
            else
            {
                if (targetSource == 0 || targetSource == 3)
                {
                    threeColumn = new List<int> {0, 3};
                }
                else if (targetSource == 1 || targetSource == 4)
                {
                    threeColumn = new List<int> {1, 4};
                }
                else if (targetSource == 2 || targetSource == 5)
                {
                    threeColumn = new List<int> {2, 5};
                }
                else if (targetSource == 6 || targetSource == 9)
                {
                    threeColumn = new List<int> {6, 9};
                }
                else if (targetSource == 7 || targetSource == 10)
                {
                    threeColumn = new List<int> {7, 10};
                }
                else
                {
                    threeColumn = new List<int> {8, 11};
                }

                if (targetSource == 0 || targetSource == 1 || targetSource == 2)
                {
                    frontRow = new List<int> {0, 1, 2};
                }
                else if (targetSource == 3 || targetSource == 4 || targetSource == 5)
                {
                    frontRow = new List<int> {3, 4, 5};
                }
                else if (targetSource == 6 || targetSource == 7 || targetSource == 8)
                {
                    frontRow = new List<int> {6, 7, 8};
                }
                else
                {
                    frontRow = new List<int> {9, 10, 11};
                }

                if (targetSource == 0)
                {
                    fourColumnLeft = new List<int> {0, 1, 2, 3};
                    twoColumnLeft = new List<int> {0, 1, 3};
                }
                else if (targetSource == 1)
                {
                    fourColumnLeft = new List<int> {1, 0, 2, 4};
                    twoColumnLeft = new List<int> {1, 0, 2, 4};
                }
                else if (targetSource == 2)
                {
                    fourColumnLeft = new List<int> {2, 1, 0, 5};
                    twoColumnLeft = new List<int> {2, 1, 5};
                }
                else if (targetSource == 3)
                {
                    fourColumnLeft = new List<int> {3, 0, 4, 5};
                    twoColumnLeft = new List<int> {3, 0, 4};
                }
                else if (targetSource == 4)
                {
                    fourColumnLeft = new List<int> {4, 3, 1, 5};
                    twoColumnLeft = new List<int> {4, 3, 1, 5};
                }
                else if (targetSource == 5)
                {
                    fourColumnLeft = new List<int> {5, 3, 4, 2};
                    twoColumnLeft = new List<int> {5, 4, 2};
                }
                else if (targetSource == 6)
                {
                    fourColumnLeft = new List<int> {6, 7, 8, 9};
                    twoColumnLeft = new List<int> {6, 7, 9};
                }
                else if (targetSource == 7)
                {
                    fourColumnLeft = new List<int> {7, 6, 8, 10};
                    twoColumnLeft = new List<int> {7, 6, 8, 10};
                }
                else if (targetSource == 8)
                {
                    fourColumnLeft = new List<int> {8, 7, 6, 11};
                    twoColumnLeft = new List<int> {8, 7, 11};
                }
                else if (targetSource == 9)
                {
                    fourColumnLeft = new List<int> {9, 6, 10, 11};
                    twoColumnLeft = new List<int> {9, 6, 10};
                }
                else if (targetSource == 10)
                {
                    fourColumnLeft = new List<int> {10, 9, 7, 11};
                    twoColumnLeft = new List<int> {10, 9, 7, 11};
                }
                else
                {
                    fourColumnLeft = new List<int> {11, 9, 10, 8};
                    twoColumnLeft = new List<int> {11, 10, 8};
                }
            }

            // Area 1 adds one slot unchecked, as in FilterCommonSource.
            if (target_area == 1)
            {
                if (target_type == 2)
                {
                    heroSourceList.Add(source);
                }
                else
                {
                    heroSourceList.Add(targetSource);
                }
            }
            else if (target_area == 2)
            {
                // needAdd stays true only if no front-row slot is alive; all three slots are added
                // either way.
                bool needAdd = true;
                foreach (int td in frontRowEnemySixGrid)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(td);
                    // Used only to decide the fallback; the slot is added on the next line whether
                    // alive or not.
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        needAdd = false;
                    }

                    heroSourceList.Add(td);
                }

                // When the fallback triggers, Clear drops the whole heroSourceList, including
                // anything the caller put there before, and only the three other-row slots remain.
                // Example: front slots 9–11 all dead gives {6, 7, 8}.
                if (needAutoFrontAndBehind)
                {
                    if (needAdd)
                    {
                        heroSourceList.Clear();
                        foreach (int td in backRowEnemySixGrid)
                        {

                            heroSourceList.Add(td);
                        }
                    }
                }
            }
            else if (target_area == 3)
            {
                // Areas 3, 4, 5, 7 and 8 add their table slots exactly as listed, with no role
                // check.
                for (int i = 0; i < threeColumn.Count; i++)
                {
                    heroSourceList.Add(threeColumn[i]);
                }
            }
            else if (target_area == 4)
            {
                for (int i = 0; i < twoColumn.Count; i++)
                {
                    heroSourceList.Add(twoColumn[i]);
                }
            }
            else if (target_area == 5)
            {
                for (int i = 0; i < fourColumnLeft.Count; i++)
                {

                    heroSourceList.Add(fourColumnLeft[i]);
                }
            }
            else if (target_area == 6)
            {
                // Area 6 mirrors area 2 with the rows swapped: the back row is added first, and
                // the front row replaces it if no back-row slot is alive.
                bool needAdd = true;
                foreach (int td in backRowEnemySixGrid)
                {
                    BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(td);
                    if (roleData != null && !roleData.hasNoHp)
                    {
                        needAdd = false;
                    }

                    heroSourceList.Add(td);
                }

                if (needAutoFrontAndBehind)
                {
                    if (needAdd)
                    {
                        heroSourceList.Clear();
                        foreach (int td in frontRowEnemySixGrid)
                        {

                            heroSourceList.Add(td);
                        }
                    }
                }
            }
            else if (target_area == 7)
            {
                for (int i = 0; i < frontRow.Count; i++)
                {
                    heroSourceList.Add(frontRow[i]);
                }
            }
            else if (target_area == 8)
            {
                for (int i = 0; i < twoColumnLeft.Count; i++)
                {
                    heroSourceList.Add(twoColumnLeft[i]);
                }
            }
        }

        /// <summary>
        /// True when both slots are below MAX_ROLE_COUNT / 2 or both are at or above it. Example:
        /// with a half of 6, slots 2 and 5 are on the same side, while 5 and 6 are not.
        /// </summary>
        public static bool IsSameSide(int sourceOne, int sourceTwo)
        {
            if (sourceOne < BattleRoleController.MAX_ROLE_COUNT / 2)
            {
                if (sourceTwo < BattleRoleController.MAX_ROLE_COUNT / 2)
                {
                    return true;
                }
            }
            else
            {
                if (sourceTwo >= BattleRoleController.MAX_ROLE_COUNT / 2)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
