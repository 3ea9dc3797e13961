/*
 * Runs the guild list screen, which shows either the plain guild list or search results, one page
 * at a time, using a shared page node and search node. m_isSearchList decides which server request
 * a page change or a refresh sends. It is set only inside the response callbacks, together with
 * the page and search terms, so the mode changes only once a reply arrives. Cell actions from
 * NodeGuildList are forwarded here as join, cancel and details requests. While the view is open,
 * it listens for the guild-entered event and switches to the guild main view when it arrives.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using UnityEngine;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using game.common;
using game.common.ui.events;
using game.modules;

namespace game.modules.guild.guildList
{
    public class GuildListView : ViewBase
    {
        [UIChild("btn_fast_join")]
        private GameObject m_btnQuickJoin;

        [UIChild("btn_create")]
        private GameObject m_btnCreateGuild;

        //公会索引
        [UIChild("node_search")]
        private NodeGuildLookUp m_loopUpNode;

        //公会列表
        [UIChild("list")]
        private NodeGuildList m_guildListNode;

        [UIChild("text_empty")]
        private GameObject m_textEmpty;

        /// <summary>
        /// The last search terms; page turns in search mode repeat them.
        /// </summary>
        private string m_searchWord = string.Empty;
        private bool m_isSearchList = false;
        private bool m_isIdSearch = false;
        /// <summary>
        /// Page index that was requested, kept so that join and cancel can reload the same page.
        /// </summary>
        private int m_currentPage;

        /// <summary>
        /// Numbered 0 to 7 in declaration order, matching integer retcodes.
        /// </summary>
        public enum EApplyRetcodeType
        {
            Success,           //申请成功（通过验证）
            Inexistence,       //公会已经解散（找不到）
            HasApply,          //申请过
            InternalError,     //内部服务错误

            Full,              //人数已满
            NoPassCondition,   //不满足加入条件

            BeyondCount,       //超出最大数（在同一时间内）
            InCD,              //CD中
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnQuickJoin).onClick = OnBtnQuickJoinClicked;
            UIEventListener.Get(m_btnCreateGuild).onClick = OnBtnCreateGuildClicked;
            m_loopUpNode.RequireLookUp += RequireLookUpCallback;
            m_guildListNode.OnRefreshPage += OnRefreshPageCallback;
            m_guildListNode.ReqOpenGuildDetailsView += ReqOpenGuildDetailsViewCallback;
            m_guildListNode.RequestJoinGuild += ReqJoinGuildCallback;
            m_guildListNode.CancelRequestGuild += ReqCancelGuildApply;
            m_textEmpty.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Clears old rows at once, so the previous contents are not shown while the first
            // request is in flight.
            m_guildListNode.Setup(new List<ListGuildData>(), 1, 1);
            m_isSearchList = false;
            // Paired with the Remove in Close; without it, each reopen would add another handler.
            EventBus.Instance.Add("GUILD_ENTER_NOTIFY", onAcceptJoinGuildCallback);
            RefreshUI(0);
        }
        
        private void RefreshUI(int pageIndex)
        {
            // In plain-list mode the search box is cleared as well, so it cannot show text that
            // does not match the list.
            if (!m_isSearchList) {
                m_loopUpNode.Refresh();//刷新查找框
                ReqGuildListData(pageIndex);
            } else {
                ReqSearchListData(pageIndex, m_searchWord, m_isIdSearch);
            }
        }
        
        private void ReqGuildListData(int pageIndex) {
            GuildDebug.LogClientNomal("请求列表第" + pageIndex + "公会列表");

            MsgPb.ReqConsortiaList reqGuildList = new MsgPb.ReqConsortiaList();
            reqGuildList.page_nr = pageIndex;
            GuildManager.Instance.ReqGuildListData(reqGuildList, retCallback => {
                // If the requested page is past the end, the last page is requested instead. For
                // example, page 4 with total_page 3 leads to a request for page 2. A total of 0
                // means no guilds, and the empty reply is shown as it is.
                if (retCallback.page_nr >= retCallback.total_page && retCallback.total_page != 0) {
                    ReqGuildListData(retCallback.total_page - 1);
                    return;
                }

                m_guildListNode.Setup(ListGuildData.GetGuildDatas(retCallback.items), retCallback.page_nr, retCallback.total_page);
                m_isSearchList = false;
                // Stores the index that was asked for; the node shows the page number from the
                // reply.
                m_currentPage = pageIndex;
                m_textEmpty.SetActive(retCallback.items.Count == 0);
            });
        }
        
        private void ReqSearchListData(int pageIndex, string searchString, bool findTypeUseID) {
            GuildDebug.LogClientNomal("请求查找  input:" + searchString + "   page:" + pageIndex + "   isId:" + findTypeUseID);

            MsgPb.ReqConsortiaSearch reqSearch = new MsgPb.ReqConsortiaSearch();

            // An ID search parses the whole text as a number. Otherwise, or when the text is
            // empty, it is sent as a keyword.
            if (findTypeUseID && !String.IsNullOrEmpty(searchString)) {
                reqSearch.id = UInt64.Parse(searchString);
            } else {
                reqSearch.key_word = searchString;
            }
            reqSearch.page_nr = pageIndex;

            GuildManager.Instance.ReqGuildSearch(reqSearch, retCallback => {
                // An empty search result shows an alert and still replaces the list, leaving the
                // empty label visible.
                if (retCallback.items.Count == 0) {
                    AlertPup.Instance().Alert(GuildTextConst.GuildListViewText1);
                }
                
                m_guildListNode.Setup(ListGuildData.GetGuildDatas(retCallback.items), retCallback.page_nr, retCallback.total_page);
                m_isSearchList = true;
                m_isIdSearch = findTypeUseID;
                m_currentPage = pageIndex;
                m_searchWord = searchString;
                m_textEmpty.SetActive(retCallback.items.Count == 0);
            });
        }

        private void OnBtnQuickJoinClicked(GameObject obj) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            GuildDebug.LogClientNomal("发送服务器快速加入公会");
            MsgPb.ReqConsortiaFastJoin reqFastJoin = new MsgPb.ReqConsortiaFastJoin();
            GuildManager.Instance.ReqGuildFastJoin(reqFastJoin, retCallback => {
                if (retCallback.retcode == 0) {
                    AlertPup.Instance().Alert(GuildTextConst.GuildListViewText3);
                } else {
                    AlertPup.Instance().Alert(GuildTextConst.GuildListViewText2);
                    GuildDebug.LogWarning("加入公会失败！");
                }
            });
        }

		private void onAcceptJoinGuildCallback(SimpleEvent obj)
		{
			WrapViewManager.Instance.WrapView (EFuncUnlockType.JGuildMain);
		}

        private void OnBtnCreateGuildClicked(GameObject obj) {
            GuildDebug.LogClientNomal("打开创建公会界面");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildCreateView);
        }

        /// <summary>
        /// Empty text means going back to the plain list at page 0. Any other text starts a new
        /// search at page 0.
        /// </summary>
        private void RequireLookUpCallback(string searchString, bool findTypeUseID) {
            GuildDebug.LogClientNomal("发送服务器查找公会:" + searchString);
            if (string.IsNullOrEmpty(searchString)) {
                //查找之前的公会列表
                ReqGuildListData(0);
            } else {
                ReqSearchListData(0, searchString, findTypeUseID);
            }
        }

        private void OnRefreshPageCallback(int pageIndex) {
            GuildDebug.LogClientNomal("请求刷新当前页：" + pageIndex);
            if (m_isSearchList) {
                ReqSearchListData(pageIndex, m_searchWord, m_isIdSearch);
            } else {
                ReqGuildListData(pageIndex);
            }
        }

        private void ReqOpenGuildDetailsViewCallback(GuildData guildData) {
            GuildDebug.LogClientNomal("打开公会详细面板");

            var guildDetailesModel = new GuildDetailsModel();
            guildDetailesModel.GuildData = guildData;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildDetailView, guildDetailesModel);
        }
        
        private void ReqJoinGuildCallback(GuildData guildData) {
            // Once the join request completes, the current page is reloaded in whichever mode is
            // active, so the cell's apply state is updated.
            GuildManager.Instance.ReqJoinGuildCallback(guildData.ID, () => OnRefreshPageCallback(m_currentPage));
        }

        private void ReqCancelGuildApply(GuildData guildData) {
            GuildDebug.LogClientNomal("请求取消申请公会");

            MsgPb.ReqConsortiaApplyCancel reqCancel = new MsgPb.ReqConsortiaApplyCancel();
            reqCancel.id = guildData.ID;
            GuildManager.Instance.ReqGuildApplyCancel(reqCancel, retCallback => {
                GuildDebug.LogServiceNomal("取消申请公会成功 guildID = " + reqCancel.id);
                AlertPup.Instance().Alert(GuildTextConst.GuildListViewText12);
                // RefreshUI in plain-list mode also clears the search box; in search mode it
                // repeats the stored search.
                RefreshUI(m_currentPage);
            });
        }
        
        public override void Close()
        {
            EventBus.Instance.Remove("GUILD_ENTER_NOTIFY", this.onAcceptJoinGuildCallback);
            base.Close();
        }

        /// <summary>
        /// Back goes to the main game panel and does not return to an earlier panel.
        /// </summary>
        public override void Back() {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
        }
    }
}
