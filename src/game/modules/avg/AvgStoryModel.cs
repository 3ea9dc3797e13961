using jalvonia.game.common.ui.model;

namespace game.modules.avg
{
    /// <summary>
    /// Model of the AVG panel: the controller that plays the story in it.
    /// </summary>
    public class AvgStoryModel : PanelModelBase
    {
        public AvgStoryController avgStoryController;
    }
}
