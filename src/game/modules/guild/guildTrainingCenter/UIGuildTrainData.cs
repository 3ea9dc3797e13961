/*
 * Pairs a local hero with the training slot it would join, and sets the display order of the join
 * list.
 */
using System;
using game.data;
using jalvonia.game.common.manager;
using game.common;
namespace game.modules.guild.guildTrainingCenter
{
    public class UIGuildTrainData : IComparable
    {
        public HeroData HeroData { get; set; }


        public int Position { get; set; }
        /// <summary>
        /// Returns 1 when other ranks higher, so List.Sort puts stronger heroes first. It compares
        /// quality, then star, level, fight power, experience and ID, and the first difference
        /// decides. Example: equal quality, star 5 against star 4, so the star-5 hero sorts first.
        /// A null or non-matching argument returns 0.
        /// </summary>
        public int CompareTo(object obj)
        {
            UIGuildTrainData other = obj as UIGuildTrainData;
            if (other == null)
                return 0;

            //品质比较
            if (other.HeroData.GetQuality() > HeroData.GetQuality())
                return 1;
            else if (other.HeroData.GetQuality() < HeroData.GetQuality())
                return -1;

            //星级
            if (other.HeroData.Star > HeroData.Star)
                return 1;
            else if (other.HeroData.Star < HeroData.Star)
                return -1;


            //等级比较
            if (other.HeroData.Level > HeroData.Level)
                return 1;
            else if (other.HeroData.Level < HeroData.Level)
                return -1;

            //战力比较
            if (other.HeroData.FightPower > HeroData.FightPower)
                return 1;
            else if (other.HeroData.FightPower < HeroData.FightPower)
                return -1;

            //经验比较
            if (other.HeroData.heroInfoAll.hero.exp > HeroData.heroInfoAll.hero.exp)
                return 1;
            else if (other.HeroData.heroInfoAll.hero.exp < HeroData.heroInfoAll.hero.exp)
                return -1;

            //ID比较
            if (other.HeroData.ID > HeroData.ID)
                return 1;
            else if (other.HeroData.ID < HeroData.ID)
                return -1;

            // Reached only when every key matches, including ID.
            return 0;
        }
    }
}
