/*
 * Holds the battle state of one combatant, addressed by its board slot in source, and applies,
 * stacks, times out and removes buffs on it. Each buff sits both in _buffList and, grouped by
 * buff_subType, in _buffDic, so every add and remove has to touch both. A buff flows through
 * addOneBuff into addOneBuffToBuffList, then addOneBuffArt for icons, hint text and BuffManager
 * hooks, then addOneBuffLogic for stat, HP and anger effects; removeOneBuff undoes this through
 * removeOneBuffArt and removeOneBuffLogic. Current HP is total HP plus the _damageHp offset, and
 * the hasNoHp and IsDead getters latch their first true result so that revival is decided once and
 * death handling runs once. Subclasses supply stats, HP and anger changes, and must create
 * _buffList and _buffDic before any buff method or initBattleData runs.
 */
using System;
using System.Collections.Generic;
using game.common;
using MsgPb;
using AssemblyCSharp;
using game.modules.battle;
using game.common.tools;
using Assets.Scripts.lib.superFunction;
using UnityEngine;
using game.common.data;
using game.modules.battle.buff;
using game.common.effect;
using game.modules.fashion;
using game.CsvObj;

namespace game.data
{
    /// <summary>
    /// This class only clears and fills _buffList and _buffDic and never assigns them, so a
    /// subclass must create both before initBattleData, addOneBuff or any other buff method is
    /// called.
    /// </summary>
    public abstract class BaseRoleData
    {
        private const string REBORN_BUFF_ICON = "battle_buff_icon_reborn";

        public ulong userid;

        /// <summary>
        /// Any of the four skill slots may stay null; canBigSkill, the HasXxxSkillData properties
        /// and the effect and camera collectors test each one for null before use.
        /// </summary>
        public SkillData skillCommonData;

        public SkillData skillLittleData;

        public SkillData skillBigData;

        public SkillData skillHoldData;
        /// <summary>
        /// Set by Revive and cleared by initBattleData; while it is set, CaculateWillRevive always
        /// decides against reviving, so a role revives at most once per battle.
        /// </summary>
        protected bool _hasReviveOnce;     
        /// <summary>
        /// HP the role comes back with; CaculateWillRevive fills it from the subtype-30 buff that
        /// triggers, and Revive turns it into the _damageHp offset.
        /// </summary>
        protected int _reviveHp;
        /// <summary>
        /// Anger the role comes back with; Revive copies it straight into _currentAnger.
        /// </summary>
        protected int _reviveAnger;

        public SkillData skillData;
        public SkillData[] skillDataList;

        public int preAttackType; // 1 = normal普通攻击  2 = big大招  3 = little小招 
        public int backAttackType;// 1 = normal普通攻击  2 = big大招  3 = little小招 
        /// <summary>
        /// Offset added to total HP to give CurrentHp; initBattleData zeroes it, so a role starts
        /// each battle at its full dynamic HP. Example: total 1000 and _damageHp -250 give
        /// CurrentHp 750.
        /// </summary>
        protected double _damageHp;
        /// <summary>
        /// Latch for hasNoHp: it turns true the first time CurrentHp is seen at or below zero,
        /// which is what limits CaculateWillRevive to one run per death.
        /// </summary>
        protected bool _hasNoHp;
        /// <summary>
        /// Result of CaculateWillRevive; while true, IsDead answers false even with no HP left, so
        /// Die is held back until Revive clears it.
        /// </summary>
        public bool willRevive;
        /// <summary>
        /// Latch for IsDead so Die runs once; dieAndRemoveHaloBuff also reads it on the other roles
        /// to skip those already dead.
        /// </summary>
        private bool _hasDead;
        /// <summary>
        /// Buffs in the order they were added; the per-round updates, the isXxx checks and
        /// GetBattleBuffRateAndValue walk this list.
        /// </summary>
        protected List<BuffData> _buffList;
        /// <summary>
        /// The same buffs grouped by buff_subType; buckets are created on first use and are left in
        /// place, possibly empty, after removals, which is why ContainsTheSubTypeBuff also checks
        /// Count.
        /// </summary>
        protected Dictionary<int, List<BuffData>> _buffDic;
        /// <summary>
        /// Talent buffs read by GetTalentBuffAttribute and getSkillEffectIdList; initBattleData
        /// does not clear this dictionary, so its entries carry over between battles.
        /// </summary>
        public Dictionary<int, BuffData> talentBuffDataDic = new Dictionary<int, BuffData>();
        /// <summary>
        /// Halo buff templates that initHaloBuff, AddBuffPerMave and handleDeadBuff spread to
        /// targets; the same BuffData instance is handed to every target, so a change to its
        /// leftRound on one role is seen on all. initBattleData does not clear it.
        /// </summary>
        public Dictionary<int, BuffData> haloBuffDataDic = new Dictionary<int, BuffData>();
        /// <summary>
        /// Filled by subtype-17 logic and emptied by its removal; WillDead reads the buffValue of
        /// each entry in list order.
        /// </summary>
        public List<BuffData> absorbDamageList = new List<BuffData>();  // 吸收伤害存储 

        /// <summary>
        /// Board slot index, -1 until assigned. teamType treats 6 and above as enemy, isFront and
        /// isBehind split slots 0 to 11 into rows, and BuffManager, the role controller and the
        /// battle events are all addressed by this value.
        /// </summary>
        public int source = -1;
        /// <summary>
        /// Backing field of CurrentAnger; Revive and CaculateWillRevive read and write it directly,
        /// so an override of the CurrentAnger setter is not run on those paths.
        /// </summary>
        protected int _currentAnger;

        /// <summary>
        /// Temporary per-attribute arrays keyed by int; initBattleData clears both, and
        /// ClearSuppressAddAttributeTrain and ClearSuppressAddAttributeGene clear them one at a
        /// time.
        /// </summary>
        public Dictionary<int, double[]> teamTalentAddAttributeTemporyDic = new Dictionary<int, double[]>();
        public Dictionary<int, double[]> geneAddAttributeTemporyDic = new Dictionary<int, double[]>();

        /// <summary>
        /// Field initializers run before this body, so drawAttributeDic, though declared at the end
        /// of the class, already exists here. Seeding keys 1 to 49 with 0 lets the += and -= of the
        /// subtype-2 logic read those keys without a missing-key exception.
        /// </summary>
        public BaseRoleData()
        {
            for (int i = 1; i <= 49; i++)
            {
                this.drawAttributeDic[(AttributeType)i] = 0;
            }
        }

        public abstract int FightPower
        {
            get;
        }

        public int ReviveHp
        {
            get
            {
                return this._reviveHp;
            }
            set
            {
                this._reviveHp = value;
            }
        }

        public int ReviveAnger
        {
            get
            {
                return this._reviveAnger;
            }
            set
            {
                this._reviveAnger = value;
            }
        }

        /// <summary>
        /// Any slot below 6, including the unassigned -1, counts as the player's side.
        /// </summary>
        public TeamType teamType
        {
            get
            {
                return this.source >= 6 ? TeamType.enemy : TeamType.mine;
            }
        }

		#region 
		// 以下是获取属性相关的方法和接口，建议先继承抽象方法
		public abstract double GetTotalProtectHp();

        public abstract double GetChangedHpRate(double damageHp);

		/// <summary>
		/// 加血或扣血，负数为扣血，返回是否达到生命周期；若死亡则返回true
		/// </summary>
		/// <param name="damageHp">伤害或治愈值</param>
		/// <param name="damageType">伤害类型</param>
		public abstract bool changeHp(int damageHp, DamageType damageType);		

        //在战斗中的属性（绝对属性+动态属性）
        public abstract double GetDynamicAttribute(AttributeType attributeType);

        //绝对属性，角色静态绝对属性，没有任何变动属性
        public abstract double GetStaticAttribute(AttributeType attributeType);

        //获取角色属性，如果没有进入战斗，那么和绝对属性相同；如果进入战斗，那么和绝对属性不同
        public abstract double GetRoleAttribute(AttributeType attributeType);

        public abstract void changeAngerNum(int changeAngerNum, bool needShowAngerChangeEffect = false, bool can2Big = false);

        public abstract int KillTargetEnergy
        {
            get;
        }

        /// <summary>
        /// Virtual so subclasses can hook anger changes; the paths in this class that restore anger
        /// write _currentAnger and skip this setter.
        /// </summary>
        public virtual int CurrentAnger
        {
            get
            {
                return this._currentAnger;
            }
            set
            {
                this._currentAnger = value;
            }
        }
		#endregion 
	
        public abstract double Cup
        {
            get;
        }

        public abstract string Name
        {
            get;
        }

        public abstract int Career
        {
            get;
        }

        public abstract int Pai
        {
            get;
        }

        public abstract int Sex
        {
            get;
        }

        public abstract int Skill_Common
        {
            get;
        }

        public abstract int Skill_Little
        {
            get;
        }

        public abstract int Skill_Big
        {
            get;
        }

        public abstract int Skill_Hold
        {
            get;
        }

        public abstract SkillObj Skill_Common_obj
        {
            get;
        }

        public abstract SkillObj Skill_Little_obj
        {
            get;
        }

        public abstract SkillObj Skill_Big_obj
        {
            get;
        }

        public abstract SkillObj Skill_Hold_obj
        {
            get;
        }

        public abstract int Aptitude
        {
            get;
        }

        public abstract int ID
        {
            get;
        }

        public abstract ModelObj ModelObj
        {
            get;
        }

        public abstract float ModelScale
        {
            get;
        }

        public abstract int[] SpecialHit
        {
            get;
        }

