/*
 * Turns one server-reported tournament attack into a SkillSeq for playback. initData maps the
 * attacker and the chosen enemy onto the twelve shared role slots and picks the common, little or
 * big skill. It has BattleTool build the per-target AttackData, with generateBuff passed in as the
 * pre-attack buff hook. It then adds damage, anger, kill rewards, revives and per-hit effects to
 * the sequence. Buffs that generateBuff defers are applied by handleBackBuff at the end. The lazy
 * properties read the same slot numbers and keep their lists for the life of the instance.
 */
using System;
using System.Collections.Generic;

using MsgPb;

using UnityEngine;

using AssemblyCSharp;
using game.data;
using game.common;
using game.common.data;
using game.common.tools;
using jalvonia.game.common.manager;
using jalvonia.game.common;

namespace game.modules.battle.Tournament.battleLogic
{
	public class PVTFlowData
	{
		/// <summary>
		/// Attacker slot in the shared 0–11 numbering; slots below 6 count as the left side.
		/// </summary>
		public int source;

		/// <summary>
		/// Starts empty in initData and is handed to GeneratePvtAttackDataList; the effect loop
		/// then reads each repeat of a slot as that slot's next AttackData.
		/// </summary>
		public List<int> target;

		public float combo = 1;

		int _skillId;

		public int _double_skillId;

		private SkillObj _skillObj;

		private SkillObj _doubleSkillObj;

		public SkillData skillData;

		public int attackType;

		/// <summary>
		/// Keyed by target slot, with that slot's AttackData in hit order; the effect loop indexes
		/// these lists by how many times the slot has appeared in target.
		/// </summary>
		public Dictionary<int, List<AttackData>> attackDataDic;

		public bool isHold;


		public List<BuffData> preBuffDataList;//  主动攻击前buff
		public List<BuffData> backBuffDataList;//  主动攻击后buff


		public int totalDamage;

		public int attackerChangeAnger;


		public int killAngerReward;//击杀英雄会获得的额外能量

		public int killAngerByBuff;   //buff带过来的增加杀伤能量
		public SkillSeq skillSeq;

		public int selectEnemySource;

		private BattleRole _role;

		private List<BaseRoleData> _targetRoleDataList;

		private List<BaseRoleData> _trueTargetRoleDataList;

		private List<BattleRole> _targetRole;

