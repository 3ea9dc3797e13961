/*
 * Keeps the team's trained talents (the `Talist` snapshot) and turns them into gold totals and
 * battle bonuses. The data arrives through `SetData` or a full server sync, which replaces it
 * whole. A single-talent sync edits the held list in place. Each change fires "FightPowerChange"
 * on the event bus. The query methods walk the held list, look up each talent's
 * `TeamTalentDevelopObj` row and add the values `v[0] + v[1]*lv + v[2]` when a row matches.
 * `CaculateSuppressAddAttribute` writes its sums straight into the two battle roles'
 * `teamTalentAddAttributeTemporyDic`, and `ClearSuppressAddAttribute` clears those roles again.
 */
using System.Linq;
using System.Collections.Generic;

using game.common.config;
using jalvonia.game.common.network;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using MsgPb;
using DG.Tweening;
using AssemblyCSharp;

using game;
using game.data;
using game.modules.gamemain;
using game.modules.friend;
using game.modules.battle;
using game.modules.achievement;
using game.modules.firststart;
using game.modules.fashion;
using game.common.tools;

using Command = game.common.Command;

namespace game.common.manager
{
    /// <summary>
    /// 团队天赋相关
    /// </summary>
    public class TrainManager
    {
        //团队天赋数据
        Talist _talist;

        /// <summary>
        /// Single shared instance, created the first time `Instance` is read.
        /// </summary>
        private static TrainManager _instance;
        public static TrainManager Instance { 
			get 
			{
				return _instance ?? (_instance = new TrainManager());
			}
		}

        /// <summary>
        /// 第一次获取团队天赋数据时调
        /// </summary>
        /// <param name="talist"></param>
        public void SetData(Talist talist)
        {
            // Stores the snapshot itself. Every query and both sync handlers read or modify this
            // object, so none of them can run before it has been set here or by `RetTalAllSyn`.
            _talist = talist;
        }

        /// <summary>
        /// Routes the two talent push commands: the single-talent sync goes to `TeamLevelUp` and
        /// the full sync goes to `RetTalAllSyn`.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.RET_TALSYN, TeamLevelUp);
            NetService.Instance().RegisterFeedback(Command.RET_TALALLSYN, RetTalAllSyn);
        }

        private void RetTalAllSyn(byte[] obj)
        {
            Talist msg = ProtobufHelper.DeSerialize<Talist>(obj);
            // A full sync replaces the whole snapshot, including its info and list.
            _talist = msg;
            EventBus.Instance.Dispatch("FightPowerChange");
        }
        
