/*
 * Runs a turn-based battle between slots 0–5 (own side) and slots 6–11 (opponent). Sides take
 * turns, and each turn has a big-skill phase (State 1) followed by a small-skill phase (State 2).
 * A round (CurBand) advances each time the first attacker's side gets the turn back.
 * ChangeAttacker starts a side change that passes through per-round anger, buffs, buff damage,
 * deaths and revivals as a chain of delayed calls, until BeforeAttackerEnd sets SideAttack, runs
 * AfterAttacker and enters phase 1. Queued sources in _sourceList become BattleCommandAction
 * objects in _bcaList, and their NextAction and ActionStop callbacks start the next source or end
 * the phase. Own-side small skills collect a combo coefficient for each attack slot, and a
 * countdown turns on auto attack when it reaches zero.
 */
using Assets.Scripts.lib.superTween;
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using UnityEngine;
using game.modules.battle.buff;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common;
using game.common.effect;
using game.common.timer;
using game.common.data;
using Assets.Scripts.lib.eventBus;
using game.modules.firststart;
using game.modules.battle.tip;
using game.modules.gameLogin;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;

namespace game.modules.battle
{
    public class BattlePveProcessController : BattleProcessControllerBase
    {
        /// <summary>
        /// Gene id checked in OwnerSmallSkill. Its effect row is looked up as ComboGeneId * 100 +
        /// imprinting level.
        /// </summary>
        private const int ComboGeneId = 256000;
        /// <summary>
        /// Countdown start value set by AfterPhase when the own side enters phase 1 in manual mode.
        /// </summary>
        public static int ForepartTime;
        /// <summary>
        /// Countdown start value set by ActionStop after a manual small attack, while eligible own
        /// roles have still not attacked.
        /// </summary>
        public static int BackendTime;
        /// <summary>
        /// Scratch copy of a hero's four combo weights, after the gene bonus moves weight from
        /// entry 2 to entry 0. It is reused on every roll.
        /// </summary>
        private readonly int[] pvp_combo_rate = new int[4];
        /// <summary>
        /// Combo coefficient for each small-attack slot in a phase. Slot n is used by the (n+1)-th
        /// attack through _attackNum. Each graded slot equals the previous slot plus the grade's
        /// coefficient. ClearCombo sets all six slots back to 1.
        /// </summary>
        protected readonly float[] _addCoefficient = new float[] { 1f, 1f, 1f, 1f, 1f, 1f };
        /// <summary>
        /// Grade rolled by OwnerSmallSkill for each own role index. It uses Dictionary.Add, so a
        /// role can be rolled at most once between ClearCombo calls; a second Add for the same key
        /// throws.
        /// </summary>
        protected readonly Dictionary<int, ComboType> _autoCombo = new Dictionary<int, ComboType>();
        /// <summary>
        /// Number of small attacks finished in the current phase. It is incremented by NextAction,
        /// reset by CheckAttackerNum, and used as the index into _addCoefficient.
        /// </summary>
        protected int _attackNum;
        /// <summary>
        /// Number of roles on the attacking side that passed CanSmallSkill when phase 2 began.
        /// </summary>
        protected int _attackRoleNum;
        /// <summary>
        /// Own small-skill clicks in this phase, manual or automatic. From the second click on,
        /// each click grades a combo slot.
        /// </summary>
        protected int _clickNum;
        /// <summary>
        /// Combo counter shown in the view. Every graded attack raises it, and a Miss or ClearCombo
        /// sets it back to 1.
        /// </summary>
        protected int _comboNum = 1;
        protected int _curTime;
        protected int _firstAttack;
        protected int _myActionFirstNum;
        /// <summary>
        /// Sources waiting for their small (or auto) attack, in order. Entries are removed as soon
        /// as their attack starts.
        /// </summary>
        protected List<int> _sourceList;
        /// <summary>
        /// SuperTween id of the pending Miss timeout for an open combo window, or 0 when no timeout
        /// is pending.
        /// </summary>
        private int _comboId;
        /// <summary>
        /// Lets CheckSkill skip its first call, which comes from the opening side change issued by
        /// Init.
        /// </summary>
        private bool _isFirstCheckSkill = true;
        /// <summary>
        /// True only when the last graded combo was Perfect. It is passed on as
        /// FlowData.IsBeforPerfect.
        /// </summary>
        private bool _isLastPerfect;
        /// <summary>
        /// Time.time when the current combo window opened, or 0 when no window is open. StopCombo
        /// treats 0 as an automatic Great.
        /// </summary>
        private float _startTime;
        private BattleCommandAction _lastBca;
        private SkillObj _comboSkillObj;
        /// <summary>
        /// Offset above the role's position where the combo panel is placed, after projection to
        /// the canvas.
        /// </summary>
        private Vector3 heroHeight = new Vector3(0f, 2.2f, 0f);

        /// <summary>
        /// Returns the role that issued the last finished command. NextAction and ActionStop move
        /// _curBca here. Returns null before the first command.
        /// </summary>
        public BattleRole GetLastAttackBattleRole()
        {
            if (_lastBca != null)
            {
                return BattleManager.Instance.battleRoleController.GetRoleByIndex(_lastBca.FlowDataObj.source);
            }

            return null;
        }

        /// <summary>
        /// True only for sources that are still queued. A source is removed from _sourceList when
        /// its attack starts, so an attacking or finished role is not in the list.
        /// </summary>
        public override bool IsInAttackList(int source)
        {
            if (_sourceList != null && _sourceList.Contains(source))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Order matters here. SideAttack is set to -1 so that the first
        /// ChangeAttacker(_firstAttack) does not report a same-side switch. _sourceList must exist
        /// before the side change can queue skills. CurBand 0 lets the opening side change grant
        /// first-round anger and lets ChangeRound move to round 1.
        /// </summary>
        public override void Init()
        {
            BattleManager.Instance.IsStartAttack = true;
            IsAutoTemp = BattleManager.Instance.IsAutoAttack;
            InitBattleData();
            // Registers the countdown with interval argument 1. Pause and resume are then handled
            // through SetPause under the same delegate.
            TimerManager.Instance.Register(CountDownTime, 1);
            SideAttack = -1;
            SetFirstAttack();
            _sourceList = new List<int>();
            CurBand = 0;
            ChangeAttackStop(0);
            ChangeAttacker(_firstAttack);
            AddBuffPerMave();
            // For a PvE level that CampaignDataManager has no level info for, the boss tip is
            // built from all enemy role data.
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pve && CampaignDataManager.Instance.GetLevelInfoById(BattleManager.Instance.battlePanelModel.levelObj.ID) == null)
            {
                List<BaseRoleData> list = new List<BaseRoleData>(BattleRoleDataManager.Instance.EnemyRoleDataDic.Values);
                BattleEnemyTipController.Instance.SetBossTip(list);
            }

            base.Init();
            BattleManager.BattleStage = BattleStage.Standby;

            // 新手引导
            if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1010)
            {
                SuperEvent mse = new SuperEvent("GotoNext");
                SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, mse);
            }

