/*
 * DailyMission payload: mission ids only, without the task types PhpMissionData has.
 */
using System.Collections.Generic;

namespace game.modules.phpcount.data
{
    public class PhpDailyMissionData : PhpCountCommonData
    {
        public List<int> missionIdList;
    }
}
