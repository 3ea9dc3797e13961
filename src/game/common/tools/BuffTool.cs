/*
 * Battle buff rules. The class rolls whether a buff triggers and whether it keeps going, and picks
 * the roles a buff lands on. It also converts damage into healing and builds buff descriptions.
 * Target selection turns a buff's target settings into role slot numbers, narrows them with the
 * Filter* helpers in a fixed order (sex, career, pai, hero id, then attribute sort, optional
 * shuffle, count cap), and looks each slot up in BattleRoleDataManager. Chance rolls use
 * UnityEngine.Random, so results differ between runs.
 */
using System;
using System.Collections.Generic;

namespace game.common.tools
{
    using AssemblyCSharp;
    using game.data;
    using game.modules.battle;
    using UnityEngine;

    /// <summary>
    /// Buff工具
    /// </summary>
	public class BuffTool
    {
		public BuffTool()
		{
		}

        /// <summary>
        /// buff触发概率
        /// </summary>
        /// <param name="buffData"> buff数据</param>
        /// <param name="buffLevel">buff等级</param>
        /// <param name="sourceHeroData">释放者</param>
        /// <param name="targetHeroData">目标</param>
		public static bool BuffWork(BuffData buffData, int buffLevel, BaseRoleData sourceHeroData, BaseRoleData targetHeroData)
		{
            // A failed condition rejects the buff before any random roll is made.
            if (!AssemblyCSharp.CommonTool.ConditionSuccess(buffData.buffObj.condition_id, sourceHeroData, targetHeroData))
            {
                return false;
            }
            else
            {
                double ret;
                if (buffData.buffObj.is_control)
                {
                    double f1 = sourceHeroData.GetDynamicAttribute(AttributeType.control_rate);
                    double f2 = targetHeroData.GetDynamicAttribute(AttributeType.out_of_control);
                    // For example, Effect_rate 50, control_rate 20 and out_of_control 10 give 50 ×
                    // (1 + 0.2 − 0.1) = 55, a 55% chance.
                    ret = buffData.Effect_rate * (1 + f1 / 100 - f2 / 100);
                }
                else
                {
                    ret = buffData.Effect_rate;
                }
                // Random.value lies in [0, 1], so r lies in [0, 100]. A rate of 100 or more always
                // passes, and a rate of 0 or less passes only on an exact 0 roll.
                float r = UnityEngine.Random.value * 100;
                return r <= ret;
            }
		}

        /// <summary>
        /// buff影响回合数
        /// </summary>
        /// <param name="buffData"> buff数据</param>
		public static bool BuffContinue(BuffData buffData)
		{
            // For example, Continue_rate 30, k 5, level 2 and b 10 give 30 + 10 + 10 = 50, a 50%
            // chance per check.
            int ret = buffData.Continue_rate + buffData.buffObj.continue_rate_k * buffData.level + buffData.buffObj.continue_rate_b;
            float r = UnityEngine.Random.value * 100;
            return r <= ret;
		}

