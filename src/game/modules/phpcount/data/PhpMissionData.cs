/*
 * MainMission payload: mission ids with a list of their task types in the same order.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpMissionData : PhpCountCommonData
    {
        public List<int> missionIdList;

        public List<int> missionTypeList;
    }
}
