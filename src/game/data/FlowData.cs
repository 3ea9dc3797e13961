/*
 * Holds one attack action in a battle: who acts, who is hit, the AttackData list for each target,
 * the buffs to apply before and after the hit, and the anger changes that follow. It is filled in
 * one of two ways. setPvpFlowData copies a server-supplied SkillSeq. initData computes the result
 * locally through BattleTool from attackType and the currently selected enemy. Callers then run
 * the handle* methods, which apply buffs, HP and anger in step with playback; most of the
 * PVP-family branches read the stored SkillSeq, so they need setPvpFlowData to have run first. The
 * derived lists and counts are cached on first read and never reset, so target, attackDataDic and
 * the hold state must be final before they are read.
 */
namespace game.data
{
	using AssemblyCSharp;
	using game.common;
	using game.common.effect;
	using game.common.tools;
	using game.modules.battle;
	using MsgPb;
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class FlowData
	{
		/// <summary>
		/// Battle slot of the acting role. Slots 0–5 belong to the side counted by isOwner and
		/// slots 6–11 to the other side. In a hold, setPvpFlowData stores the held role's slot here
		/// instead.
		/// </summary>
		public int source;
		/// <summary>
		/// Slots hit by this action. In a hold, setPvpFlowData stores the original caster here
		/// instead, which is why TrueRoleData reads target[0].
		/// </summary>
		public List<int> target;
		private int _skillId;
		public int _double_skillId;
		public SkillData skillData;
		/// <summary>
		/// Selects the branch in initData: 1 is the common skill, 2 the big skill and 3 the little
		/// skill. setPvpFlowData sets 1 for a hold and otherwise copies the skill's attack_type.
		/// </summary>
		public int attackType;
		/// <summary>
		/// Maps a target slot to the attacks it receives, in order. A hold keys its single entry by
		/// source.
		/// </summary>
		public Dictionary<int, List<AttackData>> attackDataDic;
		/// <summary>
		/// Attack indices. For skill_type 5, attackNum uses them to index hit_distribute; initData
		/// instead numbers every AttackData across all targets in sequence.
		/// </summary>
		public List<int> attackActionList;
		public Dictionary<int, AttackData> doubleAttackDataDic;
		public bool isHold;
		public bool isDouble;
		/// <summary>
		/// Buffs gathered for after the hit. generateBuff and setPvpFlowData add to this list, and
		/// handleBackBuff applies its contents.
		/// </summary>
		public List<BuffData> preBuffDataList;
		public List<BuffData> backBuffDataList;
		public int totalDamage;
		public int attackerChangeAnger;
		public int killAngerReward;
		public int killAngerByBuff;
		public int geneAttackAddAnger;
		public Dictionary<int, int> AttackDataSign;
		public int AttackPhase;
		public int CurPhaseHit;
		public int FashionId;
		public bool IsBeforPerfect;
		public bool allDeadInThisAttack;
		private SkillSeq _skillSeq;
		/// <summary>
		/// Multiplier passed to BattleTool when attack data is generated; a hold in initData forces
		/// it back to 1.
		/// </summary>
		public float combo = 1f;
		/// <summary>
		/// Sentinel value -1 means not yet computed. ComboPerfect resets it so that attackNum
		/// recounts with combo hits.
		/// </summary>
		private int _attackNum = -1;
		private int _normalAttackNum = -1;
		public bool IsCombo;
		public ComboType ComboTypeValue = ComboType.Great;
		private BattleRole _role;
		private List<BaseRoleData> _targetRoleDataList;
		private List<BaseRoleData> _trueTargetRoleDataList;
		private List<BattleRole> _targetRole;
		private List<int> _targetRoleExcept;
		private SkillObj _skillObj;
		private SkillObj _doubleSkillObj;

		/// <summary>
		/// Rebuilds the action from a server SkillSeq without calculating anything locally. A hold
		/// reads only efs[0], so it requires at least one entry in efs. A normal skill adds one
		/// AttackData per entry in efs, keyed by its targetid, and sums hp_dec into totalDamage.
		/// </summary>
		public void setPvpFlowData(SkillSeq skillSeq)
		{
			_skillSeq = skillSeq;
			target = new List<int>();
			attackDataDic = new Dictionary<int, List<AttackData>>();
			attackActionList = new List<int>();
			preBuffDataList = new List<BuffData>();
			backBuffDataList = new List<BuffData>();
			totalDamage = 0;
			// In a hold the roles are swapped: source becomes the held role (efs[0].targetid) and
			// target holds the caster (from). The True* properties undo this swap.
			isHold = this._skillSeq.is_hold;
			if (isHold)
			{
				_skillId = this._skillSeq.holdskill;
				_skillObj = StaticData.GetData<SkillObj>(_skillId);
				skillData = new SkillData(_skillId, 1);
				attackType = 1;
				source = this._skillSeq.efs[0].targetid;
				target.Add(this._skillSeq.from);
				attackerChangeAnger = this._skillSeq.anger;
				AttackData attackData = new AttackData();
				// Records the triggering skill id, while _skillId and skillData use holdskill.
				attackData.skillId = this._skillSeq.skill;
				attackData.isCrit = this._skillSeq.efs[0].crit;
				attackData.isBlock = this._skillSeq.efs[0].parry;
				attackData.Damage = this._skillSeq.efs[0].hp_dec;
				attackData.AngerNum = this._skillSeq.efs[0].anger;
				// Only the first abdmg entry feeds ProtectedDamage; handleBuffChange applies all
				// entries later.
				if (this._skillSeq.efs[0].abdmg.Count > 0)
				{
					attackData.ProtectedDamage = this._skillSeq.efs[0].abdmg[0].value_chg;
				}
				// Post-attack effect type 1 sets BackBloodNum, type 2 sets ReDamageNum and type 3
				// sets OutBloodNum; any other type is ignored. A repeated type overwrites the
				// earlier value.
				for (int j = 0; j < this._skillSeq.efs[0].atk_behind_eft.Count; j++)
				{
					addeffect addeffect = this._skillSeq.efs[0].atk_behind_eft[j];
					if (addeffect.type == 1)
					{
						attackData.BackBloodNum = addeffect.value;
					}
					else if (addeffect.type == 2)
					{
						attackData.ReDamageNum = addeffect.value;
					}
					else if (addeffect.type == 3)
					{
						attackData.OutBloodNum = addeffect.value;
					}
				}
				if (!attackDataDic.ContainsKey(source))
				{
					attackDataDic[source] = new List<AttackData>();
				}
				attackDataDic[source].Add(attackData);
			}
			else
			{
				_skillId = this._skillSeq.skill;
				_skillObj = StaticData.GetData<SkillObj>(_skillId);
				skillData = new SkillData(_skillId, 1);
				attackType = _skillObj.attack_type;
				source = this._skillSeq.from;
				attackerChangeAnger = this._skillSeq.anger;
				killAngerReward = this._skillSeq.kill_anger;
				int attackIndex = 0;
				int count = this._skillSeq.efs.Count;
				for (int i = 0; i < count; i++)
				{
					int targetid = this._skillSeq.efs[i].targetid;
					target.Add(targetid);
					totalDamage += this._skillSeq.efs[i].hp_dec;
					AttackData attackData = new AttackData();
					attackData.skillId = skillData.skillId;
					// Only skill_type 5 gets per-hit attack indices. For example, three efs
					// entries give attackIndex 0, 1 and 2 and attackActionList [0,1,2].
					if (_skillObj.skill_type == 5)
					{
						attackData.attackIndex = attackIndex;
						attackActionList.Add(attackIndex);
						attackIndex++;
					}
					attackData.isCrit = this._skillSeq.efs[i].crit;
					attackData.isBlock = this._skillSeq.efs[i].parry;
					attackData.Damage = this._skillSeq.efs[i].hp_dec;
					attackData.AngerNum = this._skillSeq.efs[i].anger;
					if (this._skillSeq.efs[i].abdmg.Count > 0)
					{
						attackData.ProtectedDamage = this._skillSeq.efs[i].abdmg[0].value_chg;
					}
					for (int j = 0; j < this._skillSeq.efs[i].atk_behind_eft.Count; j++)
					{
						addeffect addeffect = this._skillSeq.efs[i].atk_behind_eft[j];
						if (addeffect.type == 1)
						{
							attackData.BackBloodNum = addeffect.value;
						}
						else if (addeffect.type == 2)
						{
							attackData.ReDamageNum = addeffect.value;
						}
						else if (addeffect.type == 3)
						{
							attackData.OutBloodNum = addeffect.value;
						}
					}
					if (!attackDataDic.ContainsKey(targetid))
					{
						attackDataDic[targetid] = new List<AttackData>();
					}
					attackDataDic[targetid].Add(attackData);
				}
			}
			// Back buffs from the server are built with the full round_num and stored for
			// handleBackBuff, for both hold and normal actions.
			int buf_back_count = this._skillSeq.buf_back.Count;
			for (int k = 0; k < buf_back_count; k++)
			{
				buffadd buffadd = this._skillSeq.buf_back[k];
				BuffObj data = StaticData.GetData<BuffObj>(buffadd.bufid);
				BuffData buffData = new BuffData(data, 1);
				buffData.source = this._skillSeq.from;
				buffData.targetSource = buffadd.targetid;
				buffData.leftRound = data.round_num;
				buffData.buffValue = buffadd.value;
				backBuffDataList.Add(buffData);
			}
			// The server's perfect value is cast directly to ComboType. Value 3 also turns on
			// combo hits through ComboPerfect, which does nothing for a hold.
			ComboTypeValue = (ComboType)skillSeq.perfect;
			if (skillSeq.perfect == 3)
			{
				ComboPerfect();
			}
		}

		/// <summary>
		/// Computes the action locally from attackType, source and the selected enemy. It resets
		/// the target and buff collections, but not the cached role lists or killAngerReward, which
		/// it only adds to. totalDamage is reset only after the attack data has been generated.
		/// </summary>
		public void initData()
		{
			target = new List<int>();
			attackDataDic = new Dictionary<int, List<AttackData>>();
			attackActionList = new List<int>();
			preBuffDataList = new List<BuffData>();
			backBuffDataList = new List<BuffData>();
			if (this.attackType == 1)
			{
				_skillId = RoleData.Skill_Common;
				_skillObj = RoleData.Skill_Common_obj;
				skillData = RoleData.skillCommonData;
				// A hold against the selected enemy swaps the argument order to
				// GenerateAttackDataList (the enemy first, then this.source) and uses that enemy's
				// skillHoldData with type 5.
				if (game.common.tools.SkillTool.isHold(this.source, BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy))
				{
					this.isHold = true;
					this.combo = 1f;
					int currentSelectEnemy = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
					attackDataDic = game.common.tools.BattleTool.GenerateAttackDataList(currentSelectEnemy, this.source, BattleRoleDataManager.Instance.getRoleData(currentSelectEnemy).skillHoldData, null, null, 5, combo, true);
					this.target.Add(BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
					this.attackerChangeAnger = this.skillData.skillObj.atk_energy_change;
				}
				else
				{
					this.isHold = false;
					int selectEnemySource = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
					// Scripted guide steps override the chosen target so that the demonstration
					// plays the same way each time.
					if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1006)
					{
						if (this.source == 7 || this.source == 9)
						{
							selectEnemySource = 0;
						}
						if (this.source == 8 || this.source == 10)
						{
							selectEnemySource = 1;
						}
					}
					attackDataDic = game.common.tools.BattleTool.GenerateAttackDataList(this.source, selectEnemySource, this.skillData, target, generateBuff, this.attackType, combo, false);
					this.attackerChangeAnger = this.skillData.skillObj.atk_energy_change;
				}
			}
			else if (this.attackType == 3)
			{
				_skillId = RoleData.Skill_Little;
				_skillObj = RoleData.Skill_Little_obj;
				skillData = RoleData.skillLittleData;
				int selectEnemySource = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
				if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1018 && this.source == 7)
				{
					selectEnemySource = 0;
				}
				attackDataDic = game.common.tools.BattleTool.GenerateAttackDataList(this.source, selectEnemySource, this.skillData, target, generateBuff, this.attackType, combo, false);
				this.attackerChangeAnger = this.skillData.skillObj.atk_energy_change;
				// Counts little-skill uses per side: slots below 6 count toward the left side, all
				// others toward the right.
				if (this.source < 6)
				{
					BattleManager.Instance.currentLeftSideLittleSkillNum++;
				}
				else
				{
					BattleManager.Instance.currentRightSideLittleSkillNum++;
				}
			}
			else if (this.attackType == 2)
			{
				_skillId = RoleData.Skill_Big;
				_skillObj = RoleData.Skill_Big_obj;
				skillData = RoleData.skillBigData;
				int selectEnemySource = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
				if (Guide.isStart && Guide.Instance.nowIndex == 10104 && BattleManager.Instance.battleMaveController.Mave == 2)
				{
					if (this.source == 7)
					{
						selectEnemySource = 5;
					}
					attackDataDic = game.common.tools.BattleTool.GenerateGuideAttackDataList(this.source, selectEnemySource, this.skillData, target, generateBuff, this.attackType, combo, false);
				}
				else if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1012 && this.source == 7)
				{
					selectEnemySource = 1;
					attackDataDic = game.common.tools.BattleTool.GenerateAttackDataList(this.source, selectEnemySource, this.skillData, target, generateBuff, this.attackType, combo, false);
				}
				else
				{
					attackDataDic = game.common.tools.BattleTool.GenerateAttackDataList(this.source, selectEnemySource, this.skillData, target, generateBuff, this.attackType, combo, false);
				}
				// The big skill records a fixed anger change of -1000 and applies it at once;
				// flowDataPreHandle later applies a further -10000 for attackType 2.
				this.attackerChangeAnger = -1000;
				RoleData.changeAngerNum(-1000, false, true);
			}
			// Must run after attackDataDic is filled, because TargetAllDead sums each defender's
			// Damage from it.
			this.allDeadInThisAttack = TargetAllDead();
			this.totalDamage = 0;
			int targetDamage = 0;
			int actionIndex = 0;
			foreach (int key in attackDataDic.Keys)
			{
				BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(key);
				List<AttackData> attackDataList = attackDataDic[key];
				// For non-hold actions, logs this skill id against each target under the current
				// band number in the target's beAttackSkillListDic.
				if (!this.isHold)
				{
					int curBand = BattleManager.Instance.battleProcessController.CurBand;
					if (!targetRoleData.beAttackSkillListDic.ContainsKey(curBand))
					{
						targetRoleData.beAttackSkillListDic.Add(curBand, new List<int>());
					}
					targetRoleData.beAttackSkillListDic[curBand].Add(_skillId);
				}
                targetDamage = 0;
				for (int j = 0; j < attackDataList.Count; j++)
				{
					AttackData attackData = attackDataList[j];
					this.totalDamage += attackData.Damage;
					targetDamage += attackData.Damage;
					// Negative Damage gives the target anger equal to the ceiling of energy_max
					// times GetChangedHpRate(Damage); any other Damage gives 0. Math.Ceiling
					// rounds toward positive infinity, so 12.3 becomes 13 and -12.3 becomes -12.
					if (attackData.Damage < 0)
					{
						attackData.AngerNum = (int)Math.Ceiling(StaticData.GetData<CommonObj>(1).energy_max * targetRoleData.GetChangedHpRate(attackData.Damage));
					}
					else
					{
						attackData.AngerNum = 0;
					}
					attackActionList.Add(actionIndex++);
				}
				// The kill check uses the damage summed over all of this target's attacks. Each
				// target expected to die adds the attacker's KillTargetEnergy and killAddAnger
				// once; a hold never earns these rewards.
				if (!this.isHold && targetRoleData.WillDead(targetDamage))
				{
					this.killAngerReward += this.TrueRoleData.KillTargetEnergy;
					this.killAngerByBuff += this.TrueRoleData.killAddAnger();
				}
			}
			// The gene attack bonus is set only when the real attacker is in a slot below 6.
			// VirtualBattle forces it to 0, and for other slots the field keeps its previous
			// value.
			if (TrueRoleData.source < 6)
			{
				if (BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
				{
					geneAttackAddAnger = 0;
				}
				else
				{
					BaseRoleData attackerRoleData = BattleRoleDataManager.Instance.getRoleData(TrueRoleData.source);
					geneAttackAddAnger = (int)attackerRoleData.GetGeneEffectByType(GeneEffectType.attackAddAnger);
				}
			}
		}

