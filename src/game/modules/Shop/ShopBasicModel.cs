/*
 * Extends the panel model base with a single shop type field.
 */
using jalvonia.game.common.ui.model;
using MsgPb;
using game.common;

namespace game.modules.Shop
{
    public class ShopBasicModel : PanelModelBase
    {
        //! 基础数据模型 用于公用货币栏的显示
        public ShopType shopType;
    }
}
