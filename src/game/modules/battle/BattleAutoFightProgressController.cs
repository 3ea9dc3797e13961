/*
 * Replays a precomputed automatic fight round by round. The flow list from PvpManager is walked as
 * [round][half-round][action], and each half-round first applies the matching AutoBtSeq setup
 * before its actions run: revive marks, buff removal and addition, anger changes, instant heals,
 * buff damage and revive stats. Control passes through a chain of steps that may be delayed:
 * ChangeAttacker, BeforeAttacker, StartShowBuffDamage, DamagePoseEnd, CountDamageBack and
 * BeforeAttackerEnd, which then calls ExecuteFlowData. Each action is wrapped in a
 * BattleCommandAction whose NextAction and ActionStop callbacks lead back into CheckOrder, which
 * moves the three counters on. The chain ends in ProcessStop when an attack stop is found or the
 * rounds run out.
 */
using System.Collections.Generic;
using System;
using Assets.Scripts.lib.superTween;
using jalvonia.game.modules.battle.pvp;
using game.common.data;
using game.common;
using game.common.effect;
using Assets.Scripts.lib.superFunction;
using game.data;
using UnityEngine;
using MsgPb;
using AssemblyCSharp;
namespace game.modules.battle
{
    public class BattleAutoFightProgressController : BattleProcessControllerBase
    {
        /// <summary>
        /// Actions to play, indexed by round (curIndex), then half-round 0 or 1 (curSideAttack),
        /// then position in that half-round (curTargetIndex). BreakOffProcess sets it to null,
        /// which makes NextAction and ActionStop return early.
        /// </summary>
        protected List<List<List<FlowData>>> _flowDataList;

        /// <summary>
        /// Round being played; ChangeAttacker reads AutoBtSeq.seqs with the same index, so the two
        /// lists are walked in step.
        /// </summary>
        protected int curIndex;
        /// <summary>
        /// Half-round within the round, 0 or 1; CheckOrder raises it to 2 for a moment before
        /// moving to the next round and resetting it.
        /// </summary>
        protected int curSideAttack;
        /// <summary>
        /// Index of the next action to start in the current half-round; ExecuteFlowData raises it
        /// before the action runs.
        /// </summary>
        protected int curTargetIndex;
        /// <summary>
        /// Number of the current half-round's actions that have reported ActionStop; in State 2 the
        /// half-round ends only when this equals the action count.
        /// </summary>
        protected int attackStopNum;
        /// <summary>
        /// True when gene anger or subtype 32 effects changed a role at the start of the
        /// half-round; BeforeAttacker then waits 1 second and clears it.
        /// </summary>
        private bool _hasChangeAnger;

        public BattleAutoFightProgressController()
            : base()
        {


        }

        public override void Init()
        {
            // -1 means no action has set the acting side yet.
            SideAttack = -1;
            CurBand = 1;
            BattleManager.Instance.battleView.RefreshTime(0);
            // The band shows as current/total, e.g. "1/3" at the start when BandNum is 3.
            BattleManager.Instance.battleView.RefreshBand(CurBand + "/" + BandNum);
            curIndex = 0;
            curSideAttack = 0;
            curTargetIndex = 0;
            attackStopNum = 0;
            InitBattleData();
			// This must be set before ChangeAttacker: when no step is delayed, the chain from
			// ChangeAttacker reaches ExecuteFlowData in the same call and indexes this list.
			_flowDataList = PvpManager.Instance.FlowDataList;
            ChangeAttacker();
            base.Init();
        }

        public override void InitBattleData()
        {
            BattleManager.Instance.battleView.SetMyFirstNum(PvpManager.Instance.AutoBtSeq.mt1.xsvalue);
            BattleManager.Instance.battleView.SetEnemyFirstNum(PvpManager.Instance.AutoBtSeq.mt2.xsvalue);
        }

        /// <summary>
        /// Removes each listed buff from its target's role data for the new half-round; every
        /// targetid must resolve to role data here, since the result is used directly.
        /// </summary>
        protected void deleteBuffHalfRound(List<buffdel> buffdelList)
        {
            var len = buffdelList.Count;

            for (int i = 0; i < len; i++)
            {
                buffdel buffdel1 = buffdelList[i];
                BaseRoleData roleDate = BattleRoleDataManager.Instance.getRoleData(buffdel1.targetid);
                roleDate.removeOnePvpBuff(buffdel1.bufid);
            }
        }

