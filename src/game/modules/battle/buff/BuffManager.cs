/*
 * Shows battle buffs on screen. For each kind of buff it plays or removes a visual effect on the
 * role at a given index, shows a rising or falling attribute hint, and sends add or remove events
 * to the battle view. A single instance, created on first use, holds three groups of queues: hint
 * text, deferred buff callbacks and buff icons. Callers fill a group with its AddWaitPlay method
 * and flush it with the matching PlayCache method, which plays the entries in insertion order and
 * then clears the group. Lasting states keep one effect per subtype in the role's
 * buffEffectUnitDic, and removal tears that effect down only once role data reports that no buff
 * of the subtype is left. initBuffListener subscribes once to the event sent before the attacking
 * side changes; its handler collects buff damage and moves buff status forward on both sides.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using AssemblyCSharp;
using EventConst = AssemblyCSharp.BattleEventName;
using game.common;
using game.common.data;
using game.common.effect;
using game.data;
using game.modules.guide;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.battle.buff
{
    public class BuffManager
    {
        /// <summary>
        /// This list, _cacheBuffTxtFont and _cacheBuffAnimType are parallel: the same index in all
        /// three describes one queued hint. They are always added to and cleared together, so they
        /// keep equal lengths.
        /// </summary>
        private List<int> _cacheBuffTxtSource = new List<int>();
        /// <summary>
        /// Set to true after the first subscription, so repeated calls to initBuffListener do not
        /// register changeAttackSicePre a second time.
        /// </summary>
        public bool _hasInitBuffListener;
        private List<string> _cacheBuffTxtFont = new List<string>();
        private List<BuffAnimType> _cacheBuffAnimType = new List<BuffAnimType>();
        /// <summary>
        /// This list, _cacheBuffDataList and _cacheBuffDataFuncList form a second parallel queue.
        /// Each index holds a role index, its BuffData and the callback that PlayCacheBuffData will
        /// run with them.
        /// </summary>
        private List<int> _cacheBuffDataSourceList = new List<int>();
        private List<BuffData> _cacheBuffDataList = new List<BuffData>();
        private List<Action<int, BuffData>> _cacheBuffDataFuncList = new List<Action<int, BuffData>>();

        /// <summary>
        /// This list and _cacheBuffIconNameList form the icon queue. They are paired by index and
        /// flushed by PlayCacheBuffIcon.
        /// </summary>
        private List<int> _cacheBuffIconSourceList = new List<int>();
        private List<string> _cacheBuffIconNameList = new List<string>();
        private static BuffManager _instance;

        public BuffManager()
        {
            init();
        }

        /// <summary>
        /// The instance is created on the first read and reused after that, so every caller shares
        /// the same cached queues and the same listener flag.
        /// </summary>
        public static BuffManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BuffManager();
                }

                return _instance;
            }
        }

        private void init()
        {

        }

        public bool addOneBuff(int source, BuffObj buffObj)
        {
            return true;
        }

        public void updateBuffPerRound()
        {
        }

        /// <summary>
        /// Only the hint-text queue is thrown away here. Deferred buff data and queued icons keep
        /// their entries until their own PlayCache method runs.
        /// </summary>
        public void initBuffEffect()
        {
            _cacheBuffTxtSource.Clear();
            _cacheBuffTxtFont.Clear();
            _cacheBuffAnimType.Clear();

            initHaloBuff();
        }

        //初始化 关卡boss的buff
        public void InitGuideBossBuffEffect(int buffId)
        {
            // Walks role indices 0 through 5 and gives a halo buff of buffId to each index that
            // getRoleData resolves. Indices with no role data are skipped. A new BuffData is built
            // on each pass, so no two roles share one instance.
            for (int i = 0; i < 6; i++)
            {
                BuffData buffData = new BuffData(buffId, 1);
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if (roleData != null)
                {
                    roleData.addOneHaloBuff(buffData);
                }
            }
        }

        private void initHaloBuff()
        {
            // Covers every role in RoleDataDic, regardless of side, and leaves the halo setup
            // itself to each BaseRoleData.
            foreach (BaseRoleData baseRoleData in BattleRoleDataManager.Instance.RoleDataDic.Values)
            {
                baseRoleData.initHaloBuff();
            }
        }

        public void InitPerMaveBuff()
        {
            // Same walk over all roles as initHaloBuff, but each role adds its per-round buffs
            // through AddBuffPerMave.
            foreach (BaseRoleData baseRoleData in BattleRoleDataManager.Instance.RoleDataDic.Values)
            {
                baseRoleData.AddBuffPerMave();
            }
        }
        #region　监听
        public void initBuffListener()
        {
            // Guarded by _hasInitBuffListener, so only the first call subscribes and later calls
            // do nothing.
            if (!_hasInitBuffListener)
            {
                EventBus.Instance.Add(EventConst.CHANGE_ATTACK_SIDE_PRE, changeAttackSicePre);
                _hasInitBuffListener = true;
            }
        }
        #endregion
        #region 改变属性

        /*
        * 改变属性 — 变为 （attribute） 1
        */
        public void addChangePropertyToValueBuff(int source, BuffData buffData)
        {
            // param[0] holds the attribute type. The hint is shown only when that attribute's
            // config has is_observe set, and it always uses the "_0" key with the up animation.
            // For example, type 5 gives "attribute_5_0".
            int attributeType = (int)buffData.param[0];
            AttributeTypeConfigObj attrObj = StaticData.GetData<AttributeTypeConfigObj>(attributeType);
            if (attrObj.is_observe)
            {
                UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + attributeType + "_0", BuffAnimType.up, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
            }
        }

        /*
        * 改变属性 — 移除 （attribute） 1
        */
        public void removeChangePropertyToValueBuff(int source, BuffData buffData)
        {

        }

        /*
        * 改变属性 — 增加 参数1 参数2  
        */
        public void addChangePropertyByLittleSkillNum(int source, BuffData buffData)
        {
            // This method reads the attribute type from param[1], unlike the other change-property
            // methods, which read param[0].
            int attributeType = (int)buffData.param[1];
            AttributeTypeConfigObj attrObj = StaticData.GetData<AttributeTypeConfigObj>(attributeType);
            if (attrObj.is_observe == true)
            {
                // The direction comes from buff_change_property_type rather than from a value. A
                // type of 1 gives the "_0" key with the up animation; any other type gives "_1"
                // with the down animation.
                if (buffData.buffObj.buff_change_property_type == 1)
                {
                    // When wait_play_txt is set on the buff config, the hint is queued for
                    // PlayCacheBuffTxt instead of being shown now.
                    if (buffData.buffObj.wait_play_txt)
                    {
                        AddWaitPlayBuffTxt(source, ("attribute_" + attributeType + "_" + "0"), BuffAnimType.up);
                    }
                    else
                    {
                        UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + attributeType + "_" + "0", BuffAnimType.up, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
                    }
                }
                else
                {
                    if(buffData.buffObj.wait_play_txt)
                    {
                        AddWaitPlayBuffTxt(source, ("attribute_" + attributeType + "_" + "1"), BuffAnimType.down);
                    }
                    else
                    {
                        UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + attributeType + "_" + "1", BuffAnimType.down, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
                    }
                }
            }
        }

        /*
        * 改变属性 — 移除 参数1 参数2  
        */
        public void removeChangePropertyByLittleSkillNum(int source, BuffData buffData)
        {

        }


        /*
         * 改变属性 — 固定属性 增加
         * 改变属性 — 比例属性 增加
         */
        public void addChangePropertyBuff(int source, BuffData buffData, bool wait_play_txt)
        {
            // param[0] is the attribute type. The change is the sum of param[1] and param[2], each
            // cast to int first. For example, 30 and -50 give -20, so the down branch and the
            // "attribute_<type>_1" key are chosen.
            int attributeType = (int)buffData.param[0];
            int changeValue = (int)buffData.param[1] + (int)buffData.param[2];
            AttributeTypeConfigObj attrObj = StaticData.GetData<AttributeTypeConfigObj>(attributeType);
            // Whether to queue comes from the wait_play_txt argument here, not from the buff
            // config. Buffs marked is_extra_damage produce no hint at all.
            if (buffData.buffObj.is_extra_damage == false) //额外伤害类型的不播放
            {
                if (attrObj.is_observe == true)
                {
                    // A change of exactly zero falls into the else branch and shows the down hint.
                    if (changeValue > 0)
                    {
                        if (wait_play_txt)
                        {
                            AddWaitPlayBuffTxt(source, ("attribute_" + attributeType + "_" + "0"), BuffAnimType.up);
                        }
                        else
                        {
                            UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + attributeType + "_" + "0", BuffAnimType.up, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
                        }
                    }
                    else
                    {
                        if(wait_play_txt)
                        {
                            AddWaitPlayBuffTxt(source, ("attribute_" + attributeType + "_" + "1"), BuffAnimType.down);
                        }
                        else
                        {
                            UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + attributeType + "_" + "1", BuffAnimType.down, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
                        }
                    }
                }
            }
        }

        /*
         * 改变属性 — 固定属性 移除
         * 改变属性 — 比例属性 移除
         */
        public void removeChangePropertyBuff(int source, BuffData buffData)
        {
        }
        #endregion
        #region　持续类型
        #region　晕眩
        /*
         * 持续类型 — 晕眩 0
         */
        public void addDizzyBuff(int source, BuffData buffData)
        {
            // buffEffectUnitDataDic acts as a marker that is set right away, while
            // buffEffectUnitDic is filled only when the effect callback runs. Because the marker
            // is checked first, a second add before that callback fires does not start a second
            // effect.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDataDic.ContainsKey(BuffSubType.dizzy) == false)
            {
                sourceRole.buffEffectUnitDataDic[BuffSubType.dizzy] = true;
                if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.dizzy) == false)
                {
                    Action<EffectUnit> act = (unit) =>
                    {
                        sourceRole.buffEffectUnitDic[BuffSubType.dizzy] = unit;
                    };
                    // The callback records the EffectUnit under the dizzy key so that
                    // removeDizzyBuff can find and delete it later.
                    EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);
                }
            }

            // The event is sent on every add, even when the effect already exists. data[0] carries
            // the role index.
            SuperEvent superEvent = new SuperEvent(EventConst.ADD_DIZZY_BUFF);
            superEvent.data = new object[1];
            superEvent.data[0] = source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
        }

        /*
         * 持续类型 — 晕眩 1
         */
        public void removeDizzyBuff(int source, BuffData buffData)
        {
            // Teardown happens only when the role has no buff of this subtype left. With two
            // overlapping dizzy buffs, removing one of them keeps the effect and sends no event.
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                // The remove event goes out before the effect is deleted, so listeners run while
                // the effect object is still present.
                SuperEvent superEvent = new SuperEvent(EventConst.REMOVE_DIZZY_BUFF);
                superEvent.data = new object[1];
                superEvent.data[0] = source;
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);

                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.dizzy))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.dizzy]);
                    role.buffEffectUnitDic.Remove(BuffSubType.dizzy);
                }
                // The marker is cleared so that the next addDizzyBuff plays the effect again.
                if (role.buffEffectUnitDataDic.ContainsKey(BuffSubType.dizzy))
                {
                    role.buffEffectUnitDataDic.Remove(BuffSubType.dizzy);
                }
            }
        }
        #endregion
        #region　麻痹
        /*
        * 持续类型 — 麻痹 0
        */
        public void addParalysedBuff(int source, BuffData buffData)
        {
            // Unlike dizzy and seal, this state has no marker in buffEffectUnitDataDic. Only the
            // stored EffectUnit prevents a duplicate, so a second add made before the first
            // callback fires can play a second effect. The add event is sent on every call.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.paralysed) == false)
            {
                Action<EffectUnit> act = (unit) =>
                {
                    sourceRole.buffEffectUnitDic[BuffSubType.paralysed] = unit;
                };
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);
            }
            SuperEvent superEvent = new SuperEvent(EventConst.ADD_PARALYSED_BUFF);
            superEvent.data = new object[1];
            superEvent.data[0] = source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
        }

        /*
         * 持续类型 — 麻痹 1
         */
        public void removeParalysedBuff(int source, BuffData buffData)
        {
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            // Same rule as the other removals: the effect and the event are dropped only when role
            // data holds no buff of this subtype.
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                SuperEvent superEvent = new SuperEvent(EventConst.REMOVE_PARALYSED_BUFF);
                superEvent.data = new object[1];
                superEvent.data[0] = source;
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);

                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.paralysed))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.paralysed]);
                    role.buffEffectUnitDic.Remove(BuffSubType.paralysed);
                }
            }


        }

        #endregion
        #region 幽灵
        /*
        * 持续类型 — 幽灵 0
        */
        public void addGhostBuff(int source, BuffData buffData)
        {
            // Ghost plays and removes only its effect and sends no add or remove event, unlike
            // dizzy, paralysed, seal and silent.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.ghost) == false)
            {
                Action<EffectUnit> act = (unit) =>
                {
                    sourceRole.buffEffectUnitDic[BuffSubType.ghost] = unit;
                };
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);
            }
        }

        /*
         * 持续类型 — 幽灵 1
         */
        public void removeGhostBuff(int source, BuffData buffData)
        {
            // The stored ghost effect is deleted only after role data reports that no
            // ghost-subtype buff remains.
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.ghost))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.ghost]);
                    role.buffEffectUnitDic.Remove(BuffSubType.ghost);
                }
            }


        }
        #endregion
        #region 禁魔
        /*
        * 持续类型 — 禁魔 0
        */
        public void addSealBuff(int source, BuffData buffData)
        {
            // Follows the same marker-then-effect pattern as addDizzyBuff, so repeated adds keep a
            // single seal effect and the add event is still sent each time.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDataDic.ContainsKey(BuffSubType.seal) == false)
            {
                sourceRole.buffEffectUnitDataDic[BuffSubType.seal] = true;
                if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.seal) == false)
                {
                    Action<EffectUnit> act = (unit) =>
                    {
                        sourceRole.buffEffectUnitDic[BuffSubType.seal] = unit;
                    };
                    EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);

                }
            }

            SuperEvent superEvent = new SuperEvent(EventConst.ADD_SEAL_BUFF);
            superEvent.data = new object[1];
            superEvent.data[0] = source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
        }

        /*
         * 持续类型 — 禁魔 1
         */
        public void removeSealBuff(int source, BuffData buffData)
        {
            // The remove event is sent first, then the effect and the marker are cleared, so a
            // later add starts fresh.
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                //人身上
                SuperEvent superEvent = new SuperEvent(EventConst.REMOVE_SEAL_BUFF);
                superEvent.data = new object[1];
                superEvent.data[0] = source;
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
                
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.seal))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.seal]);
                    role.buffEffectUnitDic.Remove(BuffSubType.seal);
                }
                if (role.buffEffectUnitDataDic.ContainsKey(BuffSubType.seal))
                {
                    role.buffEffectUnitDataDic.Remove(BuffSubType.seal);
                }
            }

        }
        #endregion
        #region 灵火
        /*
        * 持续类型 — 灵火 0
        */
        public void addSoulFireBuff(int source, BuffData buffData)
        {
            // Soul fire works like ghost: it stores one effect per role and sends no events.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.soulFire) == false)
            {
                Action<EffectUnit> act = (unit) =>
                {
                    sourceRole.buffEffectUnitDic[BuffSubType.soulFire] = unit;
                };
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);
            }
        }

        /*
         * 持续类型 — 灵火 1
         */
        public void removeSoulFireBuff(int source, BuffData buffData)
        {
            // The soul fire effect is removed only when no buff of this subtype remains on the
            // role.
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.soulFire))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.soulFire]);
                    role.buffEffectUnitDic.Remove(BuffSubType.soulFire);
                }
            }


        }
        #endregion
        #region 静默
        /*
        * 持续类型 — 静默 0
        */
        public void addSilentBuff(int source, BuffData buffData)
        {
            // Silent checks only buffEffectUnitDic, with no marker, and it sends the add event
            // every time.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.silent) == false)
            {
                Action<EffectUnit> act = (unit) =>
                {
                    sourceRole.buffEffectUnitDic[BuffSubType.silent] = unit;
                };
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);
            }

            SuperEvent superEvent = new SuperEvent(EventConst.ADD_SILENT_BUFF);
            superEvent.data = new object[1];
            superEvent.data[0] = source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
        }

        /*
         * 持续类型 — 静默 1
         */
        public void removeSilentBuff(int source, BuffData buffData)
        {
            // The remove event and the effect deletion both depend on role data no longer holding
            // any silent-subtype buff.
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                SuperEvent superEvent = new SuperEvent(EventConst.REMOVE_SILENT_BUFF);
                superEvent.data = new object[1];
                superEvent.data[0] = source;
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);


                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.silent))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.silent]);
                    role.buffEffectUnitDic.Remove(BuffSubType.silent);
                }
            }


        }
        #endregion
        #endregion
        #region　影响生命值类型
        /*
        * 影响生命值类型 — 一次性扣除HP
        */
        public void addDamageToHpBuff(int source, BuffData buffData)
        {
            // This is a one-shot effect with no callback. Nothing is stored on the role, so there
            // is nothing to delete later.
            EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, null);
        }

        /*
        * 影响生命值类型 — 一次性增加HP
        */
        public void addRestoreHpBuff(int source, BuffData buffData)
        {
            // Like addDamageToHpBuff, this plays the buff's effect once and keeps no handle to it.
            EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, null);
        }
        #endregion
        #region 其他
        private void changeAngerAnim(int source, int changeAnger)
        {
            // Uses the fixed attribute key 18. A positive change shows "_0" with the up animation;
            // zero or a negative change shows "_1" with the down animation.
            if (changeAnger > 0)
            {
                UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + 18 + "_0", BuffAnimType.up, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
            }
            else
            {
                UIBattleBuffHintTool.Instance.GetBuffHint("attribute_" + 18 + "_1", BuffAnimType.down, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject);
            }
        }

        /// <summary>
        /// 攻击方切换前 收集buff伤害并更新buff状态
        /// </summary>
        private void changeAttackSicePre(SimpleEvent e)
        {
            // The event data must hold the side as an int in data[0] and a callback in data[1].
            // Side 0 takes damage from MyRoleDataDic and runs the "Pre" update there, with the
            // "Last" update on the enemy side; side 1 is the mirror of this.
            int changeSource = (int)e.data[0];
            Action<List<BuffDamageData>, int> c = (Action<List<BuffDamageData>, int>)e.data[1];
            List<BuffDamageData> list = new List<BuffDamageData>();
            if (changeSource == 0)
            {
                foreach (var baseRoleData in BattleRoleDataManager.Instance.MyRoleDataDic.Values)
                {
                    // Damage is read before updateBuffStatusPre runs on the same role, so it
                    // reflects buff state from before this update. A null result means that role
                    // adds nothing.
                    BuffDamageData buffDamageData = baseRoleData.GetBuffDamageData();
                    if (buffDamageData != null)
                    {
                        list.Add(buffDamageData);
                    }

                    baseRoleData.updateBuffStatusPre();
                }
                foreach (var baseRoleData in BattleRoleDataManager.Instance.EnemyRoleDataDic.Values)
                {
                    baseRoleData.updateBuffStatusLast();
                }
            }
            else if (changeSource == 1)
            {
                foreach (var baseRoleData in BattleRoleDataManager.Instance.EnemyRoleDataDic.Values)
                {
                    BuffDamageData buffDamageData = baseRoleData.GetBuffDamageData();
                    if (buffDamageData != null)
                    {
                        list.Add(buffDamageData);
                    }

                    baseRoleData.updateBuffStatusPre();
                }
                foreach (var baseRoleData in BattleRoleDataManager.Instance.MyRoleDataDic.Values)
                {
                    baseRoleData.updateBuffStatusLast();
                }
            }
            // The callback runs at once with the collected list and the same side value that
            // arrived in the event.
            c(list, changeSource);
        }
        /*
        * 一次性 影响怒气值
        */
        public void playChangeAngerEffect(int source, int changeAnger)
        {
            // A change of zero shows nothing and plays no effect.
            if (changeAnger == 0)
            {
                return;
            }
            changeAngerAnim(source, changeAnger);
            // Since zero has already returned, the <= 0 test picks 1590008 only for negative
            // changes and 1590007 for positive ones. For example, -20 plays 1590008 and shows the
            // "_1" down hint.
            int buffEffecId = changeAnger <= 0 ? 1590008 : 1590007;
            EffectManager.Instance.PlayEffect(buffEffecId, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, null);
        }



        /*
        * 抽取类型 — 抽取永久BUFF (属性BUFF)
        */
        public void addDrawPropertyBuff(int targetSource, BuffData buffData)
        {


        }


        /*
        * 抽取类型 — 抽取怒气buff
        */
        public void addDrawAngerBuff(int targetSource, BuffData buffData)
        {

        }

        /*
        * 吸收额外伤害
        */
        public void addAbsorbDamage(int source, BuffData buffData)
        {
            // Works like ghost: one effect is stored per role under absorbDamage, and no event is
            // sent.
            BattleRole sourceRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
            if (sourceRole.buffEffectUnitDic.ContainsKey(BuffSubType.absorbDamage) == false)
            {
                Action<EffectUnit> act = (unit) =>
                {
                    sourceRole.buffEffectUnitDic[BuffSubType.absorbDamage] = unit;
                };
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(source).gameObject, null, null, act);
            }
        }
        /*
         * 吸收额外伤害
         */
        public void removeAbsorbDamage(int source, BuffData buffData)
        {
            // The absorb effect is deleted only when role data holds no buff of this subtype.
            BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(source);
            if (roleData.ContainsTheSubTypeBuff(buffData.buffObj.buff_subType) == false)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);//人身上
                if (role.buffEffectUnitDic.ContainsKey(BuffSubType.absorbDamage))
                {
                    EffectManager.Instance.DeleteEffect(role.buffEffectUnitDic[BuffSubType.absorbDamage]);
                    role.buffEffectUnitDic.Remove(BuffSubType.absorbDamage);
                }
            }
        }
        #region 迷雾
        /*
         * 闪避促进 迷雾- 1
         */
        public void removeMist(int source, BuffData buffData)
        {
        }
        #endregion

        #region 增益/解益/血量一律extra
        /*
         * 血量一律extra
         */
        public void addHpToFriendBuff(int targetSource, BuffData buffData)
        {
        }

        #endregion
        /*
         * 清除 某类型 一个BUFF 
         * 无持续回合数增减
         */
        public void removeOneTypeBuff(int targetSource, BuffData buffData)
        {

        }
        #endregion

        #region 延迟播放buff文字和动效
        /*
         * 必须添加上 有效果数值 的buff文字加入列表中
         */
        public void  AddWaitPlayBuffTxt(int source,string buff_art_font,BuffAnimType buffAnimType)
        {
            // The three lists must be filled together to stay aligned by index. PlayCacheBuffTxt
            // empties them, and initBuffEffect also discards them.
            _cacheBuffTxtSource.Add(source);
            _cacheBuffTxtFont.Add(buff_art_font);
            _cacheBuffAnimType.Add(buffAnimType);
        }

        public void PlayCacheBuffTxt()
        {
            for (int i = 0; i < _cacheBuffTxtSource.Count; i++)
            {
                // The role is looked up at flush time, not when the entry was queued. An index
                // with no role then is skipped, and its entry is still cleared below.
                var role = BattleManager.Instance.battleRoleController.GetRoleByIndex(_cacheBuffTxtSource[i]);
                if (role != null)
                {
                    UIBattleBuffHintTool.Instance.GetBuffHint (_cacheBuffTxtFont[i],_cacheBuffAnimType[i],role.gameObject);
                }
            }

            _cacheBuffTxtSource.Clear();
            _cacheBuffTxtFont.Clear();
            _cacheBuffAnimType.Clear();
        }

        public void AddWaitPlayBuffData(int source,BuffData buffData,Action<int,BuffData> func)
        {
            // The callback is kept and later run by PlayCacheBuffData with this same source index
            // and BuffData.
            _cacheBuffDataSourceList.Add(source);
            _cacheBuffDataList.Add(buffData);
            _cacheBuffDataFuncList.Add (func);
        }

        public void PlayCacheBuffData()
        {
            // Count is read again on each pass, so entries that a callback queues during the flush
            // also run in this pass. The Clear after the loop then removes them all together.
            for (int i = 0; i < _cacheBuffDataSourceList.Count; i++)
            {
                var role = BattleManager.Instance.battleRoleController.GetRoleByIndex(_cacheBuffDataSourceList[i]);
                // A callback whose role no longer resolves is not called, and it is dropped with
                // the rest.
                if (role != null)
                {
                    _cacheBuffDataFuncList[i].Invoke(_cacheBuffDataSourceList[i], _cacheBuffDataList[i]);
                }
            }

            _cacheBuffDataSourceList.Clear();
            _cacheBuffDataList.Clear();
            _cacheBuffDataFuncList.Clear();
        }

        public void AddWaitPlayBuffIcon(int source, string buffIconName)
        {
            _cacheBuffIconSourceList.Add(source);
            _cacheBuffIconNameList.Add(buffIconName);
        }

        public void PlayCacheBuffIcon()
        {
            // No role check is made here because AddBuffIcon skips an index that has no role.
            for (int i = 0; i < _cacheBuffIconSourceList.Count; i++)
            {
                AddBuffIcon(_cacheBuffIconSourceList[i],
                    _cacheBuffIconNameList[i]);
            }

            _cacheBuffIconSourceList.Clear();
            _cacheBuffIconNameList.Clear();
        }

        /*
         * 给buffIcon加上相应buff
         */
        public void AddBuffIcon(int source,string buffIconName)
        {
            //buff状态图片
            var battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
            if (battleRole != null) battleRole.AddBuffIcon(buffIconName);
        }
        #endregion



    }
}
