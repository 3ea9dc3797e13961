/*
 * Shows one guild member who sent fragments: their name, level, a new marker, and a head icon
 * looked up in UserHeadObj by headId. GuildExchangeGetCellData is the plain row record that
 * GuildExchangeGetView builds from the model's senders and hands to the SuperList.
 */
using game.data;
using Assets.Scripts.lib.superList;
using game.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildinfo
{
    public class GuildExchangeGetCell : SuperListCell
    {
        private GuildExchangeGetCellData m_data;
        [UIChildAttribute("Text_name")]
        private Text m_textName;
        [UIChildAttribute("Text_level")]
        private Text m_textLevel;
        [UIChildAttribute("Image_head")]
        private GameObject m_imageHead;
        [UIChildAttribute("Image_new")]
        private GameObject m_imgIsNew;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            m_data = _data as GuildExchangeGetCellData;
            m_textName.text = m_data.name;
            m_textLevel.text = m_data.level.ToString();
            m_imgIsNew.SetActive(m_data.isNew);
            // headId is a UserHeadObj key, not a texture name. The icon name is read from that
            // row.
            UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>(m_data.headId);
            TextureUtil.SetImageWithPng(m_imageHead, userHeadObj.user_head_icon, GameUIPath.GoodsIcon);
            return base.SetData(_data);
        }
    }

    public class GuildExchangeGetCellData
    {
        public string name;
        public int level;
        public int headId;
        public bool isNew;
    }
}
