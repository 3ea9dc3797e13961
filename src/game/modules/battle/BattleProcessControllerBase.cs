/*
 * Holds battle state shared by process controllers and the helpers they call: the queue of running
 * BattleCommandActions, the current side and State, the side-0 damage tally, and the AttackStop
 * code that records whether a side is wiped. Many virtual members are empty hooks or return fixed
 * values for subclasses to replace. The concrete helpers read role data by slot, with slots 0–5 on
 * side 0 and 6–11 on side 1.
 */
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superTween;
using jalvonia.game.modules.battle.pvp;
using System;
using System.Collections.Generic;
using UnityEngine;
using game.data;
using MsgPb;
using AssemblyCSharp;

namespace game.modules.battle
{
    public class BattleProcessControllerBase
    {

        public int ClickNum;


        /// <summary>
        /// Static, so the band total is shared by every controller instance.
        /// </summary>
        public static int BandNum;
	/// <summary>
	/// 0 while both sides have a living role, 1 when only the defending side is wiped, 2 when the
	/// attacking side is wiped; set by CheckAttackStop.
	/// </summary>
	public int AttackStop;
	public int CurBand;


	/// <summary>
	/// Command actions that have started and not yet stopped, oldest first.
	/// </summary>
	protected List<BattleCommandAction> _bcaList = new List<BattleCommandAction>();
	/// <summary>
	/// In the ladder controller, 1 means one-at-a-time actions and 2 means actions that can be
	/// queued together.
	/// </summary>
	public int State;
	public bool CanSelectHero;
	int _totalDamage;
	int _hitNum;
	public bool IsAutoTemp;
	public bool IsSendInstruct;


	/// <summary>
	/// -1 until an action sets it; then 0 for slots 0–5 and 1 for the rest.
	/// </summary>
	public int SideAttack = -1;

        protected BattleCommandAction _curBca;

        public BattleProcessControllerBase()
        {
            
        }
        public virtual void Init()
        {
            BattleManager.Instance.battleView.CloseOnlyAuto();
            _totalDamage = 0;
            _hitNum = 0;

            BattleManager.Instance.battleScene.OpenOrCloseCameraDrag(true);
        }
        public virtual void PauseBattleProcess(bool pause)
        {

        }

        /// <summary>
        /// Tallies hits only while side 0 attacks: hits of 120 and 80 show a total of 200 and a
        /// count of 2 until HideTotalDamage resets both.
        /// </summary>
        public virtual void ShowHitNum(int damage)
        {
            if (SideAttack == 0)
            {
                _totalDamage += damage;
                _hitNum++;
                BattleManager.Instance.battleView.ShowTotalDamage(_totalDamage);
                BattleManager.Instance.battleView.ShowHitNum(_hitNum);
            }
        }

        public virtual void HideTotalDamage()
        {
            BattleManager.Instance.battleView.HideTotalDamage();
            _totalDamage = 0;
            _hitNum = 0;
        }
        public virtual void InitBattleData()
        {

        }

        public virtual bool IsInAttackList(int source)
        {
            return false;
        }
        protected virtual void NextAction()
        {

        }

        protected virtual void ActionStop()
        {

        }

        public bool NoneAttackStop()
        {
            return AttackStop == 0;
        }

        /// <summary>
        /// True when either side has no role with hp left, with empty slots counting as having
        /// none. The defending side is only scanned when the attackers still have hp, since
        /// otherwise the result is already true.
        /// </summary>
        public bool NoAttackHp()
        {
            bool allAtkDead = true;
            bool allDefDead = true;
            for (int i = 0; i < 6; i++)
            {
                BaseRoleData role1 = BattleRoleDataManager.Instance.getRoleData(i);
                if (role1 != null && !role1.hasNoHp)
                {
                    allAtkDead = false;
                    break;
                }

            }
            if (!allAtkDead)
            {
                for (int i = 6; i < 12; i++)
                {
                    BaseRoleData role1 = BattleRoleDataManager.Instance.getRoleData(i);
                    if (role1 != null && !role1.hasNoHp)
                    {
                        allDefDead = false;
                        break;
                    }
                }
            }
            return allAtkDead || allDefDead;
        }

