/*
 * Tracks which battle slot is the current attack target; the loops treat slots 6–11 as enemies and
 * 0–5 as allies. Clicks and three event-bus events (registered in Init, removed in Destroy) update
 * _selectTargetEnemy, the chosen enemy, and copy it into target. CurrentSelectEnemy exposes
 * target, and the selection arrow follows it. CheckTarget(false) instead points target at a random
 * living ally and leaves the chosen enemy alone.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using game.data;
using UnityEngine;
using AssemblyCSharp;

namespace game.modules.battle
{
	public class BattleSelectTargetController
	{

		public int CurrentSelectEnemy
		{
			get
			{
				return this.target;
			}
		}

		public void Init()
		{
			EventBus.Instance.Add("REFRESH_SELECT_TARGET", new Action<SimpleEvent>(this.refreshSelectTarget));
			EventBus.Instance.Add("HIDE_SELECT_CIRCLE", new Action<SimpleEvent>(this.hideSelectCircle));
			EventBus.Instance.Add("START_PVT_ROUND", new Action<SimpleEvent>(this.startPvtRound));
		}

		/// <summary>
		/// Picks the first enemy slot that holds role data, alive or not. If no slot does, the
		/// choice stays at 6.
		/// </summary>
		public void InitSelectTargetEnemy()
		{
			this._selectTargetEnemy = 6;
			for (int i = 6; i < 12; i++)
			{
				BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
				if (roleData != null)
				{
					this._selectTargetEnemy = i;
					break;
				}
			}
		}

		/// <summary>
		/// Clicks on slots below 6 are ignored. Slots 9–11 accept a click only when none of 6–8
		/// holds a living role. Clicking a different slot plays sound 19 even if that role is dead.
		/// A living role there becomes the target and the arrow moves, except at guide step 10327.
		/// Clicking the already selected living enemy calls battleView.ComboDown instead.
		/// </summary>
		public void ClickSelectTarget(int source)
		{
			if (source >= 6)
			{
				if (source > 8)
				{
					for (int i = 6; i < 9; i++)
					{
						BaseRoleData frontRoleData = BattleRoleDataManager.Instance.getRoleData(i);
						if (frontRoleData != null && !frontRoleData.hasNoHp)
						{
							return;
						}
					}
				}
				BaseRoleData clickedRoleData = BattleRoleDataManager.Instance.getRoleData(source);
				if (source != this._selectTargetEnemy)
				{
					SoundPlay.Instance.PlayEffectByID(19);
				}
				if (!clickedRoleData.hasNoHp)
				{
					if (this._selectTargetEnemy == source)
					{
						this._selectTargetEnemy = source;
						this.target = this._selectTargetEnemy;
						if (BattleManager.Instance.battleView != null)
						{
							BattleManager.Instance.battleView.ComboDown(null);
						}
					}
					else
					{
						if (Guide.isStart && Guide.Instance.nowIndex == 10327)
						{
							return;
						}
						this._selectTargetEnemy = source;
						this.target = this._selectTargetEnemy;
						this.showSelectCircle();
					}
				}
			}
		}

		/// <summary>
		/// Keeps the chosen enemy while it lives. Otherwise it moves to the lowest living enemy
		/// slot, or keeps the old slot if no enemy is alive.
		/// </summary>
		private void refreshSelectTarget(SimpleEvent e)
		{
			BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(this._selectTargetEnemy);
			if (targetRoleData == null || targetRoleData.hasNoHp)
			{
				for (int i = 6; i < 12; i++)
				{
					BaseRoleData enemyRoleData = BattleRoleDataManager.Instance.getRoleData(i);
					if (enemyRoleData != null && !enemyRoleData.hasNoHp)
					{
						this._selectTargetEnemy = i;
						break;
					}
				}
			}
			this.target = this._selectTargetEnemy;
			this.showSelectCircle();
		}

		/// <summary>
		/// Unlike refreshSelectTarget, this always resets to the lowest living enemy slot at round
		/// start and logs each slot it skips.
		/// </summary>
		private void startPvtRound(SimpleEvent e)
		{
			for (int i = 6; i < 12; i++)
			{
				BaseRoleData roleData = BattleRoleDataManager.Instance.getRoleData(i);
				if (roleData == null)
				{
					SuperDebug.Log("startPvtRound data == null " + i);
				}
				else if (roleData.hasNoHp)
				{
					SuperDebug.Log("startPvtRound hasNoHp " + i);
				}
				if (roleData != null && !roleData.hasNoHp)
				{
					SuperDebug.Log("startPvtRound " + i);
					this._selectTargetEnemy = i;
					break;
				}
			}
			this.target = this._selectTargetEnemy;
			SuperDebug.Log("startPvtRound target " + this.target);
			this.showSelectCircle();
		}

		/// <summary>
		/// No arrow is shown during auto-attack. Otherwise the arrow goes to the role at the
		/// current target slot.
		/// </summary>
		private void showSelectCircle()
		{
			if (BattleManager.Instance.IsAutoAttack)
			{
				SuperDebug.Log("showSelectCircle IsAutoAttack");
			}
			else
			{
				SuperDebug.Log("showSelectCircle IsNotAutoAttack");
			}
			if (BattleManager.Instance.IsAutoAttack)
			{
				return;
			}
			BattleRole roleByIndex = BattleManager.Instance.battleRoleController.GetRoleByIndex(BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
			if (roleByIndex == null)
			{
				SuperDebug.LogError("CurrentSelectEnemy : " + BattleManager.Instance.battleSelectTargetController.CurrentSelectEnemy);
			}
			BattleManager.Instance.battleView.ShowSelectArrow(roleByIndex);
		}

		private void hideSelectCircle(SimpleEvent e)
		{
			BattleManager.Instance.battleView.HideSelectArrow();
		}

		/// <summary>
		/// With isOwner true, a dead chosen enemy is replaced as in refreshSelectTarget, but the
		/// arrow is not moved. Otherwise the living allies are split by whether their source is
		/// below 3. target becomes a random source from the below-3 group, falling back to the
		/// other group only when that one is empty. Random.Range with int bounds excludes the upper
		/// bound, so every listed source can be picked.
		/// </summary>
		public void CheckTarget(bool isOwner)
		{
			if (isOwner)
			{
				BaseRoleData targetRoleData = BattleRoleDataManager.Instance.getRoleData(this._selectTargetEnemy);
				if (targetRoleData.hasNoHp)
				{
					for (int i = 6; i < 12; i++)
					{
						BaseRoleData enemyRoleData = BattleRoleDataManager.Instance.getRoleData(i);
						if (enemyRoleData != null && !enemyRoleData.hasNoHp)
						{
							this._selectTargetEnemy = i;
							break;
						}
					}
				}
				this.target = this._selectTargetEnemy;
			}
			else
			{
				List<int> frontSources = new List<int>();
				List<int> backSources = new List<int>();
				for (int j = 0; j < 6; j++)
				{
					BaseRoleData allyRoleData = BattleRoleDataManager.Instance.getRoleData(j);
					if (allyRoleData != null && !allyRoleData.hasNoHp)
					{
						if (allyRoleData.source < 3)
						{
							frontSources.Add(allyRoleData.source);
						}
						else
						{
							backSources.Add(allyRoleData.source);
						}
					}
				}
				if (frontSources.Count == 0 && backSources.Count == 0)
				{
					SuperDebug.LogError("报错了!!!!");
				}
				if (frontSources.Count > 0)
				{
					int frontIndex = UnityEngine.Random.Range(0, frontSources.Count);
					this.target = frontSources[frontIndex];
				}
				else
				{
					int backIndex = UnityEngine.Random.Range(0, backSources.Count);
					this.target = backSources[backIndex];
				}
			}
		}

		public void Destroy()
		{
			EventBus.Instance.Remove("REFRESH_SELECT_TARGET", new Action<SimpleEvent>(this.refreshSelectTarget));
			EventBus.Instance.Remove("HIDE_SELECT_CIRCLE", new Action<SimpleEvent>(this.hideSelectCircle));
			EventBus.Instance.Remove("START_PVT_ROUND", new Action<SimpleEvent>(this.startPvtRound));
		}

		/// <summary>
		/// The slot CurrentSelectEnemy returns. It usually equals _selectTargetEnemy, but
		/// CheckTarget(false) sets it to an ally source.
		/// </summary>
		private int target;

		private int _selectTargetEnemy = 6;
	}
}
