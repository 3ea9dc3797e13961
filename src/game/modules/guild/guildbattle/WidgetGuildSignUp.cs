/*
 * Shows the guild battle sign-up widget. SetData toggles between the sign-up button and the
 * already-signed-up button. Clicking sign-up sends a join request through GuildManager, and the
 * reply's retcode picks the response. On success the buttons swap and SignUpSuccess is raised;
 * failures only show an alert. The look-up button opens the battle check panel.
 */
using System;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using DG.Tweening;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    public class WidgetGuildSignUp : MonoBehaviour
    {
        [UIChild("btn_ybm")]
        private GameObject m_btnHasSignUp;
        [UIChild("btn_bm")]
        private GameObject m_btnSignUp;
        [UIChild("btn_ck")]
        private GameObject m_btnLookUp;
        [UIChild("Text_enroll_down")]
        private Text m_textTime;

        /// <summary>
        /// The reply's retcode is compared against these values; any other code falls to the
        /// default branch.
        /// </summary>
        private enum EGuildSignUpRetType
        {
            Success = 0,
            Nonentity = 1,
            NoLevel = 2,
            NoTime = 3
        }

        /// <summary>
        /// Raised only after a successful join, once the buttons are swapped and before the success
        /// alert.
        /// </summary>
        public event Action SignUpSuccess;

        public void SetData(bool hasJoin)
        {
            // Exactly one of the two buttons ends up active; hasJoin true shows the signed-up
            // button.
            this.m_btnHasSignUp.SetActive(hasJoin);
            this.m_btnSignUp.SetActive(!hasJoin);
        }

        public bool Active
        {
            set
            {
                this.gameObject.SetActive(value);
                if (value)
                {
                    // The red dot goes on the sign-up button, with
                    // GuildRedDot.CheckGuildBattleSignUp as its check, and is set again each time
                    // the widget is shown.
                    Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildBattleSignUp, m_btnSignUp, Assets.Scripts.utils.RedPosition.Top_Right, Assets.Scripts.utils.RedDotType.NormalRed);
                }
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnSignUp).onClick = this.OnBtnSignUpClicked;
            UIEventListener.Get(this.m_btnLookUp).onClick = this.OnBtnLookUpClicked;
            var config = StaticData.GetData<SocietyBattleCurrencyObj>(1);
            // Both registration times from config row 1 fill BattleText6. This happens once, since
            // Awake runs once.
            this.m_textTime.text = string.Format(GuildTextConst.BattleText6, config.registration_time[0], config.registration_time[1]);
            this.Active = false;
        }

        private void OnBtnSignUpClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqConsortiaBattleJoin req = new ReqConsortiaBattleJoin();
            GuildManager.Instance.ReqGuildBattleJoin(req, (retCallback) =>
            {
                // The int retcode is cast to the enum. For example, retcode 2 alerts
                // GuildCreateText2, and an unlisted code such as 7 alerts GuildCheckJoinText7.
                switch ((EGuildSignUpRetType)retCallback.retcode)
                {
                    case EGuildSignUpRetType.Success:
                        this.m_btnSignUp.SetActive(false);
                        this.m_btnHasSignUp.SetActive(true);
                        if (this.SignUpSuccess != null)
                            this.SignUpSuccess();
                        AlertPup.Instance().AlertOfTextID("UI_Society_Battle_Text_2");
                        break;
                    case EGuildSignUpRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case EGuildSignUpRetType.NoLevel:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCreateText2);
                        break;
                    case EGuildSignUpRetType.NoTime:
                        AlertPup.Instance().Alert(GuildTextConst.BattleText1);
                        break;
                    default:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                }
            });
        }

        private void OnBtnLookUpClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleCheckView);
        }
    }
}
