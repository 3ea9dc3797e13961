
namespace game.modules.settingsInfo
{
	/// <summary>
	/// 性能模式
	/// </summary>
	public enum PowerModelType
	{
		/// <summary>
		/// -1 marks that no mode has been chosen yet, separate from Normal at 0.
		/// </summary>
		NotSetting = -1,                            // 未设置
		Normal = 0,                                 // 正常模式
		PowerSaving = 1,							// 省电模式
		HighPerformance = 2,                        // 高性能模式
	}
}
