/*
 * Holds shared UI colors as public static fields grouped by screen or purpose, plus one method
 * that maps a skill picture name to a tint. The fields come as Color32 bytes, float Color values
 * and hex strings, and each XxxStr string carries the same RGB as its XxxColor, so rich-text
 * markup and direct assignment show the same shade. These are mutable statics, not constants, so
 * an assignment anywhere changes the color for every later reader.
 */
using UnityEngine;

/// <summary>
/// 颜色常量类
/// 
/// 说明：颜色添加预先定义，以防颜色重复浪费冗余
/// </summary>
namespace AssemblyCSharp
{
    public class ColorConst
    {

        /// <summary>
        /// 小标题的颜色
        /// </summary>
        public static Color32 SmallTitleColor = new Color32(255, 248, 201, 255);


        /// <summary>
        /// BigTitleColor, FightPowerColor, DiamondColor and SpecialDescColor all hold (255, 198, 0,
        /// 255) as separate fields, so changing one leaves the others untouched.
        /// </summary>
        public static Color32 BigTitleColor = new Color32(255, 198, 0, 255);

        /// <summary>
        /// 战力颜色定义。。。
        /// </summary>
        public static Color32 FightPowerColor = new Color32(255, 198, 0, 255);

        public static Color32 DiamondColor = new Color32(255, 198, 0, 255);
        /// <summary>
        /// GoldColor differs from DiamondColor only in the green channel, 246 against 198.
        /// </summary>
        public static Color32 GoldColor = new Color32(255, 246, 0, 255);

        /// <summary>
        /// 特殊描述性文字颜色
        /// </summary>
        public static Color32 SpecialDescColor = new Color32(255, 198, 0, 255);

        /// <summary>
        /// 数值够的颜色
        /// </summary>
        public static Color32 EnoughGreen = new Color32(119, 205, 131, 255);

        /// <summary>
        /// 数值不够的颜色
        /// </summary>
        public static Color32 LackRed = new Color32(255, 138, 138, 255);

        /// <summary>
        /// 置灰的颜色
        /// </summary>
        public static Color32 Gray = new Color32(175, 175, 175, 255);

        /// <summary>
        /// Float channels run 0 to 1; 0.505 is about 129 on the byte scale, darker than Gray (175)
        /// or GrayColor (158).
        /// </summary>
        public static Color HideRoleColor = new Color(0.505f, 0.505f, 0.505f, 1);

        /// <summary>
        /// string格式的颜色表示
        /// </summary>
        public static string WhiteStr = "#ffffff";
        /// <summary>
        /// The three-argument Color constructor sets alpha to 1. This obsolete white equals
        /// WhiteColor, but the other TextQuality colors differ from their replacements:
        /// TextQualityGreen is (0.31, 0.952, 0.263) while GreenColor converts to about (0.467,
        /// 0.804, 0.514), so moving to the new field changes what is drawn.
        /// </summary>
        [System.Obsolete("use WhiteColor")]
        public static Color TextQualityWhite = new Color(255 / 255f, 255 / 255f, 255 / 255f);
        /// <summary>
        /// uss for image and  text
        /// </summary>
        public static Color WhiteColor = (Color32)new Color32(255, 255, 255, 255);

        /// <summary>
        /// "#77cd83" is the hex form of (119, 205, 131), the same values as GreenColor and
        /// EnoughGreen; the White, Blue, Purple, Red and Gray string and color pairs line up the
        /// same way.
        /// </summary>
        public static string GreenStr = "#77cd83";
        [System.Obsolete("use GreenColor")]
        public static Color TextQualityGreen = new Color(0.31f, 0.952f, 0.263f);
        /// <summary>
        /// Assigning a Color32 to a Color field converts implicitly by dividing each byte by 255,
        /// so 255 becomes 1 and 119 becomes about 0.467.
        /// </summary>
        public static Color GreenColor = (Color32)new Color32(119, 205, 131, 255);

        public static string BlueStr = "#75b7ea";
        [System.Obsolete("use BlueColor")]
        public static Color TextQualityBlue = new Color(0, 192 / 255f, 1);
        public static Color BlueColor = (Color32)new Color32(117, 183, 234, 255);

        public static string PurpleStr = "#ca75ea";
        [System.Obsolete("use PurpleColor")]
        public static Color TextQualityPurple = new Color(0.823f, 0, 1);
        public static Color PurpleColor = (Color32)new Color32(202, 117, 234, 255);

        /// <summary>
        /// The hex ffe88a is (255, 232, 138), and OrangeColor below uses the same RGB.
        /// </summary>
        public static string OrangeStr = "#ffe88a";
        [System.Obsolete("use OrangeColor")]
        public static Color TextQualityOrange = new Color(1, 0.775f, 0);
        public static Color OrangeColor = (Color32)new Color32(255, 232, 138, 255);

        public static string RedStr = "#ff8a8a";
        [System.Obsolete("use RedColor")]
        public static Color TextQualityRed = new Color(0.925f, 0.325f, 0.263f);
        public static Color RedColor = (Color32)new Color32(255, 138, 138, 255);

        public static string GrayStr = "#9e9c9c";
        /// <summary>
        /// GrayColor (158, 156, 156) is not the Gray Color32 field (175, 175, 175); choose by
        /// shade, not by name.
        /// </summary>
        public static Color GrayColor = (Color32)new Color32(158, 156, 156, 255);