		/// <summary>
		/// Applies ATTACK_PRE sub-buffs for each target, then rolls the skill's own buffs.
		/// targetSourceList must not be empty, because its first element is the condition target.
		/// With inheritance, targetSources is the caller's list, so the swap below reorders that list in
		/// place.
		/// </summary>
		public void generateBuff(List<int> targetSourceList, int skillSource)
		{
			// Runs each ATTACK_PRE sub-buff of the caster once per target, before the skill's own
			// buffs are rolled.
			int count = targetSourceList.Count;
			for (int i = 0; i < count; i++)
			{
				BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(targetSourceList[i]);
				BattleRoleDataManager.Instance.getRoleData(skillSource).handleSubBuff(BuffHappenTime.ATTACK_PRE, roleData, null);
			}
			foreach (BuffData skillBuff in this.skillData.BuffDataDic.Values)
			{
				// Buff types 2 and 3 and attacked-trigger buffs are skipped here. Each remaining
				// buff is gated by its pre-condition, checked between the caster and
				// targetSourceList[0].
				if (skillBuff.buffObj.buff_type != 2 && skillBuff.buffObj.buff_type != 3 && !skillBuff.buffObj.is_attacked_trigger && CommonTool.ConditionSuccess(skillBuff.buffObj.pre_condition_id, BattleRoleDataManager.Instance.getRoleData(skillSource), BattleRoleDataManager.Instance.getRoleData(targetSourceList[0])))
				{
					List<BaseRoleData> buffTargets = new List<BaseRoleData>();
					if (skillBuff.buffObj.inheritance_skill_target)
					{
						List<int> targetSources = targetSourceList;
						// Swaps the selected enemy into index 0, if it is present, so that later
						// filters and FilterNum favour it. For example, [3,5,1] with 5 selected
						// becomes [5,3,1].
						for (int j = 0; j < targetSources.Count; j++)
						{
							if (targetSources[j] == BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy)
							{
								int value = targetSources[j];
								targetSources[j] = targetSources[0];
								targetSources[0] = value;
								break;
							}
						}
						targetSources = BuffTool.FilterSex(targetSources, skillBuff.buffObj.target_sex);
						targetSources = BuffTool.FilterCareer(targetSources, skillBuff.buffObj.target_career);
						targetSources = BuffTool.FilterPai(targetSources, skillBuff.buffObj.target_pai);
						targetSources = BuffTool.FilterHeroId(targetSources, skillBuff.buffObj.target_hero_list);
						targetSources = BuffTool.FilterFormation(targetSources, skillBuff.buffObj.target_area);
						if (skillBuff.buffObj.is_target_random)
						{
							// Swaps each position with a random index. Random.Range with int
							// arguments excludes the maximum, so the index stays within the list.
							// The shuffle happens before FilterNum so that the count limit keeps a
							// random subset.
							for (int j = 0; j < targetSources.Count; j++)
							{
								int index = UnityEngine.Random.Range(0, targetSources.Count);
								int value2 = targetSources[j];
								targetSources[j] = targetSources[index];
								targetSources[index] = value2;
							}
						}
						targetSources = BuffTool.FilterNum(targetSources, skillBuff.Target_num);
						foreach (int targetSource in targetSources)
						{
							buffTargets.Add(BattleRoleDataManager.Instance.getRoleData(targetSource));
						}
					}
					else
					{
						// Without inheritance, BuffTool chooses the targets itself, using
						// targetSourceList[0] as the reference slot.
						buffTargets = BuffTool.FilterBuffTargetList(BattleRoleDataManager.Instance.getRoleData(skillSource), skillBuff, targetSourceList[0]);
					}
					foreach (BaseRoleData buffTarget in buffTargets)
					{
						if (BuffTool.BuffWork(skillBuff, skillBuff.level, BattleRoleDataManager.Instance.getRoleData(skillSource), buffTarget))
						{
							BuffData buffData = skillBuff.Clone();
							buffData.source = skillSource;
							buffData.targetSource = buffTarget.source;
							// Buffs with happen_type 0 go onto the target now. All others are
							// deferred to backBuffDataList and applied later by handleBackBuff.
							// Each applied buff is a clone carrying its own source, target and
							// leftRound.
							if (buffData.buffObj.happen_type == 0)
							{
								buffData.leftRound = buffData.Round_num;
								buffTarget.addOneBuff(buffData);
							}
							else
							{
								buffData.leftRound = buffData.Round_num;
								this.backBuffDataList.Add(buffData);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs before the hit is shown. For the big skill it first applies a -10000 anger change.
		/// It then applies the server's pre-hit buff removals and additions and, in the PVP-family
		/// battle types, the pre-hit HP and anger effects and the revive flags.
		/// </summary>
		public void flowDataPreHandle()
		{
			if (this.attackType == 2)
			{
				RoleData.changeAngerNum(-10000, false, true);
			}
			handlePvpPreBuff();
			if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				bufChangeHpOrAnger(this._skillSeq.eft_pre);
				setWillReviveData(this._skillSeq.relivelist);
			}
		}

		/// <summary>
		/// Only marks each listed slot as willRevive; the revival itself happens elsewhere.
		/// </summary>
		private void setWillReviveData(List<int> reliveList)
		{
			for (int i = 0; i < reliveList.Count; i++)
			{
				BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(reliveList[i]);
				roleData.willRevive = true;
			}
		}

		/// <summary>
		/// Applies server-computed buff effects. value_type 3 changes HP: a positive value uses
		/// number colour 1 and anything else colour 2, and no damage number appears if the change
		/// kills the role. value_type 18 changes anger and raises ADD_CHANGE_ANGER_BUFF with the
		/// slot and the amount. Any other value_type is only logged.
		/// </summary>
		private void bufChangeHpOrAnger(List<bufect> bufect_list)
		{
			int count = bufect_list.Count;
			for (int i = 0; i < count; i++)
			{
				bufect bufect = bufect_list[i];
				BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(bufect.targetid);
				BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(bufect.targetid);
				if (bufect.value_type == 3)
				{
					int numColor;
					if (bufect.value > 0)
					{
						numColor = 1;
					}
					else
					{
						numColor = 2;
					}
					bool died = roleData.changeHp(bufect.value, DamageType.Normal);
					if (!died)
					{
						BattleDamageNumNewTool.Instance.GetDamageNum(bufect.targetid, Math.Abs(bufect.value).ToString(), numColor, default(int), roleByIndex.gameObject, false);
					}
				}
				else if (bufect.value_type == 18)
				{
					roleData.changeAngerNum(bufect.value, true, true);
					Assets.Scripts.lib.superFunction.SuperEvent superEvent = new Assets.Scripts.lib.superFunction.SuperEvent("ADD_CHANGE_ANGER_BUFF");
					superEvent.data = new object[2];
					superEvent.data[0] = bufect.targetid;
					superEvent.data[1] = bufect.value;
					Assets.Scripts.lib.superFunction.SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
				}
				else
				{
					SuperDebug.LogError("攻击buff产生的效果属性不是血,也不是怒气值 " + bufect.value_type);
				}
			}
		}

		/// <summary>
		/// In the PVP-family battle types, removals in bufdel_pre are applied before additions in
		/// buf_pre, so a buff id that is both removed and re-added ends up present.
		/// </summary>
		public void handlePvpPreBuff()
		{
			if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				int delCount = this._skillSeq.bufdel_pre.Count;
				for (int i = 0; i < delCount; i++)
				{
					buffdel buffdel = this._skillSeq.bufdel_pre[i];
					BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(buffdel.targetid);
					targetRoleData.removeOnePvpBuff(buffdel.bufid);
				}
				int addCount = this._skillSeq.buf_pre.Count;
				for (int j = 0; j < addCount; j++)
				{
					buffadd buffadd = this._skillSeq.buf_pre[j];
					BuffObj data = StaticData.GetData<BuffObj>(buffadd.bufid);
					BuffData buffData = new BuffData(data, 1);
					buffData.source = this._skillSeq.from;
					buffData.targetSource = buffadd.targetid;
					buffData.buffValue = buffadd.value;
					BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(buffData.targetSource);
					targetRoleData.addOnePvpBuff(buffData);
				}
			}
		}

		/// <summary>
		/// Applies every abdmg buff value change from every efs entry, not just the first entry
		/// that setPvpFlowData used for ProtectedDamage.
		/// </summary>
		public void handleBuffChange()
		{
			if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				for (int i = 0; i < this._skillSeq.efs.Count; i++)
				{
					for (int j = 0; j < this._skillSeq.efs[i].abdmg.Count; j++)
					{
						buffchg buffchg = this._skillSeq.efs[i].abdmg[j];
						BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(buffchg.targetid);
						roleData.ChangeOneBuffValue(buffchg.bufid, buffchg.value_chg);
					}
				}
			}
		}

		/// <summary>
		/// In the PVP-family battle types, it removes bufdel_back first, then adds each back buff
		/// as a PVP buff, then applies eft_back. In other battle types, back buffs are added
		/// normally, and subtype 1 also calls damageToHp with the negated totalDamage.
		/// </summary>
		public void handleBackBuff()
		{
			if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				int count = this._skillSeq.bufdel_back.Count;
				for (int i = 0; i < count; i++)
				{
					buffdel buffdel = this._skillSeq.bufdel_back[i];
					BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(buffdel.targetid);
					targetRoleData.removeOnePvpBuff(buffdel.bufid);
				}
			}
			using (List<BuffData>.Enumerator enumerator = this.backBuffDataList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					BuffData backBuff = enumerator.Current;
					BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(backBuff.targetSource);
					if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
					{
						targetRoleData.addOnePvpBuff(backBuff);
					}
					else
					{
						targetRoleData.addOneBuff(backBuff);
						if (backBuff.buffObj.buff_subType == 1)
						{
							BuffTool.damageToHp(backBuff, targetRoleData, -this.totalDamage);
						}
					}
				}
			}
			if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				bufChangeHpOrAnger(this._skillSeq.eft_back);
			}
		}

