/*
 * Shows the guild's kill progress on the boss with five reward boxes along the bar. Awake builds
 * the boxes from a hidden template, and SetData turns the boss's remaining HP into a 0–1 fraction
 * that decides which boxes are open.
 */
using System.Collections.Generic;
using jalvonia.game.common;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class SelfGuildInfo : MonoBehaviour
    {
        private GuildBossLevelData m_data;

        [UIChild("Slider_kill")]
        private Slider m_sliderProgress;

        [UIChild("Panel_box")]
        private SingleAward m_singleModel;

        [UIChild("Panel_award")]
        private RectTransform m_transPanel;

        private List<SingleAward> m_listAwards = new List<SingleAward>();

        /// <summary>
        /// For example, with boss HP 1000 and 300 left the bar shows 0.7; box thresholds are 0.2,
        /// 0.4, 0.6, 0.8 and 1.0, so the first three open.
        /// </summary>
        public void SetData(GuildBossLevelData data)
        {
            m_data = data;
            SocietyBossLevelObj levelInfoCsvobj = StaticData.GetData<SocietyBossLevelObj>(data.LevelID);
            var bossData = StaticData.GetData<MonsterObj>(levelInfoCsvobj.society_boss_id);
            // Multiplying by 1.0f keeps the division fractional.
            var value = 1.0f*(bossData.hp - data.LeftHP)/bossData.hp;
            m_sliderProgress.value = value;

            for (var i = 0; i < m_listAwards.Count; i++)
            {
                m_listAwards[i].SetData(value, (i+1) * 0.2f);
            }
             
        }

        /// <summary>
        /// Clones spaced one fifth of the panel width apart, starting from the template's position;
        /// the template is then hidden so only the clones show.
        /// </summary>
        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            var width = m_transPanel.rect.width/5;
            var vecLocal = m_singleModel.transform.localPosition;
            for (var i = 0; i < 5; i++)
            {
                var tran = Instantiate(m_singleModel);
                tran.transform.SetParent(m_singleModel.transform.parent);
                tran.transform.localScale = Vector3.one;
                tran.transform.localPosition = new Vector3(vecLocal.x + i*(width), vecLocal.y, vecLocal.z);
                m_listAwards.Add(tran);
            }
            m_singleModel.gameObject.SetActive(false);
        }
    } 
}
