using UnityEngine;

namespace game.modules.battle
{
	/// <summary>
	/// 动作名字
	/// </summary>
	public class PoseName
	{ 
        /// <summary>
        /// Hit pose value meaning no reaction animation; HitCommand ends its command at once when
        /// it sees it.
        /// </summary>
        public const string None = "none";
        /// <summary>
        /// 待机
        /// </summary>
        public const string Idle = "idle";
        /// <summary>
        /// 入摇
        /// </summary>
        public const string RuYao = "idle2";
        /// <summary>
        /// 3段攻击。入摇
        /// </summary>
        public const string Sattack = "sattack";
        /// <summary>
        /// 普通待机
        /// </summary>
        public const string Standby = "standby";
        /// <summary>
        /// 虚弱=血量少
        /// </summary>
        public const string Weak = "weak";
        /// <summary>
        /// 开场
        /// </summary>
        public const string Open = "open";
        
        /// <summary>
        /// Names must match the animation clip names on the models.
        /// </summary>
        public const string Run = "run";
        
        public const string Run02 = "run02";
        
        public const string Exit = "exit";
		/// <summary>
		/// 普通攻击
		/// </summary>
		public const string Attack = "attack";
		/// <summary>
		/// 小技能
		/// </summary>
		public const string Minskill = "minskill";

		/// <summary>
		/// 特技
		/// </summary>
		public const string Uniqueskills = "uniqueskills";
		/// <summary>
		/// 合体技
		/// </summary>
		public const string Doubleuniqueskills = "doubleuniqueskills";
		/// <summary>
		/// 握技
		/// </summary>
		public const string Hold = "hold";
		/// <summary>
		/// 大招
		/// </summary>
		public const string Pose = "pose";

		public const string Victory = "victory";

		public const string Lose = "lose";
        /// <summary>
        /// 格挡
        /// </summary>
        public const string Defend = "defend";
		/// <summary>
		/// 倾斜，也叫踉跄
		/// </summary>
		public const string Tilt = "tilt";
		public const string Parallel = "parallel";
		public const string Rotate = "rotate";
		public const string Tilthit = "tilthit";
		/// <summary>
		/// 受伤
		/// </summary>
		public const string Injure = "injure";
		/// <summary>
		/// 被握技的受伤
		/// </summary>
		public const string Injurehold = "injurehold";
		public const string Die = "die";
		/// <summary>
		/// 复活
		/// </summary>
		public const string Restore = "restore";
		/// <summary>
		/// Played by StopPoseCommand to return from a pose.
		/// </summary>
		public const string StopPose = "stoppose";
		public const string Forward = "forward";
		public const string Backward = "backward";
		public const string HoldHand = "holdhand";
		//入列棍隐
		public const string Dartsin = "dartsin";
		//入列奇门
		public const string Aislestandby = "aislestandby";
		//奇门掳掠
		public const string Aisleidle = "aisleidle";
	}
}
