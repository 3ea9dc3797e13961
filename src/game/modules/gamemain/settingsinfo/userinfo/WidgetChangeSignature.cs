/*
 * Runs the panel that edits the player's signature. Open fills the field and m_strCurrentInput
 * from the user's sign, and each end-edit overwrites m_strCurrentInput. Confirm closes when
 * nothing changed, rejects text matched by CheckIsNameInDatas or longer than 20 characters, and
 * otherwise sends ReqSetSign. RetSetSignCallback stores the text, alerts, notifies the opener and
 * closes on Success, and only alerts on ErrorLenth.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain.settingsinfo.userinfo
{
    /// <summary>
    /// 修改签名界面
    /// </summary>
    public class WidgetChangeSignature : ViewBase
    {
        /// <summary>
        /// 返回码类型
        /// </summary>
        private enum RetCodeType
        {
            /// <summary> 成功 </summary>
            Success = 0,
            /// <summary> 长度不对 </summary>
            ErrorLenth = 1,
        }

        [UIChild("btn_xgqm_close")]
        private GameObject m_btnClose;

        [UIChild("btn_xgqm_qd")]
        private GameObject m_btnConfirm;

        [UIChild("Image_xgqm_bg")]
        private InputField m_inputSignature;

        /// <summary>
        /// Text that confirm sends. It is updated only by Open and the end-edit handler, never read
        /// from the field at send time.
        /// </summary>
        private string m_strCurrentInput = string.Empty;

        private ChangeSignatureModel m_model;

        private void Awake()
        {
            this.InitAllChildren();

            game.common.ui.events.UIEventListener.Get(this.m_btnClose).onClick = OnBtnCloseCallback;
            game.common.ui.events.UIEventListener.Get(this.m_btnConfirm).onClick = OnBtnConfirmClicked;

            this.m_inputSignature.onEndEdit.AddListener(this.OnEditCompleteCallback);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // Uses the same model type as the nickname panel, and is null if a model of another
            // type is passed.
            this.m_model = model as ChangeSignatureModel;

            this.m_inputSignature.text = UserManager.Instance.UserInfo.sign;
            this.m_strCurrentInput = UserManager.Instance.UserInfo.sign;
        }

        public override void Back()
        {
            base.Back();
        }

        private void OnBtnCloseCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // An unchanged signature closes the panel with no request.
            if (this.m_strCurrentInput == UserManager.Instance.UserInfo.sign)
            {
                this.Back();
                return;
            }

            // The content check runs before the length check, so an over-long text that also
            // matches shows the content alert.
            if (MakeNameIllegalObj.CheckIsNameInDatas(this.m_strCurrentInput))
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error05"));
                return;
            }

            // The limit is 20 characters: 21 characters alerts and sends nothing, while exactly 20
            // is sent.
            if (this.m_strCurrentInput.Length > 20)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_makeautograph_error01"));
                return;
            }

            ReqSetSign proto = new ReqSetSign();
            proto.sign = this.m_strCurrentInput;
            DOAService.Instance.CallRemote<ReqSetSign>(game.common.Command.REQ_SET_SIGN, proto, game.common.Command.RET_SET_SIGN, this.RetSetSignCallback);
        }

        /// <summary>
        /// Decodes the RET_SET_SIGN reply. Codes other than Success and ErrorLenth match no case
        /// and produce no alert or log.
        /// </summary>
        private void RetSetSignCallback(byte[] obj)
        {
            RetSetSign setSign = ProtobufHelper.DeSerialize<RetSetSign>(obj);
            if (setSign == null)
            {
                SuperDebug.LogError("error set signature name callback : obj = null");
                return;
            }

            RetCodeType type = (RetCodeType)setSign.retcode;
            switch (type)
            {
                case RetCodeType.Success:
                    {
                        // Stores m_strCurrentInput as it is when the reply arrives, rather than a
                        // value taken from the reply.
                        UserManager.Instance.PlayerSignatureChange(this.m_strCurrentInput);
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_success_qianming"));

                        if (this.m_model != null && this.m_model.OnChangeSignatureSuccessCallback != null)
                        {
                            this.m_model.OnChangeSignatureSuccessCallback();
                        }

                        this.Back();
                    }
                    break;
                case RetCodeType.ErrorLenth:
                    {
                        // Reuses the same text key as the local content check in
                        // OnBtnConfirmClicked.
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error05"));
                    }
                    break;
            }
        }

        private void OnEditCompleteCallback(string content)
        {
            this.m_strCurrentInput = content;
        }
    }
}
