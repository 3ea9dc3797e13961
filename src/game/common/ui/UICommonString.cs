/*
 * Static helpers that build display strings: skill tree names from the text table, rich-text names
 * colored by item quality, a currency's icon name from static data, and any text wrapped in a hex
 * color tag.
 */
using AssemblyCSharp;
using game.modules;
using game.modules.Skill;
using game.modules.bag;
using System;
using System.Linq;
using System.Text;
using UnityEngine;

namespace game.common.ui
{
    public static class UICommonString
    {
        /// <summary>
        /// 获取系统类型的名称
        /// </summary>
        public static string GetSkillTreeName(SkillTreeType type)
        {
            string skillTreeName = string.Empty;
            // Types not listed fall through and return the empty string.
            switch (type)
            {
                //天赋
                case SkillTreeType.Talent:
                    return TextCsv.Load("UI_skill_desc_1");
                //小技能
                case SkillTreeType.SmallSkill:
                    return TextCsv.Load("UI_skill_desc_3");
		        //大技能
                case SkillTreeType.BigSkill:
                    return TextCsv.Load("UI_skill_desc_2");
            }

            return skillTreeName;
        }

        /// <summary>
        /// UI表现方面的文字颜色处理
        /// </summary>
        public static string GetTextWithQualityColor(ItemQualityType type, string content)
        {
            // Qualities without a case keep this white default.
            string colorString = ColorConst.WhiteStr;
            switch (type)
            {
                case ItemQualityType.Type_White:
                    colorString = ColorConst.WhiteStr;
                    break;
                case ItemQualityType.Type_Green:
                    colorString = ColorConst.GreenStr;
                    break;
                case ItemQualityType.Type_Blue:
                    colorString = ColorConst.BlueStr;
                    break;
                case ItemQualityType.Type_Purple:
                    colorString = ColorConst.PurpleStr;
                    break;
                case ItemQualityType.Type_Orange:
                    colorString = ColorConst.OrangeStr;
                    break;
                case ItemQualityType.Type_Red:
                    colorString = ColorConst.RedStr;
                    break;
            }
            // For example a green item named "Sword" gives "<color=" + GreenStr +
            // ">Sword</color>".
            return String.Format("<color={0}>{1}</color>", colorString, content);
        }

        /// <summary>
        /// 获取货币类型对应的名字
        /// </summary>
        public static string GetCurrencyIconName(CurrencyType currencyType)
        {
            // Maps the currency to its resource type and uses that number as the static data id.
            ResouseTypeObserveObj obj = StaticData.GetData<ResouseTypeObserveObj>((int)BagClassifyData.GetResouceType(currencyType)); 
          
            return obj.currency_icon;
        }

        /// <summary>
        /// 获取字符串的颜色
        /// </summary>
        public static string GetContainColorString(string source, string color)
        {
            StringBuilder sb = new StringBuilder();

            // The color is given without "#", which is added here and quoted: "ff0000" and "Hi"
            // give <color="#ff0000">Hi</color>.
            sb.Append("<color=\"#" + color + "\">" + source + "</color>");

            return sb.ToString();
        }
    }
}