		private List<BattleRole> _targetRoleExcept;
		/// <summary>
		/// Call once per instance before reading the cached properties, which build from source and
		/// target only once and never rebuild. An attackType other than 1, 2 or 3 leaves skillData
		/// unset and attackDataDic empty. In that case only the reset, zero-round and back-buff
		/// passes do anything.
		/// </summary>
		public SkillSeq initData(pvtattack pvtAttackData)
		{
			// Resets hasSameBuffBeforeList on every slot that holds MatchHeroData; other slots are
			// skipped.
			for (int i = 0; i < 12; i++)
			{
				var role = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
				if (role != null)
				{
					role.hasSameBuffBeforeList.Clear();
				}
			}
			// Slots from the local user are used as given. For the opponent, the attacker moves up
			// by 6 and the chosen enemy down by 6: source 2 and target_source 7 become 8 and 1.
			if (pvtAttackData.attack_userId == UserManager.Instance.UserInfo.charid)
			{
				source = pvtAttackData.source;
				selectEnemySource = pvtAttackData.target_source;
			}else{
				source = pvtAttackData.source + 6;
				selectEnemySource = pvtAttackData.target_source - 6;
			}
			attackType = pvtAttackData.attack_type; 

			combo = pvtAttackData.combo;

			skillSeq = new SkillSeq();
			skillSeq.from = source;

			skillSeq.perfect = pvtAttackData.combo_type;



			// Fresh containers on each call, so the buff hook and the loops below see only this
			// attack's data.
			target = new List<int>();

			attackDataDic = new Dictionary<int, List<AttackData>>();

			preBuffDataList = new List<BuffData>();
			backBuffDataList = new List<BuffData>();

			if (attackType == 1)
			{
				skillSeq.is_hold = false;

				_skillId = RoleData.Skill_Common;

				skillSeq.skill = _skillId;

				_skillObj = RoleData.Skill_Common_obj;  
				skillData = RoleData.skillCommonData;

				this.isHold = false;
				// generateBuff is passed as a callback, so it runs during attack generation, after
				// skillData and skillSeq are already set.
				this.attackDataDic = BattleTool.GeneratePvtAttackDataList(this.source, this.selectEnemySource, this.skillData, this.target,this.generateBuff, this.attackType, this.combo, false);

				this.attackerChangeAnger = skillData.skillObj.atk_energy_change;

				skillSeq.anger = attackerChangeAnger;
			}else if(attackType == 3){
				_skillId = RoleData.Skill_Little;

				skillSeq.skill = _skillId;
				_skillObj = RoleData.Skill_Little_obj;  

				skillData = RoleData.skillLittleData; 
				this.attackDataDic = BattleTool.GeneratePvtAttackDataList(this.source, this.selectEnemySource, this.skillData, this.target,this.generateBuff, this.attackType, this.combo, false);

				this.attackerChangeAnger = skillData.skillObj.atk_energy_change; 

				skillSeq.anger = attackerChangeAnger;

				// Counts little skills per side, using the split at slot 6.
				if(source < 6){
					BattleManager.Instance.currentLeftSideLittleSkillNum++;
				}else{
					BattleManager.Instance.currentRightSideLittleSkillNum++;
				}
			}else if(attackType == 2){
				_skillId = RoleData.Skill_Big;
				skillSeq.skill = _skillId;

				_skillObj = RoleData.Skill_Big_obj;  

				skillData = RoleData.skillBigData; 



				this.attackDataDic = BattleTool.GeneratePvtAttackDataList(this.source, this.selectEnemySource, this.skillData, this.target,this.generateBuff, this.attackType, this.combo, false); 

				// The big skill stores a fixed anger change of -1000 instead of reading
				// atk_energy_change.
				this.attackerChangeAnger = -1000;
				skillSeq.anger = attackerChangeAnger;
			}





			totalDamage = 0;

			int curDamage = 0;



			// For each hit slot: record the skill under the current band, sum its damage, derive
			// anger per hit, then check for a kill and a revive.
			foreach(var t in this.attackDataDic.Keys){
				var roleData = BattleRoleDataManager.Instance.getRoleData(t);
				var damageList = this.attackDataDic[t];
				              
				// isHold is only ever set to false in this class, so this branch runs unless
				// outside code changed it.
				if(!isHold){
					var curBand = BattleManager.Instance.battleProcessController.CurBand;
                    if (!roleData.beAttackSkillListDic.ContainsKey(curBand))
                    {
                        roleData.beAttackSkillListDic.Add(curBand, new List<int>());
                    }
                    roleData.beAttackSkillListDic[curBand].Add(this._skillId);



				}

				curDamage = 0;

				for(int i = 0; i < damageList.Count; i++){
					var data = damageList[i];
					this.totalDamage += data.Damage;
					curDamage += data.Damage;
					if(data.Damage < 0){
						// Only negative Damage earns anger, as ceil(energy_max × changed-HP rate).
						// With energy_max 100 and a rate of 0.255 this is ceil(25.5) = 26.
						data.AngerNum = (int)Math.Ceiling(StaticData.GetData<CommonObj>(1).energy_max * roleData.GetChangedHpRate(data.Damage));
					}else{
						data.AngerNum = 0;
					}
				}

				// A kill is judged on the slot's summed damage for this attack, not on single
				// hits. Kill anger comes from TrueRoleData, which is the attacker while isHold is
				// false.
				if(!isHold && roleData.WillDead(curDamage)){
					this.skillSeq.kill_anger += this.TrueRoleData.KillTargetEnergy;

					this.skillSeq.kill_anger += this.TrueRoleData.killAddAnger();

					roleData.CaculateWillRevive();

					if(roleData.willRevive){
						this.skillSeq.relivelist.Add(roleData.source);
					}
				}
			}
            // Counts how often each slot has appeared in target, so each repeat picks the next
            // AttackData. Target [3, 3, 5] reads attackDataDic[3][0], then attackDataDic[3][1],
            // then attackDataDic[5][0].
            var addAngerRoleIdDic = new Dictionary<int, int>();
			for(int j = 0;j < target.Count;j++){
                var tempRoleId = target[j];
                if (!addAngerRoleIdDic.ContainsKey(tempRoleId))
                {
                    addAngerRoleIdDic.Add(tempRoleId, 0);
                }else
                {
                    addAngerRoleIdDic[tempRoleId]++;
                }
				AttackData attackData = attackDataDic[tempRoleId][addAngerRoleIdDic[tempRoleId]];
                MatchHeroData matchHeroData = BattleRoleDataManager.Instance.getRoleData(tempRoleId) as MatchHeroData;
                

				// One effect per hit. Each nonzero back-blood, re-damage or out-blood amount adds
				// an after-attack addeffect aimed at the attacker, with types 1, 2 and 3.
				effect effectData = new effect();
				effectData.targetid = tempRoleId;
				effectData.crit = attackData.isCrit;
				effectData.parry = attackData.isBlock;
				effectData.anger = matchHeroData.CaculateAddAgnerNum(attackData.AngerNum);
				if(attackData.BackBloodNum != 0){
					addeffect backBlood = new addeffect();
					backBlood.targetid = source;
					backBlood.value_type = 3;
					backBlood.value = attackData.BackBloodNum;
					backBlood.type = 1;
					effectData.atk_behind_eft.Add(backBlood);
				}
				if(attackData.ReDamageNum != 0){
					addeffect redamage = new addeffect();
					redamage.targetid = source;
					redamage.value_type = 3;
					redamage.value = attackData.ReDamageNum;
					redamage.type = 2;
					effectData.atk_behind_eft.Add(redamage);
				}
				if(attackData.OutBloodNum != 0){
					addeffect outBlood = new addeffect();
					outBlood.targetid = source;
					outBlood.value_type = 3;
					outBlood.value = attackData.OutBloodNum;
					outBlood.type = 3;
					effectData.atk_behind_eft.Add(outBlood);
				}

                matchHeroData.CaculateAddDamageNum(attackData.Damage, effectData, skillSeq);

				skillSeq.efs.Add(effectData);   
			}




			// Zero-round buff removal runs after all hit effects are recorded and before
			// handleBackBuff adds the deferred buffs.
			for (int i = 0; i < 12; i++)
			{
				var role = BattleRoleDataManager.Instance.getRoleData(i) as MatchHeroData;
				if (role != null)
				{
					role.HandlerZeroRoundBuffDelete();
				}
			}

			handleBackBuff();



			return skillSeq;
		}



