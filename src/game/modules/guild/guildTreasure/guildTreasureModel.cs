/*
 * Holds two settable values for the guild treasure panel: a flag for whether the treasure alert is
 * switched on, and the ID of the selected area data.
 */
using UnityEngine;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildTreasure
{
    public class GuildTreasureModel : PanelModelBase
    {
        #region 接口属性

        /// <summary>
        /// 开关是否提示（藏宝）
        /// </summary>
        public bool OpenAlert { get; set; }

        #endregion

        #region 数据
        /// <summary>
        /// 区域数据对应ID
        /// </summary>
        public int Area_Id { get; set; }
        #endregion

        #region 构造函数

        public GuildTreasureModel()
        {
        }

        #endregion
    }
}
