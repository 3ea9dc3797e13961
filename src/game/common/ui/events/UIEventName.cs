/*
 * Holds string constants for event names, so senders and listeners compare against the same
 * values. The values are case-sensitive and mixed: most are lowercase with underscores, while
 * Ready, FightPowerChange and HeroExpChange start with capitals, so code should use these
 * constants and not retype the strings.
 */
namespace game.common.ui.events
{
    public class UiEventName
    {
        /// <summary>
        /// 关闭动作
        /// </summary>
        public const string AnimStop = "stop";

        /// <summary>
        /// 技能角色撞击
        /// </summary>
        public const string Hit = "hit";

        /// <summary>
        /// 战斗动作已准备
        /// </summary>
        public const string Ready = "Ready";

        /// <summary>
        /// 战斗开始
        /// </summary>
        public const string Fight = "fight";

        public const string Ko = "ko";

        /// <summary>
        /// 技能动画角色动作完成
        /// </summary>
        public const string SkillCameraStop = "skill_camera_stop";

        /// <summary>
        /// 姿态
        /// </summary>
        public const string PoseCameraStop = "pose_camera_stop";

        public const string CameraLight = "light";

        public const string CameraLightReturn = "lightreturn";

        public const string FightPowerChange = "FightPowerChange";

        public const string PlaySound = "play_sound";

        /// <summary>
        /// 经验变化消息
        /// </summary>
        public const string HeroExpChange = "HeroExpChange";
    }
}