        /// <summary>
        /// 处理攻击前技能buff (主动攻击 被攻击时 触发buff)
        /// </summary>
        public void generateBuff(List<int> targetSourceList, int skillSource)
        {

            // First lets the attacker's existing buffs react to each target at ATTACK_PRE; the
            // skill's own buffs follow.
            for (int i = 0, len = targetSourceList.Count; i < len ; i++)
            {
                BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(targetSourceList[i]);
				BattleRoleDataManager.Instance.getRoleData(skillSource).handleSubBuff(game.common.BuffHappenTime.ATTACK_PRE, role, skillSeq);
            }




			foreach(BuffData buffData in skillData.BuffDataDic.Values){
				//主动技能只记录主动攻击前时触发 被动技能 主动后触发
				if(buffData.buffObj.buff_type == 2 
					|| buffData.buffObj.buff_type == 3 
					|| buffData.buffObj.is_attacked_trigger){
					continue;
				}
				//还是 判断条件
				if(!CommonTool.ConditionSuccess(buffData.buffObj.pre_condition_id, BattleRoleDataManager.Instance.getRoleData(skillSource), BattleRoleDataManager.Instance.getRoleData(targetSourceList[0]))){
					continue;
				}

				List<BaseRoleData> finalRoleData = new List<BaseRoleData>();


				// Reuses the skill's targets. The selected enemy is swapped to the front, then the
				// list is filtered by sex, career, pai, hero and area, optionally shuffled, and
				// capped by Target_num. tempTarget starts as the caller's list itself, so the swap
				// reorders that list as well.
				if(buffData.buffObj.inheritance_skill_target){
					var tempTarget = targetSourceList;

					for(int i = 0;i < tempTarget.Count;i ++){
						if(tempTarget[i] == selectEnemySource){
							var tempValue = tempTarget[i];
							tempTarget[i] = tempTarget[0];
							tempTarget[0] = tempValue;
							break;
						}
					}

					tempTarget = BuffTool.FilterSex(tempTarget, buffData.buffObj.target_sex);
					tempTarget = BuffTool.FilterCareer(tempTarget, buffData.buffObj.target_career);
					tempTarget = BuffTool.FilterPai(tempTarget, buffData.buffObj.target_pai);
					tempTarget = BuffTool.FilterHeroId(tempTarget, buffData.buffObj.target_hero_list);
					tempTarget = BuffTool.FilterFormation(tempTarget, buffData.buffObj.target_area);

					if(buffData.buffObj.is_target_random){
						// Swaps each position with a random index anywhere in the list; the
						// integer Random.Range excludes Count.
						for (int i = 0; i < tempTarget.Count; i++) {
							int index = UnityEngine.Random.Range (0, tempTarget.Count);
							int temp_target = tempTarget [i];
							tempTarget [i] = tempTarget [index];
							tempTarget [index] = temp_target;
						}
					}

					tempTarget = BuffTool.FilterNum(tempTarget, buffData.Target_num);

					foreach(var temp in tempTarget){
						finalRoleData.Add(BattleRoleDataManager.Instance.getRoleData(temp));
					}
				}else{
					//筛选出最终 的 目标对象列表
					finalRoleData = BuffTool.FilterBuffTargetList (BattleRoleDataManager.Instance.getRoleData(skillSource), buffData, targetSourceList[0]);
				}

				// Each target that passes the BuffWork roll gets its own clone tagged with
				// attacker and target. happen_type 0 applies at once at ATTACK_PRE; any other
				// value is queued in backBuffDataList for handleBackBuff.
				foreach(MatchHeroData targetHero in finalRoleData){
					//判断buff 执行概率
					if(BuffTool.BuffWork(buffData, buffData.level, BattleRoleDataManager.Instance.getRoleData(skillSource), targetHero)){
                        var clonedeBuffData = buffData.Clone();
						clonedeBuffData.source = skillSource;
						clonedeBuffData.targetSource = targetHero.source;
						if(clonedeBuffData.buffObj.happen_type == 0){
							clonedeBuffData.leftRound = clonedeBuffData.Round_num;
							targetHero.addOnePvtBuff(clonedeBuffData, skillSeq, BuffHappenTime.ATTACK_PRE);
						}else{
							clonedeBuffData.leftRound = clonedeBuffData.Round_num;
							backBuffDataList.Add(clonedeBuffData);
						}
					}
				}
			}
		}



