/*
 * Shows the prompt that follows a texture quality change and lets the player quit the application
 * or dismiss the alert. The labels are loaded by key when the view wakes.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.performance
{
    /// <summary>
    /// 画质变更提示界面
    /// </summary>
    public class UITextureQualityChangeView : ViewBase
    {
        [UIChild("Btn_close")]
        private GameObject Btn_close;
        //确认按钮的内容
        [UIChild("Text_cancel")]
        private Text Text_cancel;
        [UIChild("Text_confirm")]
        private Text Text_confirm;

        // 确定按钮 和 取消按钮
        [UIChild("btn_cancel")]
        private GameObject Btn_cancel;
        [UIChild("btn_confirm")]
        private GameObject Btn_confirm;
        //提示提示文字
        [UIChild("Text_content")]
        private Text ContentTxtUp;
        [UIChild("Text_content2")]
        private Text ContentTxtDown;

        private void Awake()
        {
            // This fills the UIChild-tagged fields that the listeners and the text setup below
            // read.
            this.InitAllChildren();
            
            //监听点击事件
            UIEventListener.Get(Btn_confirm).onClick = OnClickConfirmBtn;
            // Cancel and the close button both dismiss the alert by its module id and change no
            // setting.
            UIEventListener.Get(Btn_cancel).onClick = ClosePanel;
            UIEventListener.Get(Btn_close).onClick = ClosePanel;
            //初始化显示文字
            ContentTxtUp.text = TextCsv.Load("UI_restart_1");
            ContentTxtDown.text = TextCsv.Load("UI_restart_2");
            Text_confirm.text = TextCsv.Load("UI_restart_3");
            Text_cancel.text = TextCsv.Load("UI_restart_4");
        }

        void OnClickConfirmBtn(GameObject go)
        {
            // Confirm only quits the application; no quality value is set in this view.
            Application.Quit();
        }

        private void ClosePanel(GameObject go)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.textureChangeDialog);
        }
    }
}
