/*
 * Holds the album module's shared constants and lookups: the state values compared against album
 * type and unlock fields, the event names dispatched through the event bus for refresh and swipe,
 * and per-type lookups for outline colour, gradient colour and localized type label. Each lookup
 * maps type ids 1 through 6 and falls back to a default for any other id.
 */
using UnityEngine;

namespace game.modules.album
{
    public static class AlbumData
    {
        /// <summary>
        /// Noting marks an empty placeholder album type, while Open and Lock are compared against
        /// an album info's unlock field to choose between the unlock animation and the opened view.
        /// </summary>
        public enum AlbumState
        {
            Noting = 0,
            Open = 1,
            Lock = 2,
        }

        /// <summary>刷新所有数据</summary>
        public const string RefreshModuelView = "RefreshModuelView";
        /// <summary>刷新升级现实界面</summary>
        public const string RefreshLevelUpView = "RefreshLevelUpView";
        /// <summary>左滑动</summary>
        public const string AlbumLeftDrag = "AlbumLeftDrag";
        /// <summary>右滑动</summary>
        public const string AlbumRightDrag = "AlbumRightDrag";
        /// <summary>
        /// Ids outside 1..6, including 0 and negatives, return white unchanged, so callers always
        /// get an opaque colour.
        /// </summary>
        public static Color32 GetOutLineColor(int typeId)
        {
            Color32 color = Color.white;
            switch (typeId)
            {
                case 1:
                    color = new Color32(0x76, 0x13, 0x13,0xff);
                    break;
                case 2:
                    color = new Color32(0x74, 0x32, 0x18, 0xff);
                    break;
                case 3:
                    color = new Color32(0x26, 0x69, 0x24, 0xff);
                    break;
                case 4:
                    color = new Color32(0x07, 0x36, 0x4F, 0xff);
                    break;
                case 5:
                    color = new Color32(0x29, 0x23, 0x74, 0xff);
                    break;
                case 6:
                    color = new Color32(0x73, 0x25, 0x67, 0xff);
                    break;
            }
            return color;
        }

        /// <summary>
        /// Uses the same id scheme and white fallback as GetOutLineColor, so passing one type id to
        /// both gives a matching pair.
        /// </summary>
        public static Color32 GetGradientColor(int typeId)
        {
            Color32 color = Color.white;
            switch (typeId)
            {
                case 1:
                    color = new Color32(0xff,0x58,0x58,0xff);
                    break;
                case 2:
                    color = new Color32(0xff, 0xe6, 0x5c, 0xff);
                    break;
                case 3:
                    color = new Color32(0x93, 0xff, 0x7a, 0xff);
                    break;
                case 4:
                    color = new Color32(0x75, 0xd4, 0xff, 0xff);
                    break;
                case 5:
                    color = new Color32(0x8d, 0x83, 0xff, 0xff);
                    break;
                case 6:
                    color = new Color32(0xff, 0x74, 0xeb, 0xff);
                    break;
            }
            return color;
        }

        /// <summary>
        /// Returns string.Empty for ids outside 1..6 without loading any text, so a label bound to
        /// it shows blank.
        /// </summary>
        public static string GetAlbumStringByAlbumType(int typeId)
        {
            string typeStr = string.Empty;
            switch (typeId)
            {
                case 1:
                    typeStr = TextCsv.Load("Localize_Text_Tool_88");
                    break;
                case 2:
                    typeStr = TextCsv.Load("Localize_Text_Tool_90");
                    break;
                case 3:
                    typeStr = TextCsv.Load("Auto_UIChangeCardPrefab_5");
                    break;
                case 4:
                    typeStr = TextCsv.Load("Auto_UIChangeCardPrefab_4");
                    break;
                case 5:
                    typeStr = TextCsv.Load("Localize_Text_Manual_Replace_114");
                    break;
                case 6:
                    typeStr = TextCsv.Load("Localize_Text_Manual_Replace_115");
                    break;
            }
            return typeStr;
        }

        /// <summary>
        /// Concatenates quality into the prefix and pads index with a literal 0. Quality 3 and
        /// index 2 give card_frame3_02, while a two-digit index such as 12 gives card_frame3_012.
        /// </summary>
        public static string GetCardPath(int quality,int index)
        {
            return string.Format("{0}_0{1}","card_frame" + quality, index); 
        } 
    }
}