        /// <summary>
        /// 过滤符合条件的buff
        /// </summary>
        /// <param name="heroData">释放者</param>
        /// <param name="selectTargetSource">技能选择的目标</param>
        public static List<BaseRoleData> FilterBuffTargetList(BaseRoleData heroData, BuffData buffData, int selectTargetSource)
        {
            List<int> ret = new List<int>();
            // Target types 3 and 4 skip every filter, the shuffle and the count cap.
            if (buffData.Target_type == 3)
            {//自己
                ret.Add(heroData.source);
            }
            else if (buffData.Target_type == 4)
            {//全体
                // "All" here means all 12 slot numbers, 0 through 11, whatever the slots hold.
                for (int i = 0; i < 12; i++)
                {
                    ret.Add(i);
                }
            }
            else
            {
                // FilterCommonSource fills ret with candidate slots, using the caster's slot, the
                // skill's chosen target, and the buff's target type and area.
                BattleTool.FilterCommonSource(heroData.source, selectTargetSource, buffData.Target_type, buffData.Target_area, ret, false);

                if (buffData.buffObj.buff_subType == 24)
                {
                    List<int> tempNewList = new List<int>();
                    for (int i = 0; i < ret.Count; i++)
                    {
                        BaseRoleData baseRoleData = BattleRoleDataManager.Instance.getRoleData(ret[i]);
                        if (baseRoleData.HasControlBuff)
                        {
                            // Roles with a control buff are moved to the front of the list, so the
                            // count cap picks them first. Because each is inserted at index 0,
                            // their order among themselves is reversed. Roles without one keep
                            // their order behind them.
                            tempNewList.Insert(0, ret[i]);
                        }
                        else
                        {
                            tempNewList.Insert(tempNewList.Count, ret[i]);
                        }
                    }
                    ret = tempNewList;
                    tempNewList = null;
                }

                //条件过滤
                ret = FilterSex(ret, buffData.buffObj.target_sex);
                ret = FilterCareer(ret, buffData.buffObj.target_career);
                ret = FilterPai(ret, buffData.buffObj.target_pai);
                ret = FilterHeroId(ret, buffData.buffObj.target_hero_list);
                // This sorts ret in place and returns nothing, which is why its result is not
                // assigned.
                FilterAttribute(ret, buffData.buffObj.target_attribute, buffData.buffObj.attribute_type);

                //随机排序
                if (buffData.buffObj.is_target_random)
                {
                    //洗牌算法
                    for (int i = 0; i < ret.Count; i++)
                    {
                        // A Fisher–Yates shuffle: Range(i, Count) picks from i up to Count − 1.
                        // Because it runs after the attribute sort, a random buff discards that
                        // ordering.
                        int rand = UnityEngine.Random.Range(i, ret.Count);
                        int temp = ret[i];
                        ret[i] = ret[rand];
                        ret[rand] = temp;
                    }
                }

                // Keeps only the first Target_num slots, so the earlier ordering decides which
                // roles are chosen.
                ret = FilterNum(ret, buffData.Target_num);
            }

            List<BaseRoleData> retData = new List<BaseRoleData>();
            foreach(int nextSource in ret)
            {
                retData.Add(BattleRoleDataManager.Instance.getRoleData(nextSource));
            }
            return retData;
        }

        public static List<int> FilterSex(List<int> targetSourceList,int targetSex)
        {
            List<int> ret = null;
            // A filter value of 0 means no filter, and the same list instance is returned rather
            // than a copy. The other value filters follow the same rule.
            if (targetSex == 0) ret = targetSourceList;
            else
            {
                ret = new List<int>();
                foreach(int source in targetSourceList)
                {
                    BaseRoleData heroData = BattleRoleDataManager.Instance.getRoleData(source);
                    if(heroData.Sex == targetSex)
                    {
                        ret.Add(source);
                    }
                }
            }
            return ret;
        }

        public static List<int> FilterCareer(List<int> targetSourceList, int targetCareer)
        {
            List<int> ret = null;
            if (targetCareer == 0) ret = targetSourceList;
            else
            {
                ret = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData heroData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (heroData.Career == targetCareer)
                    {
                        ret.Add(source);
                    }
                }
            }
            return ret;
        }

