/*
 * Converts between Unity colors and "#RRGGBB" hex strings, scaling each 0–255 channel to Unity's
 * 0–1 float range and back.
 */
namespace Assets.Scripts.common.utils
{
    using UnityEngine;
    using System;

    internal class ColorUtils
    {
        public static UnityEngine.Color GetColor(string color)
        {
            // The first character is skipped and exactly six hex digits are read after it. For
            // example, "#FF8000" gives r=255, g=128, b=0. A string shorter than seven characters
            // throws, and so do non-hex digits.
            int r = Convert.ToInt32(color.Substring(1, 2), 16);
            int g = Convert.ToInt32(color.Substring(3, 2), 16);
            int b = Convert.ToInt32(color.Substring(5, 2), 16);
            return GetColor(r, g, b);
        }
        
        public static UnityEngine.Color GetColor(int r, int g, int b)
        {
            // The three-argument Color constructor leaves alpha at 1. For example, (255,128,0)
            // becomes (1, ~0.502, 0).
            return new UnityEngine.Color(((float) r) / 255f, ((float) g) / 255f, ((float) b) / 255f);
        }

        public static string GetHtmlColor(Color color)
        {
            // Alpha is dropped. Each channel is scaled back to 0–255, rounded by Convert.ToInt32,
            // and written in base 16.
            string redHex = Convert.ToString(Convert.ToInt32((float)(color.r * 255f)), 0x10);
            string greenHex = Convert.ToString(Convert.ToInt32((float)(color.g * 255f)), 0x10);
            string blueHex = Convert.ToString(Convert.ToInt32((float)(color.b * 255f)), 0x10);
            return ("#" + StringUtil.GetX2Format(redHex) + StringUtil.GetX2Format(greenHex) + StringUtil.GetX2Format(blueHex));
        }
    }
}
