/*
 * Opens the shared dialog panels and toggles the loading spinner. Each dialog method copies its
 * arguments into a fresh model object and passes it to DOAUIPanelManager.OpenPanel with a panel
 * constant. The panel then reads its texts, callbacks and close behaviour from that model. The
 * battle-pause variant uses BattlePauseModel and the battlePauseView panel, and adds per-button
 * delay times and tips. The plain variants use CommonDialogModel and the commonDialog panel, and
 * leave those delay fields at their defaults.
 */
using System;
using game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules.battle.progresscontroller.pause;

namespace AssemblyCSharp
{
	public class CommonUITool
	{
		public CommonUITool ()
		{
		}
		

        /// <summary>
        /// 显示战斗暂停通用对话框。
        /// </summary>
        /// <param name="titleTextId">标题文字ID。</param>
        /// <param name="content">内容。</param>
        /// <param name="confirmBtnTextId">确认按钮文字ID。</param>
        /// <param name="confirmCallBack">确认按钮回调函数。</param>
        /// <param name="clickConfirmClosePanel">确认后是否关闭界面。</param>
        /// <param name="cancelBtnTextId">取消按钮文字ID。</param>
        /// <param name="cancelCallBack">取消按钮回调函数。</param>
        /// <param name="closeCallBack">关闭按钮回调函数。</param>
        public static void ShowBattlePauseCommonDialog(string titleTextId, string content
			, string confirmBtnTextId, Action confirmCallBack, bool clickConfirmClosePanel = true
			, string cancelBtnTextId = null, Action cancelCallBack = null
			, Action closeCallBack = null
			, float confirmDelayTime = 0, float cancelDelayTime = 0
			, string confirmDelayTip = null, string cancelDelayTip = null)
        {
            // A new model is built on every call, so callbacks from an earlier dialog don't carry
            // over.
            BattlePauseModel arg = new BattlePauseModel();
            arg.titleTextId = titleTextId;
            arg.content = content;
            arg.confirmBtnTextId = confirmBtnTextId;
            arg.confirmCallBack = confirmCallBack;
            arg.clickConfirmClosePanel = clickConfirmClosePanel;
            arg.cancelBtnTextId = cancelBtnTextId;
            arg.cancelCallBack = cancelCallBack;
            arg.closeCallBack = closeCallBack;
            // Always true for this method, marking the model as the in-battle pause variant; both
            // delays default to 0 when they are not passed.
            arg.IsBattlePause = true;
			arg.cancelDelayTime = cancelDelayTime;
            arg.confirmDelayTime = confirmDelayTime;
			arg.cancelDelayTip = cancelDelayTip;
			arg.confirmDelayTip = confirmDelayTip;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.battlePauseView, arg);
        }




		/// <summary>
		/// 显示通用对话框。
		/// </summary>
		/// <param name="titleTextId">标题文字ID。</param>
		/// <param name="content">内容。</param>
		/// <param name="confirmBtnTextId">确认按钮文字ID。</param>
		/// <param name="confirmCallBack">确认按钮回调函数。</param>
		/// <param name="clickConfirmClosePanel">确认后是否关闭界面。</param>
		/// <param name="cancelBtnTextId">取消按钮文字ID。</param>
		/// <param name="cancelCallBack">取消按钮回调函数。</param>
		/// <param name="closeCallBack">关闭按钮回调函数。</param>
		public static void ShowCommonDialog(string titleTextId, string content
		                                    ,string confirmBtnTextId, Action confirmCallBack, bool clickConfirmClosePanel
		                                    ,string cancelBtnTextId, Action cancelCallBack = null
			                                ,Action closeCallBack = null)
        {
            // IsBattlePause, the delay times and the delay tips are not set here, so they keep
            // CommonDialogModel's defaults: false, 0 and null.
            CommonDialogModel arg = new CommonDialogModel();
            arg.titleTextId = titleTextId;
            arg.content = content;
            arg.confirmBtnTextId = confirmBtnTextId;
            arg.confirmCallBack = confirmCallBack;
            arg.clickConfirmClosePanel = clickConfirmClosePanel;
            arg.cancelBtnTextId = cancelBtnTextId;
            arg.cancelCallBack = cancelCallBack;
            arg.closeCallBack = closeCallBack;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.commonDialog, arg);
        }

		//只有单按钮的对话框关闭回掉是可选的，所以提供一个没有取消按钮的方法。
		public static void ShowCommonDialog(string titleTextId, string content
		                                    ,string confirmBtnTextId = null, Action confirmCallBack = null, bool clickConfirmClosePanel = true
			                                ,Action closeCallBack = null)
		{
			// Passes null for the cancel text and cancel callback. A sixth positional argument of
			// type Action selects this overload, while a string selects the overload with a cancel
			// button.
			ShowCommonDialog(titleTextId, content, confirmBtnTextId, confirmCallBack, clickConfirmClosePanel, null, null, closeCallBack);
		}

        /// <summary>
        /// 显示和关闭转圈等待界面
        /// </summary>
        /// <param name="isShow">转圈显示参数true显示，false隐藏</param>
        public static void ShowFlower(bool isShow)
        {
            // If the FlowerLoading prefab isn't found, the call does nothing; the object is only
            // activated or deactivated here, never created.
            UnityEngine.GameObject go = DOAUIPanelManager.Instance.GetPrefabByConst(ModuleVoAssemble.FlowerLoading);
            if (go != null)
            {
                go.SetActive(isShow);
            }
        }
	}
}
