/*
 * One row in the rival guild ranking, showing a guild's name and how much of the boss it has
 * cleared. SetData turns that guild's remaining boss HP percentage into a damage fraction for the
 * slider and the label.
 */
using System;
using jalvonia.game.common;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class SingleGuildState : MonoBehaviour
    {
        private ConsortiaBossCompleteTopItem m_data;

        [UIChild("Text_name")]
        private Text m_textGuildName;

        [UIChild("Slider")]
        private Slider m_sliderProgress;

        [UIChild("Text_pragress")]
        private Text m_textProgress;

        [UIChild("eff_panel_clearance")]
        private GameObject m_effect;

        public void SetData(ConsortiaBossCompleteTopItem data,MonsterObj bossData )
        {
            m_data = data;
            m_textGuildName.text = data.name;
            var value = GuildCommonUse.GetHpPersent(data.boss_left_hp,bossData.hp);
            // The remaining percentage is flipped into damage dealt, so 40 remaining gives a
            // slider value of 0.6 and the label "60%".
            m_sliderProgress.value =(float)Math.Round((100 - value)/ 100,2);
            // At 0 HP the clearance effect plays and the fixed cleared text replaces the
            // percentage.
            m_effect.SetActive(data.boss_left_hp == 0);
            if (data.boss_left_hp == 0)
            {
                m_textProgress.text = GuildTextConst.GuildBossText5;
            }
            else
            {
                m_textProgress.text =Math.Round(100 - value,2) + "%";
            }
        }
        
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }
    }
}
