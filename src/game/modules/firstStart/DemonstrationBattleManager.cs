/*
 * Lazily created singleton that holds five fixed guide heroes keyed by id. StartDemonstration sets
 * IsDemonstration and passes a deferred action to GuideDemonstration.Start. That action builds a
 * demonstration battle loading model with two of those heroes and opens the demonstration loading
 * panel. StopDemonstration empties HeroList and sets it to null.
 */
using game.common;
using game.common.data;
using game.data;
using System.Collections.Generic;
using game.CsvObj;


namespace game.modules.firststart
{
    public class DemonstrationBattleManager
    {
        public bool IsDemonstration = false;
        #region 单例

        private static DemonstrationBattleManager _instance;

        /// <summary>
        /// Private, so HeroList is filled only once, when Instance is first read.
        /// </summary>
        private DemonstrationBattleManager()
        {
            HeroList = new Dictionary<int, GuideHeroData>();
            HeroList.Add(10091000, new GuideHeroData(10091000));  //施图尔曼
            HeroList.Add(10281000, new GuideHeroData(10281000));  //皮提亚
            HeroList.Add(10101000, new GuideHeroData(10101000));  //弗莉亚
            HeroList.Add(10021000, new GuideHeroData(10021000));  //波尔特
            HeroList.Add(10161000, new GuideHeroData(10161000));  //埃斯美拉德
        }

        public static DemonstrationBattleManager Instance
        {
            get { return _instance ?? (_instance = new DemonstrationBattleManager()); }
        }

        /// <summary>
        /// 开始Demonstration
        /// </summary>
        public void StartDemonstration()
        {
            IsDemonstration = true;
            // Runs whenever GuideDemonstration invokes it. Both lookups need HeroList to still
            // hold ids 10091000 and 10281000, so StopDemonstration must not have run before then.
            System.Action act = () =>
            {
                loading.BattleLoadingViewModel showModel = new loading.BattleLoadingViewModel();
                // The team array has six slots, and only the first two are filled.
                BaseRoleData[] myCells = new BaseRoleData[6] { HeroList[10091000], HeroList[10281000], null,null,null,null };
                showModel.BattleType = BattleType.Demonstration;
                showModel.type = 3;
                showModel.mineData = myCells;
                showModel.levelObj = StaticData.GetData<CustomeLevelObj>(2210000);
                showModel.loadingSituation = UIRandomLoadingTools.LoadingSituation.CommonBattle;

                jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.DemonstrationLoading, showModel);
            };

            GuideDemonstration.Start(act);
        }

        /// <summary>
        /// 关闭Demonstration
        /// </summary>
        public void StopDemonstration()
        {
            // Instance keeps returning this same object and the constructor won't run again, so
            // HeroList stays null afterwards.
            HeroList.Clear();
            HeroList = null;
        }

        #endregion

        public Dictionary<int, GuideHeroData> HeroList;

    }
}