        /// <summary>
        /// Builds a new BuffData from the static BuffObj of each entry and attaches it to the
        /// target's role data, in list order.
        /// </summary>
        protected void addBuffHalfRound(List<buffadd> buffaddList)
        {

            var len = buffaddList.Count;

            for (int i = 0; i < len; i++)
            {
                buffadd buffdel1 = buffaddList[i];
                BuffObj buffobj = StaticData.GetData<BuffObj>(buffdel1.bufid);
                BuffData buffdata = new BuffData(buffobj, 1);
                BaseRoleData roleDate = BattleRoleDataManager.Instance.getRoleData(buffdel1.targetid);
                roleDate.addOnePvpBuff(buffdata);
            }
        }

        Dictionary<int, BuffDamageData> _damageDatas;

        /// <summary>
        /// Groups the half-round's buff effects by target so StartShowBuffDamage can play each
        /// target once. Subtype 32 effects are skipped because HandleRoundAddHpAndAngerBuff has
        /// already applied them. An entry is created before the value type is checked, so a target
        /// whose effects all have other value types still gets an empty entry and plays injure.
        /// Example: type 3 values -50 and -30 and a type 18 value of 10 on target 7 give {7:
        /// damageList [-50, -30], anger 10}.
        /// </summary>
        protected Dictionary<int, BuffDamageData> GetBuffDamageData(List<bufect> bufectList)
        {
            // The dictionary built here is what gets returned; ChangeAttacker stores the result in
            // the field of the same name.
            Dictionary<int, BuffDamageData> _damageDatas = new Dictionary<int, BuffDamageData>();
            for(int i = 0;i<bufectList.Count;i++)
            {
                bufect buff = bufectList[i];
                BuffObj buffObj = StaticData.GetData<BuffObj>(buff.buffid);
                if(buffObj.buff_subType == 32)
                {
                    continue;
                }
                BuffDamageData data = null;
                if(_damageDatas.ContainsKey(buff.targetid))
                {
                    data = _damageDatas[buff.targetid];
                }
                else
                {
                    data = new BuffDamageData();
                    data.source = buff.targetid;
                    data.damageList = new List<int>();
                    _damageDatas.Add(buff.targetid,data);
                }
                
                if(buff.value_type == 3)
                {
                    data.damageList.Add(buff.value);
                }
                else if(buff.value_type == 18)
                {
                    data.anger = data.anger + buff.value;
                }
            }
            return _damageDatas;
        }

        /// <summary>
        /// Applies subtype 32 effects at once, with HP numbers shown right away. Every matching
        /// effect of the half-round is applied; true makes BeforeAttacker wait 1 second before the
        /// damage phase.
        /// </summary>
        protected bool HandleRoundAddHpAndAngerBuff(List<bufect> bufectList)
        {
            bool handled = false;
            for (int i = 0; i < bufectList.Count; i++)
            {
                bufect buff = bufectList[i];
                BuffObj buffObj = StaticData.GetData<BuffObj>(buff.buffid);
                if (buffObj.buff_subType != 32)
                {
                    continue;
                }
                if (buff.value_type == 3)
                {
                    BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(buff.targetid);
                    role.DataRole.changeHp(buff.value, DamageType.Normal);

                    BattleDamageNumNewTool.Instance.GetDamageNum(role.PlaceIndex, buff.value.ToString(), 1, 0, role.gameObject, false);
                }
                else if (buff.value_type == 18)
                {
                    BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(buff.targetid);
                    role.DataRole.changeAngerNum(buff.value, true, true);
                }
                else
                {
                    SuperDebug.LogError("HandleRoundAddHpAndAngerBuff 报错了");
                }
                // Any non-32 effect before this point is skipped by continue, so only subtype 32
                // entries set the flag.
                handled = true;
            }
            return handled;
        }

        /// <summary>
        /// Applies each gene anger gain to its target and returns true whenever the list has
        /// entries, even if every gain is zero.
        /// </summary>
        protected bool caculateGeneAngerChange(List<anger_gene> angerGeneList)
        {
            for (int i = 0; i < angerGeneList.Count; i++)
            {
                anger_gene param_gene = angerGeneList[i];
                BaseRoleData role_data = BattleRoleDataManager.Instance.getRoleData(param_gene.targetid);
                role_data.changeAngerNum(param_gene.anger_add, true, true);
            }
            return angerGeneList.Count > 0;
            
        }

