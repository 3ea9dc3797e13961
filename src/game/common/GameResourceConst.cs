/*
 * Asset name strings for UI sprites and textures, kept as compile-time constants. The
 * battle-screen entries are complete names, while most others end in an underscore and some, such
 * as CARD_QUALITY, do not, so a caller joining a name must not assume a separator. Because C#
 * inlines const values into callers, a changed value takes effect only in code recompiled against
 * it.
 */
using UnityEngine;

namespace game.common
{
    public class GameResourceConst
    {
        #region 战斗界面

        public const string ANGER_UP = "attribute_18_0";
        public const string ANGER_DOWN = "attribute_18_1";
        public const string ABSORB = "ui_attribute_xs";
        public const string KILL_REWARD = "ui_artistictext_killsreward1";
        public const string CONTINUE_ACTIVE = "ui_artistictext_cxsx";


        #endregion

        public const string ATTRIBUTE = "attribute_";

        public const string BATTLE_LIST_HEAD = "hero_head_";

        public const string HERO_SELECT_ICON = "CharacterSelect_hero_";

        public const string HERO_NAME_ICON = "CharacterSelect_name_";

        public const string HERO_CAREER_ICON = "hero_career_";

        public const string CARD_CAREER_ICON = "card_career_";

        public const string HERO_CAREER_ICON_BG = "frame93_";

        public const string CARD_HERO = "card_hero_";
        /// <summary>
        /// 卡牌名字
        /// </summary>
        public const string CARD_NAME = "niudan_name_";
        /// <summary>
        /// 卡牌品质
        /// </summary>
        public const string CARD_QUALITY = "card_frame";
        /// <summary>
        /// 卡牌英雄背景
        /// </summary>
        public const string CARD_HERO_BG = "card_detail_bg_";

        /// <summary>
        /// 卡牌详细头像
        /// </summary>
        public const string CARD_DETAIL_HEAD = "card_detail_";


        /// <summary>
        /// 技能icon
        /// </summary>
        public const string SKILL_ICON = "iconskill_";

        public const string NIUDAN_HERO = "niudan_hero_";

        /// <summary>
        /// BATTLE_HEAD_QUALITY is the short "head_", distinct from BATTLE_LIST_HEAD's "hero_head_".
        /// </summary>
        public const string BATTLE_HEAD_QUALITY = "head_";
    }

}