        /// <summary>
        /// Uses IsDead rather than hasNoHp. Max picks 2 over 1, so if both sides are dead the
        /// attackers' code wins: all attackers dead gives 2, only the defenders dead gives 1, and
        /// otherwise the result is 0.
        /// </summary>
        public void CheckAttackStop()
        {
            int atkStop = 2;

            for (int i = 0; i < 6; i++)
            {
                BaseRoleData role1 = BattleRoleDataManager.Instance.getRoleData(i);
                if (role1 != null && !role1.IsDead)
                {
                    atkStop = 0;
                    break;
                }
            }
            int defStop = 1;
            for (int i = 6; i < 12; i++)
            {
                BaseRoleData role1 = BattleRoleDataManager.Instance.getRoleData(i);
                if (role1 != null && !role1.IsDead)
                {
                    defStop = 0;
                    break;
                }
            }
            ChangeAttackStop(Math.Max(0, Math.Max(atkStop, defStop)));

        }

        /// <summary>
        /// The hooks run around the assignment, so BeforeAttackStop still sees the old value and
        /// AfterAttackStop sees the new one.
        /// </summary>
        public void ChangeAttackStop(int stop)
        {
            BeforeAttackStop();
            AttackStop = stop;
            AfterAttackStop();
        }
        public virtual void BeforeAttackStop()
        {

        }

        public virtual void AfterAttackStop()
        {

        }
        protected virtual void ProcessStop()
        {
            BattleManager.Instance.battleMaveController.MaveStop();
        }


        /// <summary>
        /// Cancels every delayed call tagged Battle_tag and removes all event listeners from each
        /// role.
        /// </summary>
        public virtual void BreakOffProcess()
        {
            SuperTween.Instance.RemoveWithTag("Battle_tag");
            foreach (BattleRole role in BattleManager.Instance.battleRoleController.RoleDic.Values)
            {
                SuperFunction.Instance.RemoveEventListener(role.gameObject);
            }
        }

        public virtual void Destroy()
        {
            _curBca = null;
            _bcaList.Clear();
        }

        public virtual void ChangeAutoAttack()
        {

        }

        public virtual void ConjureSmallSkill(int source)
        {

        }

        public virtual void ConjureBigSkill(int source)
        {

        }
        public bool CanSmallSkill(int source)
        {
            BaseRoleData data = BattleRoleDataManager.Instance.getRoleData(source);
            return CanSmallSkill(data);
        }

        /// <summary>
        /// A role can use its small skill only if it exists, has hp, is not limited, has a nonzero
        /// backAttackType, is not already in the attack list and can attack; ClearSkill zeroes
        /// backAttackType, which blocks this.
        /// </summary>
        public bool CanSmallSkill(BaseRoleData data)
        {
            if (data != null && !data.hasNoHp && !data.isLimited() && data.backAttackType != 0 && !IsInAttackList(data.source) && data.CanAttack)
            {
                return true;
            }
            return false;
        }


        public virtual bool StartCombo(int source, FlowData flowData)
        {
            return false;
        }

        public virtual void StartProcess()
        {


        }

        public virtual void OperationFlowData(SkillSeq ss)
        {

        }

        public virtual void OperationHalfSeq(BtHalfSeq hs)
        {

        }

        public virtual void MidwayChangeEmbattle()
        {

        }

        public virtual void MidwayChangeEmbattleEnd()
        {

        }

        public virtual void GiveUp()
        {

        }

        public virtual void InformChangeAttaker()
        {

        }
        /// <summary>
        /// -1 means no side yet and clears nothing; 0 clears slots 0–5, and any other value clears
        /// slots 6–11.
        /// </summary>
        public void ClearSkill(int attaker)
        {
            if (attaker == -1)
            {
                return;
            }
            int sour = 0;
            int end = 0;
            if (attaker == 0)
            {
                sour = 0;
                end = 6;
            }
            else
            {
                sour = 6;
                end = 12;
            }

            for (int i = sour; i < end; i++)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                if (role != null)
                {
                    role.DataRole.backAttackType = 0;
                    role.DataRole.preAttackType = 0;
                }
            }
        }

    }

}
