/*
 * Drives the badge screen. Each tab click casts its index to EBadgeStateType and passes it to
 * NodeGuildBadgeList.Setup, and a refresh request raised by that list calls the tab controller's
 * RefreshPage. Opening the view resets the tab controller through Init, and the close button plays
 * the close sound and goes back.
 */
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using game.modules.guild.guildList;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;

namespace game.modules.guild.guildInfo
{
    public class UIGuildBadgeView : jalvonia.game.common.ui.ViewBase
    {
        [UIChildAttribute("TabController")]
        private TabController m_tabController = null;
        [UIChildAttribute("node_list")]
        private NodeGuildBadgeList m_nodeGuildBadgeList = null;
        [UIChildAttribute("btn_close")]
        private GameObject m_btnClose = null;

        public void Init()
        {
            m_tabController.Reset();
        }

        private void Awake()
        {
            this.InitAllChildren();
            // These handlers are attached once in Awake and are not removed anywhere in this
            // class.
            m_nodeGuildBadgeList.OnListNeedRefresh += OnListNeedRefreshCallback;
            m_tabController.OnButtonClicked += OnTabButtonClickedCallback;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
        }
        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            Init();
        }
        private void OnListNeedRefreshCallback()
        {
            m_tabController.RefreshPage();
        }

        private void OnTabButtonClickedCallback(int index)
        {
            // Tab indexes must line up with the enum's values, or the wrong badge group is shown.
            m_nodeGuildBadgeList.Setup((EBadgeStateType)index);
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }
    }
}
