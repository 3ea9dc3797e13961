/*
 * Turns a buff group string into condition and buff records fetched by ID, then chooses which buff
 * applies between a source and a target role. The constructor fills both arrays; GetEffectiveBuff
 * only reads them.
 */
using System;
using game.data;
using game.CsvObj;

namespace AssemblyCSharp
{
    public class BuffGroupObj
    {
        public ConditionObj[] conditionList;
        public BuffObj[] buffObjList;

        /// <summary>
        /// "3#7%10|11" gives conditions 3 and 7 and buffs 10 and 11; any part after a second '%' is
        /// ignored.
        /// </summary>
        public BuffGroupObj(string buffGroupStr)
        {
            string[] buffObj = buffGroupStr.Split(new char[] {'%'});
            if (buffObj.Length > 1)
            {
                //含有条件
                string[] conditonGroupStr = buffObj [0].Split (new char[]{ '#' });
                int len = conditonGroupStr.Length;
                conditionList = new ConditionObj[len];
                for (int i = 0; i < len; i++) {
                    conditionList [i] = StaticData.GetData<ConditionObj> (int.Parse(conditonGroupStr [i]));
                }
                string[] buffGroupStr2 = buffObj [1].Split(new Char[] {'|'});
                int len2 = buffGroupStr2.Length;
                buffObjList = new BuffObj[len2];
                for (int i = 0; i < len2; i++) {
                    buffObjList[i] = StaticData.GetData<BuffObj>(int.Parse(buffGroupStr2[i]));
                }
            }
            else
            {
                // Without '%', the whole string must parse as one integer, so "10|11" throws
                // FormatException; with no conditions GetEffectiveBuff always returns this single
                // buff.
                conditionList = new ConditionObj[0];
                buffObjList = new BuffObj[1];
                buffObjList [0] = StaticData.GetData<BuffObj> (int.Parse (buffObj [0]));
            }
        }

        /// <summary>
        /// Checks conditions in order and stops at the first failure. If all pass, returns the
        /// first buff; otherwise the second if present, else null. Buffs after the second are never
        /// returned.
        /// </summary>
        public BuffObj GetEffectiveBuff(BaseRoleData sourceHeroData,BaseRoleData targetHeroData) {
            bool isTrue = true;
            int count = conditionList.Length;
            for (int i = 0; i < count; i++) {
                ConditionObj conditionObj = conditionList [i];
                if (!conditionObj.ConditionSuccess(sourceHeroData, targetHeroData)) {
                    isTrue = false;
                    break;
                }
            }
            if (isTrue) {
                return buffObjList [0];
            } else {
                if (buffObjList.Length > 1) {
                    return buffObjList [1];
                } else {
                    return null;
                }
            }
        }
    }
}
