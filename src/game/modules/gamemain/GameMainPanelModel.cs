/*
 * Panel model holding a single unlock system id, fixed when the model is constructed.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.gamemain
{
    public class GameMainPanelModel : PanelModelBase
    {
        public int m_UnlockSystemId;
        public GameMainPanelModel(int unlockId)
        {
            m_UnlockSystemId = unlockId;
        }
    }
}
