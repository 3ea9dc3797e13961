/*
 * Edit panel for guild text, reused for the guild notice, the guild introduction and a mail to
 * every member. Open takes the type from a WGChangeTextModel, chooses the title and loads the
 * current text, and a counter shows how many of 100 characters remain. Confirm closes without a
 * request when a notice or introduction is unchanged and rejects text that matches the
 * illegal-word data. Otherwise it sends the matching request and, on success, hands the new text
 * to the model's callback. Back clears that callback so the caller's handler is released.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using game.modules.share;

namespace game.modules.guild.guildNotice
{
    public class WGChangeTextByType : ViewBase
    {
        /// <summary>
        /// Set by Open(PanelModelBase). If the model is of another type it stays null, and then no
        /// type-specific setup or success callback happens.
        /// </summary>
        private WGChangeTextModel m_model;

        [UIChild("Text_qyyj")] private GameObject m_titleMail;
        [UIChild("Text_bjnr")] private GameObject m_titleEdit;

        [UIChild("btn_close")] private GameObject m_btnClose;
        [UIChild("btn_confirm")] private GameObject m_btnConfirm;       
        [UIChild("edit")] private InputField m_input;       

        [UIChild("text_can_input")]
        private Text m_textCanInput;        
        
        /// <summary>
        /// The text Confirm sends. It changes only when editing ends, when Open loads a text, or
        /// when Confirm replaces it with the cleaned string.
        /// </summary>
        private string m_currentInput;

        private GuildNoticeView.EChangeTextType m_currentType;
        
        /// <summary>
        /// The two titles are mutually exclusive: MailToAll shows only the mail title and every
        /// other type only the edit title. MailToAll starts empty, while Notice and Introduction
        /// start from GuildManager's current values.
        /// </summary>
        public void Open(GuildNoticeView.EChangeTextType type)
        {
            m_currentType = type;
            
            m_titleMail.SetActive(type == GuildNoticeView.EChangeTextType.MailToAll);
            
            m_titleEdit.SetActive(type != GuildNoticeView.EChangeTextType.MailToAll);

            switch (m_currentType)
            {
                case GuildNoticeView.EChangeTextType.Notice:
                    m_currentInput = GuildManager.Instance.Notice;
                    m_input.text = m_currentInput;  
                    break;
                case GuildNoticeView.EChangeTextType.Introduction:
                    m_currentInput = GuildManager.Instance.Introduce;
                    m_input.text = m_currentInput;  
                    break;
                case GuildNoticeView.EChangeTextType.MailToAll:
                    m_currentInput = string.Empty;
                    m_input.text = m_currentInput;  
                    break;
            }
            
            // Refreshes the character counter for the starting text.
            OnInputValueChangeCallback(m_currentInput);
        }

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnConfirm).onClick = OnBtnConfirmClicked;

            // Clicking the field only plays a sound; typed text is handled by the two listeners
            // below.
            m_input.gameObject.AddComponent<PointerClickComponent>().OnClick =
                obj =>
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                };

            m_input.onEndEdit.AddListener(OnInputEndEditCallback);

            m_input.onValueChanged.AddListener(OnInputValueChangeCallback);
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            m_model = model as WGChangeTextModel;

            if (m_model != null)
            {
                Open(m_model.type);
            }
        }

        /// <summary>
        /// After the delegate is cleared, a reply that arrives later finds no callback and neither
        /// notifies the caller nor calls Back again.
        /// </summary>
        public override void Back()
        {
            base.Back();
            if (m_model != null)
            {
                m_model.OnChangeTextSuccess = null;
            }
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            // Only Notice and Introduction are compared with the stored value, and unchanged text
            // closes the panel with no request. MailToAll always goes on.
            switch (m_currentType)
            {
                case GuildNoticeView.EChangeTextType.Introduction:
                    if (m_currentInput == GuildManager.Instance.Introduce)
                    {
                        Back();
                        return;
                    }
                    break;
                case GuildNoticeView.EChangeTextType.Notice:
                    if (m_currentInput == GuildManager.Instance.Notice)
                    {
                        Back();
                        return;
                    }
                    break;
            }
            
            // If the text matches the illegal-word data, the cleaned string replaces both
            // m_currentInput and the field, an alert is shown and nothing is sent, so the player
            // must confirm again.
            if(MakeNameIllegalObj.CheckIsNameInDatas(m_currentInput))
            {
                m_currentInput = MakeNameIllegalObj.ChenckAndChangeIllegalString(m_currentInput);
                m_input.text = m_currentInput;
                AlertPup.Instance().Alert(GuildTextConst.RecruitInfoText1);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            switch (m_currentType)
            {
                case GuildNoticeView.EChangeTextType.Introduction:
                    GuildDebug.LogClientNomal("请求修改公会简介");
                    var req = new MsgPb.ReqConsortiaChangeIntroduce();
                    req.introduce = m_currentInput;
                    // A non-zero retcode shows an alert and keeps the panel open for another try.
                    // On success the caller is told and the panel closes, but only while a
                    // callback is still attached.
                    GuildManager.Instance.ReqGuildChangeIntroduce(req, retCallback =>
                    {
                        GuildDebug.LogServiceNomal($"修改公会简介返回结果 retcode = {retCallback.retcode}");
                        if (retCallback.retcode != 0)
                        {
                            AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                            return;
                        }
                        if (m_model != null && m_model.OnChangeTextSuccess != null)
                        {
                            m_model.OnChangeTextSuccess(m_currentInput, m_currentType);
                            Back();
                        }                       
                    });
                    break;
                
                case GuildNoticeView.EChangeTextType.MailToAll:                  
                    // The mail is sent with MailType_None. The panel shows a success or failure
                    // alert and closes in both cases.
                    EmailDataManager.Instance.RequestSendMailMethod(m_currentInput,MsgPb.MailType.MailType_None,isSuccess =>{
                        if(!isSuccess)
                        {
                            AlertPup.Instance().Alert(GuildTextConst.GuildChangeTextByTypeText1);
                        }
                        else
                        {
                            AlertPup.Instance().Alert(GuildTextConst.GuildChangeTextByTypeText2);
                        }
                        Back();
                    });
                    break;
                
                case GuildNoticeView.EChangeTextType.Notice:
                    GuildDebug.LogClientNomal("请求修改公会公告");
                    var req2 = new MsgPb.ReqConsortiaChangeNotice();
                    req2.notice = m_currentInput;
                    GuildManager.Instance.ReqChangeGuildNotice(req2, retCallback =>
                    {
                        GuildDebug.LogServiceNomal($"修改公会公告返回结果 retcode = {retCallback.retcode}");
                        if (retCallback.retcode != 0)
                        {
                            AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                            return;
                        }
                        if (m_model != null && m_model.OnChangeTextSuccess != null)
                        {
                            m_model.OnChangeTextSuccess(m_currentInput, m_currentType);
                            Back();
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// Only the end of editing updates m_currentInput, so Confirm sends the text as it stood
        /// when the field was last submitted or lost focus.
        /// </summary>
        private void OnInputEndEditCallback(string inputContent)
        {
            m_currentInput = inputContent;
        }

        /// <summary>
        /// Shows the characters left out of 100 on every change; for example, 30 typed characters
        /// show 70.
        /// </summary>
        private void OnInputValueChangeCallback(string arg0)
        {
            m_textCanInput.text = (100 - arg0.Length).ToString();
        }
    }


}