        public abstract bool CanBeHold
        {
            get;
        }

        //关键函数 之一 
        public virtual void initBattleData()
        {
            // Resets all per-battle buff, HP and attack-choice state before a fight;
            // talentBuffDataDic, haloBuffDataDic and _currentAnger are left as they are, and the
            // collections must already exist.
            this._buffList.Clear();
            this._buffDic.Clear();
            this.absorbDamageList.Clear();
            this._buffChangePropertyDic.Clear();
            this.beAttackSkillListDic.Clear();
            // Clearing all four flags together matters: a stale _hasNoHp would stop hasNoHp from
            // calling CaculateWillRevive again, and a stale _hasReviveOnce would block revival in
            // the new battle.
            this._hasDead = false;
            this.willRevive = false;
            this._hasNoHp = false;
            this._hasReviveOnce = false;
            this._damageHp = 0;
            this.teamTalentAddAttributeTemporyDic.Clear();
            this.geneAddAttributeTemporyDic.Clear();
            //实时维护管理这个数组
            for (int i = 1; i <= 49; i++)
            {
                // Puts the subtype-2 transfer totals for attributes 1 to 49 back to zero, the same
                // seeding the constructor does.
                this.drawAttributeDic[(AttributeType)i] = 0;
            }

            this._changePropertyValueDic.Clear();
            // Zero is neither of the documented attack types, so excuteAttackType must run before
            // CanBigSkill can answer true.
            this.preAttackType = 0;
            this.backAttackType = 0;
        }

        /// <summary>
        /// Uses the dynamic HP attribute, so a buff that raises max HP also raises CurrentHp, since
        /// _damageHp stays the same.
        /// </summary>
        public virtual double getTotalHp()
        {
            return this.GetDynamicAttribute(AttributeType.hp);
        }

        public int CurrentHp
        {
            get
            {
                // The cast truncates toward zero: total 999.6 with _damageHp -0.5 gives 999.
                return (int)(this.getTotalHp() + this._damageHp);
            }
        }

        public bool WillDead(int damageHp)
        {
            // Healing or zero change can never be fatal, and the absorb list is not even
            // consulted.
            if (damageHp >= 0)
            {
                return false;
            }
            // Each absorb entry soaks part of the hit without changing its buffValue, so this is a
            // dry run. Example: hit -100 with shields 30 then 100: after the first -70 remains,
            // after the second the result is positive and becomes 0.
            for (int i = 0; i < this.absorbDamageList.Count; i++)
            {
                int remainingDamage = damageHp + this.absorbDamageList[i].buffValue;
                damageHp = remainingDamage <= 0 ? remainingDamage : 0;
            }
            // Fatal when the new offset reaches minus the total, i.e. CurrentHp would fall to 0 or
            // below. Example: total 1000, _damageHp -900, remaining hit -100 gives -1000, which is
            // <= -1000, so true.
            double totalHp = this.getTotalHp();
            if (this._damageHp + damageHp <= -totalHp)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Extra attribute for tower battles; zero unless a subclass overrides it.
        /// </summary>
        public virtual double GetTowerAttributeAdd(AttributeType attributeType)
        {
            return 0;
        }

        public void Revive()
        {
            // Clears the death latches so hasNoHp and IsDead can fire again, and sets
            // _hasReviveOnce so CaculateWillRevive refuses a second revival this battle.
            this._hasNoHp = false;
            this.willRevive = false;
            this._hasDead = false;
            this._hasReviveOnce = true;
            this._currentAnger = this._reviveAnger;
            // Chooses the offset so that CurrentHp equals _reviveHp. Example: total 2000 and
            // _reviveHp 600 give _damageHp -1400.
            this._damageHp = this._reviveHp - this.getTotalHp();
            // Only buff icons on the view are cleared here; _buffList and _buffDic are not touched
            // by this method.
            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
            if (battleRole != null)
            {
                battleRole.RemoveAllBuffIcon();
            }

			//如果是复活 那么就必须dispatch 这个 
            SuperEvent se = new SuperEvent("CHANGE_HP_NUM");
            se.data = new object[]
			{
				this.source
			};
            // Sent with the slot index so listeners on the battle view redraw this role's HP after
            // the offset jump.
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, se);
        }

        public virtual bool hasNoHp
        {
            get
            {
                // Has a side effect: the first time HP is found at or below zero it latches
                // _hasNoHp and decides revival, so every later read returns true without rolling
                // again until Revive or initBattleData clears the latch.
                if (this.CurrentHp <= 0)
                {
                    if (!this._hasNoHp)
                    {
                        this._hasNoHp = true;
                        this.CaculateWillRevive();
                    }
                    return true;
                }
                return false;
            }
        }

        public void CaculateWillRevive()
        {
            // Decides revival once per death. A prior revival wins over everything; otherwise the
            // subtype-30 buffs are tried in list order and the first one accepted by
            // MathTool.canTrigger sets the revive HP and anger; with no subtype-30 bucket the
            // answer is no.
            if (this._hasReviveOnce)
            {
                this.willRevive = false;
            }
            else if (this._buffDic.ContainsKey(30))
            {
                this.willRevive = false;
                List<BuffData> list = this._buffDic[30];
                for (int i = 0; i < list.Count; i++)
                {
                    BuffData buffData = list[i];
                    // param[0] is what MathTool.canTrigger decides on; a rejected buff leaves
                    // willRevive false and the loop goes on to the next one.
                    if (MathTool.canTrigger(buffData.param[0]))
                    {
                        this.willRevive = true;
                        // Percentage of total HP plus a flat amount. Example: total 2000, param[1]
                        // 30, param[2] 100 give 2000*30/100+100 = 700.
                        this._reviveHp = (int)(this.getTotalHp() * buffData.param[1] / 100 + buffData.param[2]);
                        // param[3] equal to 1 keeps the anger held now; any other value builds it
                        // from the energy cap instead.
                        if (buffData.param[3] == 1)
                        {
                            this._reviveAnger = this._currentAnger;
                        }
                        else
                        {
                            // Example: energy_max 100, param[4] 50, param[5] 10 give 100*50/100+10
                            // = 60 anger.
                            this._reviveAnger = (int)(StaticData.GetData<CommonObj>(1).energy_max * buffData.param[4] / 100 + buffData.param[5]);
                        }
                        // Only the first buff that triggers counts; later subtype-30 buffs are not
                        // rolled.
                        break;
                    }
                }
            }
            else
            {
                this.willRevive = false;
            }
        }

        protected virtual void Die()
        {
            // The HERO_DEAD event is only sent while the battle view and its game object exist;
            // the halo cleanup and death buffs below still run without a view.
            if (BattleManager.Instance.battleView != null && BattleManager.Instance.battleView.gameObject != null)
            {
                SuperEvent se = new SuperEvent("HERO_DEAD");
                se.data = new object[]
				{
					this.source
				};
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, se);
            }
            // Halo effects this role put on others are removed first, then its on-death halos with
            // happen_type 2 are applied.
            this.dieAndRemoveHaloBuff();
            this.handleDeadBuff();
        }

        public virtual bool IsDead
        {
            get
            {
                // hasNoHp is read first so that its latch and CaculateWillRevive have already set
                // willRevive before it is checked here.
                if (this.hasNoHp && !this.willRevive)
                {
                    if (!this._hasDead)
                    {
                        // The latch is set before Die runs, so dieAndRemoveHaloBuff sees this role
                        // as dead and, if it is in the role dictionary, skips it.
                        this._hasDead = true;
                        this.Die();
                    }
                    return true;
                }
                return false;
            }
        }

        //清算光环buff效果
        public virtual void handleDeadBuff()
        {
            // Applies each halo template with happen_type 2, the kind initHaloBuff and
            // AddBuffPerMave skip, to the targets BuffTool picks for the currently selected enemy.
            foreach (BuffData buffData in this.haloBuffDataDic.Values)
            {
                if (buffData.buffObj.happen_type == 2)
                {
                    // 9999 rounds keeps the death halo on the targets well past any normal buff
                    // length.
                    buffData.leftRound = 9999;
                    buffData.source = this.source;
                    List<BaseRoleData> list = BuffTool.FilterBuffTargetList(this, buffData, BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
                    for (int i = list.Count, j = 0; j < i; j++)
                    {
                        // Goes through addOneBuff, so a target with no HP ignores it and a target
                        // holding a buff with the same ID only gets its leftRound refreshed.
                        list[j].addOneBuff(buffData);
                    }
                }
            }
        }

		//处理概率buf，如果概率buf触发，则添加新的buf
        public virtual void handleSubBuff(BuffHappenTime buffHappenTime, BaseRoleData targetHeroData, SkillSeq skillSeq)
        {
            // The count is taken once, so buffs appended during the loop, for example a triggered
            // buff aimed at this role, are not visited in this pass.
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                BuffData buffData = this._buffList[j];
                // A subtype-12 buff holds in param[0] the ID of the buff it may trigger; that
                // buff's happen_type must equal buffHappenTime for it to fire.
                if (buffData.buffObj.buff_subType == 12)
                {
                    BuffObj data = StaticData.GetData<BuffObj>((int)buffData.param[0]);
                    if (data.happen_type == (int)buffHappenTime)
                    {
                        BaseRoleData baseRoleData = null;
                        // target_type 1 aims at targetHeroData and 3 at this role; any other value
                        // leaves the holder null and nothing is added.
                        if (data.target_type == 1)
                        {
                            baseRoleData = targetHeroData;
                        }
                        else if (data.target_type == 3)
                        {
                            baseRoleData = this;
                        }
                        // A new BuffData is built each time, so repeated triggers each carry their
                        // own leftRound and source.
                        BuffData triggeredBuffData = new BuffData(data, buffData.level);
                        // BuffTool.BuffWork is asked even when the holder is null, but the buff is
                        // only added when there is a holder and BuffWork returns true.
                        if (baseRoleData != null && BuffTool.BuffWork(triggeredBuffData, buffData.level, this, targetHeroData))
                        {
                            triggeredBuffData.source = this.source;
                            triggeredBuffData.leftRound = triggeredBuffData.Round_num;
                            baseRoleData.addOneBuff(triggeredBuffData);
                        }
                    }
                }
            }
        }

