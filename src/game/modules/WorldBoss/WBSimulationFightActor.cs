/*
 * Groups one side's roles in the simulated world boss fight; the side counts as defeated once
 * every role has died, which also holds for an empty list.
 */
using System.Collections.Generic;

namespace game.modules.WorldBoss
{
    public class WBSimulationFightActor
    {
        public ulong id;
        public List<WBSimulationFightRoleData> roleDatas;

        public WBSimulationFightActor()
        {
            roleDatas = new List<WBSimulationFightRoleData>();
        }

        public bool IsDefeated()
        {
            for (int i = 0; i < roleDatas.Count; i++)
            {
                if (!roleDatas[i].isDied)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
