namespace game.modules.operateActivity
{
	/// <summary>
	/// 这是操作活动的常量
	/// </summary>
	public class OAConst
	{
		/// <summary>
		/// 操作活动红点状态变更
		/// </summary>
		public const string C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE = "C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE";
		/// <summary>
		/// 操作活动开启状态变更
		/// </summary>
		public const string C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE = "C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE";
		/// <summary>
		/// 返回操作活动开启状态
		/// </summary>
		public const string C_SZ_SERVER_RET_OA_OPEN_LIST = "C_SZ_SERVER_RET_OA_OPEN_LIST";
		/// <summary>
		/// 操作活动-本地主动开启状态改变
		/// </summary>
		public const string OA_LOCAL_OPENED_STATE_CHANGE = "OA_OPENED_STATE_CHANGE";

		/// <summary>
		/// 操作活动-操作活动View图标变灰
		/// </summary>
		public const string OA_VIEW_ACTIVITY_STATE_CHANGE = "OA_VIEW_ACTIVITY_STATE_CHANGE";

		/// <summary>
		/// 操作活动-操作活动View红点
		/// </summary>
		public const string OA_VIEW_TAB_BUTTON_RED_DOT_CHANGE = "OA_VIEW_TAB_BUTTON_RED_DOT_CHANGE";

		/// <summary>
		/// 操作活动-View切换Tab
		/// </summary>
		public const string OA_VIEW_SWITCH_TAB = "OA_VIEW_SWITCH_TAB";

		/// <summary>
		/// 操作活动-福利宝箱-领取成功
		/// </summary>
		public const string OA_GET_WELFARE_SUCCESS = "OA_GET_WELFARE_SUCCESS";

		/// <summary>
		/// 操作活动-福利宝箱-福利全部完成
		/// </summary>
		public const string OA_WELFARE_FINISH = "OA_WELFARE_FINISH";

		/// <summary>
		/// 操作活动-等级基金-领取成功
		/// </summary>
		public const string OA_GET_FUND_SUCCESS = "OA_GET_FUND_SUCCESS";

		/// <summary>
		/// 操作活动-等级基金-基金任务结束
		/// </summary>
		public const string OA_FUND_TASK_FINISH = "OA_FUND_TASK_FINISH";

		/// <summary>
		/// 操作活动-每日目标-tab红点
		/// </summary>
		public const string OA_GET_DAILY_GOALS_TAB_RED_STATE_CHANGE = "OA_GET_DAILY_GOALS_TAB_RED_STATE_CHANGE";

		/// <summary>
		/// 操作活动-招财猫界面-抽奖中
		/// </summary>
		public const string OA_FORTUNE_CAT_ERNIE_ING = "OA_FORTUNE_CAT_ERNIE_ING";

		/// <summary>
		/// 操作活动-招财猫界面-抽奖动画播放完毕
		/// </summary>
		public const string OA_FORTUNE_CAT_ERNIE_COMPLETE = "OA_FORTUNE_CAT_ERNIE_COMPLETE";
		/// <summary>
		/// 砸蛋-八倍奖时相关的提示
		/// </summary>
		public const string OA_GOLDEN_EGG_AWARD_NOTIFY = "OA_GOLDEN_EGG_AWARD_NOTIFY";
	}

}
