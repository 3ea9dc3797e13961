/*
 * Plays back a recorded ladder fight as a series of matchups, each selected by
 * LadderFightManager.CurAttackOrder. Each matchup's flow data is walked band by band, and each
 * band has two halves. ChangeAttacker applies a half's recorded buff, anger, revive and
 * buff-damage changes, then animates them through a chain of tagged delayed calls (BeforeAttacker,
 * StartShowBuffDamage, DamagePoseEnd, CountDamageBack, BeforeAttackerEnd). ExecuteFlowData then
 * plays the half's actions as BattleCommandActions, whose callbacks re-enter CheckOrder. When the
 * bands run out or a side is wiped, BothSidesAlive moves to the next matchup, reloads the losing
 * side's lineup and restarts; after the last matchup, LadderFinish plays the victory scene. The
 * cursors curIndex, curSideAttack and curTargetIndex are advanced only in StartAttack, CheckOrder
 * and ExecuteFlowData.
 */
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.modules.battle.pvp;
using MsgPb;
using System;
using System.Collections.Generic;
using game;
using game.data;
using UnityEngine;
using DG.Tweening;
using game.common;
using game.common.data;
using game.common.effect;
using AssemblyCSharp;

namespace game.modules.battle
{
    /// <summary>
    /// Slots 0–5 form the attacking side (SideAttack 0) and slots 6–11 the defending side
    /// (SideAttack 1), matching the loops here and in the base class.
    /// </summary>
    public class BattleLadderProgressController : BattleProcessControllerBase
    {
        /// <summary>
        /// Flow data of the current matchup, indexed [band][half][action]: the first index follows
        /// curIndex, the second curSideAttack (0 or 1) and the third curTargetIndex.
        /// </summary>
        protected List<List<List<FlowData>>> _flowDataList;
        /// <summary>
        /// Zero-based band index; CurBand, which is shown to the player, moves with it and stays at
        /// curIndex + 1.
        /// </summary>
        protected int curIndex;
        protected int curSideAttack;
        /// <summary>
        /// Index of the next action to start in the current half. It is incremented as soon as an
        /// action starts, so it is 1 while the first action runs.
        /// </summary>
        protected int curTargetIndex;
        /// <summary>
        /// Number of actions in the current half that have reported ActionStop; in State 2 the half
        /// only moves on once this equals the half's action count.
        /// </summary>
        protected int attackStopNum;
        /// <summary>
        /// Set by ChangeAttacker when gene anger or subtype 32 effects were present, so
        /// BeforeAttacker adds a one-second delay before showing buff damage.
        /// </summary>
        bool _hasChangeAnger;

        /// <summary>
        /// Buff damage of the current half grouped by target slot; built in ChangeAttacker and
        /// consumed by StartShowBuffDamage.
        /// </summary>
        Dictionary<int, BuffDamageData> _damageDatas;

        public BattleLadderProgressController()
        {
            

            
        }

        public override void Init()
        {
            // StartAttack runs before the base Init, so the base reset of the damage tally happens
            // after the first half has already been set up.
            StartAttack();
            base.Init();
        }

        /// <summary>
        /// Resets every cursor for a new matchup and selects its flow data. It runs for the first
        /// matchup and, through ShowKaiChange, again after each lineup swap. SideAttack stays -1
        /// until the first action sets it.
        /// </summary>
        void StartAttack()
        {
            SideAttack = -1;
            CurBand = 1;
            BattleManager.Instance.battleView.RefreshTime(0);
            BattleManager.Instance.battleView.RefreshBand(CurBand + "/" + BandNum);
            curIndex = 0;
            curSideAttack = 0;
            curTargetIndex = 0;
            attackStopNum = 0;

            InitBattleData();

            // The flow list and the replay's bt_seqs are both indexed by CurAttackOrder, and
            // ChangeAttacker reads the replay with the same band and half cursors, so their
            // layouts must match.
            _flowDataList = LadderFightManager.Instance.FlowDataList_list[LadderFightManager.Instance.CurAttackOrder];

            ChangeAttacker();
            BattleManager.Instance.battleView.SetAngerBar();
        }

