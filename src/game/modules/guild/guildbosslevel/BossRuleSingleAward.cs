/*
 * Fills one row of a ranking-reward table: a rank badge or rank text, plus up to three reward
 * icons. Both SetData overloads do the same job for two config types: they pick how to show the
 * rank, then parse the config's reward string into id/count pairs and show one BossRuleItem per
 * pair.
 */
using System.Collections.Generic;
using Assets.Scripts.common.utils;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class BossRuleSingleAward : MonoBehaviour
    {
        [UIChild("Image_ranking")]
        GameObject m_imgRank;

        [UIChild("Text_ranking")]
        Text m_textRank;

        [UIList("award_", minNumber = 1, maxNumber = 3, deactivate = false)]
        List<BossRuleItem> m_listAwards;

        public void SetData(SocietyBossRewardListObj config)
        {
            // Ranks 1 to 3 show the image badge and hide the text; any higher rank shows the text
            // instead, so only one of the two is visible.
            m_imgRank.SetActive (config.ID <= 3);
            m_textRank.gameObject.SetActive (config.ID > 3);
            if (config.ID <= 3)
            {
                // The enum value is the rank minus one, so rank 1 maps to value 0 and rank 3 to
                // value 2.
                TextureUtil.SetImageWithPng (m_imgRank, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)(config.ID - 1)), GameUIPath.Common);
            }
            else if (config.ID < 23)
            {
                m_textRank.text = TextCsv.Load ("dwa_currency_64", config.ID);
            }
            else
            {
                // Every ID from 23 upward gets the same text, loaded with 22, instead of its own
                // number.
                m_textRank.text = TextCsv.Load ("UI_Common_Text_166", 22);
            }
            List<string[]> listConfig = GuildCommonUse.TransConfig (config.society_hurt_list);
            // Extra slots are hidden and extra entries are dropped. With two entries, slots 0 and
            // 1 show items and slot 2 is hidden. int.Parse throws if an id or count is not a whole
            // number.
            for (int i = 0; i < m_listAwards.Count; i++)
            {
                if (i < listConfig.Count)
                {
                    m_listAwards [i].gameObject.SetActive (true);
                    ItemData itemData = new ItemData (int.Parse (listConfig [i] [0]), int.Parse (listConfig [i] [1]));
                    m_listAwards [i].SetData (itemData);
                    continue;
                }
                m_listAwards [i].gameObject.SetActive (false);
            }
        }

        public void SetData(SocietyBattleRewardRankObj config)
        {
            m_imgRank.SetActive (config.ID <= 3);
            m_textRank.gameObject.SetActive (config.ID > 3);
            if (config.ID <= 3)
            {
                TextureUtil.SetImageWithPng (m_imgRank, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)(config.ID - 1)), GameUIPath.Common);
            }
            else
            {
                // Unlike the other overload, ranks above 3 show the config's rank_name, with no
                // upper cutoff.
                m_textRank.text = TextCsv.Load ("dwa_currency_64", config.rank_name);
            }
            List<string[]> listConfig = GuildCommonUse.TransConfig (config.rank_reward_season);
            for (int i = 0; i < m_listAwards.Count; i++)
            {
                if (i < listConfig.Count)
                {
                    m_listAwards [i].gameObject.SetActive (true);
                    ItemData itemData = new ItemData (int.Parse (listConfig [i] [0]), int.Parse (listConfig [i] [1]));
                    m_listAwards [i].SetData (itemData);
                    continue;
                }
                m_listAwards [i].gameObject.SetActive (false);
            }
        }

        void Awake()
        {
            this.InitAllChildren();
        }
    }

}