        /// <summary>
        /// 处理主观攻击之后的buff
        /// </summary>
        public void handleBackBuff()
        {
			// Applies buffs queued by generateBuff at ATTACK_LAST. Subtype 1 also emits an HP
			// change of ceil((-totalDamage × param[0] / 100) / target_num). For example,
			// totalDamage -600, param 50 and target_num 3 give 300 / 3 = 100.
			foreach(BuffData buffData in this.backBuffDataList){
                SuperDebug.Log("handleBackBuff source" + buffData.source);
                SuperDebug.Log("handleBackBuff targetSource" + buffData.targetSource);
				var matchHeroData = BattleRoleDataManager.Instance.getRoleData(buffData.targetSource) as MatchHeroData;
				matchHeroData.addOnePvtBuff(buffData, skillSeq, BuffHappenTime.ATTACK_LAST);
				if(buffData.buffObj.buff_subType == 1){
					int changeHpNum = (int)Math.Ceiling((-this.totalDamage * buffData.param[0] / 100.00) / buffData.buffObj.target_num);

					bufect data = new bufect();
					data.targetid = matchHeroData.source;
					data.buffid = buffData.buffObj.ID;
					data.value_type = 3;
					data.value = changeHpNum;
					this.skillSeq.eft_back.Add(data);
				}
			}
		}



