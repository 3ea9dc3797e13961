using UnityEngine;

namespace game.modules.battle
{
	/// <summary>
	/// Event names fired by animation clips; the strings must match the event names set in the
	/// clips.
	/// </summary>
	public class PoseEvent
	{
		/// <summary>
		/// 动画开始事件
		/// </summary> 
		public const string PoseStart = "pose_start";
		/// <summary>
		/// 动画停止事件
		/// </summary>
		public const string PoseStop = "pose_stop";
		/// <summary>
		/// 摇动停止(特殊技能)
		/// </summary>
		public const string YaoStop = "yao_stop";
		/// <summary>
		/// 伤害时间点
		/// </summary>
		public const string PoseHit = "pose_hit";
		/// <summary>
		/// 震屏
		/// </summary>
		public const string PoseTremble = "pose_tremble";
		/// <summary>
		/// 播放胜利cg
		/// </summary>
		public const string VictoryPose = "victory_pose";
		/// <summary>
		/// 播放胜利动作
		/// </summary>
		public const string VictorySlow = "victory_slow";

		/// <summary>
		/// 拉起镜头
		/// </summary>
		public const string PullUp = "pull_up";
		/// <summary>
		/// 冲入事件
		/// </summary>
		public const string BreakIn = "break_in";
		/// <summary>
		/// 换镜头机位
		/// </summary>
		public const string ChangeCameraPos = "change_camera_pos";

		/// <summary>
		/// 播放角色语音
		/// </summary>
		public const string PlayHeroSound = "play_hero_sound";
		/// <summary>
		/// Raised during an attack animation to continue into a combo.
		/// </summary>
		public const string PoseCombo = "pose_combo";

		/// <summary>
		/// surprise得镜头技能动画事件
		/// </summary>
		public const string CameraScale = "camera_scale";
		/// <summary>
		/// Raised to show buff text.
		/// </summary>
		public const string ShowBuffTxt = "show_buff_txt";
		
		public const string ShowHighShopBubbles = "show_high_shop_bubble" ; //显示高级商店气泡
		public const string ShowHighShopButton  = "show_high_shop_button" ; //显示高级商店按钮
	}
}