        public override void InitBattleData()
        {
            // ChangeHero calls this again after swapping a lineup, so the shown values follow the
            // current attack and defence data.
            BattleManager.Instance.battleView.SetMyFirstNum(LadderFightManager.Instance.AttackHeroMation.xsvalue);
            BattleManager.Instance.battleView.SetEnemyFirstNum(LadderFightManager.Instance.DefenceHeroMation.xsvalue);
            BattleManager.Instance.battleView.SetName();
        }

        /// <summary>
        /// Removes each listed buff id from its target's role data. ChangeAttacker runs this before
        /// addBuffHalfRound, so a buff removed and re-added in the same half ends up present.
        /// </summary>
        protected void deleteBuffHalfRound(List<buffdel> buffdelList)
        {
            int length = buffdelList.Count;
            for (int i = 0; i < length; i++)
            {
                buffdel bf_del = buffdelList[i];
                BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(bf_del.targetid);
                role.removeOnePvpBuff(bf_del.bufid);
            }
        }

        /// <summary>
        /// Builds a BuffData from the static BuffObj of each entry and attaches it to the target's
        /// role data.
        /// </summary>
        protected void addBuffHalfRound(List<buffadd> buffaddList)
        {
            int length = buffaddList.Count;
            for (int i = 0; i < length; i++)
            {
                buffadd buff_add = buffaddList[i];
                BuffObj buffObj = StaticData.GetData<BuffObj>(buff_add.bufid);
                BuffData data = new BuffData(buffObj, 1);
                BaseRoleData role = BattleRoleDataManager.Instance.getRoleData(buff_add.targetid);
                role.addOnePvpBuff(data);
            }
        }

        /// <summary>
        /// Type 3 entries change hp and type 18 entries change anger; entries of any other type are
        /// ignored.
        /// </summary>
        protected void caculateBuffDamage(List<bufect> bufectList)
        {
            for (int i = 0; i < bufectList.Count; i++)
            {
                bufect bf_ect = bufectList[i];
                BaseRoleData bfTargetRole = BattleRoleDataManager.Instance.getRoleData(bf_ect.targetid);
                if (bf_ect.value_type == 3)
                {
                    bfTargetRole.changeHp(bf_ect.value, DamageType.Normal);
                }
                else if (bf_ect.value_type == 18)
                {
                    bfTargetRole.changeAngerNum(bf_ect.value, true, true);
                }
            }
        }

        /// <summary>
        /// Returns whether the list had entries, not whether any anger actually changed: one entry
        /// with anger_add 0 still returns true.
        /// </summary>
        protected bool caculateGeneAngerChange(List<anger_gene> angerGeneList)
        {
            for (int i = 0; i < angerGeneList.Count; i++)
            {
                anger_gene anger_gene = angerGeneList[i];
                BaseRoleData geneTargetRole = BattleRoleDataManager.Instance.getRoleData(anger_gene.targetid);
                geneTargetRole.changeAngerNum(anger_gene.anger_add, true, true);
            }
            return angerGeneList.Count > 0;
        }

        /// <summary>
        /// Only stores the hp and anger that a flagged role will come back with; the revive itself
        /// happens later in CountDamageBack. Entries for roles whose willRevive was not set by
        /// addReviveEffect are logged and ignored.
        /// </summary>
        protected void handleRoleRevive(List<relive_effect> reliveList)
        {
            for (int i = 0; i < reliveList.Count; i++)
            {
                BaseRoleData reviveRole = BattleRoleDataManager.Instance.getRoleData(reliveList[i].targetid);
                if (reviveRole.willRevive)
                {
                    reviveRole.ReviveHp = reliveList[i].hp;
                    reviveRole.ReviveAnger = reliveList[i].anger;
                }
                else
                {
                    SuperDebug.LogError("pvp中复活了不该复活的人");
                }
            }
        }

