/*
 * Draws one guild's boss HP bar: name, fill and percentage against the boss's max HP from monster
 * config, with a finish marker that takes the percentage's place.
 */
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class WidgetGuildBossHp : MonoBehaviour
    {
        [SerializeField]
        private Text m_textGuildName;

        [SerializeField]
        private Slider m_sliderHp;

        [SerializeField]
        private Text m_textHpPercent;

        [SerializeField]
        private GameObject m_objPerfectFinish;

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="guildName"></param>
        /// <param name="currentHp"></param>
        public void SetData(SocietyBossLevelObj config, string guildName, int currentHp, bool isFinish)
        {
            MonsterObj monsterObj = StaticData.GetData<MonsterObj>(config.society_boss_id);
            // GuildCommonUse computes the percentage from current and max HP; the slider takes it
            // divided by 100, so 25 becomes 0.25.
            double hpPersent = GuildCommonUse.GetHpPersent(currentHp,monsterObj.hp);
            m_textHpPercent.text = hpPersent + "%";
            m_textGuildName.text = guildName;
            m_sliderHp.value = (float)hpPersent / 100f;
            // The finish marker and the percentage text are never shown together.
            m_objPerfectFinish.SetActive(isFinish);
            m_textHpPercent.gameObject.SetActive(!isFinish);
        }

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            // Defaults before any SetData: no marker, 0%, empty name.
            m_objPerfectFinish.SetActive(false);
            m_textHpPercent.text = "0%";
            m_textGuildName.text = string.Empty;
        }
    }
}
