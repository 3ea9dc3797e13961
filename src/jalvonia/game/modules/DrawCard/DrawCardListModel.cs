/*
 * Panel model whose only data is a DrawCardBigType value.
 */
namespace jalvonia.game.modules.DrawCard
{
    public class DrawCardListModel:jalvonia.game.common.ui.model.PanelModelBase
    {
        public DrawCardBigType bigType;
    }
}