            // Guide hooks for two tutorial steps. One shows a guide button, blocks both raycasters
            // until the guide effect ends (GuideEffectEnd reopens them), and listens for
            // "effect_stop". The other restarts the guide.
            Action insAction = delegate
            {
                if (Guide.isStart)
                {
                    if (Guide.Instance.nowIndex == 10604 || (Guide.Instance.nowIndex == 14001 && BattleManager.Instance.battlePanelModel.levelObj.ID == 2210104))
                    {
                        BattleManager.Instance.battleView.GuideButton(Guide.Instance.nowIndex);
                        SuperFunction.Instance.AddEventListener(BattleManager.Instance.battleView.GetGuideEffect(), "effect_stop", GuideEffectEnd);
                        SuperGraphicRaycast.SetIsOpen(false, "GuideEffectEnd");
                        SuperRaycast.SetIsOpen(false, "GuideEffectEnd");
                    }
                }

                if (Guide.isStart)
                {
                    if (Guide.Instance.nowIndex == 10105 && BattleManager.Instance.battlePanelModel.levelObj.ID == 2210803)
                    {
                        SuperEvent evt = new SuperEvent("RestartGuide");
                        SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, evt);
                    }
                }
            };

            // When another guide is pending, the levels checked here first start guide 1 and run
            // the hooks in its callback. Every other case runs them right away.
            if (Guide.GetOtherGuide() > 0)
            {
                if (BattleManager.Instance.battlePanelModel.levelObj.ID == 2210803 || BattleManager.Instance.battlePanelModel.levelObj.ID == 2210104)
                {
                    Guide.Start(1, delegate
                    {
                        insAction();
                    });
                }
                else
                {
                    insAction();
                }
            }
            else
            {
                insAction();
            }
        }

        /// <summary>
        /// Virtual so that subclasses can choose which side opens the battle. Init passes the
        /// result to ChangeAttacker, and ChangeRound compares against it to tell when a round ends.
        /// </summary>
        public virtual void SetFirstAttack()
        {
            _firstAttack = 0;
        }

        private void AddBuffPerMave()
        {
        }

        /// <summary>
        /// Ends the guide-effect block started in Init. It hides the effect, removes this listener
        /// so it runs once, restarts the guide, and reopens both raycasters with the same
        /// "GuideEffectEnd" tag used to close them.
        /// </summary>
        private void GuideEffectEnd(SuperEvent superEvent)
        {
            BattleManager.Instance.battleView.GetGuideEffect().SetActive(false);
            SuperFunction.Instance.RemoveEventListener(BattleManager.Instance.battleView.GetGuideEffect(), "effect_stop", GuideEffectEnd);
            SuperEvent mse = new SuperEvent("RestartGuide");
            SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, mse);
            SuperGraphicRaycast.SetIsOpen(true, "GuideEffectEnd");
            SuperRaycast.SetIsOpen(true, "GuideEffectEnd");
        }

        /// <summary>
        /// Pauses or resumes only the countdown. Queued commands and delayed calls keep their own
        /// state.
        /// </summary>
        public override void PauseBattleProcess(bool pause)
        {
            TimerManager.Instance.SetPause(CountDownTime,pause);
        }

        public override void InitBattleData()
        {
            // Own first-action value is the manager's total, cast to int. The enemy side starts at
            // 0.
            BattleManager.Instance.battleView.SetMyFirstNum((int)FirstActionValueManager.Instance.GetTotalFirstValue());
            BattleManager.Instance.battleView.SetEnemyFirstNum(0);
        }

        /// <summary>
        /// Starts the count for a new small-skill phase. It resets _attackNum so the first attack
        /// uses coefficient slot 0, and it counts the eligible roles of the attacking side. Any
        /// SideAttack other than 0 scans slots 6–11.
        /// </summary>
        private void CheckAttackerNum()
        {
            _attackNum = 0;
            _attackRoleNum = 0;
            int start;
            int end;
            if (SideAttack == 0)
            {
                start = 0;
                end = 6;
            }
            else
            {
                start = 6;
                end = 12;
            }

            for (int index = start; index < end; index++)
            {
                if (CanSmallSkill(index))
                {
                    _attackRoleNum++;
                }
            }
        }

        /// <summary>
        /// Runs each living slot's excuteAttackType and refreshes the own heads (slots 0–5). The
        /// first call is skipped, which is the one from the opening side change.
        /// </summary>
        protected virtual void CheckSkill()
        {
            if (_isFirstCheckSkill)
            {
                _isFirstCheckSkill = false;
                return;
            }

            for (int index = 0; index < 12; index++)
            {
                BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(index);
                if (data != null)
                {
                    data.excuteAttackType();
                }

                if (data != null && index < 6)
                {
                    BattleManager.Instance.battleView.RefreshHead(index);
                }
            }
        }

        /// <summary>
        /// Queues every eligible opponent slot in index order. No combo grades are rolled for this
        /// side. It starts the first attack only when no command is running, and NextAction chains
        /// the rest.
        /// </summary>
        protected void OppSmallSkill()
        {
            for (int index = 6; index < 12; index++)
            {
                if (CanSmallSkill(index))
                {
                    _sourceList.Add(index);
                }
            }

            if (_curBca == null && _sourceList.Count > 0)
            {
                AutoAction();
            }
        }

        /// <summary>
        /// Auto small-skill pass for the own side. Each eligible role counts as one click. From the
        /// second click on, a combo grade is rolled from the hero's weights and written into the
        /// matching coefficient slot. Every eligible role is queued, and the first starts if
        /// nothing is running.
        /// </summary>
        public void OwnerSmallSkill()
        {
            int attakNum = 0;
            for (int index = 0; index < 6; index++)
            {
                if (CanSmallSkill(index))
                {
                    attakNum++;
                    _clickNum++;
                    // The first click of a phase has no grade, so its slot stays at the
                    // coefficient left by ClearCombo or earlier grading.
                    if (_clickNum > 1)
                    {
                        // This empty branch skips the roll in the case that mirrors
                        // ChangeAutoAttack's StopCombo(true) call, which already wrote this same
                        // slot (_clickNum - 1 after the increment).
                        if (attakNum == 1 && _clickNum > 1 && _clickNum < _attackRoleNum && _sourceList != null && _sourceList.Count == 0)
                        {
                        }
                        else
                        {
                            HeroData data = (HeroData)BattleRoleDataManager.Instance.getRoleData(index);
                            // Total of the four weights, used as the roll range. For example,
                            // weights [20,30,40,10] give 100.
                            float maxComboRate = 0;
                            if (data != null)
                            {
                                foreach (var e in data.heroObj.pvp_combo_rate)
                                {
                                    maxComboRate+=e;
                                }
                            }
                            // Outside VirtualBattle, an open and imprinted combo gene moves
                            // gene_son[1] × total weight from entry 2 to entry 0. For example, 0.1
                            // × 100 = 10 turns [20,30,40,10] into [30,30,30,10].
                            int geneAdd = 0;
                            if (BattleManager.Instance.battlePanelModel == null || BattleManager.Instance.battlePanelModel.BattleType != BattleType.VirtualBattle)
                            {
                                int imprintingLevel = data.GetImprintingLevel(ComboGeneId);
                                if (HeroGeneManager.Instance.CheckSmallGeneLock(ComboGeneId, data) == (int)GeneOpenType.Open && imprintingLevel > 0)
                                {
                                    geneAdd = (int)(StaticData.GetData<GeneEffectObj>(ComboGeneId * 100 + imprintingLevel).gene_son[1]*maxComboRate);
                                }
                            }

                            float[] rate = StaticData.GetData<CommonObj>(1).grade_coefficient;
                            pvp_combo_rate[0] = data.heroObj.pvp_combo_rate[0] + geneAdd;
                            pvp_combo_rate[1] = data.heroObj.pvp_combo_rate[1];
                            pvp_combo_rate[2] = data.heroObj.pvp_combo_rate[2] - geneAdd;
                            pvp_combo_rate[3] = data.heroObj.pvp_combo_rate[3];
                            // Uniform roll in [0, total], checked against cumulative thresholds.
                            // With [20,30,40,10], a roll of 45 fails ≤20 and passes ≤50, giving
                            // Great. A roll above 90 stays bad.
                            float rateNum = UnityEngine.Random.value * maxComboRate;
                            ComboType comboType = ComboType.bad;
                            if (rateNum <= pvp_combo_rate[0])
                            {
                                comboType = ComboType.Perfect;
                            }
                            else if (rateNum <= pvp_combo_rate[0] + pvp_combo_rate[1])
                            {
                                comboType = ComboType.Great;
                            }
                            else if (rateNum <= pvp_combo_rate[0] + pvp_combo_rate[1] + pvp_combo_rate[2])
                            {
                                comboType = ComboType.Good;
                            }

                            // Each slot builds on the previous one. If slot 0 is 1 and Great's
                            // grade_coefficient is 0.2, then the second click (_clickNum 2) sets
                            // slot 1 to 1.2.
                            _addCoefficient[_clickNum - 1] = _addCoefficient[_clickNum - 2] + rate[(int)comboType];
                            if (comboType == ComboType.Perfect)
                            {
                                BattleManager.Instance.PerfectNum++;
                            }

                            _autoCombo.Add(index, comboType);
                        }
                    }

                    _sourceList.Add(index);
                }
            }

            // Only starts the chain when idle. While a command runs, NextAction pulls the rest of
            // the queue.
            if (_curBca == null && _sourceList.Count > 0)
            {
                AutoAction();
            }
        }

        /// <summary>
        /// Countdown tick. UpdateCurTime pauses the timer once the value reaches 0. Then the battle
        /// switches permanently to auto (both flags) and acts for the current phase.
        /// </summary>
        protected void CountDownTime()
        {
            int num = _curTime - 1;
            UpdateCurTime(num);
            if (_curTime == 0)
            {
                BattleManager.Instance.IsAutoAttack = IsAutoTemp = true;
                CheckAutoAttack();
                BattleManager.Instance.battleView.RefreshHeadAction();
                BattleManager.Instance.battleView.UpdateAutoBtn(true);
            }
        }

        /// <summary>
        /// Casts a big skill only in phase 1 and only when the role can. It uses and clears the
        /// role's preAttackType, pauses the countdown and locks head input. The command has no next
        /// callback, so only ActionStop continues the flow. Target selection and camera drag stay
        /// off until ActionStop turns them back on.
        /// </summary>
        public override void ConjureBigSkill(int source)
        {
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pve)
            {
                BattleEnemyTipController.Instance.StopWaitTime();
            }

            BattleManager.Instance.battleSelectTargetController.CheckTarget(SideAttack == 0);
            BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(source);
            if (State == 1 && data.CanBigSkill())
            {
                FlowData flowData = new FlowData();
                flowData.source = source;
                flowData.attackType = data.preAttackType;
                flowData.initData();
                data.preAttackType = 0;
                if (SideAttack == 0)
                {
                    BattleManager.Instance.battleView.RefreshHead(source);
                }

                TimerManager.Instance.SetPause(CountDownTime, true);
                BattleManager.Instance.battleView.HeadMouseTemp(false);
                _curBca = new BattleCommandAction(flowData, null, ActionStop);
                _bcaList.Add(_curBca);
                SuperEvent evt = new SuperEvent("REFRESH_SKILL_EFFECT");
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
                EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
                CanSelectHero = false;
                BattleManager.Instance.battleScene.OpenOrCloseCameraDrag(false);
            }
        }

        /// <summary>
        /// Manual small-skill click. A click during phase 1 first moves to phase 2, and the timer
        /// is set to 0, which pauses it. From the second click on, StopCombo grades the click's
        /// timing against the open combo window. A source already queued is not added again. An
        /// attack starts only when nothing is running and no instruction is being sent.
        /// </summary>
        public override void ConjureSmallSkill(int source)
        {
            if (_sourceList == null)
            {
                return;
            }

            if (State == 1)
            {
                ChangePhase(2);
            }

            UpdateCurTime(0);
            _clickNum++;
            if (_clickNum > 1)
            {
                StopCombo(false);
            }

            if (!_sourceList.Contains(source))
            {
                _sourceList.Add(source);
            }

            BattleManager.Instance.battleView.RefreshHead(source);
            BattleManager.Instance.battleView.RefreshHeadAction();
            if (!IsSendInstruct && _curBca == null && _sourceList.Count > 0)
            {
                int num = _sourceList[0];
                _sourceList.RemoveAt(0);
                ActionSmallSkill(num);
            }
        }

        /// <summary>
        /// Pops the first queued source and starts it. Callers check first that the list is not
        /// empty, since index 0 would throw on an empty list.
        /// </summary>
        public void AutoAction()
        {
            int num = _sourceList[0];
            _sourceList.RemoveAt(0);
            ActionSmallSkill(num);
        }

        /// <summary>
        /// Builds and starts one small attack. FlowData uses the role's backAttackType (reset to 0
        /// afterwards), the coefficient for slot _attackNum and the previous-Perfect flag. A grade
        /// rolled for this source in OwnerSmallSkill replaces the click panel and can mark the
        /// attack as a Perfect combo. NextAction then chains the next source and ActionStop ends
        /// it.
        /// </summary>
        protected virtual void ActionSmallSkill(int source)
        {
            // ClickNum (base member) counts started small attacks. It is separate from _clickNum
            // and is reset to 0 in BeforeAttackerEnd.
            ClickNum++;
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pve)
            {
                BattleEnemyTipController.Instance.StopWaitTime();
            }

            BattleManager.Instance.battleSelectTargetController.CheckTarget(SideAttack == 0);
            BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(source);
            FlowData flowData = new FlowData();
            flowData.source = source;
            flowData.attackType = data.backAttackType;
            flowData.combo = _addCoefficient[_attackNum];
            flowData.IsBeforPerfect = _isLastPerfect;
            flowData.initData();
            data.backAttackType = 0;
            if (SideAttack == 0)
            {
                BattleManager.Instance.battleView.RefreshHead(source);
                BattleManager.Instance.ComboNum++;
            }

            BattleManager.Instance.battleView.SetComboCefficient(_addCoefficient[_attackNum]);
            BattleManager.Instance.battleView.SetComboNum(_comboNum);
            if (_autoCombo.ContainsKey(source))
            {
                if (_autoCombo[source] == ComboType.Perfect)
                {
                    flowData.ComboPerfect();
                }

                BattleManager.Instance.battleView.HideClickComboPanel(_autoCombo[source]);
                _comboNum++;
            }

            _curBca = new BattleCommandAction(flowData, NextAction, ActionStop);
            _bcaList.Add(_curBca);
            SuperEvent evt = new SuperEvent("REFRESH_SKILL_EFFECT");
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
            CanSelectHero = false;
            BattleManager.Instance.battleScene.OpenOrCloseCameraDrag(false);
        }

        /// <summary>
        /// Command callback that moves on to the next queued source. _attackNum rises here, so the
        /// next attack reads the next coefficient slot. If the attack has been stopped, the queue
        /// is dropped. The chain also stops when NoAttackHp reports true.
        /// </summary>
        protected override void NextAction()
        {
            _attackNum++;
            _lastBca = _curBca;
            _curBca = null;
            if (!NoneAttackStop())
            {
                _sourceList = new List<int>();
            }
            else
            {
                if (!NoAttackHp())
                {
                    if (_sourceList.Count > 0)
                    {
                        int num = _sourceList[0];
                        _sourceList.RemoveAt(0);
                        ActionSmallSkill(num);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a command finishes. It first removes the oldest entry from _bcaList. In phase
        /// 1 it resumes the countdown and input, then either switches sides (when NoAttackHp) or
        /// looks for the next big skill. In phase 2 it switches sides once every eligible role has
        /// attacked and no command is left. Otherwise it waits for more clicks with the BackendTime
        /// countdown, or lets auto continue.
        /// </summary>
        protected override void ActionStop()
        {
            _bcaList.RemoveAt(0);
            if (State == 1)
            {
                BattleManager.Instance.battleView.HeadMouseTemp(true);
                TimerManager.Instance.SetPause(CountDownTime, false);
                _lastBca = _curBca;
                _curBca = null;
                if (NoneAttackStop())
                {
                    if (SideAttack == 0)
                    {
                        HideTotalDamage();
                        EventBus.Instance.Dispatch("REFRESH_SELECT_TARGET");
                    }

                    // NoAttackHp true means the turn cannot go on, so queued sources are dropped
                    // and the other side takes the turn. Any SideAttack other than 0 hands over to
                    // side 0.
                    if (NoAttackHp())
                    {
                        _sourceList.Clear();
                        ChangeAttacker(SideAttack != 0 ? 0 : 1);
                    }
                    else
                    {
                        if (SideAttack == 0)
                        {
                            CanSelectHero = true;
                        }

                        if (GuideDemonstration.isStart)
                        {
                            // At one demonstration step the next auto check is handed to the
                            // demonstration as a callback, which it runs when it restarts.
                            var insAction = new Action(() =>
                             {
                                 CheckAutoAttack();
                             });

                            if (GuideDemonstration.Instance.nowIndex == 1012)
                            {
                                SuperEvent mse = new SuperEvent("RestartGuide");
                                mse.data = new object[] { insAction };
                                SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, mse);
                            }
                            else
                            {
                                CheckAutoAttack();
                                if (GuideDemonstration.Instance.nowIndex == 1008 || GuideDemonstration.Instance.nowIndex == 1014)
                                {
                                    SuperEvent mse = new SuperEvent("GotoNext");
                                    SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, mse);
                                }
                            }
                            
                        }
                        else
                        {
                            CheckAutoAttack();
                        }
                    }
                }
                else if (SideAttack == 0)
                {
                    HideTotalDamage();
                }
            }
            else
            {
                if (NoneAttackStop())
                {
                    // All eligible roles have attacked. Side switching waits until _bcaList is
                    // empty, so a finishing command earlier in the list does not switch early.
                    if (_attackRoleNum == _attackNum)
                    {
                        if (SideAttack == 0)
                        {
                            HideTotalDamage();
                        }

                        if (_bcaList.Count == 0)
                        {
                            ChangeAttacker(SideAttack != 0 ? 0 : 1);
                        }
                    }
                    else
                    {
                        // IsSendInstruct blocks this branch, so no new prompt or auto pass starts
                        // while an instruction is still being sent.
                        if (_bcaList.Count == 0 && !IsSendInstruct)
                        {
                            if (NoAttackHp())
                            {
                                _sourceList.Clear();
                                ChangeAttacker(SideAttack != 0 ? 0 : 1);
                            }
                            else
                            {
                                if (BattleManager.Instance.IsAutoAttack)
                                {
                                    CheckAutoAttack();
                                }
                                else
                                {
                                    TimerManager.Instance.SetPause(CountDownTime, false);
                                    UpdateCurTime(BackendTime);
                                }

                                EventBus.Instance.Dispatch("REFRESH_SELECT_TARGET");
                                CanSelectHero = true;
                            }
                        }
                    }
                }
                else if (SideAttack == 0)
                {
                    HideTotalDamage();
                }
            }

            // Once the attack is stopped and no commands are left, the battle ends here. The
            // exception is AttackStop 3, which ChangeRound sets and follows with ProcessStop
            // itself. While still running and idle, camera drag comes back on after being turned
            // off when the commands started.
            if (!NoneAttackStop() && _bcaList.Count == 0)
            {
                if (AttackStop != 3)
                {
                    ProcessStop();
                }
            }
            else if (_bcaList.Count == 0 && _curBca == null)
            {
                BattleManager.Instance.battleScene.OpenOrCloseCameraDrag(true);
            }
        }

        /// <summary>
        /// Only GuildBoss battles drop the countdown registration here. Other types keep it until
        /// Destroy or AfterAttackStop.
        /// </summary>
        public override void BreakOffProcess()
        {
            base.BreakOffProcess();
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.GuildBoss)
            {
                TimerManager.Instance.UnRegister(CountDownTime);
            }
        }

        /// <summary>
        /// Toggles the pending auto setting. Turning auto off only changes IsAutoTemp, and
        /// BattleManager.IsAutoAttack follows at the next side change or at ProcessStop. Turning it
        /// on during an open combo window first grades that window as automatic. While the attack
        /// is running it then either starts an auto check or queues the current side's skills, and
        /// it zeroes the countdown.
        /// </summary>
        public override void ChangeAutoAttack()
        {
            IsAutoTemp = !IsAutoTemp;
            if (IsAutoTemp)
            {
                if (_clickNum > 1 && _clickNum < _attackRoleNum && _sourceList != null && _sourceList.Count == 0)
                {
                    StopCombo(true);
                }

                // When the queue is empty the manager flag is set right away, because
                // CheckAutoAttack reads it. Otherwise this branch adds the current side's eligible
                // roles to the existing queue.
                if (AttackStop == 0)
                {
                    if (_sourceList != null && _sourceList.Count == 0)
                    {
                        BattleManager.Instance.IsAutoAttack = IsAutoTemp;
                        CheckAutoAttack();
                    }
                    else if (SideAttack == 1)
                    {
                        OppSmallSkill();
                    }
                    else
                    {
                        OwnerSmallSkill();
                    }

                    UpdateCurTime(0);
                    BattleManager.Instance.battleView.RefreshHeadAction();
                }
            }
        }

        /// <summary>
        /// Picks the next action from the phase. In phase 1, with no command running, it casts the
        /// first available big skill for the opponent or in auto mode; with no big skill it moves
        /// to phase 2. A manual own side with a big skill waits for the player or the countdown. In
        /// phase 2 it queues small skills for the opponent, for auto mode or for two demonstration
        /// steps.
        /// </summary>
        protected virtual void CheckAutoAttack()
        {
            if (State == 1)
            {
                if (_bcaList.Count == 0)
                {
                    int source = HasBigSkill();
                    if (source != -1)
                    {
                        if (SideAttack == 1 || BattleManager.Instance.IsAutoAttack)
                        {
                            ConjureBigSkill(source);
                        }
                    }
                    else
                    {
                        ChangePhase(2);
                    }
                }
            }
            else
            {
                if (SideAttack == 1)
                {
                    OppSmallSkill();
                }
                else
                {
                    if (GuideDemonstration.isStart)
                    {
                        if (GuideDemonstration.Instance.nowIndex == 1006 || GuideDemonstration.Instance.nowIndex == 1012)
                        {
                            OwnerSmallSkill();
                        }
                    }
                    if (BattleManager.Instance.IsAutoAttack)
                    {
                        OwnerSmallSkill();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first slot on the attacking side (0–5 or 6–11) whose role can cast its big
        /// skill, or -1 if none can.
        /// </summary>
        protected int HasBigSkill()
        {
            int start;
            int end;
            if (SideAttack == 0)
            {
                start = 0;
                end = 6;
            }
            else
            {
                start = 6;
                end = 12;
            }

            for (int index = start; index < end; index++)
            {
                BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(index);
                if (data != null && data.CanBigSkill())
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Resets the queue and removes the countdown so it no longer ticks into this controller.
        /// </summary>
        public override void Destroy()
        {
            base.Destroy();
            _sourceList = new List<int>();
            TimerManager.Instance.UnRegister(CountDownTime);
        }

        /// <summary>
        /// A round ends only when the turn comes back to the side that attacks first. After round
        /// BandNum the attack is stopped with AttackStop 3 and the battle ends. Otherwise the
        /// counter advances between the before and after round hooks. Init's opening call moves
        /// CurBand from 0 to 1.
        /// </summary>
        public void ChangeRound()
        {
            if (SideAttack == _firstAttack)
            {
                if (CurBand == BandNum)
                {
                    ChangeAttackStop(3);
                    if (!NoneAttackStop())
                    {
                        ProcessStop();
                    }
                }
                else
                {
                    BeforeRound();
                    CurBand++;
                    AfterRound();
                }
            }
        }

        private void BeforeRound()
        {
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyGold || BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyExp)
            {
                EventBus.Instance.Dispatch("ClearDebirs");
            }
        }

        /// <summary>
        /// Moves this round's little-skill counts into the "pre" fields and zeroes the current
        /// ones. It also shows the band label (for example "2/5" when CurBand is 2 of 5), resets
        /// clicks and runs the per-round buff update.
        /// </summary>
        private void AfterRound()
        {
            BattleManager.Instance.preLeftSideLittleSkillNum =
                BattleManager.Instance.currentLeftSideLittleSkillNum;
            BattleManager.Instance.preRightSideLittleSkillNum =
                BattleManager.Instance.currentRightSideLittleSkillNum;
            BattleManager.Instance.currentLeftSideLittleSkillNum = 0;
            BattleManager.Instance.currentRightSideLittleSkillNum = 0;
            BattleManager.Instance.battleView.RefreshBand(CurBand + "/" + BandNum);
            BattleManager.Instance.battleView.ResetClick();
            BuffManager.Instance.updateBuffPerRound();
        }

        /// <summary>
        /// Starts a side change. A switch to the side already attacking is only logged, and the
        /// change still goes ahead. Both raycasters stay closed through the whole chain of delays
        /// until BeforeAttackerEnd reopens them.
        /// </summary>
        public virtual void ChangeAttacker(int attacker)
        {
            if (SideAttack == attacker)
            {
                SuperDebug.Log(attacker);
                SuperDebug.LogError("ChangeAttacker++++++ error 切换到相同一边战斗了");
            }
            SuperGraphicRaycast.SetIsOpen(false, "回合结束结算buff关闭");
            SuperRaycast.SetIsOpen(false, "回合结束结算buff关闭");
            BeforeAttacker(attacker);
        }

        /// <summary>
        /// Revives every slot marked willRevive and plays the revive effect. If anyone revived, it
        /// waits 1 for the standby pose and 2 in total before finishing the side change. Otherwise
        /// it finishes right away.
        /// </summary>
        private void CountDamageBack(int attacker)
        {
            List<BattleRole> resurgenceList = new List<BattleRole>();
            for (int index = 0; index < 12; index++)
            {
                BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(index);
                if (data != null && data.willRevive)
                {
                    data.Revive();
                    BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(index);
                    resurgenceList.Add(role);
                    EffectManager.Instance.PlayEffect(1590019, role.gameObject);
                }
            }
            if (resurgenceList.Count > 0)
            {
                int delayCallID = SuperTween.Instance.DelayCall(1, delegate ()
                {
                    foreach (BattleRole v in resurgenceList)
                    {
                        v.PlayAnim("standby");
                    }
                });
                SuperTween.Instance.SetTag(delayCallID, "Battle_tag");
                int delayCallID1 = SuperTween.Instance.DelayCall(2, delegate ()
                {
                    ResurgenceBack(attacker);
                });
                SuperTween.Instance.SetTag(delayCallID1, "Battle_tag");
            }
            else
            {
                ResurgenceBack(attacker);
            }
        }

        private void ResurgenceBack(int attacker)
        {
            BeforeAttackerEnd(attacker);
        }

        /// <summary>
        /// Final step of a side change. It reopens input and rechecks the stop condition. If the
        /// battle goes on, it sets the new side, resets ClickNum, runs round bookkeeping in
        /// AfterAttacker and enters phase 1. SideAttack is set before AfterAttacker, so ChangeRound
        /// compares the new side.
        /// </summary>
        protected void BeforeAttackerEnd(int attacker)
        {
            SuperGraphicRaycast.SetIsOpen(true, "回合结束结算buff开启");
            SuperRaycast.SetIsOpen(true, "回合结束结算buff开启");
            CheckAttackStop();
            if (!NoneAttackStop())
            {
                ProcessStop();
            }
            else
            {
                Action act = delegate ()
                {
                    BattleManager.Instance.IsAutoAttack = IsAutoTemp;
                    SideAttack = attacker;
                    if (SideAttack == 0 && BattleManager.Instance.BattleType == EBattleType.PVT)
                    {
                        EventBus.Instance.Dispatch("START_PVT_ROUND");
                    }

                    ClickNum = 0;
                    AfterAttacker();
                    ChangePhase(1);
                };
                act();
            }
        }

        /// <summary>
        /// First step of a side change. It clears skills for the side that just attacked and grants
        /// gene anger to own roles when side 0 takes over outside VirtualBattle. It also handles
        /// per-round buffs for the incoming side's living roles. It then asks listeners of
        /// CHANGE_ATTACK_SIDE_PRE for buff damage, which comes back through startShowBuffDamage.
        /// </summary>
        private void BeforeAttacker(int attacker)
        {
            ClearSkill(SideAttack);
            bool isShowRoleAngerShine = false;
            if (BattleManager.Instance.battlePanelModel != null && BattleManager.Instance.battlePanelModel.BattleType == BattleType.VirtualBattle)
            {

            }
            else if (attacker == 0)
            {
                for (int index = 0; index < 6; index++)
                {
                    BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(index);
                    if (data != null && !data.hasNoHp)
                    {
                        int addAnger = (int)data.GetGeneEffectByType(GeneEffectType.addAngerEveryRound);
                        // CurBand is still 0 only during the opening side change issued by Init,
                        // so the first-round bonus is added only then, and only when
                        // battleMaveController.Mave is 1.
                        if (CurBand == 0 && BattleManager.Instance.battleMaveController.Mave == 1)
                        {
                            addAnger += (int)data.GetGeneEffectByType(GeneEffectType.addAngerFirstRound);
                        }

                        if (addAnger > 0)
                        {
                            isShowRoleAngerShine = true;
                            data.changeAngerNum(addAnger);
                            // Reaching energy_max queues a big skill (preAttackType) and shows the
                            // head indicator, so phase 1 can cast it.
                            if (data.CurrentAnger >= StaticData.GetData<CommonObj>(1).energy_max)
                            {
                                data.preAttackType = (int)AttackType.big_skill;
                                var evt1 = new SuperEvent("SHOW_HEAD_BIG_SKILL");
                                evt1.data = new object[1];
                                evt1.data[0] = data.source;
                                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt1);
                            }
                        }
                    }
                }
            }
            int start = 0;
            if (attacker == 0)
            {
                start = 0;
            }
            else
            {
                start = 6;
            }
            for (int index = start; index < start + 6; index++)
            {
                BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(index);
                if (data != null && !data.hasNoHp)
                {
                    if (data.HandlePerRoundBuff())
                    {
                        isShowRoleAngerShine = true;
                    }
                }
            }

            Action insAction = delegate
            {
                var eventBus1 = new SimpleEvent("CHANGE_ATTACK_SIDE_PRE");
                eventBus1.data = new object[2];
                eventBus1.data[0] = attacker;
                eventBus1.data[1] = new Action<List<BuffDamageData>, int>(startShowBuffDamage);
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(eventBus1);
            };

            // When any anger or buff shine played, the damage step waits 1 so the shine is visible
            // first.
            if (isShowRoleAngerShine)
            {
                int delayCallID = SuperTween.Instance.DelayCall(1, insAction);
                SuperTween.Instance.SetTag(delayCallID, "Battle_tag");
            }
            else
            {
                insAction();
            }
        }



        /// <summary>
        /// Applies each role's buff damage. It plays the injure pose, changes HP for each hit and
        /// shows numbers for roles that do not really die, staggering later hits by 0.1. It then
        /// changes anger and returns to standby on the next pose_stop. After 1 it checks deaths. An
        /// empty list goes straight to revivals.
        /// </summary>
        void startShowBuffDamage(List<BuffDamageData> _buffDamageList, int attacker)
        {
            if (_buffDamageList.Count > 0)
            {
                for (int i = 0; i < _buffDamageList.Count; i++)
                {
                    BuffDamageData buffDamageData = _buffDamageList[i];
                    BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffDamageData.source);
                    battleRole.EndCommand();
                    battleRole.PlayAnim("injure");
                    // Existing pose_stop listeners are removed so that only the standby handler
                    // added below reacts to the injure pose ending.
                    SuperFunction.Instance.RemoveEventListener(battleRole.gameObject, "pose_stop");
                    for (int hurtNum = 0; hurtNum < buffDamageData.damageList.Count; hurtNum++)
                    {
                        int damage = buffDamageData.damageList[hurtNum];
                        string numstr = damage.ToString();
                        // Colour code 1 is used for positive values and 2 for the rest. Type stays
                        // 0.
                        int color = 2;
                        int type = 0;
                        if (damage > 0)
                        {
                            color = 1;
                        }
                        bool realDie = battleRole.DataRole.changeHp(damage, DamageType.Normal);
                        if (!realDie)
                        {
                            Action showBlood = delegate ()
                            {
                                BattleDamageNumNewTool.Instance.GetDamageNum(battleRole.PlaceIndex, numstr, color, type, battleRole.gameObject);
                            };
                            if (hurtNum > 0)
                            {
                                BattleRole attackRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffDamageData.source);
                                if (attackRole != null)
                                {
                                    int delayCallID = SuperTween.Instance.DelayCall(0.1f, showBlood);
                                    SuperTween.Instance.SetTag(delayCallID, "Battle_tag");
                                }
                            }
                            else
                            {
                                showBlood();
                            }
                        }
                    }
                    battleRole.DataRole.changeAngerNum(buffDamageData.anger);
                    SuperFunction.Instance.AddEventListener(battleRole.gameObject, "pose_stop", delegate (SuperEvent se)
                    {
                        SuperFunction.Instance.RemoveEventListener(battleRole.gameObject, "pose_stop");
                        battleRole.PlayAnim("standby");
                    });
                }
                int delayCallID1 = SuperTween.Instance.DelayCall(1, delegate ()
                {
                    DamagePoseEnd(_buffDamageList, attacker);
                });
                SuperTween.Instance.SetTag(delayCallID1, "Battle_tag");
            }
            else
            {
                CountDamageBack(attacker);
            }
        }

        /// <summary>
        /// Plays the die pose for every damaged role left with no HP, and calls Die after the pose
        /// only if the role is still dead. If anyone died, it waits 2.5 before revivals.
        /// </summary>
        private void DamagePoseEnd(List<BuffDamageData> _buffDamageList, int attacker)
        {
            bool isDie = false;
            for (int i = 0; i < _buffDamageList.Count; i++)
            {
                BuffDamageData buffDamageData = _buffDamageList[i];
                BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(buffDamageData.source);
                if (battleRole.DataRole.hasNoHp)
                {
                    isDie = true;
                    battleRole.PlayAnim("die");
                    SuperFunction.Instance.AddEventListener(battleRole.gameObject, "pose_stop", delegate (SuperEvent se)
                    {
                        SuperFunction.Instance.RemoveEventListener(battleRole.gameObject, "pose_stop");
                        if (battleRole.DataRole.IsDead)
                        {
                            battleRole.Die();
                        }
                    });
                }
            }
            if (isDie)
            {
                int delayCallID = SuperTween.Instance.DelayCall(2.5f, delegate ()
                {
                    CountDamageBack(attacker);
                });
                SuperTween.Instance.SetTag(delayCallID, "Battle_tag");
            }
            else
            {
                CountDamageBack(attacker);
            }
        }

        /// <summary>
        /// Turn bookkeeping in order: for PvE on the own side, the enemy tip lists living enemies;
        /// combo state is cleared; the round may advance (or end the battle); guide hooks run at
        /// round 2; and attack types are refreshed in CheckSkill.
        /// </summary>
        protected void AfterAttacker()
        {
            if (SideAttack == 0 && BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pve)
            {
                List<BaseRoleData> enemyList = new List<BaseRoleData>(BattleRoleDataManager.Instance.EnemyRoleDataDic.Values);
                List<BaseRoleData> aliveEnemyList = enemyList.FindAll(x => !x.IsDead);
                BattleEnemyTipController.Instance.SetEnemyTip(aliveEnemyList);
            }
            ClearCombo();
            ChangeRound();

            //10031和10327 回合结束之前检测
            if (Guide.isStart)
            {
                if (Guide.Instance.nowIndex == 10031 || Guide.Instance.nowIndex == 10327)
                {
                    if (CurBand == 2)
                    {
                        SuperEvent mse = new SuperEvent("RestartGuide");
                        SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, mse);
                    }
                }
            }

            //10108
            if (Guide.isStart)
            {
                // At this guide step, in the first wave and round 2, any own role with this ID
                // gets its anger set to 1000.
                if (Guide.Instance.nowIndex == 10108 && BattleManager.Instance.battleMaveController.Mave == 1 && CurBand == 2)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                        if (battleRole != null)
                        {
                            if (battleRole.DataRole.ID == 1016000)
                            {
                                battleRole.DataRole.CurrentAnger = 1000;
                            }
                        }
                    }
                }
            }

            // 新手引导
            if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1006 && CurBand == 2)
            {
                if (SideAttack == 0)
                {
                    SuperEvent mse = new SuperEvent("GotoNext");
                    SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, mse);
                }
            }
            // 新手引导
            if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1018 && CurBand == 2)
            {
                if (SideAttack == 0)
                {
                    SuperEvent mse = new SuperEvent("GotoNext");
                    SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, mse);

                    // In the demonstration battle every own role gets its anger set to 1000 at
                    // this step.
                    if (DemonstrationBattleManager.Instance.IsDemonstration)
                    {
                        for (int i = 0; i < 6; i++)
                        {
                            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                            if (battleRole != null)
                            {
                                battleRole.DataRole.CurrentAnger = 1000;
                            }
                        }
                    }

                }
            }

            CheckSkill();
        }

        /// <summary>
        /// Every phase change goes through AfterPhase. Entering phase 2 counts eligible roles and
        /// switches sides when there are none. Entering phase 1 with the attack running sets up
        /// target selection and the countdown.
        /// </summary>
        public void ChangePhase(int phase)
        {
            BeforePhase();
            State = phase;
            AfterPhase();
        }

        private void BeforePhase()
        {
        }

        private void AfterPhase()
        {
            if (State == 2)
            {
                CheckAttackerNum();
                if (_attackRoleNum == 0)
                {
                    ChangeAttacker(SideAttack != 0 ? 0 : 1);
                }
                else
                {
                    CheckAutoAttack();
                }
            }
            else if (State == 1 && AttackStop == 0)
            {
                if (SideAttack == 1)
                {
                    EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
                    CanSelectHero = false;
                }
                else
                {
                    EventBus.Instance.Dispatch("REFRESH_SELECT_TARGET");
                    CanSelectHero = true;
                }

                CheckAutoAttack();
                // The countdown runs only for the own side in manual mode. It starts at
                // ForepartTime.
                if (SideAttack != 1)
                {
                    if (!BattleManager.Instance.IsAutoAttack)
                    {
                        TimerManager.Instance.SetPause(CountDownTime, false);
                        UpdateCurTime(ForepartTime);
                    }
                }

                SuperEvent evt = new SuperEvent("REFRESH_SKILL_EFFECT");
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            }
        }

        public override void BeforeAttackStop()
        {
        }

        /// <summary>
        /// AttackStop above 0 means the attack is over. Queued sources are dropped, head input is
        /// disabled and the countdown removed. The stop animation plays only after the last wave,
        /// except at one demonstration step.
        /// </summary>
        public override void AfterAttackStop()
        {
            if (AttackStop > 0)
            {
                _sourceList.Clear();
                BattleManager.Instance.battleView.HeadMouseTemp(false);
                TimerManager.Instance.UnRegister(CountDownTime);
                if (BattleManager.Instance.battleMaveController.IsMaveEnd())
                {
                    if (!GuideDemonstration.isStart || GuideDemonstration.Instance.nowIndex != 1017)
                    {
                        BattleManager.Instance.battleView.ShowAttackStopAnimation();
                    }
                }
            }
        }

        /// <summary>
        /// Setting the time to 0 also pauses the countdown. ConjureSmallSkill and ChangeAutoAttack
        /// use that to stop it.
        /// </summary>
        protected void UpdateCurTime(int time)
        {
            _curTime = time;
            if (_curTime == 0)
            {
                TimerManager.Instance.SetPause(CountDownTime, true);
            }

            BattleManager.Instance.battleView.RefreshTime(_curTime);
        }

        /// <summary>
        /// Marks the result stage and adds this battle's rounds to TotalBandNum. It then runs the
        /// base stop and restores the auto and start flags. At one demonstration step it instead
        /// advances the demonstration and reports REQ_DEMO_BATTLE_OK, then opens the set-name panel
        /// when the reply arrives.
        /// </summary>
        protected override void ProcessStop()
        {
            BattleManager.BattleStage = BattleStage.BattleResult;
            BattleManager.Instance.TotalBandNum += CurBand;

            Action insAction = delegate ()
            {
                base.ProcessStop();
                BattleManager.Instance.IsAutoAttack = IsAutoTemp;
                BattleManager.Instance.IsStartAttack = false;
                ClearCombo();
                if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyGold || BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyExp)
                {
                    EventBus.Instance.Dispatch("ClearDebirs");
                }
            };

            if (GuideDemonstration.isStart && GuideDemonstration.Instance.nowIndex == 1016)
            {
                SuperEvent mse = new SuperEvent("GotoNext");
                SuperFunction.Instance.DispatchEvent(GuideDemonstration.Instance.gameObject, mse);

                DOAService.Instance.CallRemote(Command.REQ_DEMO_BATTLE_OK, new MsgPb.ReqDemoBattleOk(), Command.RET_DEMO_BATTLE_OK, delegate (byte[] emmsg)
                {
                    MsgPb.RetDemoBattleOk demoBackInfo = ProtobufHelper.DeSerialize<MsgPb.RetDemoBattleOk>(emmsg);
                    FirstSetNameModel firstSetNameModel = new FirstSetNameModel();
                    firstSetNameModel.IsDemonstrationBack = true;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.setNameView, firstSetNameModel);
                });
            }
            else
            {
                insAction();
            }
        }

        /// <summary>
        /// Called with the attacking source and its FlowData. On the own side in phase 2, it
        /// returns false after opening a combo window when eligible roles are still unclicked, the
        /// queue is empty and the targets are not all dead. Otherwise it returns true. A previous
        /// Perfect on the last click marks the current command as a Perfect combo.
        /// </summary>
        public override bool StartCombo(int source, FlowData flowData)
        {
            SuperDebug.LogWarning("StartCombo source : " + source);
            if (SideAttack == 0 && State == 2 && _isLastPerfect && _attackRoleNum == _clickNum)
            {
                _curBca.FlowDataObj.ComboPerfect();
                SuperDebug.LogWarning(" _curBca.FlowDataObj.ComboPerfect()");
            }

            if (SideAttack == 0 && State == 2 && _attackRoleNum > _clickNum && _sourceList.Count == 0 && !TargetAllDead(flowData))
            {
                SuperDebug.LogWarning("StartCombo接上了");
                _startTime = Time.time;
                BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
                _comboSkillObj = flowData.SkillObjData;
                float[] comboTimes = StaticData.GetData<CommonObj>(1).combo_time;
                // The window closes as a Miss after the last combo_time entry, unless StopCombo
                // grades a click first and HideComboEffect removes this timeout.
                _comboId = SuperTween.Instance.DelayCall(comboTimes[comboTimes.Length - 1], delegate ()
                {
                    HideComboEffect(ComboType.Miss);
                    HideTotalDamage();
                });
                SuperTween.Instance.SetTag(_comboId, "Battle_tag");
                // The panel is placed at the role's position raised by heroHeight, projected onto
                // CanvasUi1.
                Vector2 pos = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(), battleRole.gameObject.transform.position + heroHeight);
                BattleManager.Instance.battleView.ShowClickComboPanel(pos, _comboSkillObj, _comboNum);
                return false;
            }

            return true;
        }


        private bool TargetAllDead(FlowData flowData)
        {
            return flowData.allDeadInThisAttack;
        }

        /// <summary>
        /// Removes the pending timeout, hides the panel with the grade, and on a Miss sets the
        /// combo counter back to 1.
        /// </summary>
        private void HideComboEffect(ComboType comboType)
        {
            if (_comboId > 0)
            {
                SuperTween.Instance.Remove(_comboId);
                _comboId = 0;
            }
            BattleManager.Instance.battleView.HideClickComboPanel(comboType);
            if (comboType == ComboType.Miss)
            {
                _comboNum = 1;
            }
        }

        /// <summary>
        /// Grades a combo click by the time since the window opened, using at least eight
        /// combo_time entries. Bands form a symmetric pattern around (t3,t4], which is Perfect.
        /// (t2,t3] or (t4,t5] is Great, (t1,t2] or (t5,t6] is Good, and (t0,t1] or (t6,t7] is bad.
        /// Anything else is a Miss. For example, with times [0,0.2,…,1.4] an elapse of 0.7 is
        /// Perfect and 1.3 is bad.
        /// </summary>
        protected virtual void StopCombo(bool isAuto)
        {
            // With the game frozen (timeScale 0), BattleManager is asked to apply its last battle
            // scale first.
            if(Time.timeScale==0)
            {
                BattleManager.Instance.SetBattleLastScale();
            }

            var comboTimes = StaticData.GetData<CommonObj>(1).combo_time;
            var rate = StaticData.GetData<CommonObj>(1).grade_coefficient;
            ComboType comboType;
            // No open window (_startTime 0) counts as Great.
            if (_startTime > 0)
            {
                float elapse = Time.time - _startTime;
                if (comboTimes[0] < elapse && elapse <= comboTimes[1] || comboTimes[6] < elapse && elapse <= comboTimes[7])
                {
                    comboType = ComboType.bad;
                    _isLastPerfect = false;
                    _comboNum++;
                }
                else if (comboTimes[1] < elapse && elapse <= comboTimes[2] || comboTimes[5] < elapse && elapse <= comboTimes[6])
                {
                    comboType = ComboType.Good;
                    _isLastPerfect = false;
                    BattleManager.Instance.PerfectNum++;
                    _comboNum++;
                }
                else if (comboTimes[2] < elapse && elapse <= comboTimes[3] || comboTimes[4] < elapse && elapse <= comboTimes[5])
                {
                    comboType = ComboType.Great;
                    _isLastPerfect = false;
                    BattleManager.Instance.PerfectNum++;
                    _comboNum++;
                }
                else if (comboTimes[3] < elapse && elapse <= comboTimes[4])
                {
                    comboType = ComboType.Perfect;
                    _isLastPerfect = true;
                    BattleManager.Instance.PerfectNum++;
                    _comboNum++;
                }
                else
                {
                    comboType = ComboType.Miss;
                    _isLastPerfect = false;
                }
            }
            else
            {
                comboType = ComboType.Great;
                _isLastPerfect = false;
                _comboNum++;
            }

            _startTime = 0;
            // A manual click comes after _clickNum has been incremented, so its slot is _clickNum
            // - 1. The auto path from ChangeAutoAttack runs before that increment, so it writes
            // one slot further. Both cases write the slot the next click would use.
            int attackNum = _clickNum;
            if (isAuto)
            {
                attackNum = _clickNum + 1;
            }

            // A grade with a negative integer value has no grade_coefficient entry, so the slot
            // resets to 1 instead of building on the previous one.
            if ((int)comboType > -1)
            {
                float comboCoefficient = rate[(int)comboType];
                _addCoefficient[attackNum - 1] = _addCoefficient[attackNum - 2] + comboCoefficient;
            }
            else
            {
                _addCoefficient[attackNum - 1] = 1f;
            }

            HideComboEffect(comboType);
        }

        /// <summary>
        /// Resets every combo field, including all six coefficient slots to 1, rolled grades,
        /// clicks, window start and counter. Hiding with Miss also cancels any pending window
        /// timeout. It runs at each side change and at battle end.
        /// </summary>
        public void ClearCombo()
        {
            for (int i = 0; i < 6; i++)
            {
                _addCoefficient[i] = 1f;
            }

            _autoCombo.Clear();
            _isLastPerfect = false;
            _clickNum = 0;
            _startTime = 0;
            _comboNum = 1;
            HideComboEffect(ComboType.Miss);
        }
    }
}
