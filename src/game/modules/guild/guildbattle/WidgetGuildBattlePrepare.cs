/*
 * Shows the preparation-phase widget. Awake binds children, wires both buttons, writes the
 * adjustment window from config row 1 into the tip text, and hides the widget. Setting Active to
 * true shows one of two buttons depending on whether the user is the guild leader, and attaches a
 * red dot to the adjust button. Both buttons open the same line-up panel.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using DG.Tweening;
using game.common.ui.events;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    public class WidgetGuildBattlePrepare : MonoBehaviour
    {
		[UIChild("Text_ready_down")]
        private Text m_textTips;
		[UIChild("btn_tz")]
        private GameObject m_btnAdjust;
		[UIChild("btn_zr")]
        private GameObject m_btnBattleArray;

        public bool Active
        {
            set
            {
                this.gameObject.SetActive(value);
                if (value)
                {
                    // The leader sees only the adjust button and every other member only the
                    // battle-array button. This is decided each time the widget is shown, by
                    // comparing LeaderId with the user's charid.
                    this.m_btnAdjust.SetActive(GuildManager.Instance.LeaderId == UserManager.Instance.UserInfo.charid);
                    this.m_btnBattleArray.SetActive(!(GuildManager.Instance.LeaderId == UserManager.Instance.UserInfo.charid));
                    // The red dot is attached only to the adjust button, with
                    // GuildRedDot.CheckGuildBattleNeedLineUp as its check.
                    Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildBattleNeedLineUp, m_btnAdjust, Assets.Scripts.utils.RedPosition.Top_Right, Assets.Scripts.utils.RedDotType.NormalRed);
                }
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnAdjust).onClick = this.OnBtnAdjustClicked;
            UIEventListener.Get(this.m_btnBattleArray).onClick = this.OnBtnBattleArrayClicked;
            var battleConfig = StaticData.GetData<SocietyBattleCurrencyObj>(1);
            this.m_textTips.text = string.Format(GuildTextConst.BattleText7, battleConfig.adjustment_time[0], battleConfig.adjustment_time[1]);
            this.Active = false;
        }
        
        private void OnBtnAdjustClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleLineUpView);
        }

        private void OnBtnBattleArrayClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleLineUpView);
        }
    }
}
