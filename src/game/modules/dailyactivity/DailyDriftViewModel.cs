
/*
 * Panel model holding two integers, MaxSymtem and MaxMine.
 */
namespace game.modules.DailyActivity
{
    public class DailyDriftViewModel : jalvonia.game.common.ui.model.PanelModelBase
    {
        public int MaxSymtem;
        public int MaxMine;
    }
}