        /// <summary>
        /// 竞技场颜色
        /// </summary>
        public static Color32 ArenaNormalRed = new Color32(255, 138, 138, 255);
        /// <summary>
        /// Each arena color has a Normal and a Light variant; ArenaNormalRed, Orange, Purple and
        /// Blue share their RGB with RedColor, OrangeColor, PurpleColor and BlueColor, and
        /// ArenaNormalYellow equals ArenaNormalOrange.
        /// </summary>
        public static Color32 ArenaLightRed = new Color32(255, 11, 11, 255);

        public static Color32 ArenaNormalOrange = new Color32(255, 232, 138, 255);
        public static Color32 ArenaLightOrange = new Color32(255, 110, 0, 255);

        public static Color32 ArenaNormalPurple = new Color32(202, 117, 234, 255);
        public static Color32 ArenaLightPurple = new Color32(220, 1, 255, 255);

        public static Color32 ArenaNormalBlue = new Color32(117, 183, 234, 255);
        public static Color32 ArenaLightBlue = new Color32(0, 107, 255, 255);

        /// <summary>
        /// Green breaks that pattern: ArenaLightGreen, not ArenaNormalGreen, carries the (119, 205,
        /// 131) of GreenColor.
        /// </summary>
        public static Color32 ArenaNormalGreen = new Color32(0, 255, 201, 255);
        public static Color32 ArenaLightGreen = new Color32(119, 205, 131, 255);

        public static Color32 ArenaNormalYellow = new Color32(255, 232, 138, 255);
        public static Color32 ArenaLightYellow = new Color32(255, 248, 14, 255);

        /// <summary>
        /// 章节列表颜色
        /// </summary>
        public static Color32 HardChpaterGradientColor = new Color32(248, 214, 255, 255);
        public static Color32 HardChpaterOutLineColor = new Color32(128, 0, 184, 255);

        public static Color32 NormalChpaterGradientColor = new Color32(214, 241, 255, 255);
        public static Color32 NormalChpaterOutLineColor = new Color32(0, 76, 187, 255);

        public static Color32 EmChpaterGradientColor = new Color32(237, 214, 255, 255);
        public static Color32 EmChpaterOutLineColor = new Color32(243, 34, 25, 255);

        /// <summary>
        /// 基因颜色
        /// </summary>
        public static Color32 GeneWind = new Color32(180, 255, 183, 255);
        public static Color32 GeneIce = new Color32(180, 236, 255, 255);
        public static Color32 GeneThunder = new Color32(207, 180, 255, 255);
        public static Color32 GeneFire = new Color32(255, 180, 180, 255);

        /// <summary>
        /// These fills have alpha below 255 and so are translucent: GeneRed's 101 is about 40
        /// percent opacity, GeneGreen's 160 about 63 percent.
        /// </summary>
        public static Color32 GeneGreen = new Color32(81, 173, 85, 160);
        public static Color32 GeneBlue = new Color32(44, 138, 255, 150);
        public static Color32 GenePurple = new Color32(140, 28, 168, 152);
        public static Color32 GeneRed = new Color32(216, 0, 0, 101);

        public static Color32 GeneGreenCircle = new Color32(166, 255, 151, 185);
        public static Color32 GeneBlueCircle = new Color32(138, 207, 255, 190);
        public static Color32 GenePurpleCircle = new Color32(237, 138, 255, 190);
        public static Color32 GeneRedCircle = new Color32(255, 118, 118, 178);



        /// <summary>
        /// 战斗头像边饰颜色
        /// </summary>
        public static Color32 BattleHeadQualityWhite = new Color32(255, 255, 255, 255);
        /// <summary>
        /// These frames repeat the quality palette: Green, Blue, Purple and Red match GreenColor,
        /// BlueColor, PurpleColor and RedColor, and Yellow matches OrangeColor.
        /// </summary>
        public static Color32 BattleHeadQualityGreen = new Color32(119, 205, 131, 255);
        public static Color32 BattleHeadQualityBlue = new Color32(117, 183, 234, 255);
        public static Color32 BattleHeadQualityPurple = new Color32(202, 117, 234, 255);
        public static Color32 BattleHeadQualityYellow = new Color32(255, 232, 138, 255);
        public static Color32 BattleHeadQualityRed = new Color32(255, 138, 138, 255);


        public static Color32 AcquireBgColorGreen = new Color32(0, 255, 136, 255);
        public static Color32 AcquireBgColorBlue = new Color32(0, 120, 255, 255);
        public static Color32 AcquireBgColorPurple = new Color32(225, 44, 255, 255);
        public static Color32 AcquireBgColorOrange = new Color32(255, 119, 0, 255);
        public static Color32 AcquireBgColorRed = new Color32(255, 50, 31, 255);

        /// <summary>
        /// Compares the argument with five exact, case-sensitive names; any other value, including
        /// null, matches no case and keeps the opaque white set first. For example
        /// "skill_picture_red" gives (255, 37, 0, 255), while "Skill_Picture_Red" gives white.
        /// </summary>
        public static Color32 GetSkillBollColor( string skillPictureColor)
        {
            Color32 quality = new Color32(255, 255, 255, 255);
            switch (skillPictureColor)
            {
                case "skill_picture_blue": quality = new Color32(0, 118, 255, 255); break;
                case "skill_picture_green": quality = new Color32(0, 255, 2, 255); break;
                case "skill_picture_purple": quality = new Color32(104, 0, 255, 255); break;
                case "skill_picture_red": quality = new Color32(255, 37, 0, 255); break;
                case "skill_picture_yellow": quality = new Color32(255, 111, 0, 255); break;
            }

            return quality;

        }
    }
}