        /// <summary>
        /// Stores the hp and anger for each revived role on its role data, ahead of CountDamageBack
        /// calling Revive on the marked slots. Only roles already marked willRevive get values, so
        /// ChangeAttacker has to call addReviveEffect first; any other target only logs an error.
        /// </summary>
        protected void handleRoleRevive(List<relive_effect> reliveList)
        {
            for (int i = 0; i < reliveList.Count; i++)
            {

                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(reliveList[i].targetid);
                if (roleData.willRevive)
                {
                    roleData.ReviveHp = reliveList[i].hp;
                    roleData.ReviveAnger = reliveList[i].anger;
                }
                else
                {
                    SuperDebug.LogError("pvp中复活了不该复活的人");
                }

            }

        }

        /// <summary>
        /// Clears the revive mark from startSource up to but not including endSource and skips
        /// slots with no role data; e.g. (6, 12) clears slots 6 to 11.
        /// </summary>
        protected void clearReviveEffect(int startSource, int endSource)
        {
            for (int i = startSource; i < endSource; i++)
            {
                BaseRoleData roleDate = BattleRoleDataManager.Instance.getRoleData(i);
                if(roleDate != null)
                {
                    roleDate.willRevive = false;
                }
              
            }
        }

        /// <summary>
        /// Marks the listed slots as reviving; CountDamageBack later revives every slot that still
        /// carries the mark.
        /// </summary>
        protected void addReviveEffect(List<int> willReviveList)
        {
            for (int i = 0; i < willReviveList.Count; i++)
            {
                BaseRoleData roleDate = BattleRoleDataManager.Instance.getRoleData(willReviveList[i]);
                roleDate.willRevive = true;
            }
        }


        /// <summary>
        /// Moves on to the next action, half-round or round. Example with two rounds whose
        /// half-rounds hold [2, 0] actions: after both actions of round 0 side 0, the side becomes
        /// 1 and ChangeAttacker runs. Side 1 is empty, so the next check moves to round 1 with band
        /// 2. After round 1 the round index equals the list count, AttackStop becomes 3 and
        /// BothSidesAlive ends the fight.
        /// </summary>
        protected virtual void CheckOrder()
        {
            if (_flowDataList[curIndex][curSideAttack].Count > curTargetIndex)
            {
                ExecuteFlowData();
                return;
            }
            curTargetIndex = 0;
            attackStopNum = 0;
            // Going from 0 to 1 starts the second half-round; going from 1 to 2 falls through to
            // the next round.
            curSideAttack++;
            if (curSideAttack == 1)
            {
                ChangeAttacker();
                return;
            }
            curIndex++;
            if (_flowDataList.Count == curIndex)
            {
                AttackStop = 3;
                BothSidesAlive();
                return;
            }
            CurBand++;
            BattleManager.Instance.battleView.RefreshBand(CurBand + "/" + BandNum);
            ChangeBand();
            // Combo counters belong to a round, so they are reset before the new round's first
            // half-round starts.
            ClearCombo();
            // curSideAttack is 2 at this point and must be back at 0 before ChangeAttacker indexes
            // the sequence.
            curSideAttack = 0;
            attackStopNum = 0;
            ChangeAttacker();
        }

        private void ChangeBand()
        {
        }

