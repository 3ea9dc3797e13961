/*
 * Carries the inputs for both battle loading views: type (0–4) selects which role-data fields are
 * used, and levelObj, BattleType and loadingSituation choose the scene, the extra assets, the
 * background and the tips.
 */
using jalvonia.game.common.ui.model;
using game.common;
using game.common.data;
using game.data;
using game.CsvObj;

namespace game.modules.loading
{
    public class BattleLoadingViewModel : PanelModelBase
    {
        public int type;

        public BattleType BattleType;

        public int[] mineAttacker;

        public BaseRoleData[] mineData;

        public BaseRoleData[] monsterData;

        public CustomeLevelObj levelObj;

        public double attack;

        public double hp;

        public UIRandomLoadingTools.LoadingSituation loadingSituation;
    }
}