        /// <summary>
        /// Clears willRevive for slots from startSource up to, but not including, endSource,
        /// skipping empty slots; for example (6, 12) clears the defending side.
        /// </summary>
        protected void clearReviveEffect(int startSource, int endSource)
        {
            for (int i = startSource; i < endSource; i++)
            {
                BaseRoleData devilRole = BattleRoleDataManager.Instance.getRoleData(i);
                if (devilRole != null)
                {
                    devilRole.willRevive = false;
                }
            }
        }

        /// <summary>
        /// ChangeAttacker calls this first, so handleRoleRevive, later in the same half, accepts
        /// the revive data for these slots.
        /// </summary>
        protected void addReviveEffect(List<int> willReviveList)
        {
            for (int i = 0; i < willReviveList.Count; i++)
            {
                BaseRoleData willReviveRole = BattleRoleDataManager.Instance.getRoleData(willReviveList[i]);
                willReviveRole.willRevive = true;

            }
        }

        /// <summary>
        /// Groups effects by target so that each target animates once: type 3 values are kept in
        /// order in damageList and type 18 values are summed into anger. Example: for target 7,
        /// effects of hp -50, hp -30 and anger 10 give one entry with damageList [-50, -30] and
        /// anger 10. A target whose effects are all of other types still gets an entry, with an
        /// empty list.
        /// </summary>
        protected Dictionary<int, BuffDamageData> GetBuffDamageData(List<bufect> bufectList)
        {
            Dictionary<int, BuffDamageData> _buffDamageDatas = new Dictionary<int, BuffDamageData>();
            for (int i = 0; i < bufectList.Count; i++)
            {
                bufect bf_ect = bufectList[i];
                BuffObj buffObj = StaticData.GetData<BuffObj>(bf_ect.buffid);
                // Subtype 32 effects were already applied by HandleRoundAddHpAndAngerBuff in
                // ChangeAttacker, so counting them here would apply them twice.
                if (buffObj.buff_subType == 32)
                {
                    continue;
                }

                BuffDamageData buffDamageData = null;
                if (_buffDamageDatas.ContainsKey(bf_ect.targetid))
                {
                    buffDamageData = _buffDamageDatas[bf_ect.targetid];
                }
                else
                {
                    buffDamageData = new BuffDamageData();
                    buffDamageData.source = bf_ect.targetid;
                    buffDamageData.damageList = new List<int>();
                    _buffDamageDatas.Add(bf_ect.targetid, buffDamageData);
                }
                if (bf_ect.value_type == 3)
                {
                    buffDamageData.damageList.Add(bf_ect.value);
                }
                else if (bf_ect.value_type == 18)
                {
                    buffDamageData.anger += bf_ect.value;
                }
            }
            return _buffDamageDatas;
        }

        /// <summary>
        /// Applies every subtype 32 effect in the list and returns true if there was at least one.
        /// </summary>
        protected bool HandleRoundAddHpAndAngerBuff(List<bufect> bufectList)
        {
            bool applied = false;
            for (int i = 0; i < bufectList.Count; i++)
            {
                bufect bf_ect = bufectList[i];
                BuffObj buffObj = StaticData.GetData<BuffObj>(bf_ect.buffid);
                if (buffObj.buff_subType == 32)
                {
                    if (bf_ect.value_type == 3)
                    {
                        BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(bf_ect.targetid);
                        role.DataRole.changeHp(bf_ect.value, DamageType.Normal);
                        // Hp changes from these effects show their number at once with color 1;
                        // anger changes show no number.
                        BattleDamageNumNewTool.Instance.GetDamageNum(role.PlaceIndex, bf_ect.value.ToString(), 1, 0, role.gameObject);
                    }
                    else if (bf_ect.value_type == 18)
                    {
                        BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(bf_ect.targetid);
                        role.DataRole.changeAngerNum(bf_ect.value, true, true);
                    }
                    else
                    {
                        SuperDebug.LogError("HandleRoundAddHpAndAngerBuff 报错了");
                    }
                    // Counts as applied even for an unknown value type, after logging it.
                    applied = true;
                }
            }
            return applied;
        }

