using jalvonia.game.common.ui.model;
using game.common.info.data;


namespace game.modules.card
{
    public class CardLibraryModel : PanelModelBase
    {

        public bool isLibrary;
        /// <summary>
        /// 记录上次选的索引
        /// </summary>
        public int selectIndex = -1;

        public ItemData itemData;
        /// <summary>
        /// 选中的职业   0 全部，其余与 HeroObj 表中对应
        /// </summary>
        public int selectCareer;

    }
}
