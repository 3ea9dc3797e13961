/*
 * Runs the guild info tab: a header with guild data, the buttons the viewer's position allows, and
 * a member list paged from the server. Activating the tab requests page 0. Each page response
 * passes through ReqChangePage, which redirects a page past the end to the last page before
 * UIRefresh updates the header and the list gets its items. Clicking a member opens the details
 * panel with RefreshUI as its refresh callback, so changes made there reload the list. Leaving or
 * dissolving the guild raises OnLeaveGuildSuccess.
 */
using game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;
using game.modules.chat;
using AssemblyCSharp;

namespace game.modules.guild.guildInfo
{
    using System;
    using jalvonia.game.common.ui.model;
    using game.modules.guild.guildNotice;
    using UnityEngine;
    public class WidgetGuildMBR : TabPage
    {
        [UIChild("this")]
        UIGuildData m_uiGuildData;

        [UIChild("btn_leave")]
        GameObject m_btnExitGuild;

        [UIChild("btn_send_mail")]
        GameObject m_btnSendMail;

        [UIChild("node_list")]
        NodeGuildMBRList m_nodeMBRList;

        [UIChild("Image_jbxx_pen")]
        GameObject m_btnChangeGuildName;

        [UIChild("btn_change_intruduce")]
        GameObject m_btnChangeIntruduce;

        [UIChild("btn_dessove_guild")]
        GameObject m_btnDissolveGuild;

        [UIChild("change_icon")]
        GameObject m_btnChangeBadge;

        bool m_isInit;

        // 离开公会成功
        public event Action OnLeaveGuildSuccess;

        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_btnChangeGuildName).onClick = OnBtnChangeGuldNameClicked;
            UIEventListener.Get(m_btnDissolveGuild).onClick = OnBtnDissolveGuildClicked;
            UIEventListener.Get(m_btnChangeBadge).onClick = OnBtnChangeGuildBadgeClicked;

            UIEventListener.Get(m_btnChangeIntruduce).onClick = this.OnEditIntroductionClicked;
            UIEventListener.Get(m_btnExitGuild).onClick = OnBtnExitGuildClicked;
            UIEventListener.Get(m_btnSendMail).onClick = OnBtnSendMailAllClicked;

            // The list asks this widget for pages and reports member clicks through these two
            // events.
            m_nodeMBRList.ReqChangePage += ReqChangePage;
            m_nodeMBRList.OnWidgetSingleMBRClicked += this.OnWidgetSingleMBRClickedCallback;