		/// <summary>
		/// Grants killAngerReward to the role at source, with a hint and effect. Rewards above 200
		/// show an extra anger hint, and nothing happens if no BattleRole occupies that slot.
		/// </summary>
		public void handleKillAngerReward()
		{
			if (killAngerReward > 0)
			{
				BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
				if (roleByIndex != null)
				{
					UIBattleBuffHintTool.Instance.GetBuffHint("ui_artistictext_killsreward1", BuffAnimType.up, roleByIndex.gameObject);
					EffectManager.Instance.PlayEffect(1590007, roleByIndex.gameObject, null, null, null);
					roleByIndex.DataRole.changeAngerNum(killAngerReward, false, true);
					if (killAngerReward > 200)
					{
						UIBattleBuffHintTool.Instance.GetBuffHint("attribute_18_0", BuffAnimType.up, roleByIndex.gameObject);
					}
				}
			}
		}

		/// <summary>
		/// Grants the buff-based kill anger to the real attacker, which is target[0] during a hold.
		/// </summary>
		public void handleKillAngerByBuff()
		{
			if (killAngerByBuff > 0)
			{
				BaseRoleData trueRoleData = TrueRoleData;
				if (trueRoleData != null)
				{
					BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(trueRoleData.source);
					UIBattleBuffHintTool.Instance.GetBuffHint("attribute_18_0", BuffAnimType.up, roleByIndex.gameObject);
					trueRoleData.changeAngerNum(killAngerByBuff, false, true);
				}
			}
		}