        /// <summary>
        /// Chooses the next step after an action or a half: the next action of this half, else the
        /// second half, else the next band, else the end of the matchup. Example with 2 bands:
        /// (band 0, half 0), then (0, 1) through ChangeAttacker, then (1, 0) with CurBand 2. After
        /// (1, 1), curIndex reaches 2, which equals the count, so BothSidesAlive runs.
        /// </summary>
        protected virtual void CheckOrder()
        {

            if (_flowDataList[curIndex][curSideAttack].Count > curTargetIndex)
            {
                ExecuteFlowData();
            }
            else
            {
                curTargetIndex = 0;
                attackStopNum = 0;
                // While in use, curSideAttack only takes the values 0 and 1; reaching 2 means the
                // band is finished.
                curSideAttack++;
                if (curSideAttack == 1)
                {
                    ChangeAttacker();
                }
                else
                {
                    curIndex++;
                    if (_flowDataList.Count == curIndex)
                    {
                        BothSidesAlive();
                    }
                    else
                    {
                        CurBand++;
                        BattleManager.Instance.battleView.RefreshBand(CurBand + "/" + BandNum);
                        ChangeBand();
                        curSideAttack = 0;
                        attackStopNum = 0;
                        ChangeAttacker();
                    }
                }

            }

        }

        void ChangeBand()
        {
        }