        public List<BuffData> BuffList
        {
            get
            {
                return this._buffList;
            }
        }

        public Dictionary<int, List<BuffData>> BuffDic
        {
            get
            {
                return this._buffDic;
            }
        }

        /// <summary>
        /// Spreads the halo templates whose happen_type is not 2 at the start of a fight; templates
        /// with compute_start go through addOneBuff after their start condition passes, the rest
        /// through addOneHaloBuff, which adds without art or logic.
        /// </summary>
        public virtual void initHaloBuff()
        {
            foreach (BuffData buffData in this.haloBuffDataDic.Values)
            {
                if (buffData.buffObj.happen_type != 2)
                {
                    buffData.leftRound = buffData.Round_num;
                    buffData.source = this.source;
                    // sourceId is what removeOneHaloBuff matches against ID when this role dies.
                    buffData.sourceId = this.ID;
                    List<BaseRoleData> list = BuffTool.FilterBuffTargetList(this, buffData, BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
                    for (int i = list.Count, j = 0; j < i; j++)
                    {
                        if (buffData.buffObj.compute_start)
                        {
                            BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                            BaseRoleData holderRoleData = BattleRoleDataManager.Instance.getRoleData(this.source);
                            // buffData.source was just set to this.source, so both lookups fetch
                            // the role in this role's slot; a failed condition skips only the
                            // current target.
                            if (!CommonTool.ConditionSuccess(buffData.buffObj.start_condition_id, casterRoleData, holderRoleData))
                            {
                                continue;
                            }
                            list[j].addOneBuff(buffData);
                        }
                        else
                        {
                            list[j].addOneHaloBuff(buffData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies the compute_start halos at the start of a wave, with the same condition check
        /// as initHaloBuff; halos without compute_start are not re-added here and sourceId is not
        /// set.
        /// </summary>
        public void AddBuffPerMave()
        {
            foreach (BuffData buffData in this.haloBuffDataDic.Values)
            {
                if (buffData.buffObj.happen_type != 2)
                {
                    buffData.leftRound = buffData.Round_num;
                    buffData.source = this.source;
                    List<BaseRoleData> list = BuffTool.FilterBuffTargetList(this, buffData, BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
                    for (int i = list.Count, j = 0; j < i; j++)
                    {
                        if (buffData.buffObj.compute_start)
                        {
                            BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                            BaseRoleData holderRoleData = BattleRoleDataManager.Instance.getRoleData(this.source);
                            if (!CommonTool.ConditionSuccess(buffData.buffObj.start_condition_id, casterRoleData, holderRoleData))
                            {
                                continue;
                            }
                            list[j].addOneBuff(buffData);
                        }
                    }
                }
            }
        }

		//角色死掉就移除所有的这个角色对周围施加的状态 
        protected void dieAndRemoveHaloBuff()
        {
            // Walks every role known to BattleRoleDataManager and strips the halo buffs that this
            // role put on the living ones.
            foreach (BaseRoleData roleData in BattleRoleDataManager.Instance.RoleDataDic.Values)
            {
                if (!roleData._hasDead)
                {
					//遍历所有角色，移除掉施加于其他角色的光环状态 
                    roleData.removeOneHaloBuff(this.source, this.ID);
                }
            }
        }

        /// <summary>
        /// Picks buffs with buff_type 2 from this role's ID on the side of the given slot; these
        /// are collected first, because removing from _buffList while enumerating it would throw.
        /// </summary>
        public void removeOneHaloBuff(int source, int config_id)
        {
            List<BuffData> list = new List<BuffData>();
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_type == 2 && buffData.sourceId == config_id && BattleTool.IsSameSide(buffData.source, source))
                {
                    list.Add(buffData);
                }
            }
            foreach (BuffData removedBuff in list)
            {
                // Only the list and bucket entries are dropped; removeOneBuffArt and
                // removeOneBuffLogic are not called on this path.
                this._buffList.Remove(removedBuff);
                int buff_subType = removedBuff.buffObj.buff_subType;
                this._buffDic[buff_subType].Remove(removedBuff);
            }
        }

        /// <summary>
        /// A bucket can exist but be empty after removals, so both the key and the count are
        /// tested.
        /// </summary>
        public bool ContainsTheSubTypeBuff(int buffSubType)
        {
            return this._buffDic.ContainsKey(buffSubType) && this._buffDic[buffSubType].Count > 0;
        }

        /// <summary>
        /// Returns false as long as any subtype-10 or subtype-29 buff still changes the given
        /// property type, and true otherwise, including when neither bucket exists.
        /// </summary>
        public bool NeedRemoveChangePropertyBuff(BuffChangePropertyType buffChangePropertyType)
        {
            if (this._buffDic.ContainsKey(10))
            {
                List<BuffData> list = this._buffDic[10];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].buffObj.buff_change_property_type == (int)buffChangePropertyType)
                    {
                        return false;
                    }
                }
            }
            if (this._buffDic.ContainsKey(29))
            {
                List<BuffData> list = this._buffDic[29];
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].buffObj.buff_change_property_type == (int)buffChangePropertyType)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Counts buffs with benefit_type 1; subtype-26 logic scales its value with this count and
        /// subtype-24 logic strips the same set.
        /// </summary>
        protected int getDebuffNum()
        {
            int debuffNum = 0;
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                if (this._buffList[j].buffObj.benefit_type == 1)
                {
                    debuffNum++;
                }
            }
            return debuffNum;
        }

		//添加buf时将buff添加到角色身上，此处一般是添加指向自己的buf
        protected bool addOneBuffToBuffList(BuffData buffData)
        {
            bool result = false;
            // Buffs are matched by their config ID, not by reference, so one role holds at most
            // one buff per ID.
            foreach (BuffData existingBuffData in this._buffList)
            {
				//如果buf列表中已经有相同名字的buf，则结束这个函数，不会执行后续的，添加逻辑 
                if (existingBuffData.buffObj.ID == buffData.buffObj.ID)
                {
                    // A repeat only takes over the new leftRound; the BuffData passed in is not
                    // stored, and the true result tells addOneBuff that this was a refresh.
                    existingBuffData.leftRound = buffData.leftRound;
                    result = true;
                    return true;
                }
            }
            if (!result)
            {
				//添加buff，并将buff添加到字典中，以类别为键，方便管理 
                this._buffList.Add(buffData);
                // The subtype bucket is created on first use so removeOneBuff can later index
                // _buffDic by subtype without a missing-key check.
                int buff_subType = buffData.buffObj.buff_subType;
                if (!this._buffDic.ContainsKey(buff_subType))
                {
                    this._buffDic[buff_subType] = new List<BuffData>();
                }
                this._buffDic[buff_subType].Add(buffData);
            }
            return false;
        }

        //添加指向自己的光环buf 
        public virtual void addOneHaloBuff(BuffData buffData)
        {
            // Roles with no HP take no halo; the hasNoHp read may itself latch _hasNoHp and decide
            // revival.
            if (this.hasNoHp)
            {
                return;
            }
            // A subtype-14 container lists child buff IDs in param; each child gets the parent's
            // source and a fresh round count and is added through this same method, so nested
            // containers expand too.
            if (buffData.buffObj.buff_subType == 14)
            {
                for (int i = buffData.param.Length, j = 0; j < i; j++)
                {
                    BuffData childBuffData = new BuffData((int)buffData.param[j], buffData.level);
                    childBuffData.source = buffData.source;
                    childBuffData.leftRound = childBuffData.Round_num;
                    this.addOneHaloBuff(childBuffData);
                }
            }
            else
            {
                // Only list membership is recorded; no icon, hint, BuffManager hook or logic runs
                // for buffs added this way.
                this.addOneBuffToBuffList(buffData);
            }
        }

        public bool HasControlBuff
        {
            get
            {
                // True as soon as any held buff is marked as a control buff.
                for (int i = 0; i < this._buffList.Count; i++)
                {
                    if (this._buffList[i].buffObj.is_control_buff)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

		//添加指向自己的buf这里只真正添加一次 
        public virtual void addOneBuff(BuffData buffData)
        {
            // Dead roles ignore new buffs entirely, so neither art nor logic runs for them.
            if (this.hasNoHp)
            {
                return;
            }
            // Art runs even on a refresh, so hint text plays again, while addOneBuffArt itself
            // skips the icon when the buff was already present.
            bool hasOneSameBuffHasAdd = this.addOneBuffToBuffList(buffData);
            this.addOneBuffArt(buffData, hasOneSameBuffHasAdd);
            // A refreshed shield or stat transfer keeps the entry already in the list, so its logic
            // is not applied a second time.
            if (!hasOneSameBuffHasAdd || (buffData.buffObj.buff_subType != 17 && buffData.buffObj.buff_subType != 2))
            {
                this.addOneBuffLogic(buffData);
            }
        }

		//添加buff管理 
        protected void addOneBuffArt(BuffData buffData, bool hasOneSameBuffHasAdd)
        {
            // The hint text either waits in BuffManager's queue for this slot or plays at once
            // over the role's game object, as wait_play_txt decides.
            if (!string.IsNullOrEmpty(buffData.buffObj.buff_art_font))
            {
                if (buffData.buffObj.wait_play_txt)
                {
                    BuffManager.Instance.AddWaitPlayBuffTxt(this.source, buffData.buffObj.buff_art_font, BuffAnimType.up);
                }
                else
                {
                    UIBattleBuffHintTool.Instance.GetBuffHint(buffData.buffObj.buff_art_font, BuffAnimType.up, BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source).gameObject);
                }
            }
            // Icons are only added for a buff new to this role and only when the config lists at
            // least one icon name.
            if (!hasOneSameBuffHasAdd && buffData.buffObj.battle_buff.Length > 0)
            {
                // Subtype 2 shows battle_buff[0] on the holder and battle_buff[1] on the caster
                // slot, so its config needs two icon names; happen_type 0 queues them, anything
                // else adds them at once.
                if (buffData.buffObj.buff_subType == 2)
                {
                    if (buffData.buffObj.happen_type == 0)
                    {
                        BuffManager.Instance.AddWaitPlayBuffIcon(this.source, buffData.buffObj.battle_buff[0]);
                        BuffManager.Instance.AddWaitPlayBuffIcon(buffData.source, buffData.buffObj.battle_buff[1]);
                    }
                    else
                    {
                        BuffManager.Instance.AddBuffIcon(this.source, buffData.buffObj.battle_buff[0]);
                        BuffManager.Instance.AddBuffIcon(buffData.source, buffData.buffObj.battle_buff[1]);
                    }
                }
                else if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffIcon(this.source, buffData.buffObj.battle_buff[0]);
                }
                else
                {
                    BuffManager.Instance.AddBuffIcon(this.source, buffData.buffObj.battle_buff[0]);
                }
            }
            // Subtypes 1 and 15 are handed to BuffManager with no queueing, whatever their
            // happen_type.
            if (buffData.buffObj.buff_subType == 1)
            {
                BuffManager.Instance.addDamageToHpBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 15)
            {
                BuffManager.Instance.addRestoreHpBuff(this.source, buffData);
            }
            // Subtypes 3, 5, 4, 19, 16 and 27 share one pattern: with happen_type 0 the matching
            // BuffManager add method is queued as a callback for this slot, otherwise it is called
            // at once.
            if (buffData.buffObj.buff_subType == 3)
            {
                if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffData(this.source, buffData, new Action<int, BuffData>(BuffManager.Instance.addDizzyBuff));
                }
                else
                {
                    BuffManager.Instance.addDizzyBuff(this.source, buffData);
                }
            }
            if (buffData.buffObj.buff_subType == 5)
            {
                if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffData(this.source, buffData, new Action<int, BuffData>(BuffManager.Instance.addParalysedBuff));
                }
                else
                {
                    BuffManager.Instance.addParalysedBuff(this.source, buffData);
                }
            }
            if (buffData.buffObj.buff_subType == 4)
            {
                if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffData(this.source, buffData, new Action<int, BuffData>(BuffManager.Instance.addSilentBuff));
                }
                else
                {
                    BuffManager.Instance.addSilentBuff(this.source, buffData);
                }
            }
            if (buffData.buffObj.buff_subType == 19)
            {
                if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffData(this.source, buffData, new Action<int, BuffData>(BuffManager.Instance.addGhostBuff));
                }
                else
                {
                    BuffManager.Instance.addGhostBuff(this.source, buffData);
                }
            }
            if (buffData.buffObj.buff_subType == 16)
            {
                if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffData(this.source, buffData, new Action<int, BuffData>(BuffManager.Instance.addSealBuff));
                }
                else
                {
                    BuffManager.Instance.addSealBuff(this.source, buffData);
                }
            }
            if (buffData.buffObj.buff_subType == 27)
            {
                if (buffData.buffObj.happen_type == 0)
                {
                    BuffManager.Instance.AddWaitPlayBuffData(this.source, buffData, new Action<int, BuffData>(BuffManager.Instance.addSoulFireBuff));
                }
                else
                {
                    BuffManager.Instance.addSoulFireBuff(this.source, buffData);
                }
            }
            //改变属性buffSubType 10 
            if (buffData.buffObj.buff_subType == 10)
            {
                // The wait_play_txt flag is passed on so BuffManager can choose between queued and
                // direct display for this change-property buff.
                BuffManager.Instance.addChangePropertyBuff(this.source, buffData, buffData.buffObj.wait_play_txt);
            }
            if (buffData.buffObj.buff_subType == 28)
            {
                BuffManager.Instance.addChangePropertyToValueBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 29)
            {
                BuffManager.Instance.addChangePropertyByLittleSkillNum(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 13)
            {
                // Subtypes 13 and 24 play their buff_eff_id effect on the role's game object as
                // they land.
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source).gameObject, null, null, null);
            }
            //免疫改变持续状态的buff
            if (buffData.buffObj.buff_subType == 24)
            {
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source).gameObject, null, null, null);
            }
            if (buffData.buffObj.buff_subType == 17)
            {
                BuffManager.Instance.addAbsorbDamage(this.source, buffData);
            }
            // Buffs whose start_condition_id equals this one fixed value also play their
            // buff_eff_id effect, whatever their subtype.
            if (string.Compare(buffData.buffObj.start_condition_id, "1607001") == 0)
            {
                EffectManager.Instance.PlayEffect(buffData.buffObj.buff_eff_id, BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source).gameObject, null, null, null);
            }
        }

		//添加buff逻辑 
        protected void addOneBuffLogic(BuffData buffData)
        {

            //  气 类型buff 
            if (buffData.buffObj.buff_subType == 7)
            {
                // attack_value is cast to int and added as anger; a refresh of this subtype runs
                // this again.
                int anger = (int)buffData.attack_value;
                this.changeAngerNum(anger, true, true);
            }
			
			//属性临时加成，buff触发后就会加成然后，然后不会进行维护，所以要注意管理它的delete e
            if (buffData.buffObj.buff_subType == 2)
            {
                // Moves an amount of one attribute from holder to caster, worked out from the
                // holder's static value. Example: static attack 1000, rate 10, flat 5 give
                // Math.Ceiling(105) = 105 added to the caster and taken from the holder.
                int attributeType = (int)buffData.param[0];
                double rate = buffData.param[1];
                double flatValue = buffData.param[2];
                BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                BaseRoleData holderRoleData = BattleRoleDataManager.Instance.getRoleData(this.source);
                double amount = Math.Ceiling(holderRoleData.GetStaticAttribute((AttributeType)attributeType) * rate / 100 + flatValue);
                // removeOneBuffLogic reverses this by working out the amount again from the static
                // value at removal, so the two only cancel if that value has not changed in
                // between.
                casterRoleData.drawAttributeDic[(AttributeType)attributeType] += amount;
                holderRoleData.drawAttributeDic[(AttributeType)attributeType] -= amount;
            }
            // Takes param[0] anger from the holder and gives it to the caster; both changes ask
            // for the anger change effect.
            if (buffData.buffObj.buff_subType == 23)
            {
                BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                BaseRoleData holderRoleData = BattleRoleDataManager.Instance.getRoleData(this.source);
                int anger = (int)buffData.param[0];
                casterRoleData.changeAngerNum(anger, true, true);
                holderRoleData.changeAngerNum(-1 * anger, true, true);
            }
			
						       
            if (buffData.buffObj.buff_subType == 11)
            {
                // Heals a share of the caster's total HP split by target_num. Example: total 3000,
                // target_num 3, param[0] 20 give Math.Ceiling(3000/3*20/100) = 200.
                double totalHp = BattleRoleDataManager.Instance.getRoleData(buffData.source).getTotalHp();
                int healHp = (int)Math.Ceiling(totalHp / buffData.buffObj.target_num * buffData.param[0] / 100);
                this.changeHp(healHp, DamageType.Normal);
                BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                // Shows the heal as a floating number of kind 1 over this role.
                BattleDamageNumNewTool.Instance.GetDamageNum(this.source, healHp + "", 1, 0, roleByIndex.gameObject, false);
            }
            if (buffData.buffObj.buff_subType == 13)
            {
                // Strips buffs matching three filters, where 0 in a filter means any: param[0]
                // benefit_type, param[1] subtype, and param[2] 1 for control buffs only or 2 for
                // non-control only.
                List<BuffData> list = new List<BuffData>();
                for (int i = this.BuffList.Count, j = 0; j < i; j++)
                {
                    bool matches = true;
                    int benefitType = (int)buffData.param[0];
                    int subType = (int)buffData.param[1];
                    int controlFilter = (int)buffData.param[2];
                    if (benefitType != 0 && benefitType != this.BuffList[j].buffObj.benefit_type)
                    {
                        matches = false;
                    }
                    if (subType != 0 && subType != this.BuffList[j].buffObj.buff_subType)
                    {
                        matches = false;
                    }
                    if (controlFilter != 0 && ((controlFilter == 1 && !this.BuffList[j].buffObj.is_control_buff) || (controlFilter == 2 && this.BuffList[j].buffObj.is_control_buff)))
                    {
                        matches = false;
                    }
                    if (matches)
                    {
                        list.Add(this.BuffList[j]);
                    }
                }
                // Matches are collected first and removed afterwards because removeOneBuff shrinks
                // _buffList; each removal runs its art and logic reversal.
                for (int k = list.Count, l = 0; l < k; l++)
                {
                    this.removeOneBuff(list[l]);
                }
            }
            if (buffData.buffObj.buff_subType == 24)
            {
                // Strips every buff with benefit_type 1, again collecting before removing.
                List<BuffData> list = new List<BuffData>();
                for (int j = this.BuffList.Count, m = 0; m < j; m++)
                {
                    if (this.BuffList[m].buffObj.benefit_type == 1)
                    {
                        list.Add(this.BuffList[m]);
                    }
                }
                for (int n = list.Count, j = 0; j < n; j++)
                {
                    this.removeOneBuff(list[j]);
                }
            }

            //子级光环遍历
            if (buffData.buffObj.buff_subType == 14)
            {
                // Each child ID in param becomes its own buff with the container's source and
                // fresh rounds, and is only added when its condition_id passes for the caster and
                // this role.
                for (int i = buffData.param.Length, j = 0; j < i; j++)
                {
                    BuffData childBuffData = new BuffData((int)buffData.param[j], buffData.level);
                    childBuffData.source = buffData.source;
                    childBuffData.leftRound = childBuffData.Round_num;
                    BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(childBuffData.source);
                    BaseRoleData holderRoleData = BattleRoleDataManager.Instance.getRoleData(this.source);
                    if (CommonTool.ConditionSuccess(childBuffData.buffObj.condition_id, casterRoleData, holderRoleData))
                    {
                        this.addOneBuff(childBuffData);
                    }
                }
            }

            //吸收伤害
            if (buffData.buffObj.buff_subType == 17)
            {
                // A positive param[0] makes the shield a percent of total HP, otherwise param[1]
                // is a flat amount. Example: total 5000 and param[0] 20 give buffValue 1000.
                double hpPercent = buffData.param[0];
                if (hpPercent > 0)
                {
                    buffData.buffValue = (int)(this.getTotalHp() * hpPercent / 100);
                }
                else
                {
                    buffData.buffValue = (int)buffData.param[1];
                }
                // The shield enters absorbDamageList, where WillDead can see it, and
                // REFRESH_PROTECT_HP tells the view to redraw.
                this.absorbDamageList.Add(buffData);
                SuperEvent evt = new SuperEvent("REFRESH_PROTECT_HP");
                evt.data = new object[]
				{
					this.source
				};
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            }
            if (buffData.buffObj.buff_subType == 27)
            {
                // Subtypes 27 and 19 store the caster's static attack as buffValue when they land;
                // GetBuffDamageData later turns it into periodic damage.
                buffData.buffValue = (int)BattleRoleDataManager.Instance.getRoleData(buffData.source).GetStaticAttribute(AttributeType.attack);
            }
            if (buffData.buffObj.buff_subType == 19)
            {
                buffData.buffValue = (int)BattleRoleDataManager.Instance.getRoleData(buffData.source).GetStaticAttribute(AttributeType.attack);
            }

			//  吸血 
            if (buffData.buffObj.buff_subType == 8)
            {
                // Deals a share of one of the caster's dynamic attributes plus a flat amount.
                // Example: attribute 800, param[1] 50, param[2] 10 give -(800*50/100+10) = -410
                // passed to changeHp.
                BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                int damageHp = -1 * (int)(casterRoleData.GetDynamicAttribute((AttributeType)(int)buffData.param[0]) * buffData.param[1] / 100 + buffData.param[2]);
                this.changeHp(damageHp, DamageType.Normal);
                BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                // The negative value is shown as a floating number of kind 2.
                BattleDamageNumNewTool.Instance.GetDamageNum(this.source, damageHp + "", 2, 0, roleByIndex.gameObject, false);
            }
            if (buffData.buffObj.buff_subType == 28)
            {
                // Sets one attribute to a fixed value; a second buff of this subtype on the same
                // attribute overwrites the first.
                this._changePropertyValueDic[(AttributeType)(int)buffData.param[0]] = buffData.param[1];
            }
            if (buffData.buffObj.buff_subType == 26)
            {
                // Stores [attribute, 0 rate, flat], where flat grows with the debuffs held but
                // never drops below param[3]. Example: 5 + 2*3 debuffs = 11 against floor 8 keeps
                // 11; with no debuffs 5 is raised to 8.
                double[] propertyChange = new double[3];
                propertyChange[0] = buffData.param[0];
                propertyChange[1] = 0;
                int debuffNum = this.getDebuffNum();
                propertyChange[2] = ((buffData.param[1] + buffData.param[2] * debuffNum >= buffData.param[3]) ? buffData.param[1] + buffData.param[2] * debuffNum : buffData.param[3]);
                // The entry is keyed by buff ID and only written when absent, so a refresh keeps
                // the value worked out when the buff first landed.
                if (!this._buffChangePropertyDic.ContainsKey(buffData.buffObj.ID))
                {
                    this._buffChangePropertyDic.Add(buffData.buffObj.ID, propertyChange);
                }
            }
            if (buffData.buffObj.buff_subType == 25)
            {
                // The ConditionObj whose ID sits in param[3] picks the pair: param[4] and param[5]
                // when it passes, param[1] and param[2] when it fails.
                double[] propertyChange = new double[3];
                propertyChange[0] = buffData.param[0];
                ConditionObj data = StaticData.GetData<ConditionObj>((int)buffData.param[3]);
                BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                BaseRoleData holderRoleData = BattleRoleDataManager.Instance.getRoleData(this.source);
                if (data.ConditionSuccess(casterRoleData, holderRoleData))
                {
                    propertyChange[1] = buffData.param[4];
                    propertyChange[2] = buffData.param[5];
                }
                else
                {
                    propertyChange[1] = buffData.param[1];
                    propertyChange[2] = buffData.param[2];
                }
                if (!this._buffChangePropertyDic.ContainsKey(buffData.buffObj.ID))
                {
                    this._buffChangePropertyDic.Add(buffData.buffObj.ID, propertyChange);
                }
            }
            if (buffData.buffObj.buff_subType == 29)
            {
                // Stores [param[1] attribute, 0, param[2] + param[3] * n], where n is a count of
                // little skills taken from BattleManager.
                double[] propertyChange = new double[3];
                propertyChange[0] = buffData.param[1];
                int littleSkillNum = 0;
                // With param[0] 1, a caster slot below 6 uses the right-side count and any other
                // slot the left; 2 swaps that; any other value adds both sides.
                if (buffData.param[0] == 1.0)
                {
                    if (buffData.source < 6)
                    {
                        littleSkillNum = BattleManager.Instance.preRightSideLittleSkillNum;
                    }
                    else
                    {
                        littleSkillNum = BattleManager.Instance.preLeftSideLittleSkillNum;
                    }
                }
                else if (buffData.param[0] == 2.0)
                {
                    if (buffData.source < 6)
                    {
                        littleSkillNum = BattleManager.Instance.preLeftSideLittleSkillNum;
                    }
                    else
                    {
                        littleSkillNum = BattleManager.Instance.preRightSideLittleSkillNum;
                    }
                }
                else
                {
                    littleSkillNum = BattleManager.Instance.preLeftSideLittleSkillNum + BattleManager.Instance.preRightSideLittleSkillNum;
                }
                propertyChange[1] = 0;
                propertyChange[2] = buffData.param[2] + buffData.param[3] * littleSkillNum;
                if (!this._buffChangePropertyDic.ContainsKey(buffData.buffObj.ID))
                {
                    this._buffChangePropertyDic.Add(buffData.buffObj.ID, propertyChange);
                }
            }
            if (buffData.buffObj.buff_subType == 15)
            {
                // Heals param[0] percent of static HP; the cast truncates, so 1234 HP at 10 gives
                // 123.
                double staticAttribute = this.GetStaticAttribute(AttributeType.hp);
                int healHp = (int)(staticAttribute * buffData.param[0] / 100);
                this.changeHp(healHp, DamageType.Normal);
            }
        }

        public virtual void ChangeOneBuffValue(int buffId, int buffValue)
        {
            // Only the first buff with this ID is updated, and the protect-HP display is refreshed
            // right after.
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                BuffData buffData = this._buffList[j];
                if (buffData.buffObj.ID == buffId)
                {
                    buffData.buffValue = buffValue;
                    SuperEvent evt = new SuperEvent("REFRESH_PROTECT_HP");
                    evt.data = new object[]
					{
						this.source
					};
                    SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
                    return;
                }
            }
        }

        public virtual void addOnePvpBuffLogic(BuffData buffData)
        {
        }

        public virtual void removeOneBuff(BuffData buffData)
        {
            // Relies on the subtype bucket existing, which holds for any buff added through
            // addOneBuffToBuffList; art goes before logic.
            this._buffList.Remove(buffData);
            this._buffDic[buffData.buffObj.buff_subType].Remove(buffData);
            this.removeOneBuffArt(buffData);
            this.removeOneBuffLogic(buffData);
        }

        protected void removeOneBuffArt(BuffData buffData)
        {
            // Icon removal is guarded by null checks because the role views may already be gone.
            if (buffData.buffObj.battle_buff.Length > 0)
            {
                // Mirrors the add side: subtype 2 takes its first icon off the holder and its
                // second off the caster slot.
                if (buffData.buffObj.buff_subType == 2)
                {
                    BattleRole holderRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                    BattleRole casterRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffData.source);
                    if (holderRole != null)
                    {
                        holderRole.RemoveBuffIcon(buffData.buffObj.battle_buff[0]);
                    }
                    if (casterRole != null)
                    {
                        casterRole.RemoveBuffIcon(buffData.buffObj.battle_buff[1]);
                    }
                }
                else
                {
                    BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                    if (roleByIndex != null)
                    {
                        roleByIndex.RemoveBuffIcon(buffData.buffObj.battle_buff[0]);
                    }
                }
            }
            // Each subtype that BuffManager registered on add is unregistered here with the same
            // slot and buff.
            if (buffData.buffObj.buff_subType == 3)
            {
                BuffManager.Instance.removeDizzyBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 5)
            {
                BuffManager.Instance.removeParalysedBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 4)
            {
                BuffManager.Instance.removeSilentBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 19)
            {
                BuffManager.Instance.removeGhostBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 16)
            {
                BuffManager.Instance.removeSealBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 27)
            {
                BuffManager.Instance.removeSoulFireBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 10)
            {
                BuffManager.Instance.removeChangePropertyBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 28)
            {
                BuffManager.Instance.removeChangePropertyToValueBuff(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 29)
            {
                BuffManager.Instance.removeChangePropertyByLittleSkillNum(this.source, buffData);
            }
            if (buffData.buffObj.buff_subType == 17)
            {
                BuffManager.Instance.removeAbsorbDamage(this.source, buffData);
            }
        }

        protected void removeOneBuffLogic(BuffData buffData)
        {
            // Dropping the shield from absorbDamageList is followed by a REFRESH_PROTECT_HP event
            // so the view loses it too.
            if (buffData.buffObj.buff_subType == 17)
            {
                this.absorbDamageList.Remove(buffData);
                SuperEvent evt = new SuperEvent("REFRESH_PROTECT_HP");
                evt.data = new object[]
				{
					this.source
				};
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            }
            // Undoes the subtype-2 transfer by taking the amount back from the caster and
            // returning it to this role.
            if (buffData.buffObj.buff_subType == 2)
            {
                int attributeType = (int)buffData.param[0];
                double rate = buffData.param[1];
                double flatValue = buffData.param[2];
                BaseRoleData casterRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.source);
                double amount = Math.Ceiling(this.GetStaticAttribute((AttributeType)attributeType) * rate / 100 + flatValue);
                casterRoleData.drawAttributeDic[(AttributeType)attributeType] -= amount;
                this.drawAttributeDic[(AttributeType)attributeType] += amount;
            }
            if (buffData.buffObj.buff_subType == 28)
            {
                this._changePropertyValueDic.Remove((AttributeType)(int)buffData.param[0]);
            }
            // Subtypes 26, 25 and 29 share _buffChangePropertyDic keyed by buff ID, so removing
            // the buff drops its entry.
            if (buffData.buffObj.buff_subType == 26)
            {
                this._buffChangePropertyDic.Remove(buffData.buffObj.ID);
            }
            if (buffData.buffObj.buff_subType == 25)
            {
                this._buffChangePropertyDic.Remove(buffData.buffObj.ID);
            }
            if (buffData.buffObj.buff_subType == 29)
            {
                this._buffChangePropertyDic.Remove(buffData.buffObj.ID);
            }
        }

        protected void removeOnePvpBuffLogic(BuffData buffData)
        {
            // The PVP removal path only undoes shields; other subtype logic is not reversed
            // through it.
            if (buffData.buffObj.buff_subType == 17)
            {
                this.absorbDamageList.Remove(buffData);
                SuperEvent evt = new SuperEvent("REFRESH_PROTECT_HP");
                evt.data = new object[]
				{
					this.source
				};
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            }
        }

        public void removeImmediatelyBuff()
        {
        }

		//获取角色所有buf属性总和，但是这里是增减比例
        public double[] GetBattleBuffRateAndValue(AttributeType attributeType)
        {
            // Returns [rate, flat] summed over all buffs for one attribute; rates are added in
            // percent and divided by 100 once at the end. Example: two subtype-10 buffs with rates
            // 10 and 5 and flats 20 and 0 give {0.15, 20}.
            double[] rateAndValue = new double[2];
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                BuffData buffData = this._buffList[j];
                
				//类型为10和20的buff
				if (buffData.buffObj.buff_subType == 10 || buffData.buffObj.buff_subType == 20)
                {
                    // Subtype 10 and 20 buffs carry [attribute, rate percent, flat] in param, and
                    // only those naming the requested attribute count.
                    if ((int) buffData.param[0] == (int) attributeType)
                    {
                        rateAndValue[0] = rateAndValue[0] + buffData.param[1];
                        rateAndValue[1] = rateAndValue[1] + buffData.param[2];
                    }
                }
                else if (buffData.buffObj.buff_subType == 19)
                {
                    // Every subtype-19 buff adds its param[0] as a flat bonus to cure_rate,
                    // whatever attribute it otherwise targets.
                    if (attributeType == AttributeType.cure_rate)
                    {
                        rateAndValue[1] = rateAndValue[1] + buffData.param[0];
                    }
                }
                else if (buffData.buffObj.buff_subType == 18)
                {
                    // Flat bonus that grows with fallen roles; params are cast to int first.
                    // Example: base 10, step 5, side 1 with 4 enemies alive gives 6 - 4 = 2 fallen
                    // and +20.
                    int side = (int)buffData.param[0];
                    int buffAttribute = (int)buffData.param[1];
                    int baseValue = (int)buffData.param[2];
                    int step = (int)buffData.param[3];
                    if (buffAttribute == (int)attributeType)
                    {
                        int fallenCount = 0;
                        if (side == 1)
                        {
                            // Side 1 counts fallen enemies out of 6, side 2 fallen friends out of
                            // 6, and any other value fallen roles out of all 12.
                            fallenCount = 6 - BattleTool.GetEnemyLiveNun(this.source);
                        }
                        else if (side == 2)
                        {
                            fallenCount = 6 - BattleTool.GetFriendLiveNum(this.source);
                        }
                        else
                        {
                            fallenCount = 12 - BattleTool.GetTotalLiveNum();
                        }
                        rateAndValue[1] += (double)(baseValue + step * fallenCount);
                    }
                }
                else if (buffData.buffObj.buff_subType == 31)
                {
                    // Rate bonus that grows with the number of members of pai param[0] on the
                    // chosen side. Example: base 5, step 2 and 3 members add 11 percent, which
                    // ends as 0.11.
                    int pai = (int)buffData.param[0];
                    int side = (int)buffData.param[1];
                    int buffAttribute = (int)buffData.param[2];
                    double baseRate = buffData.param[3];
                    double rateStep = buffData.param[4];
                    if (buffAttribute == (int)attributeType)
                    {
                        int memberCount = 0;
                        if (side == 1)
                        {
                            memberCount = BattleTool.GetEnemyMistMemberCount(pai, this.source);
                        }
                        else if (side == 2)
                        {
                            memberCount = BattleTool.GetFriendMistMemberCount(pai, this.source);
                        }
                        else
                        {
                            memberCount = BattleTool.GetAllMistMemberCount(pai);
                        }
                        rateAndValue[0] += baseRate + rateStep * memberCount;
                    }
                }
            }

            // Entries from subtypes 25, 26 and 29 are stored as [attribute, rate percent, flat]
            // and added on the same scale.
            foreach (double[] propertyChange in this._buffChangePropertyDic.Values)
            {
                if ((int)propertyChange[0] == (int)attributeType)
                {
                    rateAndValue[0] += propertyChange[1];
                    rateAndValue[1] += propertyChange[2];
                }
            }
            rateAndValue[0] /= 100.0;
            return rateAndValue;
        }

        public void removeBuffPerBo()
        {
            // Clears every buff whose buff_type is not 2 when the role still has HP, setting
            // leftRound to 0 first; buff_type-2 buffs, the kind removeOneHaloBuff handles, stay.
            if (this.hasNoHp)
            {
                return;
            }
            List<BuffData> list = new List<BuffData>();
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_type != 2)
                {
                    buffData.leftRound = 0;
                    list.Add(buffData);
                }
            }
            foreach (BuffData removedBuff in list)
            {
                this.removeOneBuff(removedBuff);
            }
        }

        public BuffDamageData GetBuffDamageData()
        {
            // Collects the periodic damage of subtype-27 and subtype-19 buffs for this round; null
            // when the role has no HP or nothing applies.
            if (this.hasNoHp)
            {
                return null;
            }
            BuffDamageData buffDamageData = new BuffDamageData();
            buffDamageData.source = this.source;
            buffDamageData.damageList = new List<int>();
            buffDamageData.buffIdList = new List<int>();
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                BuffData buffData = this._buffList[j];
                if (buffData.buffObj.buff_subType == 27)
                {
                    int anger = (int)buffData.param[0];
                    // Example: buffValue 800 from the caster's attack, param[1] 50, param[2] 10
                    // give 410, stored as -410; subtype 27 also adds param[0] anger.
                    int damage = (int)(buffData.buffValue * buffData.param[1] / 100 + buffData.param[2]);
                    buffDamageData.damageList.Add(-damage);
                    buffDamageData.anger += anger;
                    buffDamageData.buffIdList.Add(buffData.buffObj.ID);
                }
                if (buffData.buffObj.buff_subType == 19)
                {
                    int damage = (int)(buffData.buffValue * buffData.param[1] / 100 + buffData.param[2]);
                    buffDamageData.damageList.Add(-damage);
                    buffDamageData.buffIdList.Add(buffData.buffObj.ID);
                }
            }
            // An empty result is reported as null, so callers only get a record when there is
            // damage or anger to apply.
            if (buffDamageData.damageList.Count == 0 && buffDamageData.anger == 0)
            {
                return null;
            }
            return buffDamageData;
        }

		//呼吸状态buf 
        public bool HandlePerRoundBuff()
        {
            // Only the first subtype-32 buff is applied, and true is returned once one is found
            // even if both its amounts are zero.
            for (int i = 0; i < this._buffList.Count; i++)
            {
                if (this._buffList[i].buffObj.buff_subType == 32)
                {
                    double hpPercent = this._buffList[i].param[0];
                    double anger = this._buffList[i].param[1];
                    if (hpPercent > 0)
                    {
                        // Example: static HP 3000 and param[0] 5 heal 150, shown as a kind-1
                        // number at the role's PlaceIndex.
                        int healHp = (int)(this.GetStaticAttribute(AttributeType.hp) / 100 * hpPercent);
                        this.changeHp(healHp, DamageType.Normal);
                        BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                        BattleDamageNumNewTool.Instance.GetDamageNum(roleByIndex.PlaceIndex, healHp + "", 1, 0, roleByIndex.gameObject, false);
                    }
                    if (anger > 0)
                    {
                        this.changeAngerNum((int)anger, true, true);
                    }
                    return true;
                }
            }
            return false;
        }

        public void updateBuffStatusPre()
        {
            // Counts down buffs with close_occasion 1; updateBuffStatusLast does the same for
            // close_occasion 2, so the two together cover each buff once per round.
            if (this.hasNoHp)
            {
                return;
            }
            List<BuffData> list = new List<BuffData>();
            bool renewed = false;
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.close_occasion == 1)
                {
                    // Example: leftRound 2 becomes 1 on the first call and 0 on the second, where
                    // the buff either renews or is removed.
                    buffData.leftRound--;
                    if (buffData.leftRound <= 0)
                    {
                        // BuffTool.BuffContinue may renew an expiring buff to its full Round_num
                        // instead of removing it.
                        if (BuffTool.BuffContinue(buffData))
                        {
                            buffData.leftRound = buffData.Round_num;
                            renewed = true;
                        }
                        else
                        {
                            list.Add(buffData);
                        }
                    }
                }
            }
            // The renewal hint is shown once however many buffs renewed.
            if (renewed)
            {
                BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                if (roleByIndex != null)
                {
                    UIBattleBuffHintTool.Instance.GetBuffHint("ui_artistictext_cxsx", BuffAnimType.up, roleByIndex.gameObject);
                }
            }
            // Removal happens after the foreach because removeOneBuff changes _buffList.
            foreach (BuffData removedBuff in list)
            {
                this.removeOneBuff(removedBuff);
            }
        }

        public void updateBuffStatusLast()
        {
            // Same countdown as updateBuffStatusPre, for buffs with close_occasion 2.
            if (this.hasNoHp)
            {
                return;
            }
            List<BuffData> list = new List<BuffData>();
            bool renewed = false;
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.close_occasion == 2)
                {
                    buffData.leftRound--;
                    if (buffData.leftRound <= 0)
                    {
                        if (BuffTool.BuffContinue(buffData))
                        {
                            buffData.leftRound = buffData.Round_num;
                            renewed = true;
                        }
                        else
                        {
                            list.Add(buffData);
                        }
                    }
                }
            }
            if (renewed)
            {
                BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
                if (roleByIndex != null)
                {
                    UIBattleBuffHintTool.Instance.GetBuffHint("ui_artistictext_cxsx", BuffAnimType.up, roleByIndex.gameObject);
                }
            }
            foreach (BuffData removedBuff in list)
            {
                this.removeOneBuff(removedBuff);
            }
        }

        public virtual void removeOnePvpBuff(int buffId)
        {
            // Removes the first buff with this ID; only art and the PVP logic run, so only shields
            // are undone.
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                BuffData buffData = this._buffList[j];
                if (buffData.buffObj.ID == buffId)
                {
                    this._buffList.Remove(buffData);
                    this._buffDic[buffData.buffObj.buff_subType].Remove(buffData);
                    this.removeOneBuffArt(buffData);
                    this.removeOnePvpBuffLogic(buffData);
                    return;
                }
            }
        }

        public virtual void addOnePvpBuff(BuffData buffData)
        {
        }

        public double[] GetTalentBuffAttribute(AttributeType atrributeType)
        {
            // Returns the same array instance on every call, so a caller has to copy the values
            // before calling again. Rates are percent values divided by 100 per buff, matching the
            // scale of GetBattleBuffRateAndValue.
            this.talentBuffAttributeResult[0] = 0;
            this.talentBuffAttributeResult[1] = 0;
            foreach (BuffData buffData in this.talentBuffDataDic.Values)
            {
                if (buffData.buffObj.buff_subType == 10)
                {
                    AttributeType attributeType = (AttributeType)(int)buffData.param[0];
                    if (attributeType == atrributeType)
                    {
                        this.talentBuffAttributeResult[0] += buffData.param[1] / 100;
                        this.talentBuffAttributeResult[1] += buffData.param[2];
                    }
                }
            }
            return this.talentBuffAttributeResult;
        }

        public bool isDizzy()
        {
            // isDizzy, isSilent, isParalysed, isGhost, isSeal and isSoulFire each report whether
            // any held buff has subtypes 3, 4, 5, 19, 16 or 27 respectively.
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_subType == 3)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isSilent()
        {
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_subType == 4)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isParalysed()
        {
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_subType == 5)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isGhost()
        {
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_subType == 19)
                {
                    return true;
                }
            }
            return false;
        }

        public int killAddAnger()
        {
            // Returns the param[0] of the first subtype-22 buff, or 0 when none is held.
            for (int i = this._buffList.Count, j = 0; j < i; j++)
            {
                if (this._buffList[j].buffObj.buff_subType == 22)
                {
                    return (int)this._buffList[j].param[0];
                }
            }
            return 0;
        }

        public bool isSeal()
        {
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_subType == 16)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isSoulFire()
        {
            foreach (BuffData buffData in this._buffList)
            {
                if (buffData.buffObj.buff_subType == 27)
                {
                    return true;
                }
            }
            return false;
        }

        public bool isLimited()
        {
            // Paralysed or dizzy roles count as limited; CanBigSkill checks this.
            return this.isParalysed() || this.isDizzy();
        }

        protected virtual bool canBigSkill()
        {
            // Needs a big skill and anger at or above energy_max from common config 1.
            return this.HasBigSkillData && this._currentAnger >= StaticData.GetData<CommonObj>(1).energy_max;
        }

        protected abstract bool canLittleSkill();

        public void excuteAttackType()
        {
            // Chooses the first and follow-up attack. Example: full anger with a big skill but no
            // little skill gives pre 2 and back 1; a later call with low anger and a ready little
            // skill gives pre 3 and back 3.
            if (this.canBigSkill())
            {
                this.preAttackType = 2;
                // Once backAttackType is 3 it stays 3 on every later call, because both branches
                // keep it without asking canLittleSkill; only the guide or initBattleData set it
                // back.
                if (this.backAttackType == 3 || this.canLittleSkill())
                {
                    this.backAttackType = 3;
                }
                else
                {
                    this.backAttackType = 1;
                }
            }
            else if (this.backAttackType == 3 || this.canLittleSkill())
            {
                this.preAttackType = 3;
                this.backAttackType = 3;
            }
            else
            {
                this.preAttackType = 1;
                this.backAttackType = 1;
            }
            
            //教学引导战斗中，指定角色在后续战斗中改用小招攻击 
            if (GuideDemonstration.isStart)
            {
                // In guide step 1006 two fixed role IDs follow up with attack type 3 and all
                // others with type 1; in step 1012 every role follows up with type 3.
                if (GuideDemonstration.Instance.nowIndex == 1006)
                {
                    if (this.ID == 10281000 || this.ID == 10091000)
                    {
                        this.backAttackType = 3;
                    }
                    else
                    {
                        this.backAttackType = 1;
                    }
                }
                else if (GuideDemonstration.Instance.nowIndex == 1012)
                {
                    this.backAttackType = 3;
                }
            }
        }

        public void excuteAttackTypeGuide()
        {
            // Forces both attacks to type 3 whatever anger or skill state the role has.
            this.preAttackType = 3;
            this.backAttackType = 3;
        }

        public void ClearSuppressAddAttributeTrain()
        {
            this.teamTalentAddAttributeTemporyDic.Clear();
        }

        public void ClearSuppressAddAttributeGene()
        {
            this.geneAddAttributeTemporyDic.Clear();
        }

        public bool CanBigSkill()
        {
            // Unlike canBigSkill, this asks whether the big skill may be used now: the role must
            // have HP, be free of limit, silence and seal, have chosen type 2 as its first attack
            // and be able to attack.
            return !this.hasNoHp && !this.isLimited() && !this.isSilent() && !this.isSeal() && (this.preAttackType == 2 && this.CanAttack);
        }

        public bool isBehind()
        {
            // Slots 3 to 5 and 9 to 11 form the back rows; the unassigned -1 or any slot above 11
            // is neither front nor back.
            return (this.source >= 3 && this.source <= 5) ||
                   (this.source >= 9 && this.source <= 11);
        }

        public bool isFront()
        {
            return (this.source >= 0 && this.source <= 2) ||
                   (this.source >= 6 && this.source <= 8);
        }

        public List<int> getSkillEffectIdList()
        {
            // Gathers effect IDs to preload for every skill the role holds plus its halo and
            // talent buffs; Contains keeps each ID once, at the price of a linear scan per insert.
            List<int> effectIds = new List<int>();
            List<SkillData> skills = new List<SkillData>();
            if (this.skillCommonData != null)
            {
                skills.Add(this.skillCommonData);
            }
            if (this.skillLittleData != null)
            {
                skills.Add(this.skillLittleData);
            }
            if (this.skillBigData != null)
            {
                skills.Add(this.skillBigData);
            }
            if (this.skillHoldData != null)
            {
                skills.Add(this.skillHoldData);
            }
            for (int i = skills.Count, j = 0; j < i; j++)
            {
                SkillData skillData = skills[j];
                int fashionPoseEffect;
                // The fashion pose effect only counts for skills with attack_type 2; a zero result
                // is skipped.
                if (skillData.skillObj.attack_type == 2)
                {
                    fashionPoseEffect = this.fashionData.FashionPoseEffect;
                }
                else
                {
                    fashionPoseEffect = 0;
                }
                if (fashionPoseEffect != 0 && !effectIds.Contains(fashionPoseEffect))
                {
                    effectIds.Add(fashionPoseEffect);
                }
                if (skillData.skillObj.move_effect != 0 && !effectIds.Contains(skillData.skillObj.move_effect))
                {
                    effectIds.Add(skillData.skillObj.move_effect);
                }
                if (skillData.skillObj.teleposrting_effect_place != 0 && !effectIds.Contains(skillData.skillObj.teleposrting_effect_place))
                {
                    effectIds.Add(skillData.skillObj.teleposrting_effect_place);
                }
                if (skillData.skillObj.teleposrting_effect_goal != 0 && !effectIds.Contains(skillData.skillObj.teleposrting_effect_goal))
                {
                    effectIds.Add(skillData.skillObj.teleposrting_effect_goal);
                }
                if (skillData.skillObj.back_effect != 0 && !effectIds.Contains(skillData.skillObj.back_effect))
                {
                    effectIds.Add(skillData.skillObj.back_effect);
                }
                // The fashion and material arrays are added as they are, with only duplicates
                // skipped; the fashion ones do not depend on the skill and are met again on each
                // pass.
                if (this.fashionData.FashionUniqueSkillEffect.Length > 0)
                {
                    int[] array = this.fashionData.FashionUniqueSkillEffect;
                    for (int k = 0; k < array.Length; k++)
                    {
                        int item = array[k];
                        if (!effectIds.Contains(item))
                        {
                            effectIds.Add(item);
                        }
                    }
                }
                if (this.fashionData.FashionMinSkillEffect.Length > 0)
                {
                    int[] array = this.fashionData.FashionMinSkillEffect;
                    for (int k = 0; k < array.Length; k++)
                    {
                        int item = array[k];
                        if (!effectIds.Contains(item))
                        {
                            effectIds.Add(item);
                        }
                    }
                }
                if (skillData.skillObj.attack_material_effectId.Length > 0)
                {
                    int[] array = skillData.skillObj.attack_material_effectId;
                    for (int k = 0; k < array.Length; k++)
                    {
                        int item = array[k];
                        if (!effectIds.Contains(item))
                        {
                            effectIds.Add(item);
                        }
                    }
                }
                for (int k = skillData.skillObj.injure_effect_list.Length, l = 0; l < k; l++)
                {
                    int effectId = skillData.skillObj.injure_effect_list[l];
                    if (!effectIds.Contains(effectId))
                    {
                        effectIds.Add(effectId);
                    }
                }
                // For a double skill the fashion double effects are added, and only values above
                // zero are kept.
                if (skillData.skillObj.double_skill > 0)
                {
                    SkillDoubleObj data = StaticData.GetData<SkillDoubleObj>(skillData.skillObj.double_skill);
                    int[] fashionDoublePoseEffect = this.fashionData.FashionDoublePoseEffect;
                    for (int k = 0; k < fashionDoublePoseEffect.Length; k++)
                    {
                        int item = fashionDoublePoseEffect[k];
                        if (!effectIds.Contains(item) && item > 0)
                        {
                            effectIds.Add(item);
                        }
                    }
                    fashionDoublePoseEffect = this.fashionData.FashionDoubleSkillEffect;
                    for (int k = 0; k < fashionDoublePoseEffect.Length; k++)
                    {
                        int item = fashionDoublePoseEffect[k];
                        if (!effectIds.Contains(item) && item > 0)
                        {
                            effectIds.Add(item);
                        }
                    }
                }
            }
            // Halo and talent buffs add their buff_eff_id when it is not zero.
            using (Dictionary<int, BuffData>.ValueCollection.Enumerator enumerator = this.haloBuffDataDic.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BuffData buffData = enumerator.Current;
                    if (buffData.buffObj.buff_eff_id != 0 && !effectIds.Contains(buffData.buffObj.buff_eff_id))
                    {
                        effectIds.Add(buffData.buffObj.buff_eff_id);
                    }
                }
            }
            using (Dictionary<int, BuffData>.ValueCollection.Enumerator enumerator = this.talentBuffDataDic.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    BuffData buffData = enumerator.Current;
                    if (buffData.buffObj.buff_eff_id != 0 && !effectIds.Contains(buffData.buffObj.buff_eff_id))
                    {
                        effectIds.Add(buffData.buffObj.buff_eff_id);
                    }
                }
            }
            return effectIds;
        }

        public List<string> GetSkillCameraAnimList()
        {
            // Unlike the effect collector this does not remove duplicates, so each fashion camera
            // is added once per skill held, and a double skill adds its camera_anim.
            List<string> cameraAnims = new List<string>();
            List<SkillData> skills = new List<SkillData>();
            if (this.skillCommonData != null)
            {
                skills.Add(this.skillCommonData);
            }
            if (this.skillLittleData != null)
            {
                skills.Add(this.skillLittleData);
            }
            if (this.skillBigData != null)
            {
                skills.Add(this.skillBigData);
            }
            if (this.skillHoldData != null)
            {
                skills.Add(this.skillHoldData);
            }
            for (int i = skills.Count, j = 0; j < i; j++)
            {
                SkillData skillData = skills[j];
                string[] fashionUniqueSkillCamera = this.fashionData.FashionUniqueSkillCamera;
                for (int k = 0; k < fashionUniqueSkillCamera.Length; k++)
                {
                    string item = fashionUniqueSkillCamera[k];
                    if (!string.IsNullOrEmpty(item))
                    {
                        cameraAnims.Add(item);
                    }
                }
                if (skillData.skillObj.double_skill > 0)
                {
                    SkillDoubleObj data = StaticData.GetData<SkillDoubleObj>(skillData.skillObj.double_skill);
                    cameraAnims.Add(data.camera_anim);
                }
            }
            return cameraAnims;
        }

        public List<string> GetPoseCameraAnimList()
        {
            // The fashion pose camera is added once per skill held, and each double skill adds its
            // pose_camera_anim, again without removing duplicates.
            List<string> cameraAnims = new List<string>();
            List<SkillData> skills = new List<SkillData>();
            if (this.skillCommonData != null)
            {
                skills.Add(this.skillCommonData);
            }
            if (this.skillLittleData != null)
            {
                skills.Add(this.skillLittleData);
            }
            if (this.skillBigData != null)
            {
                skills.Add(this.skillBigData);
            }
            if (this.skillHoldData != null)
            {
                skills.Add(this.skillHoldData);
            }
            for (int i = skills.Count, j = 0; j < i; j++)
            {
                SkillData skillData = skills[j];
                if (!string.IsNullOrEmpty(this.fashionData.FashionPoseCamera))
                {
                    cameraAnims.Add(this.fashionData.FashionPoseCamera);
                }
                if (skillData.skillObj.double_skill > 0)
                {
                    SkillDoubleObj data = StaticData.GetData<SkillDoubleObj>(skillData.skillObj.double_skill);
                    cameraAnims.Add(data.pose_camera_anim);
                }
            }
            return cameraAnims;
        }

        public virtual bool HasCommonSkillData
        {
            get
            {
                return this.skillCommonData != null;
            }
        }

        public virtual bool HasSmallSkillData
        {
            get
            {
                return this.skillLittleData != null;
            }
        }

        public virtual bool HasBigSkillData
        {
            get
            {
                return this.skillBigData != null;
            }
        }

        public virtual bool HasHoldSkill
        {
            get
            {
                return this.skillHoldData != null;
            }
        }

        public abstract RoleType roleType
        {
            get;
        }

        public abstract FashionData fashionData
        {
            get;
        }

        public abstract int Level
        {
            get;
        }

        public abstract double GetGeneEffectByType(GeneEffectType attackAddAnger);

        public abstract double[] GetGeneAttributeAddAll(AttributeType attributeType);

        public abstract bool CanAttack
        {
            get;
        }

        public virtual void disposeData()
        {
        }


        public virtual int GetGeneMainType()
        {
            return 0;
        }

        /// <summary>
        /// Running total of attribute amounts moved in or out by subtype-2 buffs, with positive
        /// values for gains; seeded for attributes 1 to 49 by the constructor and initBattleData.
        /// </summary>
        public Dictionary<AttributeType, double> drawAttributeDic = new Dictionary<AttributeType, double>();

        /// <summary>
        /// Fixed attribute values set by subtype-28 buffs, keyed by attribute; cleared in
        /// initBattleData.
        /// </summary>
        protected Dictionary<AttributeType, double> _changePropertyValueDic = new Dictionary<AttributeType, double>();

        /// <summary>
        /// Cleared by initBattleData together with the other per-battle collections.
        /// </summary>
        public Dictionary<int, List<int>> beAttackSkillListDic = new Dictionary<int, List<int>>();

        /// <summary>
        /// Change-property records of subtypes 25, 26 and 29, keyed by buff ID as [attribute, rate
        /// percent, flat]; GetBattleBuffRateAndValue sums them.
        /// </summary>
        protected Dictionary<int, double[]> _buffChangePropertyDic = new Dictionary<int, double[]>();

        /// <summary>
        /// Reused output array of GetTalentBuffAttribute.
        /// </summary>
        private double[] talentBuffAttributeResult = new double[2];
    }
}
