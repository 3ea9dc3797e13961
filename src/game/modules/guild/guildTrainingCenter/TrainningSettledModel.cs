/*
 * Carries the target slot, the list of heroes already training and the callback to run after a
 * hero joins, from GuildTrainingCenterView to WidgetGuildTrainingSettled.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using MsgPb;
namespace game.modules.guild.guildTrainingCenter
{
    public class TrainningSettledModel : PanelModelBase
    {
        /// <summary>
        /// 加入训练成功的回调
        /// </summary>
        /// <param name="areaId">训练位id</param>
        /// <param name="heroId">英雄id</param>
        public delegate void DOnJoinTrainSuccess(int areaId, int heroId);

        /// <summary>
        /// Invoked by WidgetGuildTrainingSettled with area id and hero id; null means nobody is
        /// told.
        /// </summary>
        public DOnJoinTrainSuccess OnJoinTrainSuccess;

        public int TrainPosition { get; set; }
        /// <summary>
        /// 所有在训练中的英雄
        /// </summary>
        public List<ConsortiaTrainInfo> TrainningHeros = new List<ConsortiaTrainInfo>();

    }

}
