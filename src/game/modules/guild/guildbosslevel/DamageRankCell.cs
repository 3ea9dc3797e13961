/*
 * Displays one row of the guild boss damage ranking. SetData takes a DemageData, writes the name
 * and damage from its message, and passes its zero-based Rank to the Rank setter, which chooses
 * between a special rank image and a plain number. Child widgets are bound in Awake by
 * InitAllChildren, so SetData relies on Awake having run first.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class DamageRankCell : SuperListCell
    {
        private DemageData m_data;
        #region
        [UIChild("Image_first")]
        private GameObject m_imgRank;
        [UIChild("Text_rank_num")]
        private Text m_textRank;
        [UIChild("Text_name")]
        private Text m_textPlayerName;
        [UIChild("Text_sh_num")]
        private Text m_textDamageNum;
        #endregion
        public override bool SetData(object _data)
        {
            m_data = _data as DemageData;
            Rank = m_data.Rank;
            m_textPlayerName.text = m_data.MsgData.name;
            m_textDamageNum.text = m_data.MsgData.hurt_hp.ToString();
            return base.SetData(_data);
        }

        private int Rank
        {
            set
            {
                // Rank is zero-based: values 0 to 2 show the special image and values from 3 up
                // show text, so rank 3 displays "4".
                m_imgRank.SetActive(value < 3);
                m_textRank.gameObject.SetActive(value >= 3);
                if (value < 3)
                {
                    TextureUtil.SetImageWithPng(m_imgRank, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)value), GameUIPath.Common);
                }
                else
                {
                    m_textRank.text = (value + 1).ToString();
                }
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
        }
    }
}
