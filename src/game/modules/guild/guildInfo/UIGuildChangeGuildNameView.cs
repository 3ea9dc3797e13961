/*
 * Lets the player rename the guild. On open it shows the current name and the rename price, and
 * while editing it cuts the typed text to five characters. On confirm it checks the text locally
 * before sending a rename request. m_currentInput carries the working text from the end-edit
 * handler to the confirm handler, and m_prize keeps the price read at open for the ticket check.
 * Confirming an unchanged name closes the dialog without any request.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
namespace game.modules.guild.guildInfo
{
    public class UIGuildChangeGuildNameView : jalvonia.game.common.ui.ViewBase
    {
        [UIChildAttribute("change_name_input")]
        private InputField m_inputChangeName = null;
        [UIChildAttribute("btn_close")]
        private GameObject m_btnClose = null;
        [UIChildAttribute("btn_confirm")]
        private GameObject m_btnConfirm = null;
        [UIChildAttribute("text_spend")]
        private Text m_textSpendDiamond = null;
        private string m_currentInput = null;
        private int m_prize;
        private void Awake()
        {
            this.InitAllChildren();

            m_inputChangeName.onEndEdit.AddListener(OnInputChangeNameEndEditCallback);
            m_inputChangeName.gameObject.AddComponent<game.modules.share.PointerClickComponent>().OnClick = obj =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            };
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnConfirm).onClick = OnBtnConfirmClicked;
        }

        /// <summary>
        /// Returns false and shows an alert when the name is empty or when MakeNameIllegalObj flags
        /// it. In the flagged case the input box is rewritten with what
        /// ChenckAndChangeIllegalString returns, while m_currentInput itself keeps its previous
        /// value.
        /// </summary>
        private bool CheckGuildNameIsLegal()
        {
            if (string.IsNullOrEmpty(m_currentInput))
            {
                AlertPup.Instance().Alert( GuildTextConst.GuildChangeGuildNameText1);
                return false;
            }
            if (MakeNameIllegalObj.CheckIsNameInDatas(m_currentInput))
            {
                m_inputChangeName.text = MakeNameIllegalObj.ChenckAndChangeIllegalString(m_currentInput);
                AlertPup.Instance().Alert( GuildTextConst.GuildChangeGuildNameText2);
                return false;
            }
            return true;
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);

            int changeTimes = GuildManager.Instance.ChangeNameTimes;
            // The price is read from the society_change_name field of the CommonObj entry with ID
            // 1 and is displayed unchanged.
            m_prize = StaticData.GetData<CommonObj>(1).society_change_name;
            m_textSpendDiamond.text = m_prize.ToString();
            // Starting from the current name means that confirming without any edit takes the
            // unchanged-name shortcut.
            m_currentInput = GuildManager.Instance.Name;
            m_inputChangeName.text = m_currentInput;
        }
        private void OnInputChangeNameEndEditCallback(string content)
        {
            // Anything past five characters is dropped, so "ABCDEFG" becomes "ABCDE". Spaces count
            // toward the five, because Trim only runs on confirm.
            if (content.Length > 5)
            {
                content = content.Remove(5, content.Length - 5);
            }
            m_inputChangeName.text = content;
            m_currentInput = content;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            // Trim runs after the five-character cut, so typing "AB   CD" stores "AB   " and sends
            // "AB".
            m_currentInput = m_currentInput.Trim();
            if (m_currentInput == GuildManager.Instance.Name)
            {
                this.Back();
                return;
            }
            if (!CheckGuildNameIsLegal())
            {
                return;
            }
            // The ticket balance is compared with the price read at open; a shortfall shows an
            // alert and stops before any request.
            if (jalvonia.game.common.manager.UserManager.Instance.UserInfo.ticket < m_prize)
            {
                AlertPup.Instance().Alert( GuildTextConst.GuildSingleBadgeText6);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("请求改名");
            MsgPb.ReqConsortiaChangeName reqGuildName = new MsgPb.ReqConsortiaChangeName();
            reqGuildName.name = m_currentInput;
            GuildManager.Instance.ReqGuildChangeName(reqGuildName, retCallback =>
            {
                GuildDebug.LogServiceNomal("服务器返回改名结果： retcode = " + (EChangeNameRetType)retCallback.retcode);
                // Success closes the dialog and the two known failures show alerts. Any other
                // retcode is ignored and leaves the dialog open.
                switch ((EChangeNameRetType)retCallback.retcode)
                {
                    case EChangeNameRetType.Success:
                        this.Back();
                        break;
                    case EChangeNameRetType.Nonentity:
                        AlertPup.Instance().Alert( GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case EChangeNameRetType.RepeatName:
                        AlertPup.Instance().Alert( GuildTextConst.GuildChangeGuildNameText3);
                        break;
                    default:
                        break;
                }
            });
        }

        /// <summary>
        /// Values are cast straight from the server's retcode, so they must match the integers the
        /// server sends.
        /// </summary>
        private enum EChangeNameRetType
        {
            /// <summary>
            /// 更改成功
            /// </summary>
            Success = 0,
            /// <summary>
            /// 不是公会成员
            /// </summary>
            Nonentity = 1,
            /// <summary>
            /// 名称重复
            /// </summary>
            RepeatName = 2
        }
    }
}
