/*
 * Settings window whose dark backdrop and close button both play the close sound and go back;
 * opening it or showing it again refreshes the tab controller's current page.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.gamemain.settingsinfo
{
    public class SettingsInfoView : ViewBase
    {
        [UIChild("Image_black_bj")]
        GameObject m_imgBlackBg;

        [UIChild("btn_close")]
        GameObject m_btnClose;
        [UIChild("select_button_controller")]
        TabController m_tabController;

        private void Awake()
        {
            this.InitAllChildren();

            // The backdrop and the close button share one handler, so both paths behave the same.
            UIEventListener.Get(m_imgBlackBg).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_tabController.RefreshPage();
        }

        public override void Back()
        {
            base.Back();
        }

        public override void Show()
        {
            base.Show();
            // Show runs when the window returns to view, so the page is rebuilt here as well as in
            // Open.
            m_tabController.RefreshPage();
        }
    }
}
