/*
 * Shows one page of guild rows in a super list, with left and right page buttons and an "n/m" page
 * label. Setup wraps each row with callbacks that point to this node's private forwarders, which
 * raise the public events that GuildListView subscribes to. Page buttons only move the local index
 * inside the known range and raise OnRefreshPage; the owning view then requests that page and
 * calls Setup again with the reply. Setup must be given maxPage before the current page, because
 * the page label depends on it.
 */
using System.Collections.Generic;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildList
{
    public class NodeGuildList : MonoBehaviour
    {
        [UIChild("model")]
        private WidgetSingleGuildInfo m_modelSingleGuildInfo;
        [UIChild("btn_page_left")]
        private GameObject m_btnPageLeft;
        [UIChild("btn_page_right")]
        private GameObject m_btnPageRight;
        [UIChild("text_page")]
        private Text m_textCurrentPage;
        [UIChild("superlist")]
        private Assets.Scripts.lib.superList.SuperList m_superList;

        /// <summary>
        /// Zero-based index of the shown page.
        /// </summary>
        private int m_currentPageIndex;
        /// <summary>
        /// Total page count, not the last index; pages run from 0 to m_maxPageIndex - 1.
        /// </summary>
        private int m_maxPageIndex;

        public delegate void DOnRefreshPage(int pageIndex);
        public event DOnRefreshPage OnRefreshPage;
        public event GuildListSuperListData.DGuildInteration RequestJoinGuild;
        public event GuildListSuperListData.DGuildInteration CancelRequestGuild;
        public event GuildListSuperListData.DGuildInteration ReqOpenGuildDetailsView;

        public void Setup(List<ListGuildData> guildDatas, int currentPage, int maxPage) {
            var superListDatas = new List<GuildListSuperListData>();
            for (int i = 0; i < guildDatas.Count; i++) {
                GuildListSuperListData data      = new GuildListSuperListData();
                data.Data                        = guildDatas[i];
                data.ReqOpenGuildDetailsView     = ReqOpenGuildDetailsViewCallback;
                data.RequestJoinGuild            = RequestJoinGuildCallback;
                data.CancelRequestJoinGuild      = CancelRequestJoinGuildCallback;
                superListDatas.Add(data);
            }

            m_superList.SetData<GuildListSuperListData>(superListDatas);
            // Has to be assigned before CurrentPageIndex, because the setter reads it.
            m_maxPageIndex = maxPage;
            CurrentPageIndex  = currentPage;
        }

        /// <summary>
        /// Write-only. With no pages the index is forced to 0 and the label shows "0/0". Otherwise
        /// the label is one-based: value 2 with 5 pages shows "3/5".
        /// </summary>
        public int CurrentPageIndex {
            set {
                if (m_maxPageIndex == 0) {
                    m_currentPageIndex = 0;
                    m_textCurrentPage.text = 0 + "/" + 0;
                } else {
                    m_currentPageIndex = value;
                    m_textCurrentPage.text = value + 1 + "/" + m_maxPageIndex;
                }
            }
        }

        private void Awake() {
            this.InitAllChildren();
            // The super list is set up with the cell type here, before any Setup call fills it
            // with rows.
            m_superList.Init<WidgetSingleGuildInfo>();

            UIEventListener.Get(m_btnPageLeft).onClick = OnBtnPageLeftClicked;
            UIEventListener.Get(m_btnPageRight).onClick = OnBtnPageRightClicked;
        }

        private void Start() {
            // Hides the template row so that only cells built by the super list appear.
            m_modelSingleGuildInfo.gameObject.SetActive(false);
        }

        private void OnBtnPageLeftClicked(GameObject obj) {
            GuildDebug.LogClientNomal("向左翻页点击事件");
            // The index is changed before the request, and Setup resets it once the reply comes
            // back.
            if (m_currentPageIndex <= 0) { return; }
            SoundPlay.Instance.PlayEffectByID(35);
            m_currentPageIndex--;
            if (OnRefreshPage != null) { OnRefreshPage(m_currentPageIndex); }
        }

        private void OnBtnPageRightClicked(GameObject obj) {
            GuildDebug.LogClientNomal("向右翻页点击事件");
            // With 3 pages, index 2 is the last one, so a click on it is ignored.
            if (m_currentPageIndex >= m_maxPageIndex - 1) { return; }
            SoundPlay.Instance.PlayEffectByID(35);
            m_currentPageIndex++;
            if (OnRefreshPage != null) { OnRefreshPage(m_currentPageIndex); }
        }
        
        private void RequestJoinGuildCallback(GuildData guildData) {
            GuildDebug.LogClientNomal("申请加入公会");
            if (RequestJoinGuild != null) { RequestJoinGuild(guildData); }
        }

        private void CancelRequestJoinGuildCallback(GuildData guildData) {
            GuildDebug.LogClientNomal("取消申请公会");
            if (CancelRequestGuild != null) { CancelRequestGuild(guildData); }
        }

        private void ReqOpenGuildDetailsViewCallback(GuildData guildData) {
            GuildDebug.LogClientNomal("请求打开公会详细面板");
            if (ReqOpenGuildDetailsView != null) { ReqOpenGuildDetailsView(guildData); }
        }
    }
}
