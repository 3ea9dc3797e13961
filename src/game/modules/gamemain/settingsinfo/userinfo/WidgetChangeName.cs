/*
 * Runs the panel that changes the player's nickname, with the server deciding the result. Awake
 * wires the buttons, the input field and the dice, and reads the rename cost once, while Open
 * fills the field with the current name. The end-edit and dice handlers keep m_strCurrentInputName
 * in step with the field, and confirm sends only that stored value. Confirm closes the panel when
 * the name is unchanged, checks balance and name rules locally, and then sends ReqSetNickname.
 * RetSetNicknameCallback turns the reply's retcode into alerts, and on success it updates the
 * user, records the spend, notifies the opener and closes.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.guild;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.gamemain.settingsinfo.userinfo
{
    /// <summary>
    /// 修改昵称界面
    /// </summary>
    public class WidgetChangeName : ViewBase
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
            /// <summary> 重复 </summary>
            Repeat = 2,
            /// <summary> 非法 </summary>
            Illegal = 3,
            /// <summary> 钻石不足 </summary>
            DiamondNotEnough = 4,
        }

        [UIChild("btn_xgnc_qd")]
        private GameObject m_btnConfirm;

        [UIChild("btn_xgnc_close")]
        private GameObject m_btnClose;

        [UIChild("Image_xgnc_name_bg")]
        private InputField m_inputName;

        [UIChild("Image_xgnc_dice")]
        private GameObject m_imgDice;

        [UIChild("Text_xgnc_diamond_num")]
        private Text m_textCostDiamond;

        /// <summary>
        /// Name that confirm compares and sends. It is set by Open, the end-edit handler and the
        /// dice, and is never read back from the field at send time.
        /// </summary>
        private string m_strCurrentInputName;
        /// <summary>
        /// Rename cost from the CommonObj entry keyed 1. It is used for the label, the local
        /// balance check and the spend record.
        /// </summary>
        private int m_dwCostDiamond;

        /// <summary>
        /// Set in Open, and null if the panel was opened with a model of another type, which is why
        /// the success path checks it before use.
        /// </summary>
        private ChangeSignatureModel m_model;

        private void Awake()
        {
            this.InitAllChildren();

            game.common.ui.events.UIEventListener.Get(this.m_btnConfirm).onClick = OnBtnConfirmClickedCallback;
            game.common.ui.events.UIEventListener.Get(this.m_btnClose).onClick = OnBtnCloseCallback;

            this.m_inputName.onEndEdit.AddListener(OnEndEditNameCallback);
            game.common.ui.events.UIEventListener.Get(this.m_imgDice).onClick = OnDiceClickedCallback;

            // Read only in Awake, so the shown and checked cost stays fixed for the life of this
            // panel instance.
            this.m_dwCostDiamond = StaticData.GetData<CommonObj>(1).turn_name_cost;
            this.m_textCostDiamond.text = this.m_dwCostDiamond.ToString();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            this.m_model = model as ChangeSignatureModel;

            // Seeding from charname means confirm with no edits hits the equality check and closes
            // without a request.
            this.m_strCurrentInputName = UserManager.Instance.UserInfo.charname;
            this.m_inputName.text = this.m_strCurrentInputName;
        }

        /// <summary>
        /// Returns true only if the balance covers m_dwCostDiamond and CheckPlayerName accepts the
        /// name. Each failure shows an alert, and a short balance also closes the panel first.
        /// </summary>
        private bool CheckName()
        {
            // The balance check runs before any name rule. With 50 against a cost of 100 the panel
            // closes and the name is never checked.
            if (UserManager.Instance.UserInfo.ticket < this.m_dwCostDiamond)
            {
                this.Back();

                AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                return false;
            }

            string errorMes;
            // On rejection CheckPlayerName supplies errorMes, which is the text shown to the
            // player.
            bool flag = MakeNameIllegalObj.CheckPlayerName(this.m_strCurrentInputName, out errorMes);
            if (!flag)
            {
                AlertPup.Instance().Alert(errorMes);
            }
            return flag;
        }

        private void OnBtnCloseCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        private void OnBtnConfirmClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // An unchanged name costs nothing and sends no request.
            if (this.m_strCurrentInputName == UserManager.Instance.UserInfo.charname)
            {
                this.Back();
                return;
            }

            if (this.CheckName())
            {
                SuperDebug.Log("OK");
                ReqSetNickname proto = new ReqSetNickname();
                proto.nickname = this.m_strCurrentInputName;
                // The reply is handled later in RetSetNicknameCallback, and the panel stays open
                // until then.
                DOAService.Instance.CallRemote<ReqSetNickname>(game.common.Command.REQ_SET_NICKNAME, proto, game.common.Command.RET_SET_NICKNAME, this.RetSetNicknameCallback);
            }
        }

        /// <summary>
        /// Keeps at most 7 characters: "abcdefghij" becomes "abcdefg". The result is written back
        /// to both the field and m_strCurrentInputName.
        /// </summary>
        private void OnEndEditNameCallback(string content)
        {
            if (content.Length > 7)
            {
                content = content.Remove(7, content.Length - 7);
            }
            this.m_inputName.text = content;

            this.m_strCurrentInputName = content;
        }

        /// <summary>
        /// Replaces both the field and the stored name with a generated name. This path does not go
        /// through the 7-character cut in OnEndEditNameCallback.
        /// </summary>
        private void OnDiceClickedCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            string strRandomName = MakeNameListObj.GetRandomName();
            this.m_inputName.text = strRandomName;

            this.m_strCurrentInputName = strRandomName;
        }

        /// <summary>
        /// Decodes the RET_SET_NICKNAME reply. A reply that decodes to null is logged and ignored,
        /// which leaves the panel open.
        /// </summary>
        private void RetSetNicknameCallback(byte[] obj)
        {
            RetSetNickname setNickname = ProtobufHelper.DeSerialize<RetSetNickname>(obj);
            if (setNickname == null)
            {
                SuperDebug.LogError("error set nack name callback : obj = null");
                return;
            }
            // A retcode with no matching member keeps its number after the cast, falls to the
            // default branch and is logged.
            RetCodeType type = (RetCodeType)setNickname.retcode;
            switch (type)
            {
                case RetCodeType.Success:
                    {
                        // Stores the nickname from the reply rather than the local input, so the
                        // server's version wins.
                        UserManager.Instance.PlayerNickNameChange(setNickname.nickname);

                        AlertPup.Instance().Alert(TextCsv.Load("Tips_success_nicheng"));

                        // Records m_dwCostDiamond as spent through PhpCountManager, and only on
                        // success.
                        game.modules.phpcount.PhpCountManager.Instance.DiamondCost(7, this.m_dwCostDiamond);

                        // Lets the opener refresh its display before this panel closes.
                        if (this.m_model != null && this.m_model.OnChangeSignatureSuccessCallback != null)
                        {
                            this.m_model.OnChangeSignatureSuccessCallback();
                        }

                        this.Back();
                    }
                    break;
                case RetCodeType.ErrorLenth:
                    {
                        // Passes 7 as the text argument, the same limit as the cut in
                        // OnEndEditNameCallback.
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error03", 7));
                    }
                    break;
                case RetCodeType.Repeat:
                    {
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error04"));
                    }
                    break;
                case RetCodeType.Illegal:
                    {
                        AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error02"));
                    }
                    break;
                case RetCodeType.DiamondNotEnough:
                    {
                        // Uses the recharge text by id instead of a loaded string.
                        AlertPup.Instance().AlertOfTextID("text_recharge");
                    }
                    break;
                default:
                    SuperDebug.LogError("error set nack name callback : type of retcode not found:" + setNickname.retcode);
                    break;
            }
        }
    }
}
