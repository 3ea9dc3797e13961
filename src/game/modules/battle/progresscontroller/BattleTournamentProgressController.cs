/*
 * Drives a tournament battle turn by turn: it sends attack orders through TournamentManager and
 * replays the skill sequences that come back. Init either shows the panel for a result that is
 * already known or starts embattle, and StartProcess runs the base Init. Sequences from a human
 * opponent are queued and replayed one at a time, with the _notNext flag as a guard. After each
 * half round, OperationHalfSeq applies revives, buffs and anger. A chain of delayed calls tagged
 * "Battle_tag" then shows damage, deaths and revives before MidwayChangeEmbattle picks the next
 * attacker, and GiveUp cancels that chain.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.data;
using game.common.effect;
using game.common.timer;
using game.data;
using game.modules.battle.tournament.view;
using MsgPb;
using UnityEngine;
using game.modules.battle.tip;
using DG.Tweening;

namespace game.modules.battle.progresscontroller
{
    public class BattleTournamentProgressController : BattlePveProcessController
    {
        /// <summary>
        /// Holds opponent SkillSeq messages received while a human opponent attacks. CheckOppNext
        /// consumes them from the front, and a pending attacker change waits until this list is
        /// empty.
        /// </summary>
        private readonly List<SkillSeq> _flowDataLIst = new List<SkillSeq>();
        /// <summary>
        /// Drained from the front by CheckOwnerNext, which takes an entry only when no command is
        /// active.
        /// </summary>
        private readonly List<SkillSeq> _initiativeFlowDataLIst = new List<SkillSeq>();

        /// <summary>
        /// True while an opponent command is replaying. It blocks CheckOppNext and
        /// CheckChangeAttaker until OppGotoNext or OppGotoStop clears it.
        /// </summary>
        private bool _notNext = false;
        /// <summary>
        /// Makes the first ChangeAttacker call send a half-round message instead of a
        /// change-attacker message.
        /// </summary>
        private bool _isFristBattle = true;
        /// <summary>
        /// Records a change request from InformChangeAttaker so it can be sent later, once opponent
        /// replay is idle.
        /// </summary>
        private bool _isChangeAttacker = false;
        /// <summary>
        /// Lets the first MidwayChangeEmbattle skip hints and embattle and go straight to
        /// MidwayChangeEmbattleEnd.
        /// </summary>
        private bool IsFirstChangeAttacker = true;
        /// <summary>
        /// Set by OperationHalfSeq when any gene anger or subtype-32 entry was applied.
        /// BeforeAttacker reads it to wait one second before showing buff damage.
        /// </summary>
        private bool _hasChangeAnger = false;
        /// <summary>
        /// Per-target buff damage from the latest half round, keyed by target index.
        /// </summary>
        private Dictionary<int, BuffDamageData> _damageDatas;

        public BattleTournamentProgressController()
        {
        }

        public override void Init()
        {
            SoundPlay.Instance.PlayEffectByID(165);
            BattleManager.Instance.battleView.CloseOnlyAuto();

            BattleManager.Instance.battleEmbattleController.StartOrStopEmbattle(true);
            // When TournamentManager already holds a result, the battle view is destroyed, the
            // heartbeat is stopped and RoomId is reset to 0. The win panel opens only if the
            // winner's userId equals the local charid. IsResult is cleared in both branches, so a
            // later Init takes the embattle path.
            if (TournamentManager.Instance.IsResult == true)
            {
                BattleManager.Instance.battleView.Destroy();
                TournamentManager.Instance.StartOrStopHeart(false);
                TournamentManager.Instance.RoomId = 0;
                if (TournamentManager.Instance.ResultModel.WinInfo.userId == UserManager.Instance.UserInfo.charid)
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentWin, TournamentManager.Instance.ResultModel);
                    TournamentManager.Instance.IsResult = false;
                }
                else
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentLose, TournamentManager.Instance.ResultModel);
                    TournamentManager.Instance.IsResult = false;
                }
            }
            else
            {
                /*在知道阵法相克相益之后开始发送机器人阵法布置*/
                BattleManager.Instance.battleEmbattleController.RobotEmbattle();
            }
        }

        /// <summary>
        /// Calls the base Init, not the override above, so the shared battle setup runs without the
        /// result and embattle logic.
        /// </summary>
        public override void StartProcess()
        {
            base.Init();
        }

        public override void SetFirstAttack()
        {
            // 0 when the left side acts first, else 1, the same 0/1 convention
            // MidwayChangeEmbattle uses for the attacker.
            _firstAttack = TournamentManager.Instance.IsLeftFirstly()
                ? 0
                : 1;
        }

        public override void InitBattleData()
        {
            BattleManager.Instance.battleView.SetMyFirstNum((int)TournamentManager.Instance.OwnerInfo.firstAct);
            BattleManager.Instance.battleView.SetEnemyFirstNum((int)TournamentManager.Instance.OppInfo.firstAct);
        }

        protected override void ActionSmallSkill(int source)
        {
            // Builds a small-skill pvtattack and sends it through TournamentManager. The outcome
            // comes back later as a SkillSeq in OperationFlowData. ClickNum counts each call.
            ClickNum = ClickNum + 1;
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pve)
            {
                BattleEnemyTipController.Instance.StopWaitTime();
            }

            BattleManager.Instance.battleSelectTargetController.CheckTarget(SideAttack == 0);

            BaseRoleData dataRole = BattleRoleDataManager.Instance.getRoleData(source);
            pvtattack msg = new pvtattack();
            if (SideAttack == 1 && TournamentManager.Instance.OppIsRobot())
            {
                msg.target_source = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
            }
            else
            {
                msg.target_source = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
            }
            msg.attack_userId = UserManager.Instance.UserInfo.charid;
            msg.source = source;
            // The combo sent is the coefficient at the current _attackNum; for example, _attackNum
            // 2 reads _addCoefficient[2]. The same value is shown on the combo UI below.
            msg.combo = _addCoefficient[_attackNum];
            // The stored backAttackType is sent once and then reset to 0, so a later attack from
            // this role does not repeat it.
            msg.attack_type = dataRole.backAttackType;
            msg.combo_type = 0;
            dataRole.backAttackType = 0;
            // The head refresh and the ComboNum increment apply only when the local side
            // (SideAttack 0) attacks.
            if (SideAttack == 0)
            {
                BattleManager.Instance.battleView.RefreshHead(source);
                BattleManager.Instance.ComboNum += 1;
            }

            BattleManager.Instance.battleView.SetComboCefficient(_addCoefficient[_attackNum]);
            BattleManager.Instance.battleView.SetComboNum(_comboNum);
            // If this source has an auto-combo entry, its panel is hidden and _comboNum advances;
            // SetComboNum above has already shown the old count.
            if (_autoCombo.ContainsKey(source))
            {
                BattleManager.Instance.battleView.HideClickComboPanel(_autoCombo[source]);
                _comboNum = _comboNum + 1;
            }

            SuperEvent se = new SuperEvent("REFRESH_SKILL_EFFECT");
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, se);
            EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
            // Hero selection stays locked while the order is in flight. IsSendInstruct marks the
            // order, and OperationFlowData clears it.
            CanSelectHero = false;
            TournamentManager.Instance.SendOperationalOrder(msg, SideAttack == 0);
            IsSendInstruct = true;
        }

        public override void ConjureBigSkill(int source)
        {
            if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.Pve)
            {
                BattleEnemyTipController.Instance.StopWaitTime();
            }

            BattleManager.Instance.battleSelectTargetController.CheckTarget(SideAttack == 0);
            BaseRoleData dataRole = BattleRoleDataManager.Instance.getRoleData(source);
            // An order is sent only when State is 1 and the role's CanBigSkill passes. Otherwise
            // nothing beyond the target check happens.
            if (State == 1 && dataRole.CanBigSkill())
            {
                pvtattack msg = new pvtattack();
                if (SideAttack == 1 && TournamentManager.Instance.OppIsRobot())
                {
                    msg.target_source = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
                }
                else
                {
                    msg.target_source = BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy;
                }
                msg.attack_userId = UserManager.Instance.UserInfo.charid;
                msg.source = source;
                // Big skills always send combo 1 and use preAttackType, which is reset to 0 after
                // it is copied.
                msg.combo = 1f;
                msg.attack_type = dataRole.preAttackType;
                msg.combo_type = 0;
                dataRole.preAttackType = 0;
                if (SideAttack == 0)
                {
                    BattleManager.Instance.battleView.RefreshHead(source);
                }
                // The countdown timer is paused and head mouse interaction is turned off while the
                // big skill resolves.
                TimerManager.Instance.SetPause(CountDownTime, true);
                BattleManager.Instance.battleView.HeadMouseTemp(false);
                SuperEvent se = new SuperEvent("REFRESH_SKILL_EFFECT");
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, se);
                EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
                CanSelectHero = false;
                TournamentManager.Instance.SendOperationalOrder(msg, SideAttack == 0);
            }
        }

        public override void ChangeAttacker(int attacker)
        {
            // Auto attack is switched off on every change. The first call sends a half-round
            // message only when attacker is 0 or the opponent is a robot, passing true when
            // attacker is 1. Later calls send the robot's userId when attacker is 0, or the local
            // charid when attacker is 1. For attacker 0 against a human, nothing is sent.
            BattleManager.Instance.IsAutoAttack = IsAutoTemp = false;
            if (_isFristBattle)
            {
                // 第一次战斗切换攻击者
                _isFristBattle = false;
                if (attacker == 0 || TournamentManager.Instance.OppIsRobot())
                {
                    // 第一次 先手, 或者是机器人
                    TournamentManager.Instance.SendHalfRound(attacker == 1);
                }
            }
            else
            {
                // 以后战斗切换攻击者
                if (attacker == 0)
                {
                    if (TournamentManager.Instance.OppIsRobot())
                    {
                        TournamentManager.Instance.SendChangeAttaker(TournamentManager.Instance.OppInfo.userId);
                    }
                }
                else if (attacker == 1)
                {
                    TournamentManager.Instance.SendChangeAttaker(UserManager.Instance.UserInfo.charid);
                }
            }
        }

        /// <summary>
        /// 通知切换攻击者
        /// </summary>
        public override void InformChangeAttaker()
        {
            // The request is only recorded here; CheckChangeAttaker sends it now, or later when
            // opponent replay becomes idle.
            _isChangeAttacker = true;
            CheckChangeAttaker();
        }

        /// <summary>
        /// 检查是否需要切换攻击者
        /// </summary>
        private void CheckChangeAttaker()
        {
            // Sends only when a change is pending, no opponent command is replaying and no queued
            // sequence remains. OppGotoStop retries this after replays, so a request that arrives
            // mid-replay goes out once the queue drains.
            if (_isChangeAttacker && !_notNext && _flowDataLIst.Count == 0)
            {
                _isChangeAttacker = false;
                TournamentManager.Instance.SendHalfRound(SideAttack == 0);
            }
        }
        #region bt协议处理

        /// <summary>
        /// 处理Bt的HalfSeq 协议
        /// </summary>
        /// <param name="hs"></param>
        public override void OperationHalfSeq(BtHalfSeq hs)
        {
            // Order matters here. Revive flags are set before handleRoleRevive checks them, and
            // anger and subtype-32 effects are applied before the damage data is built, which
            // excludes subtype 32.
            ClearSkill(SideAttack);

            addReviveEffect(hs.relivelist);     //增加复活效果
            deleteBuffHalfRound(hs.bufdel);     //删除花色结束后的buff
            addBuffHalfRound(hs.buff_add);      //增加花色结束的buff
            _hasChangeAnger = caculateGeneAngerChange(hs.gene_anger);      //计算花色基因的buff
            // The two results are OR-ed so that either one sets _hasChangeAnger. The call sits on
            // the left of ||, so it runs even when the first result is true.
            _hasChangeAnger = HandleRoundAddHpAndAngerBuff(hs.buff_effect) || _hasChangeAnger;      //处理回血和回怒的buff
            _damageDatas = GetBuffDamageData(hs.buff_effect);      //获取伤害数据
            handleRoleRevive(hs.relives);

            //回合开始前处理
            BeforeAttacker();
        }

        private void BeforeAttacker()
        {
            // When anger changed, buff damage waits 1 s. The flag is cleared first, and the delay
            // is tagged so GiveUp can cancel it.
            if (_hasChangeAnger)
            {
                _hasChangeAnger = false;
                int tweenId = SuperTween.Instance.DelayCall(1f, () =>
                {
                    StartShowBuffDamage(_damageDatas);
                });
                SuperTween.Instance.SetTag(tweenId, "Battle_tag");
            }
            else
            {
                StartShowBuffDamage(_damageDatas);
            }
        }

        private void StartShowBuffDamage(Dictionary<int, BuffDamageData> _buffDamageDic)
        {
            // Shows each target's damage numbers and anger change, then moves on to DamagePoseEnd
            // after a single 1 s delay that covers all targets. Without data, DamagePoseEnd is
            // called at once.
            if (_buffDamageDic != null && _buffDamageDic.Count > 0)
            {
                foreach (BuffDamageData _buffDamage in _buffDamageDic.Values)
                {
                    BattleRole brole = BattleManager.Instance.battleRoleController.GetRoleByIndex(_buffDamage.source);
                    brole.EndCommand();//中断当前动作
                    brole.PlayAnim("injure");   //改变角色动作
                    for (int i = 0; i < _buffDamage.damageList.Count; i++)
                    {
                        int damage = _buffDamage.damageList[i];
                        string numstr = damage.ToString();
                        // The colour is 1 for a positive value and 2 for zero or below; for
                        // example, 150 shows with colour 1 and -80 with colour 2.
                        int color = 2;

                        if (damage > 0)
                        {
                            color = 1;
                        }

                        // changeHp runs for every entry, but a number is shown only when it
                        // returns false, so a killing hit shows no number.
                        bool isDead = brole.DataRole.changeHp(damage, DamageType.Normal);

                        if (!isDead)
                        {
                            // numstr and color are declared inside the loop, so each delayed call
                            // shows its own value.
                            Action act = () => { BattleDamageNumNewTool.Instance.GetDamageNum(brole.PlaceIndex, numstr, color, 0, brole.gameObject); };
                            // Each hit after the first is shown a further 0.1 s later, so the
                            // hits appear one after another.
                            if (i > 0)
                            {
                                // The role is looked up again for delayed hits only; if
                                // GetRoleByIndex returns null, that number is not scheduled.
                                BattleRole rrr = BattleManager.Instance.battleRoleController.GetRoleByIndex(_buffDamage.source);
                                if (rrr != null)
                                {
                                    int id = SuperTween.Instance.DelayCall(0.1f * i, act);
                                    SuperTween.Instance.SetTag(id, "Battle_tag");
                                }
                            }
                            else
                            {
                                act();
                            }
                        }
                    }

                    // Anger from value_type-18 entries is applied once per target, after all of
                    // its hits.
                    brole.DataRole.changeAngerNum(_buffDamage.anger);
                    // A one-shot pose_stop listener puts the role back to standby after the injure
                    // animation and removes itself when it fires.
                    SuperFunction.Instance.AddEventListener(brole.gameObject, "pose_stop", (SuperEvent se) =>
                    {
                        SuperFunction.Instance.RemoveEventListener(brole.gameObject, "pose_stop");
                        brole.PlayAnim("standby");
                    });
                }

                int intervalId = SuperTween.Instance.DelayCall(1f, () =>
                        {
                            DamagePoseEnd(_buffDamageDic);
                        });
                SuperTween.Instance.SetTag(intervalId, "Battle_tag");
            }
            else
            {
                DamagePoseEnd(_buffDamageDic);
            }
        }

        private void DamagePoseEnd(Dictionary<int, BuffDamageData> _buffDamageDic)
        {
            // Plays die on each target whose hasNoHp is set; Die() is called on pose_stop only if
            // IsDead is true by then. If any target had no HP, the next step waits 2.5 s;
            // otherwise it runs at once.
            bool isNoHp = false;

            //遍历所有的伤害数据
            foreach (BuffDamageData _buffDamage in _buffDamageDic.Values)
            {
                BattleRole brole = BattleManager.Instance.battleRoleController.GetRoleByIndex(_buffDamage.source);

                if (brole.DataRole.hasNoHp)
                {
                    isNoHp = true;
                    brole.PlayAnim("die");

                    SuperFunction.Instance.AddEventListener(brole.gameObject, "pose_stop", (SuperEvent se) =>
                    {
                        SuperFunction.Instance.RemoveEventListener(brole.gameObject, "pose_stop");
                        if (brole.DataRole.IsDead)
                        {
                            brole.Die();
                        }
                    });
                }
            }

            if (isNoHp)
            {
                int intervalId = SuperTween.Instance.DelayCall(2.5f, () =>
                {
                    CountDamageBack();
                });
                SuperTween.Instance.SetTag(intervalId, "Battle_tag");
            }
            else
            {
                CountDamageBack();
            }
        }

        private void CountDamageBack()
        {
            // Scans role indices 0 to 11 and revives each role that addReviveEffect flagged with
            // willRevive, playing an effect on its object.
            List<BattleRole> roleList = new List<BattleRole>();
            for (int i = 0; i < 12; i++)
            {
                BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(i);
                if (data != null)
                {
                    if (data.willRevive)
                    {
                        data.Revive();
                        BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                        roleList.Add(role);

                        EffectManager.Instance.PlayEffect(1590019, role.gameObject);
                    }
                }
            }

            // When roles were revived, they return to standby after 1 s and CheckDieAnimStop runs
            // after 2 s; otherwise CheckDieAnimStop runs at once. Both delays are tagged for
            // GiveUp.
            if (roleList.Count > 0)
            {
                int intervalId = SuperTween.Instance.DelayCall(1f, () =>
                {
                    foreach (BattleRole role in roleList)
                    {
                        role.PlayAnim("standby");
                    }

                });
                SuperTween.Instance.SetTag(intervalId, "Battle_tag");

                int iid = SuperTween.Instance.DelayCall(2f, () =>
                {
                    CheckDieAnimStop();
                });
                SuperTween.Instance.SetTag(iid, "Battle_tag");
            }
            else
            {
                CheckDieAnimStop();
            }
        }

        /// <summary>
        /// 添加需要添加复活效果
        /// </summary>
        /// <param name="willReviveList"></param>
        protected void addReviveEffect(List<int> willReviveList)
        {
            // Only marks the roles. Revive runs later in CountDamageBack, and handleRoleRevive
            // needs this flag to accept the hp and anger values.
            for (int i = 0; i < willReviveList.Count; i++)
            {
                BaseRoleData brd = BattleRoleDataManager.Instance.getRoleData(willReviveList[i]);
                brd.willRevive = true;
            }
        }

        /// <summary>
        /// 删除花色结束后的buff
        /// </summary>
        /// <param name="buffdelList"></param>
        protected void deleteBuffHalfRound(List<buffdel> buffdelList)
        {
            int cnt = buffdelList.Count;
            for (int i = 0; i < cnt; i++)
            {
                // Each entry removes one buff id from one target role.
                buffdel bdel = buffdelList[i];
                BaseRoleData brd = BattleRoleDataManager.Instance.getRoleData(bdel.targetid);
                brd.removeOnePvpBuff(bdel.bufid);
            }
        }

        /// <summary>
        /// 增加花色结束后的buff
        /// </summary>
        /// <param name="buffaddList"></param>
        protected void addBuffHalfRound(List<buffadd> buffaddList)
        {
            int cnt = buffaddList.Count;
            for (int i = 0; i < cnt; i++)
            {
                buffadd badd = buffaddList[i];
                // Each added buff is built from the static BuffObj for its id, with a second
                // argument of 1.
                BuffObj bo = StaticData.GetData<BuffObj>(badd.bufid);
                BuffData bd = new BuffData(bo, 1);
                BaseRoleData brd = BattleRoleDataManager.Instance.getRoleData(badd.targetid);
                brd.addOnePvpBuff(bd);
            }
        }

        /// <summary>
        /// 计算花色基因的buff
        /// </summary>
        /// <param name="angerGeneList"></param>
        protected bool caculateGeneAngerChange(List<anger_gene> angerGeneList)
        {
            for (int i = 0; i < angerGeneList.Count; i++)
            {
                anger_gene g = angerGeneList[i];
                BaseRoleData brd = BattleRoleDataManager.Instance.getRoleData(g.targetid);
                brd.changeAngerNum(g.anger_add);
            }

            // Returns true whenever the list is non-empty, even if every anger_add is 0.
            // OperationHalfSeq uses this to delay the damage display.
            return angerGeneList.Count > 0;
        }

        /// <summary>
        /// 通过bufectList获取需要播放的伤害数据
        /// </summary>
        /// <param name="bufectList"></param>
        protected Dictionary<int, BuffDamageData> GetBuffDamageData(List<bufect> bufectList)
        {
            // Groups effects into one BuffDamageData per targetid, skipping subtype 32 because
            // HandleRoundAddHpAndAngerBuff has already applied it. For example, value_type-3
            // entries of -50 and -30 for target 4 give key 4 the damageList [-50, -30].
            Dictionary<int, BuffDamageData> tem = new Dictionary<int, BuffDamageData>();
            for (int i = 0; i < bufectList.Count; i++)
            {
                bufect bu = bufectList[i];

                BuffObj bo = StaticData.GetData<BuffObj>(bu.buffid);
                if (bo.buff_subType == 32)
                    continue;
                /*20 buff过渡 30 直接伤害 31 治疗过渡 32 治疗直接 33 暴击过渡 34 破击过渡 35 命中过渡 36 闪避过渡 高14位单个属性，中间4位属性类型，低14位固定值为3*/
                BuffDamageData bdd = null;
                // A target gets an entry even when none of its effects is value_type 3 or 18; it
                // then has an empty damage list, but StartShowBuffDamage still plays injure for
                // it.
                if (tem.ContainsKey(bu.targetid))
                {
                    bdd = tem[bu.targetid];
                }
                else
                {
                    bdd = new BuffDamageData();
                    bdd.source = bu.targetid;
                    bdd.damageList = new List<int>();
                    tem.Add(bu.targetid, bdd);
                }

                if (bu.value_type == 3)
                {
                    bdd.damageList.Add(bu.value);
                }
                else if (bu.value_type == 18)
                {
                    //血量直接播放,怒气处理
                    bdd.anger += bu.value;
                }
            }

            return tem;
        }

        protected bool HandleRoundAddHpAndAngerBuff(List<MsgPb.bufect> bufectList)
        {
            // Applies subtype-32 effects at once: value_type 3 changes HP and shows a number in
            // colour 1, value_type 18 changes anger, and any other type is logged. Returns true if
            // any subtype-32 entry was found, including logged ones.
            bool handled = false;
            for (int i = 0; i < bufectList.Count; i++)
            {
                bufect bu = bufectList[i];
                BuffObj bo = StaticData.GetData<BuffObj>(bu.buffid);
                // Every subtype-32 entry in the list is applied here.
                if (bo.buff_subType == 32)
                {
                    if (bu.value_type == 3)
                    {
                        BattleRole ddd = BattleManager.Instance.battleRoleController.GetRoleByIndex(bu.targetid);
                        ddd.DataRole.changeHp(bu.value, DamageType.Normal);
                        BattleDamageNumNewTool.Instance.GetDamageNum(ddd.PlaceIndex, bu.value.ToString(), 1, 0, ddd.gameObject);
                    }
                    else if (bu.value_type == 18)
                    {
                        BattleRole ddd = BattleManager.Instance.battleRoleController.GetRoleByIndex(bu.targetid);
                        ddd.DataRole.changeAngerNum(bu.value);
                    }
                    else
                    {
                        SuperDebug.LogError("HandleRoundAddHpAndAngerBuff 报错了");
                    }
                    handled = true;
                }
            }
            return handled;
        }


        protected void handleRoleRevive(List<relive_effect> reliveList)
        {
            for (int i = 0; i < reliveList.Count; i++)
            {
                BaseRoleData brd = BattleRoleDataManager.Instance.getRoleData(reliveList[i].targetid);

                // Only roles already flagged willRevive take the revive HP and anger, so
                // addReviveEffect must run first. Any other role is logged and left unchanged.
                if (brd.willRevive)
                {
                    brd.ReviveHp = reliveList[i].hp;
                    brd.ReviveAnger = reliveList[i].anger;
                }
                else
                {
                    SuperDebug.LogError("pvp中复活了不该复活的人");
                }
            }
        }
        
        int tweenId = 0;

        private void CheckDieAnimStop()
        {
            // Polls every 0.1 s while the role controller reports a role in its die list. Only
            // after that does it move on to MidwayChangeEmbattle, so the next half round waits for
            // those roles.
            if (BattleManager.Instance.battleRoleController.CheckListHasDie())
            {
                tweenId = SuperTween.Instance.DelayCall(0.1f, () =>
                      {
                          CheckDieAnimStop();
                          tweenId = 0;
                      });
                SuperTween.Instance.SetTag(tweenId, "Battle_tag");
            }
            else
            {
                MidwayChangeEmbattle();
            }
        }

        public override void MidwayChangeEmbattle()
        {
            // The next attacker is the side opposite SideAttack; before any attack (SideAttack
            // -1), it is 0 when the left side acts first, else 1. For example, SideAttack 0 gives
            // attacker 1.
            int attacker = -1;
            if (SideAttack == -1)
            {
                attacker = TournamentManager.Instance.IsLeftFirstly()
                    ? 0
                    : 1;
            }
            else
            {
                attacker = SideAttack == 0 ? 1 : 0;
            }

            BattleManager.Instance.battleView.ShowAttacker(attacker == 0);//半回合开始
            // The first call skips hints and embattle entirely.
            if (IsFirstChangeAttacker)
            {
                IsFirstChangeAttacker = false;
                MidwayChangeEmbattleEnd();
            }
            else
            {
                if (attacker == 1)
                {
                    BattleManager.Instance.battleView.ShowBattleHint(4);
                }

                // The local side opens embattle if OwnerCanEmbattle allows, and a robot opponent
                // embattles if OppCanEmbattle allows; otherwise the flow goes straight to
                // MidwayChangeEmbattleEnd. A human opponent instead goes to BuffDieCheckStop.
                if (attacker == 0)
                {
                    // 以后战斗切换攻击者
                    if (TournamentManager.Instance.OwnerCanEmbattle())
                    {
                        BattleManager.Instance.battleEmbattleController.StartOrStopEmbattle(true);
                    }
                    else
                    {
                        MidwayChangeEmbattleEnd();
                    }
                }
                else if (attacker == 1)
                {
                    // 以后战斗切换攻击者
                    if (TournamentManager.Instance.OppIsRobot())
                    {
                        if (TournamentManager.Instance.OppCanEmbattle())
                        {
                            BattleManager.Instance.battleEmbattleController.RobotEmbattle();
                        }
                        else
                        {
                            MidwayChangeEmbattleEnd();
                        }
                    }
                    else
                    {
                        BuffDieCheckStop();
                    }
                }

            }
        }

        private void BuffDieCheckStop()
        {
            // Runs ProcessStop if the buff damage ended the battle; otherwise nothing further
            // happens here.
            CheckAttackStop();
            if (!NoneAttackStop())
            {
                ProcessStop();
            }
        }

        public override void MidwayChangeEmbattleEnd()
        {
            // Raycasts are closed while the next attacker is set up, and OppBeforeAttackerEnd
            // reopens them. The attacker is computed as in MidwayChangeEmbattle. The local side or
            // a robot go to BeforeAttackerEnd, with hint 5 for a robot, and a human opponent goes
            // to OppBeforeAttackerEnd.
            SuperGraphicRaycast.SetIsOpen(false, "回合结束结算buff关闭");
            SuperRaycast.SetIsOpen(false, "回合结束结算buff关闭");
            int attacker = -1;

            if (SideAttack == -1)
            {
                attacker = TournamentManager.Instance.IsLeftFirstly()
                    ? 0
                    : 1;
            }
            else
            {
                attacker = SideAttack == 0 ? 1 : 0;
            }

            if (attacker == 0 || TournamentManager.Instance.OppIsRobot())
            {
                if (attacker == 1)
                {
                    BattleManager.Instance.battleView.ShowBattleHint(5);
                }
                BeforeAttackerEnd(attacker);
            }
            else
            {
                OppBeforeAttackerEnd(attacker);
            }
        }

        private void OppBeforeAttackerEnd(int attacker)
        {
            SuperGraphicRaycast.SetIsOpen(true, "回合结束结算buff开启");
            SuperRaycast.SetIsOpen(true, "回合结束结算buff开启");
            // A pending stop ends the battle here before the turn is handed over.
            CheckAttackStop();
            if (!NoneAttackStop())
            {
                ProcessStop();
                return;
            }
            // SideAttack must be set before CheckOppNext, which replays only while SideAttack is
            // 1.
            SideAttack = attacker;
            BattleManager.Instance.battleView.ShowBattleHint(5);
            AfterAttacker();
            EventBus.Instance.Dispatch("HIDE_SELECT_CIRCLE");
            CanSelectHero = false;
            CheckOppNext();
        }
        #endregion

        /// <summary>
        /// 操作流程数据
        /// </summary>
        /// <param name="ss"></param>
        public override void OperationFlowData(SkillSeq ss)
        {
            // Only a human opponent's sequences are queued; local and robot sequences become
            // commands at once. IsSendInstruct is cleared for every received sequence.
            if (SideAttack == 1 && !TournamentManager.Instance.OppIsRobot())
            {
                _flowDataLIst.Add(ss);
                CheckOppNext();
            }
            else
            {
                OperationOwnerFlowData(ss);
            }
            IsSendInstruct = false;
        }

        private void CheckOwnerNext()
        {
            if (_curBca == null && _initiativeFlowDataLIst.Count > 0)
            {
                SkillSeq ss = _initiativeFlowDataLIst[0];
                _initiativeFlowDataLIst.RemoveAt(0);
                OperationOwnerFlowData(ss);
            }
        }

        private void OperationOwnerFlowData(SkillSeq ss)
        {
            FlowData fdata = TournamentManager.Instance.AnalyzeSkillSeq(ss);
            fdata.flowDataPreHandle();//流程数据预处理
            // State 1 builds the command with no next callback, and otherwise NextAction is
            // passed. The command is appended to _bcaList and becomes _curBca.
            if (State == 1)
            {
                _curBca = new BattleCommandAction(fdata, null, ActionStop);
            }
            else
            {
                _curBca = new BattleCommandAction(fdata, NextAction, ActionStop);
            }

            _bcaList.Add(_curBca);
        }

        /// <summary>
        /// 尝试处理对方的流程数据，理论上叫处理这个更合适_flowDataLIst.Count一定有内容，否则统计结果不对
        /// </summary>
        private void CheckOppNext()
        {
            // Takes one queued sequence at a time; OppGotoNext or OppGotoStop call this again for
            // the next one.
            if (!_notNext && _flowDataLIst.Count > 0 && SideAttack == 1)
            {
                SkillSeq ss = _flowDataLIst[0];
                _flowDataLIst.RemoveAt(0);
                OperationOppFlowData(ss);
            }
        }

        /// <summary>
        /// 操作对方的流程数据
        /// </summary>
        /// <param name="ss"></param>
        private void OperationOppFlowData(SkillSeq ss)
        {
            _notNext = true;
            FlowData fdata = TournamentManager.Instance.AnalyzeSkillSeq(ss);
            fdata.flowDataPreHandle();
            // attack_type 2 or 4 sets State 1 and a command without a next callback, so only
            // OppGotoStop continues the queue. Other types set State 2, and OppGotoNext continues
            // the queue earlier.
            if (fdata.skillData.skillObj.attack_type == 2 || fdata.skillData.skillObj.attack_type == 4)
            {
                State = 1;
                _curBca = new BattleCommandAction(fdata, null, OppGotoStop);
            }
            else
            {
                this.State = 2;
                _curBca = new BattleCommandAction(fdata, OppGotoNext, OppGotoStop);
            }

            _bcaList.Add(_curBca);
        }

        /// <summary>
        /// Opps the going stop.
        /// </summary>
        private void OppGotoStop()
        {
            // _bcaList is treated as first-in, first-out: the oldest command is removed when a
            // command stops.
            _bcaList.RemoveAt(0);
            // With State 1 there is no OppGotoNext call, so the replay lock is released here
            // instead.
            if (State == 1)
            {
                _curBca = null;
                _notNext = false;
                CheckOppNext();
            }

            // ProcessStop runs only when a stop is pending, no command remains and AttackStop is
            // not 3. Otherwise a pending attacker change is retried.
            if (!NoneAttackStop() && _bcaList.Count == 0 && AttackStop != 3)
            {
                ProcessStop();
            }
            else
            {
                CheckChangeAttaker();
            }

        }

        /// <summary>
        /// Opps the going next.
        /// </summary>
        private void OppGotoNext()
        {
            // Releases the replay lock so the next queued sequence can start before this command's
            // stop callback fires.
            _curBca = null;
            _notNext = false;
            CheckOppNext();
        }

        /// <summary>
        /// 检查自动战斗
        /// </summary>
        protected override void CheckAutoAttack()
        {
            // While a human opponent attacks, nothing is automated, because that opponent's moves
            // arrive through OperationFlowData.
            if (SideAttack == 1 && !TournamentManager.Instance.OppIsRobot())
            {
                return;
            }

            // In State 1 with no command running, a big skill is cast if HasBigSkill finds a
            // source: always for the robot, and for the local side only with auto attack on. A
            // result of -1 moves to the SmallSkill phase. Otherwise the robot, or the local side
            // with auto attack on, uses a small skill.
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
                        ChangePhase(BattlePhase.SmallSkill);
                    }
                }
            }
            else
            {
                if (SideAttack == 1)
                {
                    OppSmallSkill();
                }
                else if (BattleManager.Instance.IsAutoAttack)
                {
                    OwnerSmallSkill();
                }
            }
        }

        public override void GiveUp()
        {
            // Cancels every delayed call tagged "Battle_tag", which stops the damage, revive and
            // poll chains, and returns all roles to standby.
            SuperTween.Instance.RemoveWithTag("Battle_tag");
            foreach (BattleRole role in BattleManager.Instance.battleRoleController.RoleDic.Values)
            {
                role.PlayAnim("standby");
            }
        }

        /// <summary>
        /// An empty override, so the inherited skill check does nothing in tournament battles.
        /// </summary>
        protected override void CheckSkill()
        {
        }

    }
}