        private void TeamLevelUp(byte[] obj)
        {
            TalSyn msg = ProtobufHelper.DeSerialize<TalSyn>(obj);
            // The info block is always overwritten by the pushed one, whether or not the talent is
            // already in the list.
            _talist.info = msg.info;
            bool isChange = false;
            // Looks for the pushed talent by `tlid`. Only the first match gets the new level, and
            // the loop stops there.
            foreach (Tal tempTal in _talist.list)
            {
                if (tempTal.tlid == msg.msg.tlid)
                {
                    tempTal.lv = msg.msg.lv;
                    isChange = true;
                    break;
                }
            }

            // When the talent has no entry yet, the pushed record itself is appended to the list.
            if (!isChange)
            {
                _talist.list.Add(msg.msg);
            }
            // Notifies listeners so they can recompute fight power from the new levels.
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        /// <summary>
        /// 根据团队天赋表获取团队天赋等级
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetLvByTal(int id)
        {
            // Returns the level of the first entry with this `tlid`, or 0 when no entry has it,
            // because `FirstOrDefault` on ints gives 0.
            return _talist.list.Where(tal => tal.tlid == id).Select(tal => tal.lv).FirstOrDefault();
        }

        public RetTlInfo TlInfo
        {
            get
            {
                // Reads the info block from whatever snapshot is currently held.
                return _talist.info;
            }
        }

        /// <summary>
        /// Sums, over all held talents, the gold spent on every level from 1 up to the current
        /// level. The per-level cost comes from `coin_expend` in fixed brackets. For example, a
        /// talent at level 5 adds 3×`coin_expend[0]` + 2×`coin_expend[1]`. A talent at level 0 adds
        /// nothing.
        /// </summary>
        public int GetExpendGold()
        {
            int expendGold = 0;
            for (int i = 0; i < _talist.list.Count; i++)
            {
                Tal tempTele = _talist.list[i];
                TeamTalentDevelopObj teamTalentDevelopObj = StaticData.GetData<TeamTalentDevelopObj>(tempTele.tlid);

                for (int lvValue = 1; lvValue <= tempTele.lv; lvValue++)
                {
                    // Levels 1–3 use `coin_expend[0]`, 4–6 use `[1]`, 7–9 use `[2]`, and level 10
                    // and above all use `[3]`. The row therefore needs at least four entries once
                    // a level reaches 10.
                    if (lvValue >= 1 && lvValue <= 3)
                    {
                        expendGold += teamTalentDevelopObj.coin_expend[0];
                    }
                    else if (lvValue >= 4 && lvValue <= 6)
                    {
                        expendGold += teamTalentDevelopObj.coin_expend[1];
                    }
                    else if (lvValue >= 7 && lvValue <= 9)
                    {
                        expendGold += teamTalentDevelopObj.coin_expend[2];
                    }
                    else
                    {
                        expendGold += teamTalentDevelopObj.coin_expend[3];
                    }
                }
            }
            return expendGold;
        }

        /// <summary>
        /// 获取团队天赋属性加成
        /// </summary>
        /// <param name="source">英雄Souce</param>
        /// <param name="attributeType">属性加成类型</param>
        /// <returns></returns>
        public double[] GetTeamTalentAddAttribute(int source, int career, AttributeType attributeType)
        {
            // A source outside 0–11 leaves `sourceType` at 0, which no target value matches. Such
            // a hero can then only be matched through target 7 or its career type.
            int sourceType = 0;//1物理source 2魔法source
            if ((source >= 0 && source <= 2) || (source >= 6 && source <= 8))
            {
                sourceType = 1;
            }
            else if ((source >= 3 && source <= 5) || (source >= 9 && source <= 11))
            {
                sourceType = 2;
            }
            // Shifts the career into the same number space as the table's target field, so a
            // single comparison can test it.
            int careerType = career + 2;//1攻击型 2防御型

            // The result has two slots: slot 0 collects the percentage part and slot 1 the
            // absolute part, for the one requested attribute type.
            double[] temp = new double[2];
            int length = _talist.list.Count;
            for (int i = 0; i < length; i++)
            {
                Tal tempTele = _talist.list[i];
                // Talents at level 0 give no bonus and are skipped before any table lookup.
                if (tempTele.lv > 0)
                {
                    TeamTalentDevelopObj teamTalentDevelopObj = StaticData.GetData<TeamTalentDevelopObj>(tempTele.tlid);
                    // Only `talent_type` 1 talents feed this plain attribute bonus. Type 2 is
                    // handled by the suppress methods below.
                    if (teamTalentDevelopObj.talent_type == 1)
                    {
                        //计算属性1
                        if (teamTalentDevelopObj.attribute1_type.Length > 0)
                        {
                            // In `attribute1_type`, index 1 holds the target and index 0 holds the
                            // attribute id. A non-empty array must therefore have at least two
                            // entries.
                            int attribute1Target = teamTalentDevelopObj.attribute1_type[1];
                            int attribute1 = teamTalentDevelopObj.attribute1_type[0];
                            // A target of 7 applies to every hero. Any other target must equal
                            // either the hero's source class or its shifted career.
                            if (attribute1Target == 7 || attribute1Target == sourceType || attribute1Target == careerType)
                            {
                                if (attribute1 == (int)attributeType)
                                {
                                    // Each part is `base + perLevel*lv + extra`. For example,
                                    // `baifenbi` {5, 2, 0} at level 3 gives 5 + 6 + 0 = 11.
                                    temp[0] += teamTalentDevelopObj.attribute1_value_baifenbi[0] + teamTalentDevelopObj.attribute1_value_baifenbi[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_baifenbi[2];
                                    temp[1] += teamTalentDevelopObj.attribute1_value_juedui[0] + teamTalentDevelopObj.attribute1_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_juedui[2];
                                }
                            }
                        }
                        //计算属性2
                        if (teamTalentDevelopObj.attribute2_type.Length > 0)
                        {
                            // The second attribute slot uses the same layout and match rule as the
                            // first, and adds into the same two sums.
                            int attribute2Target = teamTalentDevelopObj.attribute2_type[1];
                            int attribute2 = teamTalentDevelopObj.attribute2_type[0];
                            if (attribute2Target == 7 || attribute2Target == sourceType || attribute2Target == careerType)
                            {
                                if (attribute2 == (int)attributeType)
                                {
                                    temp[0] += teamTalentDevelopObj.attribute2_value_baifenbi[0] + teamTalentDevelopObj.attribute2_value_baifenbi[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_baifenbi[2];
                                    temp[1] += teamTalentDevelopObj.attribute2_value_juedui[0] + teamTalentDevelopObj.attribute2_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_juedui[2];
                                }
                            }
                        }
                    }
                }
            }
            // Only the percentage sum is scaled down, so 11 becomes 0.11. The absolute sum is
            // returned as it is.
            temp[0] /= 100.00;
            return temp;
        }

        /// <summary>
        /// 清除压制属性加成
        /// </summary>
        public void ClearSuppressAddAttribute(int source, int targetSource)
        {
            // Both roles are looked up by their source and have their train suppress bonuses
            // cleared. These are the same two roles that `CaculateSuppressAddAttribute` writes to.
            BaseRoleData atk = BattleRoleDataManager.Instance.getRoleData(source);
            BaseRoleData target = BattleRoleDataManager.Instance.getRoleData(targetSource);
            atk.ClearSuppressAddAttributeTrain();
            target.ClearSuppressAddAttributeTrain();
        }

        /// <summary>
        /// 获取压制属性加成(攻击者职业)
        /// </summary>
        /// <param name="attackerCareer">攻击者职业</param>
        public double GetSuppressAddAttributeByAttackerCareer(int attackerCareer)
        {
            // Sums the absolute suppress values of `talent_type` 2 talents that act for the
            // attacker side (`effect_type` true) and whose index 0 equals this shifted career.
            // Levels are handled the same way as in the attribute bonus.
            int careerType = attackerCareer + 2;//1攻击型 2防御型
            double value = 0;
            int length = _talist.list.Count;
            for (int i = 0; i < length; i++)
            {
                Tal tempTele = _talist.list[i];
                if (tempTele.lv > 0)
                {
                    TeamTalentDevelopObj teamTalentDevelopObj = StaticData.GetData<TeamTalentDevelopObj>(tempTele.tlid);
                    if (teamTalentDevelopObj.talent_type == 2)
                    {
                        //计算属性1
                        if (teamTalentDevelopObj.attribute1_type.Length > 0)
                        {
                            int attribute1 = teamTalentDevelopObj.attribute1_type[0];
                            if (teamTalentDevelopObj.effect_type && careerType == attribute1)
                            {
                                // Uses only the `juedui` (absolute) columns. The percentage
                                // columns are not read here.
                                value += teamTalentDevelopObj.attribute1_value_juedui[0] + teamTalentDevelopObj.attribute1_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_juedui[2];
                            }
                        }
                        //计算属性2
                        if (teamTalentDevelopObj.attribute2_type.Length > 0)
                        {
                            int attribute2 = teamTalentDevelopObj.attribute2_type[0];
                            if (teamTalentDevelopObj.effect_type && careerType == attribute2)
                            {
                                value += teamTalentDevelopObj.attribute2_value_juedui[0] + teamTalentDevelopObj.attribute2_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_juedui[2];
                            }
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// 获取压制属性加成(防守者职业)
        /// </summary>
        /// <param name="defencerCareer">防守者职业</param>
        public double GetSuppressAddAttributeByDefencerCareer(int defencerCareer)
        {
            // This is the mirror of the attacker query: it counts only `talent_type` 2 talents
            // with `effect_type` false whose index 0 equals the defender's shifted career.
            int careerType = defencerCareer + 2;//1攻击型 2防御型
            double value = 0;
            int length = _talist.list.Count;
            for (int i = 0; i < length; i++)
            {
                Tal tempTele = _talist.list[i];
                if (tempTele.lv > 0)
                {
                    TeamTalentDevelopObj teamTalentDevelopObj = StaticData.GetData<TeamTalentDevelopObj>(tempTele.tlid);
                    if (teamTalentDevelopObj.talent_type == 2)
                    {
                        //计算属性1
                        if (teamTalentDevelopObj.attribute1_type.Length > 0)
                        {
                            int attribute1 = teamTalentDevelopObj.attribute1_type[0];
                            if (!teamTalentDevelopObj.effect_type && careerType == attribute1)
                            {
                                value += teamTalentDevelopObj.attribute1_value_juedui[0] + teamTalentDevelopObj.attribute1_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_juedui[2];
                            }
                        }
                        //计算属性2
                        if (teamTalentDevelopObj.attribute2_type.Length > 0)
                        {
                            int attribute2 = teamTalentDevelopObj.attribute2_type[0];
                            if (!teamTalentDevelopObj.effect_type && careerType == attribute2)
                            {
                                value += teamTalentDevelopObj.attribute2_value_juedui[0] + teamTalentDevelopObj.attribute2_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_juedui[2];
                            }
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// 获取压制属性加成
        /// </summary>
        /// <param name="source">英雄Souce</param>
        /// <param name="targetSource">目标英雄Souce</param>
        public void CaculateSuppressAddAttribute(int source, int targetSource)
        {
            // No suppress bonus is written in demonstration battles, nor in the two battle types
            // checked next. In those cases the roles keep whatever their dictionaries already
            // hold.
            if (DemonstrationBattleManager.Instance.IsDemonstration)
            {
                return;
            }
            // The battle-type check only runs when a battle panel model exists. Without one, the
            // calculation goes ahead.
            if (BattleManager.Instance.battlePanelModel != null)
            {
                if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle ||
                    BattleManager.Instance.battlePanelModel.BattleType == BattleType.TeamCustoms)
                {
                    return;
                }
            }
            // Both role lookups are used right away, so both sources must resolve to role data.
            BaseRoleData atk = BattleRoleDataManager.Instance.getRoleData(source);
            BaseRoleData target = BattleRoleDataManager.Instance.getRoleData(targetSource);
            // Both careers are shifted the same way so they can be compared with the table's index
            // 0 and index 1.
            int careerType = atk.Career + 2;//1攻击型 2防御型
            int targetCareerType = target.Career + 2;//1攻击型 2防御型
            double[] temp;
            // These are fresh per-call accumulators, one for each side, keyed by attribute type.
            // Several talents hitting the same key add into one array.
            Dictionary<int, double[]> atkTemp = new Dictionary<int, double[]>();
            Dictionary<int, double[]> targetTemp = new Dictionary<int, double[]>();
            int length = _talist.list.Count;
            for (int i = 0; i < length; i++)
            {
                Tal tempTele = _talist.list[i];
                if (tempTele.lv > 0)
                {
                    TeamTalentDevelopObj teamTalentDevelopObj = StaticData.GetData<TeamTalentDevelopObj>(tempTele.tlid);
                    if (teamTalentDevelopObj.talent_type == 2)
                    {
                        //计算属性1
                        if (teamTalentDevelopObj.attribute1_type.Length > 0)
                        {
                            // For `talent_type` 2, the type array holds three entries: index 0 is
                            // one career, index 1 is the other career, and index 2 is the
                            // attribute key the bonus goes to.
                            int attribute1 = teamTalentDevelopObj.attribute1_type[0];
                            int attribute2 = teamTalentDevelopObj.attribute1_type[1];
                            int attributeType = teamTalentDevelopObj.attribute1_type[2];
                            // With `effect_type` true the bonus goes to the attacker, and it needs
                            // the attacker's career at index 0 and the target's at index 1. With
                            // `effect_type` false the roles are swapped and the bonus goes to the
                            // target.
                            if (teamTalentDevelopObj.effect_type && careerType == attribute1 && targetCareerType == attribute2)
                            {
                                // Reuses this call's array for the key if one exists. Otherwise it
                                // creates a zeroed `[percent, absolute]` pair and stores it first.
                                temp = atkTemp.ContainsKey(attributeType) ? atkTemp[attributeType] : (atkTemp[attributeType] = new double[2]);
                                // Unlike `GetTeamTalentAddAttribute`, the percentage sum is stored
                                // without dividing by 100.
                                temp[0] += teamTalentDevelopObj.attribute1_value_baifenbi[0] + teamTalentDevelopObj.attribute1_value_baifenbi[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_baifenbi[2];
                                temp[1] += teamTalentDevelopObj.attribute1_value_juedui[0] + teamTalentDevelopObj.attribute1_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_juedui[2];
                                // The role's dictionary gets the same array object, so later
                                // additions for this key in this call show up there too. Keys not
                                // touched in this call keep their earlier entries.
                                atk.teamTalentAddAttributeTemporyDic[attributeType] = temp;
                            }
                            else if (!teamTalentDevelopObj.effect_type && careerType == attribute2 && targetCareerType == attribute1)
                            {
                                // Defender-side bonus: it is accumulated separately from the
                                // attacker's and stored on the target role under the same
                                // attribute key.
                                temp = targetTemp.ContainsKey(attributeType) ? targetTemp[attributeType] : (targetTemp[attributeType] = new double[2]);
                                temp[0] += teamTalentDevelopObj.attribute1_value_baifenbi[0] + teamTalentDevelopObj.attribute1_value_baifenbi[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_baifenbi[2];
                                temp[1] += teamTalentDevelopObj.attribute1_value_juedui[0] + teamTalentDevelopObj.attribute1_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute1_value_juedui[2];
                                target.teamTalentAddAttributeTemporyDic[attributeType] = temp;
                            }
                        }
                        //计算属性2
                        if (teamTalentDevelopObj.attribute2_type.Length > 0)
                        {
                            // The second slot repeats the same three-part layout and the same side
                            // rules as the first, into the same per-side accumulators.
                            int attribute1 = teamTalentDevelopObj.attribute2_type[0];
                            int attribute2 = teamTalentDevelopObj.attribute2_type[1];
                            int attributeType = teamTalentDevelopObj.attribute2_type[2];
                            if (teamTalentDevelopObj.effect_type && careerType == attribute1 && targetCareerType == attribute2)
                            {
                                temp = atkTemp.ContainsKey(attributeType) ? atkTemp[attributeType] : (atkTemp[attributeType] = new double[2]);
                                temp[0] += teamTalentDevelopObj.attribute2_value_baifenbi[0] + teamTalentDevelopObj.attribute2_value_baifenbi[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_baifenbi[2];
                                temp[1] += teamTalentDevelopObj.attribute2_value_juedui[0] + teamTalentDevelopObj.attribute2_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_juedui[2];
                                atk.teamTalentAddAttributeTemporyDic[attributeType] = temp;
                            }
                            else if (!teamTalentDevelopObj.effect_type && careerType == attribute2 && targetCareerType == attribute1)
                            {
                                // The second slot's defender-side match adds into the same target
                                // array as the first slot, so both slots combine under one key.
                                temp = targetTemp.ContainsKey(attributeType) ? targetTemp[attributeType] : (targetTemp[attributeType] = new double[2]);
                                temp[0] += teamTalentDevelopObj.attribute2_value_baifenbi[0] + teamTalentDevelopObj.attribute2_value_baifenbi[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_baifenbi[2];
                                temp[1] += teamTalentDevelopObj.attribute2_value_juedui[0] + teamTalentDevelopObj.attribute2_value_juedui[1] * tempTele.lv + teamTalentDevelopObj.attribute2_value_juedui[2];
                                target.teamTalentAddAttributeTemporyDic[attributeType] = temp;
                            }
                        }
                    }
                }
            }
        }
    }
}
