/*
 * Carries the victory result data: stars, award, the heroes with their pre-battle levels by index,
 * and the level config.
 */
using jalvonia.game.common.ui.model;
using game.data;
using System.Collections.Generic;
using game.CsvObj;

namespace game.modules.battle
{
    public class UIBattleResultWinnerModel : PanelModelBase
    {
        public bool[] Star;

        public MsgPb.retPassMiss BattelAward;
        public List<BaseRoleData> HeroDataList;
        public List<int> LastLevel = new List<int>();
        public CustomeLevelObj LevelData;


    }
}
