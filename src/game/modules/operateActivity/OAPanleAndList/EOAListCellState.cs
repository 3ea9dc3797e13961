/*
 * List cell states, implicitly 0 to 2 in order; CanGet is the default value.
 */
using UnityEngine;
using game.data;

namespace game.modules.operateActivity.OAPanleAndList
{
    /// <summary>
    /// 单元格状态
    /// </summary>
    public enum EOAListCellState
    {
        CanGet,
        UnFinish,
        AlreadyGet
    }
}
