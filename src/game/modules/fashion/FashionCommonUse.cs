/*
 * Turns fashion data into display strings: the icon name for a quality tier and one text per
 * nonzero attribute value.
 */
using game.common;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.fashion
{
    public static class FashionCommonUse
    {
        public static string GetFashionQualityIconName(FashionQuality quality)
        {
            switch (quality)
            {
                // Default quality and any unlisted value both yield an empty name, meaning no
                // icon.
                case FashionQuality.Default://普通 不予显示
                    return string.Empty;
                case FashionQuality.Rare://稀有
                    return "icon_dlc_xy";
                case FashionQuality.Epic://史诗
                    return "icon_dlc_ss";
                case FashionQuality.Fabulous://神秘
                    return "icon_dlc_cs";
                default:
                    return string.Empty;
            }
         
        }

        /// <summary>
        /// 返回属性的汉语字符串
        /// </summary>
        /// <returns></returns>
        public static List<string> GetFashionAttrs(FashionData fashionData)
        {
            List<string> lisAttr = new List<string>();
            //如果为 0  就不显示
            foreach (var item in fashionData.Attributes)
            {
                // Each attribute holds two values: [0] is shown as a percentage and [1] as an
                // integer. A zero in either slot adds no line, so one key can produce zero, one or
                // two strings.
                if (item.Value[0] != 0)
                    lisAttr.Add(GetAttrText(item.Key, item.Value[0],false));
                if(item.Value[1] != 0)
                    lisAttr.Add(GetAttrText(item.Key, item.Value[1],true));
            }
            return lisAttr;
        }

        /// <summary>
        /// 得到属性字符串
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <param name="isInteger">是否是整型，如果为整形那么将double转到int，否则就是百分比</param>
        /// <returns></returns>
        public static string GetAttrText(AttributeType type, double value ,  bool isInteger)
        {
            string attrText = string.Empty;
            // For example, 0.25 as a percentage gives name+25%, and 120.7 as an integer gives
            // name+120 because the cast truncates.
            attrText = GameTextConst.GetRoleAttributeTypeName(type) + "+" + (isInteger ? ((int)value).ToString() : (value * 100).ToString() + "%");
            return attrText;
        }
    }
}
