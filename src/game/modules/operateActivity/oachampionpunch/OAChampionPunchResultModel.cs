/*
 * Panel model holding whether a punch mini-game round succeeded, set once through the constructor.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.operateactivity.oachampionpunch
{
    public class OAChampionPunchResultModel : PanelModelBase
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess;

        public OAChampionPunchResultModel(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
        }
    }
}
