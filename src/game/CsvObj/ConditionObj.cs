/*
 * Evaluates data-driven battle conditions between a source role and a target role.
 * ConditionObj_c.Init loads a condition's ID, numeric type, a display string and a list of string
 * parameters from a binary stream. ConditionSuccess branches on type, parses only the parameters
 * that branch needs with int.Parse, and checks attributes, HP, status, board slots, team makeup or
 * skill history. The team-makeup branches share MainGeneCount, which tallies main gene types into
 * four counters. Any type without a branch, and several exits inside branches, end in false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using game;
using game.common.tools;
using game.common;
using game.data;
using game.modules.battle;
using AssemblyCSharp;
namespace game.CsvObj
{
	public class ConditionObj : CsvBase
    {
        /// <summary>
        /// Selects which branch of ConditionSuccess runs; values 1 to 7, 9 and 10 have branches,
        /// and any other value makes the method return false.
        /// </summary>
        public Int32 type;
        public string mylook;
        /// <summary>
        /// Positional arguments for the chosen type, kept as text and parsed on every evaluation;
        /// too few entries throw IndexOutOfRangeException and non-numeric text throws
        /// FormatException from int.Parse.
        /// </summary>
        public string[] param;
        public ConditionObj()
        {
        }

        public override void Build()
        {
        }

        /// <summary>
        /// Which role is read depends on the type: types 1, 5 and 10 look only at the target, types
        /// 3, 6, 7 and 9 only at the source, and types 2 and 4 may read both.
        /// </summary>
        public Boolean ConditionSuccess(BaseRoleData sourceHeroData, BaseRoleData targetHeroData)
        {
            // Type 1 filters the target by sex, career, pai and position, where 0 in any of them
            // means no restriction; e.g. params 0,2,0,6 pass a career-2 target of any sex and pai
            // only if BattleTool.IsFront accepts its slot.
            if (type == 1)
            {
                int sex = int.Parse(param[0]);
                int Career = int.Parse(param[1]);
                int pai = int.Parse(param[2]);
                int position = int.Parse(param[3]);
                if (sex == 0 || sex == targetHeroData.Sex)
                {
                    if (Career == 0 || Career == targetHeroData.Career)
                    {
                        if (pai == 0 || pai == targetHeroData.Pai)
                        {
                            // Position 6 requires a front slot and 2 a back slot; any other
                            // nonzero position never matches, so the method returns false.
                            if (position == 0 || (position == 6 && BattleTool.IsFront(targetHeroData.source)) || (position == 2 && BattleTool.IsBehind(targetHeroData.source)))
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }

            else if (type == 2)
            {
                // Type 2 compares one value of the target with the same value of the source:
                // isBelow 0 means the target is strictly lower, anything else means equal or
                // higher.
                int isBelow = int.Parse(param[0]);
                int proType = int.Parse(param[1]);
                double targetPValue;
                double sourcePValue;
                // Property type 3 is read as current HP rather than through GetDynamicAttribute;
                // every other number is cast straight to AttributeType.
                if (proType == 3)
                {
                    targetPValue = targetHeroData.CurrentHp;
                    sourcePValue = sourceHeroData.CurrentHp;
                }
                else
                {
                    targetPValue = targetHeroData.GetDynamicAttribute((AttributeType)proType);
                    sourcePValue = sourceHeroData.GetDynamicAttribute((AttributeType)proType);
                }

                if (isBelow == 0)
                {
                    return targetPValue < sourcePValue;
                }
                else
                {
                    return targetPValue >= sourcePValue;
                }
            }
            #region 战阵
            else if (type == 3)
            {
                int camp = int.Parse(param[0]);
                int areaType = int.Parse(param[1]);
                int isFewerThan = int.Parse(param[2]);
                int num = int.Parse(param[3]);
                int sex = int.Parse(param[4]);
                int career = int.Parse(param[5]);
                int pai = int.Parse(param[6]);
                int quailty = int.Parse(param[7]);

                // Type 3 starts from the slots BattleTool selects for the source's slot, camp and
                // area type, then narrows them by career, sex, pai and quality before counting.
                List<int> temp = BattleTool.FilterSourceListByArea(sourceHeroData.source, 999, camp, areaType);

                temp = BuffTool.FilterCareer(temp, career);
                temp = BuffTool.FilterSex(temp, sex);
                temp = BuffTool.FilterPai(temp, pai);
                temp = BuffTool.FilterQuality(temp, quailty, 1);

                // Both comparisons include num itself: with num 2, a count of 2 passes isFewerThan
                // 0 (at most) and isFewerThan 1 (at least).
                if (isFewerThan == 0)
                {
                    return temp.Count <= num;
                }
                else
                {
                    return temp.Count >= num;
                }
            }
            #endregion
            else if (type == 4)
            {
                // Type 4 tests one role's current HP against a threshold; self 0 picks the source,
                // any other value the target.
                int self = int.Parse(param[0]);
                int proType = int.Parse(param[1]);
                int isLess = int.Parse(param[2]);
                int pro = int.Parse(param[3]);
                int value = int.Parse(param[4]);
                // Only property type 3 is handled here; any other value is logged, the branch ends
                // and the method returns false at the bottom.
                if (proType != 3)
                {
                    SuperDebug.Log("error+conditionObj");
                }
                else
                {
                    BaseRoleData target;
                    if (self == 0)
                    {
                        target = sourceHeroData;
                    }
                    else
                    {
                        target = targetHeroData;
                    }
                    double CurVlalue = 0;
                    // A nonzero pro makes the threshold a percentage of total HP, e.g. total 2000
                    // and pro 30 give 600; pro 0 uses the absolute value instead.
                    if (pro != 0)
                    {
                        CurVlalue = target.getTotalHp() * pro / 100.0;
                    }
                    else
                    {
                        CurVlalue = value;
                    }
                    if (isLess == 0)
                    {
                        return target.CurrentHp < CurVlalue;
                    }
                    else
                    {
                        return target.CurrentHp >= CurVlalue;
                    }

                }
            }
            else if (type == 5)
            {
                int state = int.Parse(param[0]);

                // Type 5 maps state 1 to 6 onto the target's predicates in order: dizzy, silent,
                // seal, soul fire, ghost, paralysed.
                if (state == 1)
                {
                    return targetHeroData.isDizzy();
                }
                else if (state == 2)
                {
                    return targetHeroData.isSilent();
                }
                else if (state == 3)
                {
                    return targetHeroData.isSeal();
                }
                else if (state == 4)
                {
                    return targetHeroData.isSoulFire();
                }
                else if (state == 5)
                {
                    return targetHeroData.isGhost();
                }
                else if (state == 6)
                {
                    return targetHeroData.isParalysed();
                }
                else
                {
                    // An unknown state only logs an error; control leaves the branch and the
                    // method returns false.
                    SuperDebug.LogError("你希望处于什么状态");
                }

            }
            else if (type == 6)
            {
                // Type 6 looks for a living role with the given ID in one half of the twelve
                // slots, 0 to 5 or 6 to 11, chosen relative to the source's slot.
                int isResonate = int.Parse(param[0]);
                int id = int.Parse(param[1]);

                int start = 0;
                int end = 6;

                // isResonate 1 searches the half opposite the source, any other value the same
                // half; e.g. a source in slot 3 with isResonate 1 searches 6 to 11, and a source
                // in slot 8 with isResonate 0 also searches 6 to 11.
                if (isResonate == 1)
                {
                    if (sourceHeroData.source < 6)
                    {
                        start = 6;
                        end = 12;
                    }
                }
                else
                {
                    if (sourceHeroData.source >= 6)
                    {
                        start = 6;
                        end = 12;
                    }
                }

                // Empty slots and roles with hasNoHp set are skipped; if nothing matches, control
                // reaches the final return false.
                for (int j = start; j < end; j++)
                {
                    BaseRoleData target = BattleRoleDataManager.Instance.getRoleData(j);
                    if (target != null && !target.hasNoHp && target.ID == id)
                    {
                        return true;
                    }
                }
            }

            else if (type == 7)
            {
                int Camp = int.Parse(param[0]);
                int job = int.Parse(param[1]);
                int isFewerThan = int.Parse(param[2]);


                // Type 7 tallies main gene types and compares one tally with a minimum: Camp 1
                // uses the GetMyTeamRoleDataDic dictionary, 2 the GetEnemyTeamRoleDataDic one, 3
                // both summed element by element, and any other camp returns false.
                Dictionary<int, BaseRoleData> mTeamMembers = BattleRoleDataManager.Instance.GetMyTeamRoleDataDic(sourceHeroData.teamType);
                Dictionary<int, BaseRoleData> TeamMembers = BattleRoleDataManager.Instance.GetEnemyTeamRoleDataDic(sourceHeroData.teamType);

                int[] num = null;
                if (Camp == 1)
                {
                    num = MainGeneCount(mTeamMembers);
                }
                else if (Camp == 2)
                {
                    num = MainGeneCount(TeamMembers);
                }
                else if (Camp == 3)
                {
                    int[] mnum = MainGeneCount(mTeamMembers);
                    int[] enum1 = MainGeneCount(TeamMembers);
                    num = new int[4];
                    for (int j = 0; j < num.Length; j++)
                    {
                        num[j] = mnum[j] + enum1[j];
                    }
                }
                else
                {
                    return false;
                }


                // Job codes do not follow counter order: job 1 reads Attack, 4 Magic, 2 Support
                // and 3 Soldier, and the third parameter acts as a minimum count compared with >=.
                if (job == 1)
                {
                    return num[0] >= isFewerThan;
                }
                else if (job == 4)
                {
                    return num[1] >= isFewerThan;
                }
                else if (job == 2)
                {
                    return num[2] >= isFewerThan;
                }
                else if (job == 3)
                {
                    return num[3] >= isFewerThan;
                }
                else if (job == 100)
                {
                    // Job 100 is true only when all four main gene types appear at least once; any
                    // other job returns false.
                    return num[0] > 0 && num[1] > 0 && num[2] > 0 && num[3] > 0;
                }
                else
                {
                    return false;
                }


            }
            else if (type == 9)
            {
                // Type 9 picks camps like type 7, counts how many of the four main gene types are
                // present, and passes when that number is below job; e.g. only Attack and Magic
                // present gives 2, which passes job 3 but not job 2.
                int Camp = int.Parse(param[0]);
                int job = int.Parse(param[1]);
                Dictionary<int, BaseRoleData> mTeamMembers = BattleRoleDataManager.Instance.GetMyTeamRoleDataDic(sourceHeroData.teamType);
                Dictionary<int, BaseRoleData> TeamMembers = BattleRoleDataManager.Instance.GetEnemyTeamRoleDataDic(sourceHeroData.teamType);

                int[] num = null;
                if (Camp == 1)
                {
                    num = MainGeneCount(mTeamMembers);
                }
                else if (Camp == 2)
                {
                    num = MainGeneCount(TeamMembers);
                }
                else if (Camp == 3)
                {
                    int[] mnum = MainGeneCount(mTeamMembers);
                    int[] enum1 = MainGeneCount(TeamMembers);
                    num = new int[4];
                    for (int j = 0; j < num.Length; j++)
                    {
                        num[j] = mnum[j] + enum1[j];
                    }
                }
                else
                {
                    return false;
                }
                int n = 0;
                for(int i = 0; i < num.Length;i++)
                {
                    if (num[i] > 0)
                    {
                        n++;
                    }
                }
                return n < job;
            }
            else if (type == 10)
            {
                // Type 10 checks whether the target was hit by SkillId in the current band or in
                // the num bands before it, never going below band 1.
                int SkillId = int.Parse(param[0]);
                int num = int.Parse(param[1]);
                int curBand = BattleManager.Instance.battleProcessController.CurBand;
                // The loop is inclusive at both ends, so it covers num + 1 bands: CurBand 5 and
                // num 2 check 5, 4 and 3; CurBand 2 and num 5 check only 2 and 1.
                for (int i = curBand; i >= curBand - num && i >= 1; i--)
                {
                    if (targetHeroData.beAttackSkillListDic.ContainsKey(i) && targetHeroData.beAttackSkillListDic[i].Contains(SkillId))
                    {
                        return true;
                    }
                }
                return false;
            }
            // Reached by any type without a branch, such as 8, and by branches that finish without
            // returning.
            return false;
        }

        /// <summary>
        /// Counts team members into four slots in the order Attack, Magic, Support, Soldier;
        /// members whose main type matches none of these are not counted, and an empty dictionary
        /// yields all zeros.
        /// </summary>
        private int[] MainGeneCount(Dictionary<int, BaseRoleData> teamMembers)
        {
            int[] num = new int[4];
            foreach (var hero in teamMembers.Values)
            {
                int mainGeneType = hero.GetGeneMainType();
                if (mainGeneType == (int)gMainType.Attack)
                {
                    num[0]++;
                }
                if (mainGeneType == (int)gMainType.Magic)
                {
                    num[1]++;
                }
                if (mainGeneType == (int)gMainType.Support)
                {
                    num[2]++;
                }
                if (mainGeneType == (int)gMainType.Soldier)
                {
                    num[3]++;
                }
            }
            return num;
        }
	}
	public class ConditionObj_c
	{
        /// <summary>
        /// Reads ID, type and mylook, then an Int32 count and that many parameter strings; the
        /// stream carries no field markers, so this order must match the data's layout exactly.
        /// </summary>
        public static void Init(ConditionObj _csv, BinaryReader _br)
        {
            _csv.ID = _br.ReadInt32();
            _csv.type = _br.ReadInt32();
            _csv.mylook = _br.ReadString();
            int param_leng = _br.ReadInt32();
            _csv.param = new string[param_leng];
            for (int i = 0; i < param_leng; i++)
            {
                _csv.param[i] = _br.ReadString();
            }
            _csv.Fix();
        }
	}
}