        /// <summary>
        /// Applies every recorded change that opens the current half before any of its actions
        /// play. The order matters: revive flags come first so handleRoleRevive accepts the revive
        /// data, and buff removal comes before adding. Then come anger, subtype 32 effects and the
        /// grouped buff damage. The animated part continues through BeforeAttacker and ends in
        /// ExecuteFlowData.
        /// </summary>
        public void ChangeAttacker()
        {
            addReviveEffect(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].relivelist);
            deleteBuffHalfRound(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].bufdel);
            addBuffHalfRound(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].buff_add);
            _hasChangeAnger = caculateGeneAngerChange(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].gene_anger);
            // HandleRoundAddHpAndAngerBuff is on the left of the ||, so its effects are always
            // applied; the || keeps the flag set if gene anger already set it.
            _hasChangeAnger = HandleRoundAddHpAndAngerBuff(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].buff_effect) || _hasChangeAnger;
            _damageDatas = GetBuffDamageData(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].buff_effect);
            handleRoleRevive(LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder].seqs[curIndex].seqs[curSideAttack].relives);

            BattleManager.Instance.battleView.SetAngerBar();

            BeforeAttacker();
        }

        /// <summary>
        /// Starts the action at curTargetIndex. An empty half goes straight back to CheckOrder,
        /// which moves on because the 0 &gt; 0 test fails.
        /// </summary>
        void ExecuteFlowData()
        {
            if (_flowDataList[curIndex][curSideAttack].Count == 0)
            {
                CheckOrder();
                return;
            }
            FlowData data = _flowDataList[curIndex][curSideAttack][curTargetIndex];
            data.flowDataPreHandle();

            curTargetIndex++;
            // Slots 0–5 give SideAttack 0 and all others give 1; ShowHitNum only tallies side 0.
            this.SideAttack = data.source < 6 ? 0 : 1;
            // Attack types 2 and 4 run one at a time (State 1): with no next-action callback, the
            // next action can only start from ActionStop. Other types (State 2) pass NextAction,
            // so several command actions can be queued in _bcaList at once, and ActionStop waits
            // for all of them.
            if (data.skillData.skillObj.attack_type == 2 || data.skillData.skillObj.attack_type == 4)
            {
                State = 1;
                _curBca = new BattleCommandAction(data, null, ActionStop);
                _bcaList.Add(_curBca);

            }
            else
            {
                State = 2;
                _curBca = new BattleCommandAction(data, NextAction, ActionStop);
                _bcaList.Add(_curBca);


            }
            SuperEvent skillEffectListBackEvent = new SuperEvent("REFRESH_SKILL_EFFECT");
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, skillEffectListBackEvent);
        }

        /// <summary>
        /// After any gene anger or subtype 32 change, buff damage is shown one second later. The
        /// delayed call is tagged so that BreakOffProcess can cancel it.
        /// </summary>
        private void BeforeAttacker()
        {
            if (_hasChangeAnger)
            {
                _hasChangeAnger = false;
                int repSeq = SuperTween.Instance.DelayCall(1f, () => {
                    StartShowBuffDamage(_damageDatas);
                });
                SuperTween.Instance.SetTag(repSeq, "Battle_tag");
            }
            else
            {
                StartShowBuffDamage(_damageDatas);
            }
        }

        /// <summary>
        /// For each target: ends its current command, plays injure, applies each hp value in order
        /// and shows its number, then applies the summed anger. The first number shows at once and
        /// later ones 0.1 s apart (j = 2 shows after 0.2 s). Values above 0 use color 1 and all
        /// others color 2. No number is shown when changeHp returns true. DamagePoseEnd runs one
        /// second later, or at once when the map is empty.
        /// </summary>
        private void StartShowBuffDamage(Dictionary<int, BuffDamageData> _buffDamageDic)
        {
            if (_buffDamageDic != null && _buffDamageDic.Count > 0)
            {
                foreach (BuffDamageData damageData in _buffDamageDic.Values)
                {

                    BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(damageData.source);
                    role.EndCommand();
                    role.PlayAnim("injure");
                    for (int j = 0; j < damageData.damageList.Count; j++)
                    {
                        int damage = damageData.damageList[j];
                        string numstr = damage.ToString();
                        int color = 2;
                        int type = 0;
                        if (damage > 0)
                        {
                            color = 1;
                        }

                        bool outDeadDirectly = role.DataRole.changeHp(damage, DamageType.Normal);
                        if (!outDeadDirectly)
                        {
                            Action action = () =>
                            {
                                BattleDamageNumNewTool.Instance.GetDamageNum(role.PlaceIndex, numstr, color, type, role.gameObject);
                            };
                            if (j > 0)
                            {
                                // Delayed numbers are only scheduled while the slot still has a
                                // role.
                                BattleRole liveRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(damageData.source);
                                if (liveRole != null)
                                {
                                    int repBack = SuperTween.Instance.DelayCall(0.1f * j, action);
                                    SuperTween.Instance.SetTag(repBack, "Battle_tag");
                                }
                            }
                            else
                            {
                                action();
                            }
                        }
                    }
                    role.DataRole.changeAngerNum(damageData.anger, true, true);
                    // A one-shot listener that removes itself by event name and returns the role
                    // to standby when the injure pose stops.
                    SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", (SuperEvent se) =>
                    {
                        SuperFunction.Instance.RemoveEventListener(role.gameObject, "pose_stop");
                        role.PlayAnim("standby");
                    });

                }
                int repEnd = SuperTween.Instance.DelayCall(1f, () => {
                    DamagePoseEnd(_buffDamageDic);
                });
                SuperTween.Instance.SetTag(repEnd, "Battle_tag");
            }
            else
            {
                DamagePoseEnd(_buffDamageDic);
            }
        }

        /// <summary>
        /// Plays die for each damaged target left without hp. Die is called only if IsDead still
        /// holds when that pose stops. Any death adds 2.5 s before revives are processed.
        /// </summary>
        private void DamagePoseEnd(Dictionary<int, BuffDamageData> _buffDamageDic)
        {
            bool heroDeath = false;
            foreach (BuffDamageData damageData in _buffDamageDic.Values)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(damageData.source);
                if (role.DataRole.hasNoHp)
                {
                    heroDeath = true;
                    role.PlayAnim("die");
                    SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", (SuperEvent se) =>
                    {
                        SuperFunction.Instance.RemoveEventListener(role.gameObject, "pose_stop");
                        if (role.DataRole.IsDead)
                        {
                            role.Die();
                        }
                    });
                }
            }
            if (heroDeath)
            {
                int repCountBack = SuperTween.Instance.DelayCall(2.5f, () => {
                    CountDamageBack();
                });
                SuperTween.Instance.SetTag(repCountBack, "Battle_tag");
            }
            else
            {
                CountDamageBack();
            }
        }

        /// <summary>
        /// Calls Revive on every slot from 0 to 11 that is flagged willRevive and plays the revive
        /// effect on it. With any revive, standby and the anger bar follow after 1 s and
        /// ResurgenceBack after 2 s; with none, it continues at once.
        /// </summary>
        private void CountDamageBack()
        {
            List<BattleRole> roleList = new List<BattleRole>();
            for (int i = 0; i < 12; i++)
            {

                BaseRoleData bfData = BattleRoleDataManager.Instance.getRoleData(i);
                if (bfData != null)
                {
                    if (bfData.willRevive)
                    {
                        bfData.Revive();
                        BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                        roleList.Add(role);
                        EffectManager.Instance.PlayEffect(1590019, role.gameObject);
                    }
                }
            }
            if (roleList.Count > 0)
            {
                int repReviveStand = SuperTween.Instance.DelayCall(1f, () => {
                    foreach (BattleRole role in roleList)
                    {
                        role.PlayAnim("standby");
                    }
                    BattleManager.Instance.battleView.SetAngerBar();
                });
                SuperTween.Instance.SetTag(repReviveStand, "Battle_tag");
                int repCountBackEnd = SuperTween.Instance.DelayCall(2f, ResurgenceBack);
                SuperTween.Instance.SetTag(repCountBackEnd, "Battle_tag");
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
        /// Last step of opening a half: recomputes AttackStop from who is still alive, then either
        /// starts the half's first action or ends the matchup if a side is wiped.
        /// </summary>
        private void BeforeAttackerEnd()
        {
            CheckAttackStop();
            if (NoneAttackStop())
            {
                ExecuteFlowData();
            }
            else
            {
                BothSidesAlive();
            }
        }

        /// <summary>
        /// Callback of State 2 actions. It starts the next action only while the half still has
        /// unstarted ones, and it does nothing once BreakOffProcess has cleared _flowDataList.
        /// Moving past the last action is left to ActionStop.
        /// </summary>
        protected override void NextAction()
        {
            _curBca = null;
            if (_flowDataList != null && _flowDataList[curIndex][curSideAttack].Count > curTargetIndex)
            {
                CheckOrder();
            }
        }

        /// <summary>
        /// Runs when a command action finishes; it removes the oldest queued entry and counts the
        /// stop.
        /// </summary>
        protected override void ActionStop()
        {
            if (_flowDataList == null)
            {
                return;
            }
            _bcaList.RemoveAt(0);

            attackStopNum++;
            // State 1: each stop moves on at once through CheckOrder, unless a side is wiped.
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
                // State 2: moves on only once every action of the half has stopped and the queue
                // is empty; with 3 actions, this is the third stop.
                if (_flowDataList[curIndex][curSideAttack].Count == attackStopNum && _bcaList.Count == 0)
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


            // With a side wiped and nothing left queued, the matchup ends here rather than through
            // CheckOrder.
            if (!NoneAttackStop() && _bcaList.Count == 0)
            {
                BothSidesAlive();
            }
        }

        /// <summary>
        /// Runs after CurAttackOrder has been incremented, so the result of the finished matchup is
        /// at CurAttackOrder - 1. The winner keeps its lineup; the loser's side is reloaded from
        /// LadderFightManager and enters the arena, and ShowKaiChange then restarts through
        /// StartAttack. When no matchup is left, the ladder ends.
        /// </summary>
        private void ChangeHero()
        {
            if (LadderFightManager.Instance.CurAttackOrder < LadderFightManager.Instance.FlowDataList_list.Count)
            {
                bool attackwin = LadderFightManager.Instance.LadderReplay.bt_seqs[LadderFightManager.Instance.CurAttackOrder - 1].sucess_userid == LadderFightManager.Instance.AtkUserId;
                if (attackwin)
                {
                    BattleRoleDataManager.Instance.SetLadderDefenceRoleData(LadderFightManager.Instance.GetDefencePvpData());
                    BattleManager.Instance.battleRoleController.DwaChangeDef();
                    BattleManager.Instance.battleRoleController.DwaEnterArena(false, ShowKaiChange);
                }
                else
                {
                    BattleRoleDataManager.Instance.SetLadderAttackRoleData(LadderFightManager.Instance.GetAttackPvpData());
                    BattleManager.Instance.battleRoleController.DwaChangeAttack();
                    BattleManager.Instance.battleRoleController.DwaEnterArena(true, ShowKaiChange);
                }
                BattleManager.Instance.battleView.SetDwaHead();
                BattleManager.Instance.battleView.SetAngerBar();
                BattleManager.Instance.battleView.ShowTotalHp();

                InitBattleData();
            }
            else
            {
                LadderFinish();
            }
        }

        void ShowKaiChange()
        {
            StartAttack();
        }

        /// <summary>
        /// Aborts the playback: the base cancels Battle_tag calls and role listeners, and the
        /// running action is destroyed. Clearing _flowDataList makes late NextAction and ActionStop
        /// callbacks return early before the victory scene plays.
        /// </summary>
        public override void BreakOffProcess()
        {
            SuperDebug.Log("BattlePvpProcessController BreakOffProcess");
            base.BreakOffProcess();
            if (_curBca != null)
            {
                _curBca.Destroy();
            }
            _flowDataList = null;
            LadderFinish();
        }

        /// <summary>
        /// Picks one role to celebrate. On a win it is the first living attacker in slots 0–5;
        /// otherwise it is the first present defender in slots 6–11. If that leaves role null, it
        /// falls back to the first living role in any slot and clears that role's listeners. Every
        /// other role is hidden before the victory pose and the camera move; one camera callback
        /// sets the field of view and the UI, and the other opens the ladder finish panel.
        /// </summary>
        private void LadderFinish()
        {
            BattleRole role = null;
            if (LadderFightManager.Instance.IsWin())
            {
                for (int i = 0; i < 6; i++)
                {
                    role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (role != null && !role.DataRole.IsDead)
                    {
                        break;
                    }
                }
            }
            else
            {
                for (int i = 6; i < 12; i++)
                {
                    role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (role != null)
                    {
                        break;
                    }
                }
            }
            if (role == null)
            {
                for (int i = 0; i < 12; i++)
                {
                    role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                    if (role != null && !role.DataRole.IsDead)
                    {
                        SuperFunction.Instance.RemoveEventListener(role.gameObject);
                        break;
                    }
                }
            }

            for (int i = 0; i < 12; i++)
            {
                BattleRole role2 = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                if (role2 != null && role != role2)
                {
                    role2.gameObject.SetActive(false);
                }
            }

            role.DestroyBuffEffect();
            role.PlayAnim("victory");
            SuperFunction.Instance.AddEventListener(role.gameObject, "victory_pose", (SuperEvent se) =>
            {
                SuperFunction.Instance.RemoveEventListener(role.gameObject, "victory_pose");
                role.AnimStop();
            });
            SuperFunction.Instance.AddEventListener(role.gameObject, "victory_slow", (SuperEvent se) =>
            {
                SuperFunction.Instance.RemoveEventListener(role.gameObject, "victory_slow");
                role.AnimSlow();
            });

            BattleManager.Instance.battleScene.ShowRoleLight();
            CameraTool.CommonFinishHeroCamera(role.transform, role.DataRole.ModelObj.victory_camera, () => { CameraTool.SetCameraFieldOfView(Camera.main, 35); DOALayerManager.Instance.HideUI(false); }, () =>
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ladderFinish);
            });
        }

        /// <summary>
        /// Ends the current matchup, whether the bands ran out or a side was wiped, and moves on to
        /// the next one.
        /// </summary>
        protected virtual void BothSidesAlive()
        {
            LadderFightManager.Instance.CurAttackOrder++;
            ChangeHero();
        }
    }
}