        /// <summary>
        /// Sets up the half-round at AutoBtSeq.seqs[curIndex].seqs[curSideAttack] in a fixed order.
        /// The revive marks come before handleRoleRevive, which depends on them, and subtype 32
        /// effects are applied before the other buff effects are grouped for display. Then it
        /// starts the BeforeAttacker chain.
        /// </summary>
        public void ChangeAttacker()
        {
			addReviveEffect(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].relivelist);
            deleteBuffHalfRound(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].bufdel);
			addBuffHalfRound(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].buff_add);
            
            _hasChangeAnger = caculateGeneAngerChange(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].gene_anger);
            // The call sits to the left of || so it still runs when gene anger has already set the
            // flag.
            _hasChangeAnger = HandleRoundAddHpAndAngerBuff(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].buff_effect) || _hasChangeAnger;

            _damageDatas = GetBuffDamageData(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].buff_effect);

            handleRoleRevive(PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].relives);
     
            // Attack types are set only at the start of a round, and only for slots 0 to 5.
            if (curSideAttack == 0)
            {
                // Each slot gets type 1 by default, 3 for both when it is in smskillobjs, and a
                // pre type of 2 when it is in bskillobjs; e.g. a slot in both lists ends with pre
                // 2 and back 3.
                for(int i = 0;i<6;i++)
                {
                    BaseRoleData roleDate = BattleRoleDataManager.Instance.getRoleData(i);
                    if(roleDate != null)
                    {
                        roleDate.preAttackType = 1;
                        roleDate.backAttackType = 1;

                        if (PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].smskillobjs.Contains(i))
                        {
                            roleDate.backAttackType = 3;
                            roleDate.preAttackType = 3;
                        }

                        if (PvpManager.Instance.AutoBtSeq.seqs[curIndex].seqs[curSideAttack].bskillobjs.Contains(i))
                        {
                            roleDate.preAttackType = 2;
                        }
                    }

                }
            }
            BeforeAttacker();
        }

        /// <summary>
        /// Starts the next action of the current half-round, or passes an empty half-round back to
        /// CheckOrder. Callers reach it only when curTargetIndex is below the action count or the
        /// half-round is empty.
        /// </summary>
        private void ExecuteFlowData()
        {
            if (_flowDataList[curIndex][curSideAttack].Count == 0)
            {
                CheckOrder();
            }
            else
            {
                FlowData curFlowData = _flowDataList[curIndex][curSideAttack][curTargetIndex];
                curFlowData.flowDataPreHandle();
                curTargetIndex++;
                // Slots 0 to 5 act for side 0 and slots 6 to 11 for side 1, so a source of 8 gives
                // side 1.
                SideAttack = ((curFlowData.source < 6) ? 0 : 1);
                // Attack types 2 and 4 get no next-action callback, so the following action starts
                // only from ActionStop (State 1). Other actions pass NextAction, which may start
                // the next action before this one stops (State 2); ActionStop then waits until all
                // of the half-round's actions have stopped.
                if (curFlowData.skillData.skillObj.attack_type == 2 || curFlowData.skillData.skillObj.attack_type == 4)
                {
                    State = 1;
                    _curBca = new BattleCommandAction(curFlowData, null, ActionStop);
                    _bcaList.Add(_curBca);
                }
                else
                {
                    State = 2;
                    _curBca = new BattleCommandAction(curFlowData, NextAction, ActionStop);
                    _bcaList.Add(_curBca);
                }
                SuperEvent superEvent = new SuperEvent("REFRESH_SKILL_EFFECT");
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, superEvent);
            }
        }

        /// <summary>
        /// With _hasChangeAnger set, waits 1 second so the instant heal numbers and anger changes
        /// show before the buff damage plays.
        /// </summary>
        private void BeforeAttacker()
        {
            if (_hasChangeAnger)
            {
                _hasChangeAnger = false;
                int key = SuperTween.Instance.DelayCall(1f,
                        () =>
                        {
                            StartShowBuffDamage(_damageDatas);
                        });
                SuperTween.Instance.SetTag(key, "Battle_tag");
            }
            else
            {
               StartShowBuffDamage(_damageDatas);
            }
        }
        
		/// <summary>
		/// Plays each target's buff damage: the injure animation, one hp change per tick with its
		/// number, then the summed anger change, and a listener that returns the role to standby
		/// when its pose ends. DamagePoseEnd runs after 1 second, or at once when the dictionary is
		/// empty.
		/// </summary>
		private void StartShowBuffDamage(Dictionary<int, BuffDamageData> _buffDamageDic){
			if (_buffDamageDic != null && _buffDamageDic.Count > 0) {
				foreach( BuffDamageData buffdamage in _buffDamageDic.Values)
				{
					BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffdamage.source);
					role.EndCommand();
					role.PlayAnim("injure");
					for (int i = 0; i < buffdamage.damageList.Count; i++) {
						int damage = buffdamage.damageList[i];
				        string numstr = damage.ToString();
				        // Color 1 for positive values, 2 for zero or negative; e.g. -40 shows in
				        // color 2 and 25 in color 1.
				        int color = 2;
				        int type = 0;
				        if (damage > 0 ) {
					        color = 1;
				        }
						bool r = role.DataRole.changeHp(damage, DamageType.Normal);
						if(!r)
						{
							System.Action action = delegate() {
								BattleDamageNumNewTool.Instance.GetDamageNum(role.PlaceIndex, numstr, color, type, role.gameObject, false);			  	
							};
							// Each later tick on the same role is delayed a further 0.1 seconds so the numbers
							// don't overlap; the number is shown only when changeHp returns false.
							if(i > 0)
							{
								BattleRole role1 = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffdamage.source);
								if(role1 != null)
								{
									// E.g. the third tick (i = 2) appears after 0.2 seconds.
									int t = SuperTween.Instance.DelayCall(0.1f * i, action);
									SuperTween.Instance.SetTag(t, "Battle_tag");
								}
							}
							else
							{
								action();
							}
						}
					}
					
					// Anger from value_type 18 effects is applied once per target, after all of
					// its ticks.
					role.DataRole.changeAngerNum(buffdamage.anger, true, true);
					SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", delegate(SuperEvent se) {
						// The listener removes itself on the first pose_stop, so it runs once.
						SuperFunction.Instance.RemoveEventListener(role.gameObject, "pose_stop");
						role.PlayAnim("standby");
				    });
				}
			
				int key = SuperTween.Instance.DelayCall(1f,
				            () =>
				            {
								DamagePoseEnd(_buffDamageDic);
				            });
				SuperTween.Instance.SetTag(key, "Battle_tag");
			} else {
				DamagePoseEnd(_buffDamageDic);
			}	
		}

        /// <summary>
        /// Plays die for each buff target left with no hp. On pose end Die is called only if the
        /// role is also IsDead, so a role that has no hp but is not IsDead only plays the
        /// animation. When any target has no hp, the next step waits 2.5 seconds for the die
        /// animations.
        /// </summary>
        private void DamagePoseEnd(Dictionary<int, BuffDamageData> _buffDamageDic)
        {       
            bool hasDeadHero = false;
            foreach (BuffDamageData buffdamage in _buffDamageDic.Values)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffdamage.source);
                if (role.DataRole.hasNoHp)
                {
                    hasDeadHero = true;
                    role.PlayAnim("die");
                    SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", delegate(SuperEvent se) {
						SuperFunction.Instance.RemoveEventListener(role.gameObject, "pose_stop");
						if (role.DataRole.IsDead){
							role.Die();
						}
				    });
                }
            }	
			
			if (hasDeadHero) {
				int key = SuperTween.Instance.DelayCall(2.5f,
				            () =>
				            {
								CountDamageBack();
				            });
				SuperTween.Instance.SetTag(key, "Battle_tag");
			} else {
				CountDamageBack();
			}        
        }

        /// <summary>
        /// Revives each of the 12 slots still marked willRevive and plays the revive effect on it.
        /// Those roles return to standby after 1 second and the chain continues after 2 seconds;
        /// with none marked it continues at once.
        /// </summary>
        private void CountDamageBack()
        {
            List<BattleRole> roleList = new List<BattleRole>();
            for (int i = 0; i < 12; i++)
            {
                BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
                if(roleData != null && roleData.willRevive)
                {
                    roleData.Revive();
                    BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    roleList.Add(role);
                    EffectManager.Instance.PlayEffect(1590019, role.gameObject, null, null, null);
                }
            }
            if(roleList.Count > 0)
            {
                int key = SuperTween.Instance.DelayCall(1f,
                            () =>
                            {
                                foreach(BattleRole role in roleList)
                                {
                                    role.PlayAnim("standby");
                                }
                            });
                SuperTween.Instance.SetTag(key, "Battle_tag");

                int key2 = SuperTween.Instance.DelayCall(2f,
                            () =>
                            {
                                ResurgenceBack();
                            });
                SuperTween.Instance.SetTag(key2, "Battle_tag");
            }
            else
            {
                ResurgenceBack();
            }
        }

        private void ResurgenceBack()
        {
            BeforeAttackerEnd();
        }

        /// <summary>
        /// Once the buff phase is done, ProcessStop runs if NoneAttackStop returns false; otherwise
        /// the half-round's first action starts.
        /// </summary>
        private void BeforeAttackerEnd()
        {
            CheckAttackStop();
            if (!NoneAttackStop())
            {
                ProcessStop();
            }
            else
            {
                ExecuteFlowData();
            }
        }

        /// <summary>
        /// Callback of actions that are not type 2 or 4: it starts the next action if the
        /// half-round has one left. Once all have started it does nothing, and ActionStop ends the
        /// half-round. It returns early after BreakOffProcess has cleared the list.
        /// </summary>
        protected override void NextAction()
        {
            _curBca = null;
            if (_flowDataList == null || _flowDataList[curIndex][curSideAttack].Count <= curTargetIndex)
            {
                return;
            }
            CheckOrder();
        }

        /// <summary>
        /// Called as each action ends; removing entry 0 of _bcaList matches stops to actions in
        /// start order.
        /// </summary>
        protected override void ActionStop()
        {
            if (_flowDataList == null)
            {
                return;
            }
            _bcaList.RemoveAt(0);
            attackStopNum++;
            // State 1 actions run one at a time, so each stop moves on through CheckOrder.
            if (State == 1)
            {
                _curBca = null;
                if (SideAttack == 0)
                {
                    HideTotalDamage();
                }
                if (NoneAttackStop())
                {
                    CheckOrder();
                }
            }
            else
            {
                SuperDebug.Log("curIndex   curSideAttack " + curIndex + "   " + curSideAttack);
                SuperDebug.Log(_flowDataList.Count);
                SuperDebug.Log(_flowDataList[curIndex].Count);
                SuperDebug.Log(_flowDataList[curIndex][curSideAttack].Count);
                // In State 2 the half-round moves on only when every action has stopped and none
                // is pending; e.g. with 3 actions, only the third stop reaches CheckOrder.
                if(_flowDataList[curIndex][curSideAttack].Count == attackStopNum && _bcaList.Count == 0)
                {
                    if (SideAttack == 0)
                    {
                        HideTotalDamage();
                    }
                    if (NoneAttackStop())
                    {
                        CheckOrder();
                    }
                }
                
            }
            // With an attack stop set and no action pending, the fight ends here.
            if (!NoneAttackStop() && _bcaList.Count == 0)
            {
                ProcessStop();
            }
        }

        /// <summary>
        /// Destroys the running action and sets the flow list to null, so later NextAction and
        /// ActionStop callbacks return without moving on.
        /// </summary>
        public override void BreakOffProcess()
        {
            base.BreakOffProcess();
            SuperDebug.Log("BattlePvpProcessController BreakOffProcess");
            if (_curBca != null)
            {
                _curBca.Destroy();
            }
            _flowDataList = null;
        }

        /// <summary>
        /// Reached when every round has been played; being virtual, subclasses can replace it. Here
        /// it only ends the process.
        /// </summary>
        protected virtual void BothSidesAlive()
        {
            ProcessStop();
        }


        /// <summary>
        /// Combo count for the current round; StartCombo raises it and ClearCombo resets it.
        /// </summary>
        int _comboNum = 0;

        /// <summary>
        /// Combo multiplier, back at 1 at the start of each round.
        /// </summary>
        float _comboValue = 1;

        /// <summary>
        /// Counts only combos by slots 0 to 5 in the first half-round while State is 2. The first
        /// combo leaves the multiplier at 1, and each later one adds
        /// grade_coefficient[ComboTypeValue] from CommonObj 1. E.g. with entries of 0.1 and 0.2 for
        /// the second and third combos, the multiplier becomes 1 + 0.1 + 0.2 = 1.3. Always returns
        /// false.
        /// </summary>
        public override bool StartCombo(int source, FlowData flowData)
        {
            if (curSideAttack == 0 && source < 6 && State == 2)
            {
                _comboNum = _comboNum + 1;
                if (_comboNum > 1)
                {
                    float[] array = StaticData.GetData<CommonObj>(1).grade_coefficient;
                    _comboValue = _comboValue + array[(int)flowData.ComboTypeValue];
                }
                // The click panel is hidden only while actions remain in this half-round.
                if (curTargetIndex < _flowDataList[curIndex][curSideAttack].Count)
                {
                    BattleManager.Instance.battleView.HideClickComboPanel(flowData.ComboTypeValue);
                }
                BattleManager.Instance.battleView.SetComboCefficient(_comboValue);
                BattleManager.Instance.battleView.SetComboNum(_comboNum);
            }
            return false;
        }

        /// <summary>
        /// Called from CheckOrder between rounds; it hides the total damage only when side 0 acted
        /// last.
        /// </summary>
        public void ClearCombo()
        {
            _comboValue = 1;
            _comboNum = 0;
            if (SideAttack == 0)
            {
                HideTotalDamage();
            }
        }
    }

}
