/*
 * Holds two training hall types: a RoleController variant that sets up its animations from a
 * ModelObj and crossfades to "standby" when a "pose_stop" event fires, and TrainHeroData, which
 * joins a config row, that slot's server info and the hall-wide list of training entries.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using game.common;
using MsgPb;
using game.common.roleFactory;
using game.data;
namespace game.modules.guild.guildTrainingCenter
{
    public class RobotController : RoleController
    {
        /// <summary>
        /// Sets the fields directly without calling the base Init, and resets every animation clip
        /// speed to 1.
        /// </summary>
        public override void Init(ModelObj obj)
        {
            _modelObj = obj;
            _animName = _modelObj.action_folder_name + "_";
            TARGET_GREEN = _modelObj.shader_color_start;

            Anim = gameObject.GetComponent<Animation>();

            // Registered here and removed in Dispose, so Dispose must run on the same gameObject
            // after Init.
            SuperFunction.Instance.AddEventListener(gameObject, "pose_stop", stopHandler);

            foreach (AnimationState state in Anim)
            {
                state.speed = 1;
            }
        }
        public override void Dispose()
        {
            SuperFunction.Instance.RemoveEventListener(gameObject, "pose_stop", stopHandler);
            base.Dispose();
        }
        private void stopHandler(SuperEvent obj)
        {
            CrossFade("standby");
        }
    }
    /// <summary>
    /// 训练界面数据模型
    /// </summary>
    public class TrainHeroData
    {

        /// <summary>
        /// 训练信息(队长)
        /// </summary>
        public ConsortiaTrainInfo TrainInfo { get; set; }

        /// <summary>
        /// 内城训练表
        /// </summary>
        public SocietyTrainObj TrainObj { get; set; }

        /// <summary>
        /// 训练中的队员
        /// </summary>
        public List<ConsortiaTrainInfo> TrainningHeros = new List<ConsortiaTrainInfo>();
    }
}
