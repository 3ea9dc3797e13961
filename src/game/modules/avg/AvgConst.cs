/*
 * Holds shared story timing values and event-name strings, including the half-second fade
 * AvgRole.PlayAnimation falls back to when no fade time is passed.
 */
namespace game.modules.avg
{
    public class AvgConst
    {
        public const float printRate = 0.02f;//打字机打字速率
        public const float autoNextDelay = 5.0f;//自动进入下一句的时间
        public const string avgQteCameraEnd = "pose_camera_stop";//QTE结束上下翻飞的摄像机
        public const string avgQteSoundPlay = "play_hero_sound";//QTE插入声音
        public const string avgQteStart = "qte_start";//QTE准备开始表现动作
        public const string avgQteTimeOut = "qte_time_out";//QTE超时

        public const string avgAnimEnd = "anim_stop";  //动作播放完了

        public const string ON_APPLICATION_PAUSE = "ON_APPLICATION_PAUSE";  //按home键切到后台时反馈
        //全局的fade值 
        public const float DefaultFadeTime = 0.5f;
    }
}
