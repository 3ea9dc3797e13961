/*
 * Fills one row of the personal ranking list from a UserInfo message. The list index picks a
 * top-three medal or a rank number, and the head icon comes from UserHeadObj. The dan grade icon,
 * grade name text, gradient bottom color and outline color come from the RoomSettlementObj row
 * that matches both the player's bigLevel and smallLevel. Win count and score are shown as plain
 * numbers.
 */
using Assets.Scripts.lib.superList;
using game.modules.Shop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element
{
    /// <summary>
    /// 擂台审判排行-个人排行（cell）
    /// </summary>
    public class UITournamentRankingPersonalCell : SuperListCell
    {
        //前三名
        [UIChild("Image_myself_first")]
        private GameObject Image_myself_first;
        [UIChild("Image_myself_second")]
        private GameObject Image_myself_second;
        [UIChild("Image_myself_third")]
        private GameObject Image_myself_third;
        //排名
        [UIChild("Text_myself_ranking_num")]
        private Text Text_myself_ranking_num;
        //头像
        [UIChild("Image_myself_0")]
        private Image Image_myself_0;

        [UIChild("Image_myself_dw_icon")] private Image Image_myself_dw_icon;
        [UIChild("Text_myself_dw")]
        private Text Text_myself_dw;//段位
        /// <summary>
        /// This is the same child as Text_myself_dw, bound a second and third time to reach its
        /// gradient and outline components.
        /// </summary>
        [UIChild("Text_myself_dw")] private Assets.Scripts.lib.effect.Gradient Text_myself_dw_g;
        [UIChild("Text_myself_dw")] private Outline Text_myself_dw_o;
        [UIChild("Text_myself_name")]
        private Text Text_myself_name;//玩家名字()
        [UIChild("Text_myself_slcc")]
        private Text Text_myself_slcc;//胜利场次
        [UIChild("Text_myself_jf")]
        private Text Text_myself_jf;//当前积分

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            UserInfo _tmpUserInfo = _data as UserInfo;

            // Same rule as the guild rows: index 0–2 show medals, and later rows show index+1.
            Image_myself_first.SetActive(index == 0);
            Image_myself_second.SetActive(index == 1);
            Image_myself_third.SetActive(index == 2);
            Text_myself_ranking_num.gameObject.SetActive(index > 2);
            Text_myself_ranking_num.text = (index + 1).ToString();

            var tempUserHeadObj = StaticData.GetData<UserHeadObj>(_tmpUserInfo.icon);
            Image_myself_0.gameObject.SetImageWithPng(tempUserHeadObj.user_head_icon, GameUIPath.GoodsIcon);
            Text_myself_name.text = _tmpUserInfo.name;

            // A bigLevel of 0 falls back to grading icon 1.
            Image_myself_dw_icon.gameObject.SetImageWithPng("icon_dan_grading_" + (_tmpUserInfo.bigLevel != 0 ? _tmpUserInfo.bigLevel : 1), GameUIPath.LoadBg);
         
            RoomSettlementObj bat = null;
            var configs = StaticData.GetList<RoomSettlementObj>();
            // Scans every settlement config in order; the first row matching both big and small
            // level is used, and bat stays null when none matches.
            foreach (RoomSettlementObj shareObjConfig in configs)
            {
                if (shareObjConfig.level == _tmpUserInfo.bigLevel && shareObjConfig.small_level == _tmpUserInfo.smallLevel)
                {
                    bat = shareObjConfig;
                    break;
                }
            }
            
            Text_myself_dw.text = TextCsv.Load(bat.name);

            // The config colors are hex strings, converted by StringUtil.HexToColor.
            Text_myself_dw_g.bottomColor = StringUtil.HexToColor(bat.bottom_color);

            Text_myself_dw_o.effectColor = StringUtil.HexToColor(bat.outline_color);
            Text_myself_slcc.text = _tmpUserInfo.wincnt.ToString();
            Text_myself_jf.text = _tmpUserInfo.score.ToString();

            return base.SetData(_data);
        }
    }
}
