/*
 * Splits one attack's totals into per-hit InjureEffectData entries, using the attacking skill's
 * configured hit points. Setting Damage rebuilds the list with one entry per point in the range
 * chosen by skill_type and attackIndex. The ProtectedDamage, AngerNum, BackBloodNum, OutBloodNum
 * and ReDamageNum setters then fill those same entries by offset, so skillId and attackIndex must
 * be set first and Damage must be set before the others. AddComboAction can afterwards re-split
 * the last entry over special_injure_point_list. Damage and protected damage round each share up,
 * the other values round down, and the last hit in every split takes the remainder.
 */
using System;
using System.Collections.Generic;

namespace game.data
{
    public class AttackData
    {
        public AttackData()
        {
            // InjureEffectList returns this same instance, so a caller that keeps a reference to
            // it sees the contents replaced whenever Damage is set.
            _injureEffectList = new List<InjureEffectData>();
        }
        /// <summary>
        /// 受击效果(真实算的数据，比如运算产生真实血量，怒气，数量，可显示等属性汇总)
        /// </summary>
        private List<InjureEffectData> _injureEffectList;
        public List<InjureEffectData> InjureEffectList
        {
            get { return this._injureEffectList; }
        }
        /// <summary>
        /// 伤害m_performData3请求参数值
        /// </summary>
        private int _damage;
        public int Damage
        {
            get
            {
                return _damage;
            }
            set
            {
                _damage = value;
                // Clearing first makes this the only setter that creates entries. It discards any
                // entries AddComboAction appended and any values the other setters wrote.
                _injureEffectList.Clear();
                // The skill is looked up by the current skillId rather than through holdSkillObj,
                // so this follows changes to skillId.
                SkillObj skillData = StaticData.GetData<SkillObj>(this.skillId);
                //攻击段数
                int startIndex = 0;
                // startIndex and endIndex bound the slice of injure_point_list this attack covers;
                // endIndex is exclusive.
                int endIndex = 0;
                //理论段数
                if (skillData.skill_type == 5)
                {
                    //当前索引对应的段数
                    for (int j = 0; j <= this.attackIndex; j++)
                    {
                        // The loop leaves startIndex at the sum of hit_distribute before
                        // attackIndex and puts endIndex hit_distribute[attackIndex] beyond it. For
                        // hit_distribute {2,3,1} and attackIndex 1, the slice is start 2, end 5. A
                        // negative attackIndex skips the loop and gives an empty slice, so no
                        // entries are made.
                        if (j == 0)
                        {
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex += skillData.hit_distribute[j - 1];
                        }
                        endIndex = startIndex + skillData.hit_distribute[j];
                    }
                }
                else
                {
                    // Other skill types use every configured point, so attackIndex is ignored.
                    startIndex = 0;
                    endIndex = skillData.injure_point_list.Length;
                }
                //总配置克制点数
                int totalPoint = 0;
                // totalPoint is the sum of the points in the slice; each hit's share is its own
                // point divided by this total.
                for (int i = startIndex; i < endIndex; i++)
                {
                    totalPoint += skillData.injure_point_list[i];
                }
                int injureSumDamage = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    int hitDistribute = skillData.injure_point_list[i];
                    InjureEffectData data = new InjureEffectData();
                    // Each hit except the last takes the ceiling of its share, capped at what is
                    // left; the last takes the remainder, so the parts add up exactly to the total. For example, 10 over
                    // points {1,1,1} gives 4, 4, 2.
                    if (i == endIndex - 1)
                    {
                        data.Damage = _damage - injureSumDamage;
                    }
                    else
                    {
                        // The Max(0, ...) keeps the cap from going below zero. With 5 over points
                        // {1,1,1,1}, the shares are 2, 2, 1 and then 0 for the last hit.
                        data.Damage = System.Math.Min((int)System.Math.Ceiling(_damage * (double)hitDistribute / (double)totalPoint), System.Math.Max(0, _damage - injureSumDamage));
                    }
                    // Each hit copies the attack's isCrit and isBlock at this moment; changing
                    // those flags later does not update entries already built.
                    data.isCrit = this.isCrit;
                    data.isBlock = this.isBlock;
                    _injureEffectList.Add(data);
                    // Adds the value assigned to this entry; the last entry was already assigned
                    // before this.
                    injureSumDamage = injureSumDamage + data.Damage;
                }
            }
        }
        /// <summary>
        /// 受保护的伤害
        /// </summary>
        private int _protectedDamage;
        /// <summary>
        /// Splits protected damage over the same slice as Damage, writing to the entries Damage
        /// created at offset i - startIndex. Damage must already have been set for the same skillId
        /// and attackIndex, because the list indexer throws ArgumentOutOfRangeException when it
        /// holds fewer entries than the slice.
        /// </summary>
        public int ProtectedDamage
        {
            get
            {
                return _protectedDamage;
            }
            set
            {
                _protectedDamage = value;
                SkillObj skillData = StaticData.GetData<SkillObj>(this.skillId);
                //攻击段数
                int startIndex = 0;
                int endIndex = 0;
                //理论段数
                if (skillData.skill_type == 5)
                {
                    //当前索引对应的段数
                    for (int j = 0; j <= this.attackIndex; j++)
                    {
                        if (j == 0)
                        {
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex += skillData.hit_distribute[j - 1];
                        }
                        endIndex = startIndex + skillData.hit_distribute[j];
                    }
                }
                else
                {
                    startIndex = 0;
                    endIndex = skillData.injure_point_list.Length;
                }
                //总配置克制点数
                int totalPoint = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    totalPoint += skillData.injure_point_list[i];
                }
                int injureSumDamage = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    int hitDistribute = skillData.injure_point_list[i];
                    InjureEffectData data = _injureEffectList[i - startIndex];
                    if (i == endIndex - 1)
                    {
                        data.ProtectedDamage = _protectedDamage - injureSumDamage;
                    }
                    else
                    {
                        // Unlike in the Damage setter, a non-last share is not capped by what is
                        // left. For example, 10 over points {1,1,1,1} gives 3, 3, 3 and a last
                        // share of 1.
                        data.ProtectedDamage = (int)System.Math.Ceiling(_protectedDamage * (double)hitDistribute / (double)totalPoint);
                    }
                    // The running sum adds the same ceiling, computed again, for every hit
                    // including the last; the value added for the last hit is not used afterwards.
                    injureSumDamage = injureSumDamage + (int)System.Math.Ceiling(this._protectedDamage * (double)hitDistribute / (double)totalPoint);
                }
            }
        }

        /// <summary>
        /// addComoMovement
        /// </summary>
        public void AddComboAction()
        {
            // Re-splits the last hit entry over special_injure_point_list. The first special
            // point's share overwrites that entry and each further point appends a new entry, so a
            // list of n points adds n - 1 entries. The method reads the last entry, so Damage must
            // have produced at least one entry; otherwise indexing at Count - 1 throws.
            SkillObj skillData = StaticData.GetData<SkillObj>(skillId);

            switch (skillData.skill_type)
            {
                // Type 5 skills are split by hit_distribute segments in the setters and get no
                // extra split here.
                case 5:     // 连击
                    return;
            }
            
            // The last entry's six values are saved before the loop, because the i == 0 step
            // assigns new values through that entry while later shares must still come from the
            // originals.
            int initInjurePoint = _injureEffectList[_injureEffectList.Count - 1].Damage;
            int initProtectedDamage = _injureEffectList[_injureEffectList.Count - 1].ProtectedDamage;
            int initAngerNum = _injureEffectList[_injureEffectList.Count - 1].AngerNum;
            int initBackBloodNum = _injureEffectList[_injureEffectList.Count - 1].BackBloodNum;
            int initOutBloodNum = _injureEffectList[_injureEffectList.Count - 1].OutBloodNum;
            int initReDamageNum = _injureEffectList[_injureEffectList.Count - 1].ReDamageNum;

            // totalPoint sums the special points; every share below is the saved value times a
            // point divided by this total.
            int totalPoint = 0;
            foreach (int dis in skillData.special_injure_point_list)
            {
                totalPoint += dis;
            }
            int sumDamage = 0;
            int sumProtectedDamage = 0;
            int sumAngerNum = 0;
            int sumBackBloodNum = 0;
            int sumOutBloodNum = 0;
            int sumReDamageNum = 0;
            for (int i = 0; i < skillData.special_injure_point_list.Length; i++)
            {
                int hitDistribute = skillData.special_injure_point_list[i];
                // For example, take a last entry with Damage 9 and AngerNum 5 and special points
                // {1,2}, total 3. At i = 0 the entry gets Damage ceil(3) = 3 and AngerNum
                // floor(1.67) = 1. At i = 1, the last point, a new entry gets the remainders 9 - 3
                // = 6 and 5 - 1 = 4.
                if (i == 0)
                {
                    // With a single special point, i = 0 is also the last point, and this branch
                    // gives the entry the full saved value because the point divided by the total
                    // is 1.
                    InjureEffectData lastData = _injureEffectList[_injureEffectList.Count - 1];
                    lastData.Damage = (int)System.Math.Ceiling(initInjurePoint * (double)hitDistribute / totalPoint);
                    lastData.ProtectedDamage = (int)System.Math.Ceiling(initProtectedDamage * (double)hitDistribute / totalPoint);
                    lastData.AngerNum = (int)System.Math.Floor(initAngerNum * (double)hitDistribute / totalPoint);
                    lastData.BackBloodNum = (int)System.Math.Floor(initBackBloodNum * (double)hitDistribute / totalPoint);
                    lastData.OutBloodNum = (int)System.Math.Floor(initOutBloodNum * (double)hitDistribute / totalPoint);
                    lastData.ReDamageNum = (int)System.Math.Floor(initReDamageNum * (double)hitDistribute / totalPoint);
                }
                else
                {
                    InjureEffectData data = new InjureEffectData();
                    // New entries take the attack's crit and block flags, the same way the entries
                    // built by Damage do.
                    data.isCrit = isCrit;
                    data.isBlock = this.isBlock;
                    // The last special point takes each saved total minus the shares so far, so
                    // the split entries add back up to the saved values.
                    if (i == skillData.special_injure_point_list.Length - 1)
                    {
                        data.Damage = initInjurePoint - sumDamage;
                        data.ProtectedDamage = initProtectedDamage - sumProtectedDamage;
                        data.AngerNum = initAngerNum - sumAngerNum;
                        data.BackBloodNum = initBackBloodNum - sumBackBloodNum;
                        data.OutBloodNum = initOutBloodNum - sumOutBloodNum;
                        data.ReDamageNum = initReDamageNum - sumReDamageNum;
                    }
                    else
                    {
                        data.Damage = (int)System.Math.Ceiling(initInjurePoint * (double)hitDistribute / totalPoint);
                        data.ProtectedDamage = (int)System.Math.Ceiling(initProtectedDamage * (double)hitDistribute / totalPoint);
                        data.AngerNum = (int)System.Math.Floor(initAngerNum * (double)hitDistribute / totalPoint);
                        data.BackBloodNum = (int)System.Math.Floor(initBackBloodNum * (double)hitDistribute / totalPoint);
                        data.OutBloodNum = (int)System.Math.Floor(initOutBloodNum * (double)hitDistribute / totalPoint);
                        data.ReDamageNum = (int)System.Math.Floor(initReDamageNum * (double)hitDistribute / totalPoint);
                    }
                    _injureEffectList.Add(data);
                }
                // The sums add the rounded share for every point, including i = 0, so the
                // remainder at the last point also accounts for the overwritten entry.
                sumDamage += (int)System.Math.Ceiling(initInjurePoint * (double)hitDistribute / totalPoint);
                sumProtectedDamage += (int)System.Math.Ceiling(initProtectedDamage * (double)hitDistribute / totalPoint);
                sumAngerNum += (int)System.Math.Floor(initAngerNum * (double)hitDistribute / totalPoint);
                sumBackBloodNum += (int)System.Math.Floor(initBackBloodNum * (double)hitDistribute / totalPoint);
                sumOutBloodNum += (int)System.Math.Floor(initOutBloodNum * (double)hitDistribute / totalPoint);
                sumReDamageNum += (int)System.Math.Floor(initReDamageNum * (double)hitDistribute / totalPoint);
            }
        }

        /// <summary>
        /// 怒气
        /// </summary>
        private int _angerNum;
        /// <summary>
        /// Spreads anger over the Damage entries of the same slice. Each non-last share is rounded
        /// down, so for a nonnegative value and nonnegative points the last hit's remainder is
        /// never negative. For example, 10 over points {1,1,1} gives 3, 3 and 4.
        /// </summary>
        public int AngerNum
        {
            get
            {
                return _angerNum;
            }
            set
            {
                _angerNum = value;
                SkillObj skillData = StaticData.GetData<SkillObj>(this.skillId);
                //攻击段数
                int startIndex = 0;
                int endIndex = 0;
                //理论段数
                if (skillData.skill_type == 5)
                {
                    //当前索引对应的段数
                    for (int j = 0; j <= this.attackIndex; j++)
                    {
                        if (j == 0)
                        {
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex += skillData.hit_distribute[j - 1];
                        }
                        endIndex = startIndex + skillData.hit_distribute[j];
                    }
                }
                else
                {
                    startIndex = 0;
                    endIndex = skillData.injure_point_list.Length;
                }

                //总配置克制点数
                int totalInjurePoint = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    totalInjurePoint += skillData.injure_point_list[i];
                }
                int injureSumAngerNum = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    int hitDistribute = skillData.injure_point_list[i];
                    // Entries are addressed relative to startIndex because the Damage setter added
                    // them starting at list index 0; entries appended by AddComboAction are left
                    // untouched.
                    InjureEffectData data = _injureEffectList[i - startIndex];
                    if (i == endIndex - 1)
                    {
                        data.AngerNum = _angerNum - injureSumAngerNum;
                    }
                    else
                    {
                        data.AngerNum = (int)System.Math.Floor(_angerNum * (double)hitDistribute / (double)totalInjurePoint);
                    }
                    injureSumAngerNum = injureSumAngerNum + (int)System.Math.Floor(this._angerNum * (double)hitDistribute / (double)totalInjurePoint);
                }

            }
        }

        /// <summary>
        /// 反吸血数
        /// </summary>
        private int _backBloodNum;
        /// <summary>
        /// Uses the same round-down-then-remainder split as AngerNum, applied to BackBloodNum on
        /// the entries Damage built. It must follow Damage for the same skill and attackIndex.
        /// </summary>
        public int BackBloodNum
        {
            get
            {
                return _backBloodNum;
            }
            set
            {
                _backBloodNum = value;
                SkillObj skillData = StaticData.GetData<SkillObj>(this.skillId);
                //攻击段数
                int startIndex = 0;
                int endIndex = 0;
                //理论段数
                if (skillData.skill_type == 5)
                {
                    //当前索引对应的段数
                    for (int j = 0; j <= this.attackIndex; j++)
                    {
                        if (j == 0)
                        {
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex += skillData.hit_distribute[j - 1];
                        }
                        endIndex = startIndex + skillData.hit_distribute[j];
                    }
                }
                else
                {
                    startIndex = 0;
                    endIndex = skillData.injure_point_list.Length;
                }

                //总配置克制点数
                int totalInjurePoint = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    totalInjurePoint += skillData.injure_point_list[i];
                }
                int injureSumBackBloodNum = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    int hitDistribute = skillData.injure_point_list[i];
                    InjureEffectData data = _injureEffectList[i - startIndex];
                    if (i == endIndex - 1)
                    {
                        data.BackBloodNum = _backBloodNum - injureSumBackBloodNum;
                    }
                    else
                    {
                        data.BackBloodNum = (int)System.Math.Floor(_backBloodNum * (double)hitDistribute / (double)totalInjurePoint);
                    }
                    // For 7 over points {2,1}, the first share is floor(4.67) = 4, the running sum
                    // becomes 4, and the last share is 7 - 4 = 3.
                    injureSumBackBloodNum = injureSumBackBloodNum + (int)System.Math.Floor(this._backBloodNum * (double)hitDistribute / (double)totalInjurePoint);
                }
            }
        }
        
        /// <summary>
        /// 反吸出血量
        /// </summary>
        private int _outBloodNum;
        /// <summary>
        /// Uses the same split as AngerNum for OutBloodNum. Setting it again recomputes every share
        /// from the new total and the current slice.
        /// </summary>
        public int OutBloodNum
        {
            get
            {
                return _outBloodNum;
            }
            set
            {
                _outBloodNum = value;
                SkillObj skillData = StaticData.GetData<SkillObj>(this.skillId);
                //攻击段数
                int startIndex = 0;
                int endIndex = 0;
                //理论段数
                if (skillData.skill_type == 5)
                {
                    //当前索引对应的段数
                    for (int j = 0; j <= this.attackIndex; j++)
                    {
                        if (j == 0)
                        {
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex += skillData.hit_distribute[j - 1];
                        }
                        endIndex = startIndex + skillData.hit_distribute[j];
                    }
                }
                else
                {
                    startIndex = 0;
                    endIndex = skillData.injure_point_list.Length;
                }

                //总配置克制点数
                int totalInjurePoint = 0;
                // totalInjurePoint equals the total Damage used as long as skillId and attackIndex
                // have not changed in between.
                for (int i = startIndex; i < endIndex; i++)
                {
                    totalInjurePoint += skillData.injure_point_list[i];
                }
                int injureSumOutBloodNum = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    int hitDistribute = skillData.injure_point_list[i];
                    InjureEffectData data = _injureEffectList[i - startIndex];
                    if (i == endIndex - 1)
                    {
                        data.OutBloodNum = _outBloodNum - injureSumOutBloodNum;
                    }
                    else
                    {
                        data.OutBloodNum = (int)System.Math.Floor(_outBloodNum * (double)hitDistribute / (double)totalInjurePoint);
                    }
                    injureSumOutBloodNum = injureSumOutBloodNum + (int)System.Math.Floor(this._outBloodNum * (double)hitDistribute / (double)totalInjurePoint);
                }
            }
        }

        /// <summary>
        /// 反弹伤害
        /// </summary>
        private int _reDamageNum;
        /// <summary>
        /// Uses the same split as AngerNum for ReDamageNum; a value of zero gives every entry 0.
        /// </summary>
        public int ReDamageNum
        {
            get
            {
                return _reDamageNum;
            }
            set
            {
                _reDamageNum = value;
                SkillObj skillData = StaticData.GetData<SkillObj>(this.skillId);
                //攻击段数
                int startIndex = 0;
                int endIndex = 0;
                //理论段数
                if (skillData.skill_type == 5)
                {
                    //当前索引对应的段数
                    for (int j = 0; j <= this.attackIndex; j++)
                    {
                        if (j == 0)
                        {
                            startIndex = 0;
                        }
                        else
                        {
                            startIndex += skillData.hit_distribute[j - 1];
                        }
                        endIndex = startIndex + skillData.hit_distribute[j];
                    }
                }
                else
                {
                    startIndex = 0;
                    endIndex = skillData.injure_point_list.Length;
                }

                //总配置克制点数
                int totalInjurePoint = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    totalInjurePoint += skillData.injure_point_list[i];
                }
                int injureSumReDamageNum = 0;
                for (int i = startIndex; i < endIndex; i++)
                {
                    int hitDistribute = skillData.injure_point_list[i];
                    InjureEffectData data = _injureEffectList[i - startIndex];
                    if (i == endIndex - 1)
                    {
                        data.ReDamageNum = _reDamageNum - injureSumReDamageNum;
                    }
                    else
                    {
                        // Rounding down keeps each share at or below its exact portion. For
                        // example, 5 over points {1,1,1} gives 1, 1 and a remainder of 3.
                        data.ReDamageNum = (int)System.Math.Floor(_reDamageNum * (double)hitDistribute / (double)totalInjurePoint);
                    }
                    injureSumReDamageNum = injureSumReDamageNum + (int)System.Math.Floor(this._reDamageNum * (double)hitDistribute / (double)totalInjurePoint);
                }
            }
        }
        /// <summary>
        /// Copied into each entry when Damage builds it or AddComboAction appends one, so set these
        /// before Damage.
        /// </summary>
        public bool isBlock;
        public bool isCrit;
        /// <summary>
        /// Key for StaticData.GetData&lt;SkillObj&gt;. Every setter and AddComboAction looks the
        /// skill up by it, so it must be set before any of them is used.
        /// </summary>
        public int skillId;
        /// <summary>
        /// Index into hit_distribute for type 5 skills that picks which segment of
        /// injure_point_list this attack covers; other skill types ignore it.
        /// </summary>
        public int attackIndex;
        private SkillObj _holdSkillObj;
        /// <summary>
        /// Caches the first lookup for skillId, so later changes to skillId are not reflected here,
        /// while the setters always look up the current skillId. If the lookup yields null, the
        /// next read looks it up again.
        /// </summary>
        public SkillObj holdSkillObj
        {
            get
            {
                if (this._holdSkillObj == null)
                {
                    this._holdSkillObj = StaticData.GetData<SkillObj>(this.skillId);
                }
                return this._holdSkillObj;
            }
        }
    }
}