		/// <summary>
		/// Looks up the scene role for source on the first call and caches it.
		/// </summary>
		public BattleRole GetRole()
		{
			return _role ?? (_role = BattleManager.Instance.battleRoleController.GetRoleByIndex(source));
		}



		public BaseRoleData RoleData
		{
			get
			{
				return BattleRoleDataManager.Instance.getRoleData(this.source);
			}
		}


		/// <summary>
		/// While isHold, the first target acts as the true attacker and source becomes the true
		/// target, mirroring TrueTargetRoleDataList.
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



		/// <summary>
		/// Built once from target and cached; slots with no role data are left out, and later
		/// changes to target are not picked up.
		/// </summary>
		public List<BaseRoleData> TargetRoleDataList
		{
			get
			{
				if (_targetRoleDataList == null)
				{
					_targetRoleDataList = new List<BaseRoleData>();
					int num = target.Count;
					for (int i = 0; i < num; i++)
					{
						BaseRoleData baseRoleData = BattleRoleDataManager.Instance.getRoleData(target[i]);
						if (baseRoleData != null) 
						{
							_targetRoleDataList.Add(baseRoleData);
						}
					}
				}
				return _targetRoleDataList;
			}
		}

		public List<BaseRoleData> TrueTargetRoleDataList
		{
			get
			{
				if (_trueTargetRoleDataList == null)
				{
					_trueTargetRoleDataList = new List<BaseRoleData>();
					if (isHold) 
					{
						_trueTargetRoleDataList.Add(BattleRoleDataManager.Instance.getRoleData(source));
					}else{
						int num = this.target.Count;
						for (int i = 0; i < num; i++)
						{
							BaseRoleData baseRoleData = BattleRoleDataManager.Instance.getRoleData(target[i]);
							if (baseRoleData != null) 
							{
								_trueTargetRoleDataList.Add(baseRoleData);
							}
						}
					}
				}
				return _trueTargetRoleDataList;
			}
		}



		/// <summary>
		/// Same caching as TargetRoleDataList, but resolves scene roles through the role controller
		/// and skips missing ones.
		/// </summary>
		public List<BattleRole> TargetRole
		{
			get
			{
				if (_targetRole == null)
				{
					_targetRole = new List<BattleRole>();
					int num = this.target.Count;
					for (int i = 0; i < num; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(target[i]);
						if (role != null) 
						{
							_targetRole.Add(role);
						}
					}
				}
				return _targetRole;
			}
		}



		/// <summary>
		/// Every slot 0–11 that is neither a target nor the attacker, resolved to scene roles.
		/// Targets [1, 4] with source 8 give slots 0, 2, 3, 5–7 and 9–11.
		/// </summary>
		public List<BattleRole> TargetRoleExcept
		{
			get
			{
				if (_targetRoleExcept == null)
				{
					_targetRoleExcept = new List<BattleRole>();
					List<int> tempList = new List<int>();
					int num = target.Count;
					for (int i = 0; i < 12; i++)
					{
						bool isContains = false;
						for (int j = 0; j < num; j++)
						{
							if (target[j] == i)
							{
								isContains = true;
								break;
							}
						}
						if (!isContains)
						{
							tempList.Add(i);
						}
					}
					if(tempList.Contains(source)){
						tempList.Remove(source);
					}
					num = tempList.Count;
					for (int i = 0; i < num; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(tempList[i]);
						if (role != null) 
						{
							_targetRoleExcept.Add(role);
						}
					}
				}
				return _targetRoleExcept;
			}
		}


		/// <summary>
		/// initData presets _skillObj from RoleData, so the StaticData lookup by _skillId runs only
		/// when that value was null.
		/// </summary>
		public SkillObj SkillObjData
		{
			get
			{
				return _skillObj ?? (_skillObj = StaticData.GetData<SkillObj>(_skillId));
			}
		}


		public SkillObj DoubleSkillObj
		{
			get
			{
				return _doubleSkillObj ?? (_doubleSkillObj = StaticData.GetData<SkillObj>(_double_skillId));
			}
		}



	}
}