		public void handleGeneAttackAddAnger()
		{
			if (geneAttackAddAnger > 0)
			{
				TrueRoleData.changeAngerNum(geneAttackAddAnger, false, true);
			}
		}

		/// <summary>
		/// Only in PVE, and never in VirtualBattle: each living target in a slot below 6 gains
		/// anger from its beAttackAddAnger gene.
		/// </summary>
		public void handleGeneDefenceAddAnger()
		{
			if (BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
			{
				return;
			}
			EBattleType battleType = BattleManager.Instance.BattleType;
			if (battleType == EBattleType.PVE)
			{
				List<BaseRoleData> trueTargetRoleDataList = TrueTargetRoleDataList;
				for (int i = 0; i < trueTargetRoleDataList.Count; i++)
				{
					if (trueTargetRoleDataList[i] != null && !trueTargetRoleDataList[i].hasNoHp && trueTargetRoleDataList[i].source < 6)
					{
						int changeAnger = (int)trueTargetRoleDataList[i].GetGeneEffectByType(GeneEffectType.beAttackAddAnger);
						trueTargetRoleDataList[i].changeAngerNum(changeAnger, false, true);
					}
				}
			}
		}

		/// <summary>
		/// Applies the server's per-slot anger gains from gene effects triggered by kills, only in
		/// the PVP-family battle types.
		/// </summary>
		public void handleGeneRoleDieAddAnger()
		{
			if (BattleManager.Instance.BattleType == EBattleType.PVP || BattleManager.Instance.BattleType == EBattleType.Treasure || BattleManager.Instance.BattleType == EBattleType.PVT || BattleManager.Instance.BattleType == EBattleType.FriendFight || BattleManager.Instance.BattleType == EBattleType.Ladder || BattleManager.Instance.BattleType == EBattleType.GuildBattle || BattleManager.Instance.BattleType == EBattleType.SSAttackReport || BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				int count = this._skillSeq.kill_gene_anger.Count;
				for (int i = 0; i < count; i++)
				{
					anger_gene anger_gene = this._skillSeq.kill_gene_anger[i];
					BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(anger_gene.targetid);
					roleData.changeAngerNum(anger_gene.anger_add, true, true);
				}
			}
		}

		/// <summary>
		/// True when source is 0–5. This also decides which slot range TargetAllDead checks.
		/// </summary>
		public bool isOwner
		{
			get
			{
				return source < 6;
			}
		}

		/// <summary>
		/// Computed once and cached until ComboPerfect resets it. For skill_type 5, it sums
		/// hit_distribute at each index in attackActionList; for example, [0,1] with hit_distribute
		/// [2,3,1] gives 5. With combo, it adds the special_injure_effect_list length to the injure
		/// point count. A hold uses the first hold attack's holdSkillObj.
		/// </summary>
		public int attackNum
		{
			get
			{
				if (this._attackNum == -1)
				{
					if (skillData.skillObj.skill_type == 5)
					{
						_attackNum = 0;
						using (List<int>.Enumerator enumerator = attackActionList.GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								int current = enumerator.Current;
								_attackNum += skillData.skillObj.hit_distribute[current];
							}
						}
					}
					else if (IsCombo)
					{
						this._attackNum = this.SkillObjData.injure_point_list.Length + this.SkillObjData.special_injure_effect_list.Length;
					}
					else if (this.isHold)
					{
						AttackData attackData = this.attackDataDic[this.source][0];
						this._attackNum = attackData.holdSkillObj.injure_point_list.Length;
					}
					else
					{
						this._attackNum = this.SkillObjData.injure_point_list.Length;
					}
				}
				return this._attackNum;
			}
		}

