/*
 * Maps an arena rank to display colours, background and line sprite names and a podium image. It
 * also finds a rank's area tier and computes NPC power from the static AreaObj list. Ranks 1, 2
 * and 3 each get their own style, 4 to 10 share one, and higher ranks use a default. The remaining
 * classes are plain holders for the player's own arena state, ranking rows, integral reward items
 * and auto-battle rank pairs.
 */
using UnityEngine;
using System;
using AssemblyCSharp;

namespace game.common
{
    public class ArenaData
    {
        /// <summary>
        /// Rank 1 gives red, 2 orange and 3 purple. Any other rank up to 10 gives blue, and so do
        /// zero and negative values, because only the upper bound is tested. Ranks above 10 give
        /// green.
        /// </summary>
        public static Color32 GetArenaNormalColor(int rank)
        {
            if(rank == 1)
            {
                return ColorConst.ArenaNormalRed;
            }
            else if(rank == 2)
            {
                return ColorConst.ArenaNormalOrange;
            }
            else if(rank == 3)
            {
                return ColorConst.ArenaNormalPurple;
            }
            else if(rank <= 10)
            {
                return ColorConst.ArenaNormalBlue;
            }
            else
            {
                return ColorConst.ArenaNormalGreen;
            }
        }

        /// <summary>
        /// Uses the same rank bands as GetArenaNormalColor, taken from the light colour set.
        /// </summary>
        public static Color32 GetArenaLightColor(int rank)
        {
            if (rank == 1)
            {
                return ColorConst.ArenaLightRed;
            }
            else if (rank == 2)
            {
                return ColorConst.ArenaLightOrange;
            }
            else if (rank == 3)
            {
                return ColorConst.ArenaLightPurple;
            }
            else if (rank <= 10)
            {
                return ColorConst.ArenaLightBlue;
            }
            else
            {
                return ColorConst.ArenaLightGreen;
            }
        }

        public static Color32 GetSelNormalColor()
        {
            return ColorConst.ArenaNormalYellow;
        }

        public static Color32 GetSelLightColor()
        {
            return ColorConst.ArenaLightYellow;
        }

        /// <summary>
        /// Returns a sprite name rather than a colour. Unlike the colour methods, ranks 0 and below
        /// fall to the default "frame36" instead of the 4 to 10 group.
        /// </summary>
        public static string GetRankBgColor(int rank)
        {
            switch (rank)
            {
                case 1:
                    return "arena_one_bg";
                case 2:
                    return "arena_two_bg";
                case 3:
                    return "arena_three_bg";
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    return "frame35";

                default:
                    return "frame36";
            }

        }
        
        /// <summary>
        /// Uses the same banding as GetRankBgColor but returns a line sprite name.
        /// </summary>
        public static string GetRankLineColor(int rank)
        {
            switch (rank)
            {
                case 1:
                    return "line3";
                case 2:
                    return "line4";
                case 3:
                    return "line5";
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    return "line6";

                default:
                    return "line7";
            }

        }

        /// <summary>
        /// Only the top three ranks have a podium image; every other rank yields an empty string.
        /// </summary>
        public static string GetRankImage(int rank)
        {
            switch (rank)
            {
                case 1:
                    return "ranking_first";
                case 2:
                    return "ranking_second";
                case 3:
                    return "ranking_third";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Takes the first entry whose end is at least rank, so the list must be ordered by
        /// ascending end for the match to be the tier that contains rank. For example, with ends
        /// 10, 50 and 200, rank 37 yields the second entry. Returns null when rank exceeds every
        /// end or the list is empty.
        /// </summary>
        public static AreaObj GetAreaDataByRank(int rank)
        {
            AreaObj areaObj = null;
            var araeList = StaticData.GetList<AreaObj>();
            for (int i = 0; i < araeList.Count; ++i)
            {
                if (araeList[i].end >= rank)
                {
                    areaObj = araeList[i];
                    break;
                }
            }
            return areaObj;
        }

        /// <summary>
        /// Finds the tier the same way as GetAreaDataByRank and returns 0 when no tier covers the
        /// rank.
        /// </summary>
        public static int GetNpcPowerByRank(int rank)
        {
            int power = 0;
            var araeList = StaticData.GetList<AreaObj>();
            for (int i = 0; i < araeList.Count; ++i)
            {
                if (araeList[i].end >= rank)
                {
                    // Power is linear in rank within the tier. For example, robot_power_k 100,
                    // rebot_x_max 50, robot_power 2000 and rank 40 give 100*(50-40)+2000 = 3000.
                    // The int cast drops any fraction.
                    power = (int)(araeList[i].robot_power_k * (araeList[i].rebot_x_max - rank) + araeList[i].robot_power);
                    break;
                }
            }
            return power;
        }
    }

    /// <summary>
    /// The player's own arena state, kept as plain fields with no logic.
    /// </summary>
    public class ArenaSelfData
    {
        public GradeType gradeType;
        public float fightCd;
        public int fightNum;
        public GradeType playergrade;
        public int worNum;
        public int flowerNum;
        public int rank;
        public int buyFightNum;
        public int historyRank;
    }

    /// <summary>
    /// One row of a ranking list, with display data for a player.
    /// </summary>
    public class RankData
    {
        public int Rank;
        public int HeroId;
        public string Name;
        public string Guild;
        public int Power;
        public int Vip;
        public ulong userId;
        public int groupId;
        public int Icon;
        public int Level;
        public string heroIconName; //模型名
        public string frameName; //画框
    }

    public class IntegralItemData
    {
        public int id;
        public bool isGet; 
        public int intragelGrade;
        public bool nextIsOpen;
        public bool isLast;
        public int totalIntragel;
        public int addVipLevel;
        /// <summary>
        /// Starts as an empty list rather than null, so reward items can be added directly.
        /// </summary>
        public System.Collections.Generic.List<game.common.info.data.ItemData> itemdataList = new System.Collections.Generic.List<game.common.info.data.ItemData>(); 
    }

    /// <summary>
    /// Pairs the player's rank with an opponent's rank.
    /// </summary>
    public class AutoBattleRankData
    {
        public int selfRank;
        public int enemyRank;
    }
}
