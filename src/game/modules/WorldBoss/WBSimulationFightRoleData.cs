/*
 * Tracks one role in the simulated fight and counts how often each hurt type has hit it; a
 * non-boss role dies once the count for any one type reaches that type's condition_kill in
 * StaticConfig.
 */
using System.Collections.Generic;

namespace game.modules.WorldBoss
{
    public class WBSimulationFightRoleData
    {
        public int pos;
        public ulong owner;
        public bool isDied { get; private set; }
        public string roleName;
        public bool isBoss;

        private Dictionary<WBSimulationFightHurtType, int> m_hurtTimes;

        public WBSimulationFightRoleData(int _pos, ulong _owner, bool _isBoss, string _roleName)
        {
            pos = _pos;
            owner = _owner;
            isBoss = _isBoss;
            roleName = _roleName;

            m_hurtTimes = new Dictionary<WBSimulationFightHurtType, int>();
            isDied = false;
        }

        /// <summary>
        /// For example, with a condition_kill of 2 for Crit, the second Crit kills the role, and
        /// types absent from the config never kill. Boss roles only count hits and always return
        /// false.
        /// </summary>
        public bool Hurt(WBSimulationFightHurtType _hurtType)
        {
            if (!m_hurtTimes.ContainsKey(_hurtType))
            {
                m_hurtTimes.Add(_hurtType, 0);
            }
            m_hurtTimes[_hurtType]++;

            if (isBoss)
            {
                return false;
            }

            if (StaticConfig.WorldBossHurtType.ContainsKey(_hurtType) && m_hurtTimes[_hurtType] >= StaticConfig.WorldBossHurtType[_hurtType].condition_kill)
            {
                isDied = true;
            }
            return isDied;
        }
    }
}
