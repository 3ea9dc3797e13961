/*
 * Shows the rest-phase widget. Awake fills its tip text once with the first registration time from
 * config row 1 and starts the widget hidden; Active only shows or hides it.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    public class WidgetGuildBattleRest : MonoBehaviour
    {
        [UIChild("Text_lock_down")]
        private Text m_textTips;

        public bool Active
        {
            set
            {
                this.gameObject.SetActive(value);
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            var battleConfig = StaticData.GetData<SocietyBattleCurrencyObj>(1);
            this.m_textTips.text = string.Format(GuildTextConst.BattleText5, battleConfig.registration_time[0]);
            this.Active = false;
        }
    }
}
