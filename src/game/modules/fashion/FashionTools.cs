/*
 * Static helpers that build FashionData from hero and monster config through StaticData and merge
 * a hero's configured fashion IDs with the fashions FashionManager holds. They also turn attribute
 * config strings into per-type two-element arrays. GetHeroAllFashion and
 * GetHeroAllFahionAttributes read FashionManager.Instance, so they need SetData to have run.
 */
using jalvonia.game.common.manager;
using game.common;
using game.modules.guild;
using MsgPb;
using System.Collections.Generic;

namespace game.modules.fashion
{
    public static class FashionTools
    {
        public static FashionData GetHeroDefaultFashionFromConfig(int heroId)
        {
            HeroObj hero = StaticData.GetData<HeroObj>(heroId);
            if (hero == null)
            {
                return null;
            }
            return new FashionData(hero.default_fashion_id);
        }

        public static List<FashionData> GetHeroAllFashion(int heroId)
        {
            List<FashionData> dataResult = new List<FashionData>();
            HeroObj hero = StaticData.GetData<HeroObj>(heroId);
            if (hero == null)
            {
                return dataResult;
            }
            int[] fashionIds = hero.hero_fashion_id;
            for (int i = 0; i < fashionIds.Length; i++)
            {
                // Fashions held by FashionManager are returned as stored; the others get a
                // FashionData built from the ID alone. The result therefore follows the whole
                // config list in config order.
                if (FashionManager.Instance.DictAllFashion.ContainsKey(fashionIds[i]))
                {
                    dataResult.Add(FashionManager.Instance.DictAllFashion[fashionIds[i]]);
                }
                else
                {
                    dataResult.Add(new FashionData(fashionIds[i]));
                }
            }
            return dataResult;
        }

        public static FashionData GetMonsterDefaultFashionFromConfig(int monsterId)
        {
            MonsterObj monster = StaticData.GetData<MonsterObj>(monsterId);
            if (monster == null)
            {
                return null;
            }
            return new FashionData(monster.fashion_id);
        }

        public static Dictionary<AttributeType, double[]> GetHeroAllFahionAttributes(int heroId) {
            Dictionary<AttributeType, double[]> result = new Dictionary<AttributeType, double[]>();
            // A hero unknown to HeroDataManager gets an empty map, which FashionManager then
            // stores as that hero's totals.
            if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroId)) {
                return result;
            }
            List<FashionData> fashions = FashionManager.Instance.GetHeroFashion(heroId);
            for (int i = 0; i < fashions.Count; i++) {
                foreach (var current in fashions[i].Attributes) {
                    if (!result.ContainsKey(current.Key)) {
                        result.Add(current.Key, new double[2]);
                    }
                    // Sums index by index: fashions with {0.1, 5} and {0.2, 3} for one type give
                    // about {0.3, 8}.
                    result[current.Key][0] += current.Value[0];
                    result[current.Key][1] += current.Value[1];
                }
            }
            return result;
        }

        public static Dictionary<AttributeType, double[]> GetAttrbutes(string[] attrConfig)
        {
            Dictionary<AttributeType, double[]> dictResult = new Dictionary<AttributeType, double[]>();
            List<string[]> transConfigLists = GuildCommonUse.TransConfig(attrConfig);
            for (int i = 0; i < transConfigLists.Count; i++) {
                string[] item = transConfigLists[i];
                // Entries with fewer than three fields are skipped, and for a repeated type only
                // the first entry is kept.
                if (item.Length < 3) {
                    continue;
                }
                AttributeType type = (AttributeType)int.Parse(item[0]);
                int probability = int.Parse(item[1]);
                double value = double.Parse(item[2]);
                if (!dictResult.ContainsKey(type))
                {
                    // Element 0 becomes a fraction, e.g. 25 becomes 0.25. Element 1 keeps the
                    // value as parsed, decimals included.
                    dictResult.Add(type, new double[2] { 1f * int.Parse(item[1]) / 100f, value});
                }
            }
            return dictResult;
        }
	}
}
