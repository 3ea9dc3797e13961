/*
 * Plain row model built by OAListPage.SetListData and read by OAListCell. rankId drives the
 * secondary sort, and each callback is invoked with its matching ReturnIndex field so the page
 * learns which unit was clicked.
 */
using System.Collections.Generic;

namespace game.modules.operateActivity.OAPanleAndList
{
    public class OAListCellData
    {
        public string title;

        public string desc;

        public int nowProgress;

        public int maxProgress;

        public List<object> awardDatas;

        public EOAListCellState state;

        public int rankId;

        /// <summary>
        /// 点击领取按钮回调
        /// </summary>
        public System.Action<int> onClickGet;
        public int onClickGetReturnIndex;

        /// <summary>
        /// 点击未完成
        /// </summary>
        public System.Action<int> onClickUnfinished;
        public int onClickUnfinishedReturnIndex;
    }
}