		/// <summary>
		/// Injure point count of the skill alone, ignoring combo and hold. It is cached once and
		/// never reset.
		/// </summary>
		public int NormalAttackNum
		{
			get
			{
				if (this._normalAttackNum == -1)
				{
					this._normalAttackNum = this.SkillObjData.injure_point_list.Length;
				}
				return this._normalAttackNum;
			}
		}

		/// <summary>
		/// Flags combo, clears the cached attackNum and adds a combo action to every AttackData. It
		/// does nothing for a hold.
		/// </summary>
		public void ComboPerfect()
		{
			if (!isHold)
			{
				IsCombo = true;
				this._attackNum = -1;
				foreach (int key in this.attackDataDic.Keys)
				{
					for (int i = 0; i < this.attackDataDic[key].Count; i++)
					{
						this.attackDataDic[key][i].AddComboAction();
					}
				}
			}
		}

		public BattleRole GetRole()
		{
			if (this._role == null)
			{
				this._role = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
			}
			return this._role;
		}

		/// <summary>
		/// Checks every slot on the opposing side (6–11 for isOwner, otherwise 0–5). Each living
		/// role's own summed damage must be expected to kill it; empty slots and roles with no HP
		/// count as dead. A hold always returns false.
		/// </summary>
		public bool TargetAllDead()
		{
			if (isHold)
			{
				return false;
			}
			int firstSlot = 0;
			int endSlot = 0;
			if (this.isOwner)
			{
				firstSlot = 6;
				endSlot = 12;
			}
			else
			{
				firstSlot = 0;
				endSlot = 6;
			}
			bool result = true;
			for (int i = firstSlot; i < endSlot; i++)
			{
				BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
				int targetDamage = 0;
				if (this.attackDataDic.ContainsKey(i))
				{
					for (int j = 0; j < this.attackDataDic[i].Count; j++)
					{
						targetDamage += this.attackDataDic[i][j].Damage;
					}
				}
				if (roleData != null && !roleData.hasNoHp && !roleData.WillDead(targetDamage))
				{
					result = false;
					break;
				}
			}
			return result;
		}

