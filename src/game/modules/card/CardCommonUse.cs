/*
 * Maps quality enum values to frame sprite names and tint colours for card display. Each lookup
 * falls back to a fixed value when the value matches no case.
 */
using UnityEngine;

namespace game.modules.card
{
    public class CardCommonUse
    {
        public CardCommonUse()
        {

        }

        /// <summary>
        /// These static colours are shared by every caller, and GetColor hands them out.
        /// </summary>
        public static Color QualityGreen = new Color(0.467f, 0.804f, 0.514f);
        public static Color QualityBlue = new Color(0.459f, 0.718f, 0.918f);
        public static Color QualityPurple = new Color(0.792f, 0.459f, 0.918f);
        public static Color QualityOrange = new Color(1.0f, 0.91f, 0.541f);
        public static Color QualityRed = new Color(1, 0.541f, 0.541f);

        /// <summary>
        /// Picks the level frame sprite for a quality, running from zz5 for green to zz1 for red;
        /// an unknown value gets the same sprite as red.
        /// </summary>
        public static string CardLevelBgIcon(int type)
        {
            string bgIcon = "card_frame_zz1";
            switch (type)
            {
                case (int)EQualityType.GREEN:
                    bgIcon = "card_frame_zz5";
                    break;
                case (int)EQualityType.BLUE:
                    bgIcon = "card_frame_zz4";
                    break;
                case (int)EQualityType.PURPLE:
                    bgIcon = "card_frame_zz3";
                    break;
                case (int)EQualityType.ORANGE:
                    bgIcon = "card_frame_zz2";
                    break;
                case (int)EQualityType.RED:
                    bgIcon = "card_frame_zz1";
                    break;
            }
            return bgIcon;
        }

        /// <summary>
        /// Follows the same quality order as CardLevelBgIcon, using the z sprite series; an unknown
        /// value also falls back to the red frame.
        /// </summary>
        public static string CardNameBgIcon(int type)
        {

            string bgIcon = "card_frame_z1";
            switch (type)
            {
                case (int)EQualityType.GREEN:
                    bgIcon = "card_frame_z5";
                    break;
                case (int)EQualityType.BLUE:
                    bgIcon = "card_frame_z4";
                    break;
                case (int)EQualityType.PURPLE:
                    bgIcon = "card_frame_z3";
                    break;
                case (int)EQualityType.ORANGE:
                    bgIcon = "card_frame_z2";
                    break;
                case (int)EQualityType.RED:
                    bgIcon = "card_frame_z1";
                    break;
            }

            return bgIcon;
        }

        /// <summary>
        /// Returns the tint for a quality; an unknown value falls back to the green colour.
        /// </summary>
        public static Color GetColor(int type)
        {
            switch (type)
            {
                case (int)EQualityType.GREEN:
                    {
                        return QualityGreen;
                    }
                case (int)EQualityType.BLUE:
                    {
                        return QualityBlue;
                    }
                case (int)EQualityType.PURPLE:
                    {
                        return QualityPurple;
                    }
                case (int)EQualityType.ORANGE:
                    {
                        return QualityOrange;
                    }
                case (int)EQualityType.RED:
                    {
                        return QualityRed;
                    }
            }

            return QualityGreen;
        }
    }
}