            // The handler is added once and removed in OnDestroy.
            EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", OnGuildContributeChange);
        }

        /// <summary>
        /// Only the header is refreshed on a contribution change; the member list is not requested
        /// again.
        /// </summary>
        private void OnGuildContributeChange(SimpleEvent evt)
        {
            m_uiGuildData.SetInfo(GuildManager.Instance);       // GUild数据刷新
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_CONTRIBUTE_CHANGE", OnGuildContributeChange);
        }

        // 返回主界面
        public void Back()
        {
            // Resets the member list without requesting any data.
            m_nodeMBRList.ResetList();
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            this.RefreshUI();
        }

        public override void OnTabPageDeactive(int index)
        {
            base.OnTabPageDeactive(index);
            // Resets the list when the tab is left, and the next activation requests page 0 again.
            m_nodeMBRList.ResetList();
        }

        void RefreshUI()
        {
            // Always reloads from page 0, so a refresh triggered from the details panel sends the
            // list back to the first page.
            ReqChangePage(0);
        }

        void ReqChangePage(int pageIndex)
        {
            GuildDebug.LogClientNomal("请求成员列表翻页：第" + pageIndex + "页");
            MsgPb.ReqConsortiaMemberList reqConsortiaMemberList = new MsgPb.ReqConsortiaMemberList();
            reqConsortiaMemberList.id = GuildManager.Instance.ID;
            reqConsortiaMemberList.page_nr = pageIndex;
            GuildManager.Instance.ReqGuildMemberList(reqConsortiaMemberList, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("服务器返回翻页结果： retcode" + retCallback.retcode);
                // Failed responses are dropped silently, and the list keeps its previous contents.
                if (retCallback.retcode != 0)
                {
                    return;
                }

                // A page past the end, such as page 3 when total_page is 3, is requested again as
                // page 2. With total_page 0, the empty result is shown as it is.
                if (retCallback.page_nr >= retCallback.total_page && retCallback.total_page != 0)
                {
                    ReqChangePage(retCallback.total_page - 1);
                    return;
                }

                // UIRefresh reads GuildManager rather than this response; the list then receives
                // this page's items and page counts.
                UIRefresh();
                m_nodeMBRList.Setup(retCallback.items, retCallback.page_nr, retCallback.total_page);
            });
        }

        void UIRefresh()
        {
            m_uiGuildData.SetInfo(GuildManager.Instance);

            // A leader sees the dissolve, mail, rename, badge and introduction buttons. Every
            // other position sees only the leave button, so on this tab a leader can only
            // dissolve, not leave.
            this.m_btnExitGuild.gameObject.SetActive(GuildManager.Instance.Position != (int)EGuildMBRPositionType.Leader);
            this.m_btnDissolveGuild.gameObject.SetActive(GuildManager.Instance.Position == (int)EGuildMBRPositionType.Leader);
            this.m_btnSendMail.gameObject.SetActive(GuildManager.Instance.Position == (int)EGuildMBRPositionType.Leader);
            this.m_btnChangeGuildName.gameObject.SetActive(GuildManager.Instance.Position == (int)EGuildMBRPositionType.Leader);
            this.m_btnChangeBadge.gameObject.SetActive(GuildManager.Instance.Position == (int)EGuildMBRPositionType.Leader);
            this.m_btnChangeIntruduce.gameObject.SetActive(GuildManager.Instance.Position == (int)EGuildMBRPositionType.Leader);

            // The count turns red only when exactly full, as with 30/30, and is green otherwise,
            // as with 29/30.
            m_uiGuildData.SetShowMember = string.Format(GuildManager.Instance.CurrentPeopleCount == GuildManager.Instance.MaxPeopleCount ?
                "<color='red'>{0}</color>" : "<color=" + ColorConst.GreenStr + ">{0}</color>", GuildManager.Instance.CurrentPeopleCount + "/" + GuildManager.Instance.MaxPeopleCount);
        }

        void OnBtnChangeGuldNameClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildChangeGuildNamePop, null);
        }

        void OnBtnDissolveGuildClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            string content = string.Format(GuildTextConst.GuildDissolveText1, string.Format("<color=#FFB24FFF>{0}</color>", GuildManager.Instance.Name));
            // Dissolving needs confirmation. Any non-zero return code gets one generic message,
            // and success raises the same event as leaving.
            CommonUITool.ShowCommonDialog("UI_Common_Text_127", content, "UI_button_common_2", () =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                MsgPb.ReqConsortiaDissolve reqConsortiaDissolve = new MsgPb.ReqConsortiaDissolve();
                GuildManager.Instance.ReqGuildDissolve(reqConsortiaDissolve, (MsgPb.RetConsortiaDissolve retCallback) =>
                {
                    if (retCallback.retcode != 0)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        return;
                    }
                    OnLeaveGuildSuccessCallback();
                });
            }, true, "UI_button_common_3", null, null);
        }

        void OnBtnChangeGuildBadgeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBadgeView, null);
        }

        void OnLeaveGuildSuccessCallback()
        {
            if (OnLeaveGuildSuccess != null)
            {
                OnLeaveGuildSuccess();
            }
        }

        // 离开公会按钮
        void OnBtnExitGuildClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            string content = string.Format(GuildTextConst.GuildLeaveGuildText1, string.Format("<color=#FFB24FFF>{0}</color>", GuildManager.Instance.Name));
            CommonUITool.ShowCommonDialog("UI_Common_Text_126", content, "UI_button_common_2", () =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                MsgPb.ReqConsortiaLeave reqConsortiaLeave = new MsgPb.ReqConsortiaLeave();
                // The same leave request used to kick a member, but here it carries the viewer's
                // own ID.
                reqConsortiaLeave.role_id = jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid;
                GuildManager.Instance.ReqGuildLeave(reqConsortiaLeave, (retCallback) =>
                {
                    GuildDebug.LogServiceNomal("请求离开公会的返回结果 retcode=" + retCallback.retcode);
                    // Code 0 succeeds and 1 shows a message; other codes give no feedback.
                    switch (retCallback.retcode)
                    {
                        case 0:
                            OnLeaveGuildSuccessCallback();
                            break;
                        case 1:
                            AlertPup.Instance().Alert(GuildTextConst.GuildManagerText6);
                            break;
                    }
                });
            }, true, "UI_button_common_3", null, null);
        }

        void OnEditIntroductionClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            WGChangeTextModel model = new WGChangeTextModel();
            model.type = GuildNoticeView.EChangeTextType.Introduction;
            // The callback ignores other text types, so only an introduction change refreshes the
            // header.
            model.OnChangeTextSuccess = (string newIntroduction, GuildNoticeView.EChangeTextType currentType) =>
            {
                if (currentType != GuildNoticeView.EChangeTextType.Introduction)
                {
                    return;
                }

                m_uiGuildData.SetInfo(GuildManager.Instance);       // GUild数据刷新
            };

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildChangeTextPanel, model);
        }

        // 群发邮件
        void OnBtnSendMailAllClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // Mail to all opens the same text panel without a success callback, so nothing on this
            // tab refreshes afterwards.
            WGChangeTextModel model = new WGChangeTextModel();
            model.type = GuildNoticeView.EChangeTextType.MailToAll;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildChangeTextPanel, model);
        }

        void OnWidgetSingleMBRClickedCallback(GuildMBRData data)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIGuildMBRDetailsModel model = new UIGuildMBRDetailsModel();
            model.Data = data;
            // The impeachment state is read once when the panel opens. After its own requests, the
            // details panel reads ImpeachmentId again itself.
            model.isKichingLeader = GuildManager.Instance.ImpeachmentId != 0;
            model.OnUINeedRefresh = this.RefreshUI;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildMBRDetailsView, model);
        }
    }
}