        public static List<int> FilterPai(List<int> targetSourceList, int targetPai)
        {
            List<int> ret = null;
            if (targetPai == 0) ret = targetSourceList;
            else
            {
                ret = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData heroData = BattleRoleDataManager.Instance.getRoleData(source);
                    if (heroData.Pai == targetPai)
                    {
                        ret.Add(source);
                    }
                }
            }
            return ret;
        }

        public static List<int> FilterHeroId(List<int> targetSourceList, int[] targetHeroList)
        {
            List<int> ret = null;
            // An empty id list means no filter. Otherwise a role is kept if its ID matches any
            // entry, and the break stops duplicate ids from adding it twice.
            if (targetHeroList.Length == 0) ret = targetSourceList;
            else
            {
                ret = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData heroData = BattleRoleDataManager.Instance.getRoleData(source);
                    for (int i = 0; i < targetHeroList.Length; i++)
                    {
                        if(heroData.ID == targetHeroList[i])
                        {
                            ret.Add(source);
                            break;
                        }
                    }

                }
            }
            return ret;
        }

        public static List<int> FilterQuality(List<int> targetSourceList, int aptitude, int compareDir)
        {
            List<int> ret = null;
            if (aptitude == 0)
                ret = targetSourceList;
            else {
                ret = new List<int>();
                foreach (int source in targetSourceList)
                {
                    BaseRoleData heroData = BattleRoleDataManager.Instance.getRoleData(source);
                    // compareDir 0 keeps roles below the aptitude, and 1 keeps those at or above
                    // it. Any other direction yields an empty list.
                    if(compareDir == 0 && heroData.Aptitude < aptitude)
                    {
                        ret.Add(source);
                    }else if(compareDir == 1 && heroData.Aptitude >= aptitude)
                    {
                        ret.Add(source);
                    }
                }
            }
            return ret;
        }

        public static void FilterAttribute(List<int> targetSourceList, int targetAttribute, int attributeCompareType)
        {
            // An attribute of 0, or a compare type other than 1 or 2, leaves the list untouched.
            if (targetAttribute == 0) return;
            if (attributeCompareType == 1)//大到小
            {
                targetSourceList.Sort((int sourceA, int sourceB) =>
                {
                    BaseRoleData heroDatA = BattleRoleDataManager.Instance.getRoleData(sourceA);
                    BaseRoleData heroDatB = BattleRoleDataManager.Instance.getRoleData(sourceB);
                    double attributeA;
                    double attributeB;
                    // Attribute 100 sorts by current HP as a share of total HP, and 3 sorts by
                    // current HP. Any other number is read as an AttributeType.
                    if (targetAttribute == 100)
                    {
                        //生命比例
                        attributeA = heroDatA.CurrentHp / heroDatA.getTotalHp();
                        attributeB = heroDatB.CurrentHp / heroDatB.getTotalHp();
                    }
                    else if (targetAttribute == 3)
                    {
                        attributeA = heroDatA.CurrentHp;
                        attributeB = heroDatB.CurrentHp;
                    }
                    else
                    {
                        attributeA = heroDatA.GetDynamicAttribute((AttributeType)targetAttribute);
                        attributeB = heroDatB.GetDynamicAttribute((AttributeType)targetAttribute);
                    }
                    // Returning −1 when A is larger puts larger values first. List.Sort is not
                    // stable, so roles with equal values may end up in any order.
                    if (attributeA > attributeB)
                    {
                        return -1;
                    }
                    else if (attributeA < attributeB)
                    {
                        return 1;
                    }
                    return 0;
                });
            }
            else if (attributeCompareType == 2)//小到大
            {
                targetSourceList.Sort((int sourceA, int sourceB) =>
                {
                    BaseRoleData heroDatA = BattleRoleDataManager.Instance.getRoleData(sourceA);
                    BaseRoleData heroDatB = BattleRoleDataManager.Instance.getRoleData(sourceB);
                    double attributeA;
                    double attributeB;
                    if (targetAttribute == 100)
                    {
                        //生命比例
                        attributeA = heroDatA.CurrentHp / heroDatA.getTotalHp();
                        attributeB = heroDatB.CurrentHp / heroDatB.getTotalHp();
                    }
                    else if (targetAttribute == 3)
                    {
                        attributeA = heroDatA.CurrentHp;
                        attributeB = heroDatB.CurrentHp;
                    }
                    else
                    {
                        attributeA = heroDatA.GetDynamicAttribute((AttributeType)targetAttribute);
                        attributeB = heroDatB.GetDynamicAttribute((AttributeType)targetAttribute);
                    }
                    // This is the mirror of the comparer above, so smaller values come first.
                    if (attributeA > attributeB)
                    {
                        return 1;
                    }
                    else if (attributeA < attributeB)
                    {
                        return -1;
                    }
                    return 0;
                });
            }
        }

        /// <summary>
        /// 阵型筛选
        /// </summary>
        public static List<int> FilterFormation(List<int> targetSourceList,int target_formation)
        {
            List<int> ret = new List<int>();
            foreach(int source in targetSourceList)
            {
                BaseRoleData heroData = BattleRoleDataManager.Instance.getRoleData(source);

                // Formation 2 keeps only roles behind, and 6 keeps only roles in front. Any other
                // value keeps every role, although the result is still a new list.
                switch (target_formation)
                {
                  
                    case 2:
                    case 6:
                        if (target_formation == 2 && heroData.isBehind() || target_formation == 6 && heroData.isFront())
                        {
                            ret.Add(source);
                        }
                        break;
                    default:
                        ret.Add(source);
                        break;
                }
            }
            return ret;
        }

        public static List<int> FilterNum(List<int> targetSourceList, int num)
        {
            List<int> ret = new List<int>();
            for(int i = 0; i < targetSourceList.Count; i++)
            {
                // A count of 0 or less gives an empty list, and a count above the list size copies
                // every entry.
                if (i < num)
                {
                    ret.Add(targetSourceList[i]);
                }
            }
            return ret;
        }

        public static void damageToHp(BuffData buffData,BaseRoleData targetHeroData,int damage)
        {
            // For example, damage 1000, param[0] 30 and target_num 2 give ceil(1000 × 30 / 100 /
            // 2) = 150 HP. The heal is split evenly over the buff's target count and rounded up.
            int addHp = (int)Math.Ceiling(damage*buffData.param[0] / 100.0 / buffData.buffObj.target_num);
            targetHeroData.changeHp(addHp, DamageType.Normal);
            BattleRole target = BattleManager.Instance.battleRoleController.GetRoleByIndex(targetHeroData.source);
            // The heal amount is shown as a number over the target role's battle object.
            BattleDamageNumNewTool.Instance.GetDamageNum(targetHeroData.source, addHp.ToString(), 1, 0, target.gameObject, false);
        }


        /// <summary>
        /// 获取buff描述
        /// </summary>
        public static string GetBuffDesc(int buffId)
        {
            // Descriptions are always built from the level-1 values of the buff.
            BuffData buffData = new BuffData(buffId, 1);
            if (buffData.buffObj.desc_is_special)
            {
                // Special descriptions use their own text key with a "_1" suffix and skip every
                // placeholder substitution.
                return TextCsv.Load("buff_desc_" + buffData.buffObj.ID + "_" + 1);
            }
            else
            {
                string desc = TextCsv.Load("buff_desc_" + buffData.buffObj.ID);
                // Each number is passed through GetPointOneNum and made positive, so negative
                // values read as magnitudes in the text.
                desc = desc.Replace("{attack_value}", Math.Abs(MathTool.GetPointOneNum(buffData.attack_value)).ToString());
                // A param placeholder is replaced only when that parameter exists; otherwise the
                // placeholder text stays in the description.
                if (buffData.param.Length > 0) desc = desc.Replace("{param0}", Math.Abs(MathTool.GetPointOneNum(buffData.param[0])).ToString());
                if (buffData.param.Length > 1) desc = desc.Replace("{param1}", Math.Abs(MathTool.GetPointOneNum(buffData.param[1])).ToString());
                if (buffData.param.Length > 2) desc = desc.Replace("{param2}", Math.Abs(MathTool.GetPointOneNum(buffData.param[2])).ToString());
                desc = desc.Replace("{effect_rate}", buffData.Effect_rate.ToString());
                desc = desc.Replace("{continue_rate}", buffData.Continue_rate.ToString());
                return desc;
            }

        }
    }
}
