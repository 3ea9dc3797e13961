/*
 * Static helpers for the world-boss UI. They open the main view behind a function-unlock check,
 * format damage as a raw number or as a truncated percentage, pick a random boss speech line and a
 * random hit point for the current state, and map award state codes. They also open the settlement
 * and simulated-fight panels. Every fight-related helper reads its data from
 * WorldBossManager.Instance.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.guild;
using game.modules.guild.guildbosslevel;
using System;
using UnityEngine;

namespace game.modules.WorldBoss
{
    public static class WorldBossTools
    {
        static System.Action<bool> bes;
        public static void OpenWorldBossView(bool _isRetainAtfer = true)
        {
            string unlockTips = string.Empty;
            // On failure the unlock check fills unlockTips, and that text is shown instead of the
            // panel.
            if (UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncWorldBoss, out unlockTips))
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WorldBossView, null, _isRetainAtfer);
            else
                AlertPup.Instance().Alert(unlockTips);
        }

        /// <summary>
        /// Reading Instance creates the manager if none exists yet.
        /// </summary>
        public static bool CheckRedDot()
        {
            return WorldBossManager.Instance.RedDot;
        }

        /// <summary>
        /// Turns a value into display text. Percentages are truncated, not rounded, and any nonzero
        /// result below the smallest step is shown as that step.
        /// </summary>
        public static string GetValueString(ValueShowType _valueShowType, long _value, long _maxValue)
        {

            switch (_valueShowType)
            {
                case ValueShowType.Value:
                    return _value.ToString();
                case ValueShowType.Percent_TwoDecimalPlace:
                    if (_value == 0 || _maxValue == 0)
                        return "0%";
                    // Integer division runs before the float cast. Example: 1234 of 100000 gives
                    // 1234*10000/100000 = 123, then 1.23, shown as "1.23%"; 1 of 1000000 gives 0,
                    // which is shown as "0.01%".
                    var value  = (float)(_value * 10000 / _maxValue) / 100;
                    return value >= 0.01 ? value + "%" : "0.01%";
                case ValueShowType.Percent_ThreeDecimalPlace:
                    if (_value == 0 || _maxValue == 0)
                        return "0%";
                    // Same scheme with one more digit: 1234 of 100000 gives 1234, then 1.234%.
                    // Results below 0.001 are shown as "0.001%".
                    var value2 = (float)(_value * 100000 / _maxValue) / 1000;
                    return value2 >= 0.001 ? value2  + "%" : "0.001%";
                default:
                    return _value.ToString();
            }
        }

        /// <summary>
        /// Numeric form of the same percentages, with the same truncation but no minimum step. A
        /// zero max returns 0, and a zero value also yields 0.
        /// </summary>
        public static float GetValue(ValueShowType _valueShowType, long _value, long _maxValue)
        {
            switch (_valueShowType)
            {
                case ValueShowType.Value:
                    return _value;
                case ValueShowType.Percent_TwoDecimalPlace:
                    if(_maxValue == 0)
                        return 0;
                    return (float)(_value * 10000 / _maxValue) / 100;
                case ValueShowType.Percent_ThreeDecimalPlace:
                    if (_maxValue == 0)
                        return 0;
                    return (float)(_value * 100000 / _maxValue) / 1000f;
                default:
                    return _value;
            }
        }

        public static WorldbossMonsterObj.BubbleTextSound RandomBubbleTextSound(WorldbossMonsterObj _obj,WorldBossState _state)
        {
            // FunctionNotOpen is treated as WaitingFight, matching how ReqInfo rewrites that
            // state.
            if (_state == WorldBossState.FunctionNotOpen)
                _state = WorldBossState.WaitingFight;

            if (_obj.bubbleTextSound.ContainsKey(_state))
            {
                var list = _obj.bubbleTextSound[_state];
                // The int overload of Random.Range excludes its upper bound, so v falls between 0
                // and Count - 1.
                var v = UnityEngine.Random.Range(0, list.Count);
                return _obj.bubbleTextSound[_state][v];
            }
            else
            {
                // A state with no configured lines gets a default-constructed entry.
                return new WorldbossMonsterObj.BubbleTextSound();
            }
        }

        public static void ShowSettlementView()
        {
            // Reuses the guild boss settlement panel, filled with the last fight's damage, the
            // boss max HP and the awards.
            var model = new GuildBossBattleSettlementModel();

            model.Damage = WorldBossManager.Instance.NowFightDamage;
            model.TotalHP = WorldBossManager.Instance.BossMaxHP;
            model.DamagePercent = GuildCommonUse.GetHpPersent(WorldBossManager.Instance.NowFightDamage, WorldBossManager.Instance.BossMaxHP);

            model.Awards = WorldBossManager.Instance.NowFightAwards;
            // Closing the panel reopens the world-boss view and passes the retain flag through.
            model.ClickClose = (_isRetainAtfer) =>
            {
                OpenWorldBossView(_isRetainAtfer);
            };

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossBattleSettlement, model);
        }

        public static void ShowSettlementViewSimulationFight(Action<bool> ShowEnd = null)
        {
            // ShowEnd is optional and, when given, is invoked with true once the award display
            // reports completion.
            game.common.manager.ShowAwardDataManager.Instance.ShowAward(WorldBossManager.Instance.NowFightAwards, true, (e) =>
            {
                if (ShowEnd!=null)
                {
                    ShowEnd.Invoke(true);
                }
            });
        }


        public static void StartWBSimulationFight(long _totalDamage,bool _isKilled)
        {
            var report = WBSimulationFightManager.Instance.GetReport(_totalDamage, _isKilled);
            // Passes message_time and twice that value; for example, message_time 3 gives 3 and 6.
            var model = new WBSimulationFightModel(WorldBossManager.Instance.Config.message_time, 2* WorldBossManager.Instance.Config.message_time, report);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WorldBossSimulationFightView, model);
        }

        public static WorldBossAwardState GetAwardState(global::WorldBoss.RespDamageAwardInfo _ret, int _cellIndex)
        {
            // Server codes 0, 1 and 2 map to UnFinish, CanGet and AlreadyGet. Any other code
            // returns -1 cast to the enum.
            if (_ret.info[_cellIndex].state == 0)
                return WorldBossAwardState.UnFinish;
            else if (_ret.info[_cellIndex].state == 1)
                return WorldBossAwardState.CanGet;
            else if (_ret.info[_cellIndex].state == 2)
                return WorldBossAwardState.AlreadyGet;
            else
                return (WorldBossAwardState)(-1);
        }

        public static Vector2 GetHitPosition(WorldbossMonsterObj _obj)
        {
            Vector2 center;
            int r;
            // Only FightingNormal uses the normal circle; every other state uses the rage circle.
            // Each array holds x, y and the radius.
            if (WorldBossManager.Instance.State == WorldBossState.FightingNormal)
            {
                center = new Vector2(_obj.hit_circle_normal[0], _obj.hit_circle_normal[1]);
                r = _obj.hit_circle_normal[2];
            }
            else
            {
                center = new Vector2(_obj.hit_circle_rage[0], _obj.hit_circle_rage[1]);
                r = _obj.hit_circle_rage[2];
            }
            // Picks a uniformly random point inside the circle. For a circle of 100, 50, 20 the
            // result lies within 20 units of (100, 50).
            var p =  UnityEngine.Random.insideUnitCircle*r + center;
            return p;
        }
    }
}