		public BaseRoleData RoleData
		{
			get
			{
				return BattleRoleDataManager.Instance.getRoleData(source);
			}
		}

		/// <summary>
		/// The role that really attacks. During a hold, the swapped fields put it in target[0].
		/// </summary>
		public BaseRoleData TrueRoleData
		{
			get
			{
				if (isHold)
				{
					return BattleRoleDataManager.Instance.getRoleData(target[0]);
				}
				return BattleRoleDataManager.Instance.getRoleData(source);
			}
		}

		public List<BaseRoleData> TargetRoleDataList
		{
			get
			{
				if (this._targetRoleDataList == null)
				{
					this._targetRoleDataList = new List<BaseRoleData>();
					int count = this.target.Count;
					for (int i = 0; i < count; i++)
					{
						BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(this.target[i]);
						if (roleData != null)
						{
							this._targetRoleDataList.Add(roleData);
						}
					}
				}
				return this._targetRoleDataList;
			}
		}

		/// <summary>
		/// Like TargetRoleDataList, but a hold yields the role at source, which is the role
		/// actually being hit. Both lists skip slots with no role data.
		/// </summary>
		public List<BaseRoleData> TrueTargetRoleDataList
		{
			get
			{
				if (this._trueTargetRoleDataList == null)
				{
					this._trueTargetRoleDataList = new List<BaseRoleData>();
					if (isHold)
					{
						this._trueTargetRoleDataList.Add(BattleRoleDataManager.Instance.getRoleData(source));
					}
					else
					{
						for (int i = 0; i < this.target.Count; i++)
						{
							BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(this.target[i]);
							if (roleData != null)
							{
								this._trueTargetRoleDataList.Add(roleData);
							}
						}
					}
				}
				return this._trueTargetRoleDataList;
			}
		}

