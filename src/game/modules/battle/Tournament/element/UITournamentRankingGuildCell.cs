/*
 * Fills one row of the guild ranking list from a ConsortiaInfo message. The list-assigned index
 * picks a medal image for the top three or a rank number for the rest. The badge, name, win count
 * and score come from the message.
 */
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.element
{
    //结局审判联盟排行
    public class UITournamentRankingGuildCell : SuperListCell
    {
        [UIChild("Image_guild_first")]
        private GameObject Image_guild_first;
        [UIChild("Image_guild_second")]
        private GameObject Image_guild_second;
        [UIChild("Image_guild_third")]
        private GameObject Image_guild_third;

        [UIChild("Text_guild_ranking_num")]
        private Text Text_guild_ranking_num;
        [UIChild("Image_guild_goods")]
        private Image Image_guild_goods;
        [UIChild("Text_guild_name")]
        private Text Text_guild_name;//联盟名字
        [UIChild("Text_guild_slcc")]
        private Text Text_guild_slcc;//胜利场次
        [UIChild("Text_guild_jf")]
        private Text Text_guild_jf;//当前盟约点点


        private void Awake()
        {
            this.InitAllChildren();
        }
        public override bool SetData(object _data)
        {
            ConsortiaInfo _tmpConsortiaInfo = _data as ConsortiaInfo;

            // The index is zero-based: 0, 1 and 2 show the three medal images. From 3 on, the
            // number text shows index+1, so index 3 displays "4".
            Image_guild_first.SetActive(index == 0);
            Image_guild_second.SetActive(index == 1);
            Image_guild_third.SetActive(index == 2);
            Text_guild_ranking_num.gameObject.SetActive(index > 2);

            Text_guild_ranking_num.text = (index + 1).ToString();

            // The icon is cast to int to find the badge config row, whose badge_icon names the
            // image to load.
            var tempIcon = StaticData.GetData<SocietyBadgeObj>((int)_tmpConsortiaInfo.icon).badge_icon;
            Image_guild_goods.gameObject.SetImageWithPng(tempIcon, GameUIPath.GoodsIcon);
            Text_guild_name.text = _tmpConsortiaInfo.name;
            Text_guild_slcc.text = _tmpConsortiaInfo.wincnt.ToString();
            Text_guild_jf.text = _tmpConsortiaInfo.score.ToString();

            return base.SetData(_data);
        }
    }
}
