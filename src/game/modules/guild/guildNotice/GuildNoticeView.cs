/*
 * Shows the guild notice panel. On open it displays the locally held notice, asks the server for
 * the notice and introduction, and then shows either the notice block or the empty placeholder
 * depending on whether the notice is empty. Players whose guild Position equals 3 get an edit
 * button. That button opens the text-change panel with a success callback that updates the shown
 * text in place. A global notify event reruns Open, and closing first tells the server the notice
 * was read when GuildManager says it has not been.
 */
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildNotice
{ 
    public class GuildNoticeView : ViewBase
    {
        [UIChild("text_notice")]
        private Text m_textContent;
        [UIChild("btn_edit_notice")]
        private GameObject m_btnEditNotice;
        [UIChild("btn_close")]
        private GameObject m_btnClose;

        [UIChild("obj_notice")]
        private GameObject m_objNotice;
        [UIChild("obj_empty")]
        private GameObject m_objEmpty;

        [UIChild("text_leader")]
        private Text m_textLeader;
        [UIChild("text_title")]
        private Text m_textTitle;
        
        /// <summary>
        /// Shared with WGChangeTextByType and WGChangeTextModel to pick which text the edit panel
        /// loads and which request its confirm button sends.
        /// </summary>
        public enum EChangeTextType
        {
            Notice, //改公告  
            Introduction, //改简介
            MailToAll,//发送全公会邮件
        }

        /// <summary>
        /// Binds children and buttons and subscribes to the notice-change event, which OnDestroy
        /// removes. All three content objects start hidden, so nothing shows until Open or its
        /// reply sets them.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_btnEditNotice).onClick = OnBtnEditNoticeClicked;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;

            EventBus.Instance.Add("GUILD_NOTICE_CHANGE_NOTIFY", onNoticeChangeCallback);

            m_objEmpty.SetActive(false);

            m_btnEditNotice.gameObject.SetActive(false);

            m_objNotice.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // The edit button is shown only when GuildManager's Position is exactly 3; every other
            // value hides it.
            m_btnEditNotice.gameObject.SetActive(GuildManager.Instance.Position == 3);

            // Shows the locally held notice right away so the text isn't blank while the request
            // is pending.
            m_textContent.text = GuildManager.Instance.Notice;

            var req = new MsgPb.ReqConsortiaNoticeAndIntroduce();
            // The reply is checked only for retcode; the shown values are then read from
            // GuildManager, not from the reply object.
            GuildManager.Instance.ReqGuildNoticeAndIntroduce(req, retCallback =>
            {
                // On failure an alert is shown and the notice and empty objects keep whatever
                // state they had before.
                if (retCallback.retcode != 0)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    return;
                }
                // Exactly one of the two objects is active: a null or empty notice shows the empty
                // placeholder.
                m_objNotice.SetActive(!(string.IsNullOrEmpty(GuildManager.Instance.Notice)));
                m_objEmpty.SetActive(string.IsNullOrEmpty(GuildManager.Instance.Notice));
                m_textTitle.text = GuildTextConst.GuildNoticeText1;
                m_textLeader.text = GuildTextConst.GuildNoticeText2 + $"<color=#FFB24FFF>{GuildManager.Instance.LeaderName}</color>";
                m_textContent.text = GuildManager.Instance.Notice;
                GuildDebug.LogClientNomal($"intruduce = {GuildManager.Instance.Notice}");
            });
        }

        void OnBtnEditNoticeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OpenEditor(EChangeTextType.Notice);
        }

        /// <summary>
        /// Called by the edit panel after the server accepts a change. Only Notice changes touch
        /// this view, so Introduction and MailToAll results are ignored here. The text comes from
        /// newText while visibility is read from GuildManager's Notice.
        /// </summary>
        void OnChangeTextSuccessCallback(string newText, EChangeTextType currentType)
        {
            if (currentType == EChangeTextType.Notice)
            {
                m_textContent.text = newText;
                m_objNotice.SetActive(!(string.IsNullOrEmpty(GuildManager.Instance.Notice)));
                m_objEmpty.SetActive(string.IsNullOrEmpty(GuildManager.Instance.Notice));
            }
        }

        private enum EReadNoticeRetType
        {
            Success, //成功
            NoGuild, //不存在公会
            NoGuildMember,//不是公会成员
        }

        /// <summary>
        /// When the notice is unread, the panel stays open until the read request replies, and
        /// base.Back runs inside the callback whatever the retcode is. A retcode outside the three
        /// enum values only logs and closes, with no alert.
        /// </summary>
        public override void Back()
        {
            if (!GuildManager.Instance.HasReadNotice)
            {
                GuildDebug.LogClientNomal("请求读取公会公告");
                var req = new MsgPb.ReqConsortiaReadNotice();
                GuildManager.Instance.ReqReadGuildNotice(req, retCallback =>
                {
                    GuildDebug.LogServiceNomal($"请求读取公会公告返回类型：retcode = {retCallback.retcode}");
                    switch ((EReadNoticeRetType) retCallback.retcode)
                    {
                        case EReadNoticeRetType.Success:
                            GuildDebug.LogClientNomal(GuildTextConst.GuildNoticeText3);
                            break;
                        case EReadNoticeRetType.NoGuild:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                            break;
                        case EReadNoticeRetType.NoGuildMember:
                            AlertPup.Instance().Alert(GuildTextConst.GuildNoticeText4);
                            break;
                    }
                    base.Back();
                });
            }
            else
            {
                base.Back();
            }
        }

        void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        /// <summary>
        /// Each call makes a fresh model and adds this view's callback to it. The edit panel sets
        /// that delegate to null in its own Back, so the handler is dropped once that panel closes.
        /// </summary>
        void OpenEditor(EChangeTextType type)
        {
            var model = new WGChangeTextModel();
            model.type = type;
            model.OnChangeTextSuccess += OnChangeTextSuccessCallback;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildChangeTextPanel, model);
        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_NOTICE_CHANGE_NOTIFY", onNoticeChangeCallback);
        }

        /// <summary>
        /// Rerunning Open with a null model refreshes the edit button, the text and the server data
        /// whenever the notice-change event fires.
        /// </summary>
        private void onNoticeChangeCallback(SimpleEvent obj)
        {
            Open(null);
        }
    }
}
