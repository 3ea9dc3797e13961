/*
 * Shows the guild ranking panel with a paged list and the player's own rank. On first open it
 * builds the list rows once. Every open then fills the guild header from GuildManager and requests
 * page 0. Page changes from the list trigger new requests, and row clicks open the guild details
 * panel for that guild.
 */
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.guild.guildList;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildRank
{ 
    public class GuildRankView : ViewBase
    {
        /// <summary>
        /// Guards WidgetRankList.Init so the row objects are built only on the first Open.
        /// </summary>
        private bool m_initOnce;

        [UIChild("node_list")]
        private WidgetRankList m_widgetRankList;
        [UIChild("this")]
        private UIGuildData m_uiGuildData;
        [UIChild("guild_rank")]
        private Text m_textRank;

        private void Awake()
        {
            this.InitAllChildren();

            m_widgetRankList.ReqChangePage += OnReqRefreshPage;

            m_widgetRankList.ReqOpenDetailUI += OnReqOpenDetailUI;
        }

        private void OnReqOpenDetailUI(GuildData guildData)
        {
            GuildDebug.LogClientNomal($"打开公会详细面板");
            var model = new GuildDetailsModel();
            model.GuildData = guildData;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildDetailView, model);
        }

        private void OnReqRefreshPage(int pageIndex)
        {
            GuildDebug.LogClientNomal($"向服务请求排行榜第{pageIndex}页数据");
            MsgPb.ReqConsortiaRank req = new MsgPb.ReqConsortiaRank();
            req.page_nr = pageIndex;
            GuildManager.Instance.ReqGuildRank(req, retCallback =>
            {
                GuildDebug.LogServiceNomal("请求排行榜成功");
                // A page at or past the last one is re-requested as the last page; for example,
                // page 4 with total_page 3 asks for page 2. With total_page 0 the reply is shown
                // as is.
                if (retCallback.page_nr >= retCallback.total_page && retCallback.total_page != 0)
                {
                    OnReqRefreshPage(retCallback.total_page - 1);
                }
                else
                {
                    m_widgetRankList.Setup(retCallback.items, retCallback.page_nr, retCallback.total_page);
                    // self_rank is zero-based here, so 0 is shown as 1.
                    m_textRank.text = (retCallback.self_rank + 1).ToString();
                }
            });
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            if (!m_initOnce)
            {
                m_initOnce = true;
                m_widgetRankList.Init();
            }
            m_uiGuildData.SetInfo(GuildManager.Instance);
            OnReqRefreshPage(0);
        }
    }
}