		public List<BattleRole> TargetRole
		{
			get
			{
				if (this._targetRole == null)
				{
					this._targetRole = new List<BattleRole>();
					int count = this.target.Count;
					for (int i = 0; i < count; i++)
					{
						BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.target[i]);
						if (roleByIndex != null)
						{
							this._targetRole.Add(roleByIndex);
						}
					}
				}
				return this._targetRole;
			}
		}

		/// <summary>
		/// Lists every slot from 0 to 11 that is not a target, the source or the partner in a
		/// double skill, and that has a BattleRole. For example, with source 2 and targets [7,8],
		/// it checks 0, 1, 3–6 and 9–11.
		/// </summary>
		public List<int> TargetRoleExcept
		{
			get
			{
				if (this._targetRoleExcept == null)
				{
					this._targetRoleExcept = new List<int>();
					List<int> nonTargets = new List<int>();
					int count = this.target.Count;
					for (int i = 0; i < 12; i++)
					{
						bool isTarget = false;
						for (int j = 0; j < count; j++)
						{
							if (this.target[j] == i)
							{
								isTarget = true;
								break;
							}
						}
						if (!isTarget)
						{
							if (!nonTargets.Contains(i))
							{
								nonTargets.Add(i);
							}
						}
					}
					if (nonTargets.Contains(this.source))
					{
						nonTargets.Remove(this.source);
					}
					if (BattleManager.Instance.battleRoleController.IsDoubleSkill(this))
					{
						BattleRole doubleRole = BattleManager.Instance.battleRoleController.GetDoubleRole(this);
						if (nonTargets.Contains(doubleRole.PlaceIndex))
						{
							nonTargets.Remove(doubleRole.PlaceIndex);
						}
					}
					count = nonTargets.Count;
					for (int k = 0; k < count; k++)
					{
						BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(nonTargets[k]);
						if (roleByIndex != null)
						{
							this._targetRoleExcept.Add(nonTargets[k]);
						}
					}
				}
				return this._targetRoleExcept;
			}
		}

		/// <summary>
		/// Falls back to a static lookup by _skillId only when neither init method has set
		/// _skillObj.
		/// </summary>
		public SkillObj SkillObjData
		{
			get
			{
				if (this._skillObj == null)
				{
					this._skillObj = StaticData.GetData<SkillObj>(this._skillId);
				}
				return this._skillObj;
			}
		}

		/// <summary>
		/// Loaded on first read from _double_skillId, which must be set before that read because
		/// the result is cached.
		/// </summary>
		public SkillObj DoubleSkillObj
		{
			get
			{
				if (this._doubleSkillObj == null)
				{
					this._doubleSkillObj = StaticData.GetData<SkillObj>(this._double_skillId);
				}
				return this._doubleSkillObj;
			}
		}
	}
}
