using System;
using jalvonia.game.common.ui.model;
using UnityEngine;
namespace game.common.ui
{
	/// <summary>
	/// This data is passed to the dialog panel when it opens. The callbacks may be null.
	/// </summary>
	public class CommonDialogModel:PanelModelBase
	{
		public string titleTextId;		//标题
		public string content;			//内容
		public string confirmBtnTextId;	//确认按钮文字
		public Action confirmCallBack;	//确认按钮回调函数
		public string cancelBtnTextId;	//取消按钮文字
		public Action cancelCallBack;	//取消按钮回调函数
		public Action closeCallBack;	//关闭按钮回调函数

		public bool clickConfirmClosePanel;	// 确认后是否关闭界面
		public bool IsBattlePause = false;	// 战斗中的暂停panel
		/// <summary>
		/// These are in seconds, during which the button stays disabled.
		/// </summary>
		public float confirmDelayTime;		// 确认按钮禁用时间
		public string confirmDelayTip;		// 确认按钮禁用提示
		public float cancelDelayTime;		// 取消按钮禁用时间
		public string cancelDelayTip;		// 取消按钮禁用提示
	}
}
