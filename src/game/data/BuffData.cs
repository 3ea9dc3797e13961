/*
 * Builds a level-scaled instance of a static buff definition and keeps its own copies of the
 * targeting, rate, round and continue values, so that skills can override them through
 * ChangeSkillAttribute. updateBuffParam recomputes the attack values and the param array as base
 * plus k times level plus b. It runs when the level changes, when a param override is stored and
 * at construction. GetDesc fills a localized text template from the computed values. Clone
 * rebuilds a fresh instance from the same definition, then copies the runtime state and overrides
 * across.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.data;
using AssemblyCSharp;

namespace game.data
{
    public class BuffData
    {

        private int _level;
        /// <summary>
        /// The setter recomputes attack values and params, so they stay in step with a level change
        /// made after construction.
        /// </summary>
        public int level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
                updateBuffParam();
            }
        }

        /// <summary>
        /// Maps a param index 0 to 4 to a value that replaces the parsed base from buffObj.param;
        /// ChangeSkillAttribute types 7 to 11 fill it.
        /// </summary>
        Dictionary<int, double> _changeParamDic;

        public BuffObj buffObj;

        public int leftRound;//当前还剩余的回合数

        public int source;//buff的来源

        public int sourceId;//buff施加者的skillId

        public int targetSource;//对象 1友方 2敌方(因为攻击参数需要与敌人额外计算，所以需要这个值)

        /// <summary>
        /// 攻击参数
        /// </summary>
        public double attack_value;
        /// <summary>
        /// 攻击比例
        /// </summary>
        public double attack_rate;
        /// <summary>
        /// 最终的作用参数
        /// </summary>
        public double[] param;

        /// <summary>
        /// 由param运算得出的buffValue
        /// </summary>
        public int buffValue;

        int _target_area;
        public int Target_area { get { return _target_area; } }

        int _target_num;
        public int Target_num { get { return _target_num; } }

        int _target_type;
        public int Target_type { get { return _target_type; } }


        float _effect_rate_base;
        public float Effect_rate_base { get { return _effect_rate_base; } }

		/// <summary>
		/// Computed on every read from the base rate, which may be overridden, so a type 4 override
		/// still gets level scaling; e.g. base 0.5, k 0.1, b 0 at level 3 gives about 0.8.
		/// </summary>
		public float Effect_rate {
			get {
				return Effect_rate_base + buffObj.effect_rate_k * level + buffObj.effect_rate_b;
			}
		}

        int _round_num;
        public int Round_num { get { return _round_num; } }

        int _continue_rate;
        public int Continue_rate { get { return _continue_rate; } }

        public BuffData()
        {

        }

        /// <summary>
        /// 构建一个buff的带等级版本
        /// </summary>
        public BuffData(int buffId,int level)
        {
            buffObj = StaticData.GetData<BuffObj>(buffId);
            _changeParamDic = new Dictionary<int, double>();

            // Assigned through the field, not the property, because updateBuffParam writes into
            // param, which is only allocated below; the call at the end does the first
            // computation.
            _level = level;

            _target_area = buffObj.target_area;
            _target_num = buffObj.target_num;
            _target_type = buffObj.target_type;
            _effect_rate_base = buffObj.effect_rate;
            _round_num = buffObj.round_num;
            _continue_rate = buffObj.continue_rate;
            // updateBuffParam indexes param_k and param_b with the same indices as param, so those
            // arrays need at least this many entries.
            int len = buffObj.param.Length;
            param = new double[len];

            updateBuffParam();
        }

        /// <summary>
        /// 构建一个buff的带等级版本
        /// </summary>
        public BuffData(BuffObj buffObj,int level)
        {
            // Same as the id overload, but takes an already loaded definition instead of looking
            // it up in StaticData.
            this.buffObj = buffObj;
            _changeParamDic = new Dictionary<int, double>();

            _level = level;

            _target_area = buffObj.target_area;
            _target_num = buffObj.target_num;
            _target_type = buffObj.target_type;
            _effect_rate_base = buffObj.effect_rate;
            _round_num = buffObj.round_num;
            _continue_rate = buffObj.continue_rate;
            int len = buffObj.param.Length;
            param = new double[len];

            updateBuffParam();
        }


        void updateBuffParam()
        {
            // e.g. attack_value 100, attack_value_k 10, attack_value_b 5 at level 3 gives 100 + 30
            // + 5 = 135.
            attack_value = buffObj.attack_value + buffObj.attack_value_k * level + buffObj.attack_value_b;
            attack_rate = buffObj.attack_rate + buffObj.attack_rate_k * level + buffObj.attack_rate_b;

            for (int i = 0, len = buffObj.param.Length; i < len; i++)
            {
                // Each entry is parsed from its string on every call; e.g. param "10", param_k
                // "2", param_b "1" at level 3 gives 17, and an override of 4 in place of "10"
                // gives 11.
                double val = double.Parse(buffObj.param[i]);
                if (_changeParamDic.ContainsKey(i))
                {
                    val = _changeParamDic[i];
                }
                double k = double.Parse(buffObj.param_k[i]);
                double b = double.Parse(buffObj.param_b[i]);

                param[i] = val + k * level + b;
            }
        }


        /// <summary>
        /// Types 1 to 6 overwrite the copied fields directly without recomputing anything, and the
        /// int casts truncate toward zero, so 2.9 becomes 2. Types 7 to 11 store an override for
        /// param index 0 to 4 and recompute; e.g. type 9 with 12 makes param[2] equal 12 plus k
        /// times level plus b. Any other type only logs an error.
        /// </summary>
        public void ChangeSkillAttribute(int attributeType, double result)
        {
            //改变buff目标的改变范围
            if (attributeType == 1)
            {
                _target_area = (int)result;
            }
            //改变buff范围内目标数量的改变范围
            else if (attributeType == 2)
            {
                _target_num = (int)result;
            }
            //改变buff目标类型的改变
            else if (attributeType == 3)
            {
                _target_type = (int)result;
            }
            //改变buff效果发生概率
            else if (attributeType == 4)
            {
                // The rate is stored as a float, so a fractional override keeps its fraction.
                _effect_rate_base = (float)result;
            }
            //改变buff效果持续的回合数
            else if (attributeType == 5)
            {
                _round_num = (int)result;
            }
            //改变buff效果的持续率
            else if (attributeType == 6)
            {
                _continue_rate = (int)result;
            }
            //改变buff的作用参数（一般是double类型的参数）
            else if (attributeType == 7 || attributeType == 8 || attributeType == 9 || attributeType == 10 || attributeType == 11)
            {
                if (_changeParamDic.ContainsKey(attributeType - 7))
                {
                    _changeParamDic[attributeType - 7] = result;
                }
                else
                {
                    _changeParamDic.Add(attributeType - 7, result);
                }

                updateBuffParam();
            }
            else
            {
                SuperDebug.LogError("策划同志，改变buff的属性值 " + attributeType);
            }
        }

        



        /// <summary>
        /// 找到最近一条属性改变，要小于level
        /// </summary>
        public string[] GetChangeAttributeList()
        {
            // Scans from the end and returns the last entry, in array order, whose leading
            // '%'-separated level is at most the current level; e.g. entries "1%…" and "5%…" at
            // level 3 return the first one.
            for (int i = buffObj.level_change.Length - 1; i >= 0; i--)
            {
                string[] s = buffObj.level_change[i].Split('%');
                int l = int.Parse(s[0]);
                if (l <= level)
                {
                    return s;
                }
            }
            // An empty array, not null, when no entry qualifies or level_change is empty.
            return new string[0];
        }


        /// <summary>
        /// 获取文本描述
        /// </summary>
        public string GetDesc()
        {
            // Special descriptions use one text key per level and skip all placeholder filling.
            if (buffObj.desc_is_special)
            {
                return TextCsv.Load("buff_desc_" + buffObj.ID + "_" + level, new object[0]);
            }

            string txt = TextCsv.Load("buff_desc_" + buffObj.ID, new object[0]);

            // Values are shown as absolute numbers after MathTool.GetPointOneNum; placeholders for
            // param indices beyond the array length stay in the text unreplaced.
            txt = txt.Replace("{attack_value}", Math.Abs(MathTool.GetPointOneNum(attack_value)) + "");

            if (param.Length > 0)
            {
                txt = txt.Replace("{param0}", Math.Abs(MathTool.GetPointOneNum(param[0])) + "");
            }
            
            if (param.Length > 1)
            {
                txt = txt.Replace("{param1}", Math.Abs(MathTool.GetPointOneNum(param[1])) + "");
            }
            
            if (param.Length > 2)
            {
                txt = txt.Replace("{param2}", Math.Abs(MathTool.GetPointOneNum(param[2])) + "");
            }
            
            if (param.Length > 3)
            {
                txt = txt.Replace("{param3}", Math.Abs(MathTool.GetPointOneNum(param[3])) + "");
            }
            
            if (param.Length > 4)
            {
                txt = txt.Replace("{param4}", Math.Abs(MathTool.GetPointOneNum(param[4])) + "");
            }
            
            // Effect_rate and the continue rate go in with default formatting, without the
            // rounding or Math.Abs used above.
            txt = txt.Replace("{effect_rate}", Effect_rate.ToString());

            txt = txt.Replace("{continue_rate}", _continue_rate.ToString());

            return txt;
        }





        public BuffData Clone()
        {
            // Rebuilt from the id, so the definition is looked up in StaticData again and param
            // gets its own new array.
            BuffData data = new BuffData(buffObj.ID, _level);

            //要同步的数据
            data.leftRound = leftRound;

            //通过skill改变了的不可变属性，也要赋值
            data.source = source;
            data.sourceId = sourceId;
            data.targetSource = targetSource;
            data._target_area = this._target_area;
            data._target_num = this._target_num;
            data._target_type = this._target_type;
            data._effect_rate_base = this._effect_rate_base;
            data._round_num = this._round_num;
            data._continue_rate = this._continue_rate;

            // The override dictionary is copied, so later overrides on either instance affect
            // only that instance.
            data._changeParamDic = new Dictionary<int, double>(this._changeParamDic);

            data.buffValue = buffValue;

            // Needed because the constructor computed params before the copied overrides were in
            // place.
            data.updateBuffParam();

            return data;
        }
    }
}
