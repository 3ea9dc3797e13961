/*
 * Static helpers that read equipment config tables to work out two things: the materials and
 * currencies handed back when an equipment's growth is reset, and the attribute bonuses equipment
 * gives a hero. The reset helpers walk each level, quality or star step already reached and sum
 * that step's configured cost. Normal gear, medals and manuals, and awakening each have their own
 * reset helper. The attribute path goes from GetEquipProperty to GetNomalEquipProperty, which
 * feeds GetQualityAdd's result into GetStarAdd, and from there to GetStarAddPropety. The hero-wide
 * and suit helpers sum these per-equipment results by attribute type or by suit ID.
 */
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using game.data;
using game.modules.bag;
using game.modules.guild;
using game.modules.Shop;
using System;
using System.Collections.Generic;

namespace game.modules.equip
{
    public static class EquipTools
    {
        /// <summary>
        /// Builds the refund list for Weapon, Clouthes and Shoe equipment by summing the level and
        /// quality costs already paid. The list holds merged consumable items first, followed by
        /// one entry per currency whose total is positive.
        /// </summary>
        public static List<ItemData> GetNormalEquipResetMaterials(EquipData equipData)
        {
            List<ItemData> returnList = new List<ItemData>();
            // Any type that sorts after Shoe in EEquipType gets an empty list, so this method only
            // handles the three basic slots.
            if (equipData.Type > EEquipType.Shoe)
            {
                return returnList;
            }
            var gold = 0;
            var towerCoin = 0;
            var ladderCoin = 0;

            var equipObj = StaticData.GetData<EquipmentObj>(equipData.EquipItemId);

            // Level i cost is paid to reach level i+1, so the loop runs from 1 to Level-1. For
            // example, money_level 3 at Level 4 reads the gold rows keyed 3001, 3002 and 3003. At
            // Level 1 nothing is added.
            for (int i = 1; i < equipData.Level; i++)
            {
                // Gold is only summed when the equipment's money_type is 0. For any other
                // money_type, level costs add nothing.
                if (equipObj.money_type == 0)
                {
                    var goldCfg = StaticData.GetData<GoldCultivateObj>(equipData.EquipObj.money_level * 1000 + i);
                    // Each slot reads its own base-cost column from the same row. A type outside
                    // the three cases adds no gold.
                    switch (equipData.Type)
                    {
                        case EEquipType.Weapon:
                            gold += goldCfg.equipment_base_1;
                            break;
                        case EEquipType.Clouthes:
                            gold += goldCfg.equipment_base_2;
                            break;
                        case EEquipType.Shoe:
                            gold += goldCfg.equipment_base_3;
                            break;
                    }
                }
            }


            // Keyed by item ID so the same item needed at several quality steps becomes one entry
            // with a summed count.
            Dictionary<int, ItemData> itemDataDic = new Dictionary<int, ItemData>();
            for (int i = 1; i < equipData.Quality; i++)
            {
                // Quality config keys combine hero ID, equipment type and step. For example,
                // HeroId 10000, equipment_type 2 and Quality 3 read keys 10201 and 10202.
                var qualityID = equipData.HeroId + equipObj.equipment_type * 100 + i;
                var qualityCfg = StaticData.GetData<EquipmentQualityObj>(qualityID);
                gold += qualityCfg.consume_gold;
                towerCoin += qualityCfg.consume_tower_coin;
                ladderCoin += qualityCfg.consume_ladder_coin;

                // TransConfig yields rows of string pairs, item ID then count. Int32.Parse throws
                // on a malformed entry and aborts the whole calculation.
                var consumeItem = GuildCommonUse.TransConfig(qualityCfg.consume_item);
                for (int j = 0; j < consumeItem.Count; j++)
                {
                    var itemID = Int32.Parse(consumeItem[j][0]);
                    var itemNum = Int32.Parse(consumeItem[j][1]);
                    if (!itemDataDic.ContainsKey(itemID))
                    {
                        itemDataDic.Add(itemID, new ItemData(itemID, itemNum));
                    }
                    else
                    {
                        // Adds to the count of the ItemData already stored, so a repeated item ID
                        // is merged instead of added twice.
                        itemDataDic[itemID].num += itemNum;
                    }
                }
            }

            // Item entries follow the dictionary's enumeration order, and the currency entries are
            // always appended after them.
            foreach (var temp in itemDataDic)
            {
                returnList.Add(temp.Value);
            }

            // Zero totals are left out, so an item at base level and base quality returns an empty
            // list.
            if (gold > 0)
            {
                returnList.Add(BagClassifyData.GetObserveItemWithID(1, gold));
            }
            if (towerCoin > 0)
            {
                returnList.Add(BagClassifyData.GetObserveItemWithID(3, towerCoin));
            }
            if (ladderCoin > 0)
            {
                returnList.Add(BagClassifyData.GetObserveItemWithID(5, ladderCoin));
            }

            return returnList;
        }

        /// <summary>
        /// Refund for Medal and Manual equipment. The experience fed into leveling is turned back
        /// into experience items, largest first, and quality currency costs are added. When
        /// isAdvanced is false, the experience, gold and coin amounts are cut to 90 percent,
        /// rounded up.
        /// </summary>
        public static List<ItemData> GetAdvanceEquipResetMaterials(EquipData equipData, bool isAdvanced)
        {
            List<ItemData> returnList = new List<ItemData>();
            // Types that sort before Medal return an empty list.
            if (equipData.Type < EEquipType.Medal)
            {
                return returnList;
            }
            var gold = 0;
            int towerCoin = 0;
            int ladderCoin = 0;
            int exp = 0;

            var equipObj = StaticData.GetData<EquipmentObj>(equipData.EquipItemId);

            // Sums the experience needed for every level already passed, using the same
            // money_level*1000+i keys as the normal reset. Medals read the badge column and
            // manuals the handbook column, and any other type adds nothing.
            for (int i = 1; i < equipData.Level; i++)
            {
                var expObj = StaticData.GetData<EquipmentExpObj>(equipData.EquipObj.money_level * 1000 + i);
                if (equipData.Type == EEquipType.Medal)
                {
                    exp += expObj.equipment_badge_exp;
                }
                else if (equipData.Type == EEquipType.Manual)
                {
                    exp += expObj.equipment_handbook_gold;
                }
            }

            //从高到低排序

            List<ItemObj> items = new List<ItemObj>();
            // For a type other than Manual or Medal, cfg stays empty and no experience items are
            // produced.
            List<ItemObj> cfg = new List<ItemObj>();
            if (equipData.Type == EEquipType.Manual)
            {
                cfg = StaticConfig.EquipMaterials[EEquipType.Manual];
            }
            else if (equipData.Type == EEquipType.Medal)
            {
                cfg = StaticConfig.EquipMaterials[EEquipType.Medal];
            }
            // Sorting a copy leaves the shared StaticConfig list in its configured order.
            for (int i = 0; i < cfg.Count; i++)
            {
                items.Add(cfg[i]);
            }
            // Sorts by use_result, largest first, so the greedy split below uses the biggest items
            // it can.
            items.Sort(delegate(ItemObj a, ItemObj b)
            {
                if (a.use_result > b.use_result)
                {
                    return -1;
                }
                else if (a.use_result < b.use_result)
                {
                    return 1;
                }
                else
                { return 0; }
            });


            // Adds the experience already sitting in the current level to the experience summed
            // over past levels.
            exp += equipData.Exp;
            var expRatio = StaticData.GetData<CommonObj>(1).equip_consume_ratio;
            // The gold charge is taken on the full experience, before the 90 percent cut below.
            // The cut then applies to this gold once more, together with the quality gold.
            gold += expRatio * exp;
            if(!isAdvanced)
            {
                exp = (int)Math.Ceiling(exp*0.9f);
            }
            // Greedy split of exp into items. For example, with use_result 1000, 100 and 10 and
            // exp 1250, the result is 1 of the first, 2 of the second and 5 of the third. Any
            // remainder below the smallest use_result is dropped.
            for (int i = 0; i < items.Count; i++)
            {

                if (exp / items[i].use_result > 0)
                {
                    var itemNum = exp / items[i].use_result;
                    returnList.Add(new ItemData(items[i].ID, itemNum));
                    exp %= items[i].use_result;
                }
            }

            //耗材资源计算

            for (int i = 1; i < equipData.Quality; i++)
            {
                // Same key scheme as the normal reset. Only the currency costs are summed here,
                // and quality consume items are not refunded.
                var qualityID = equipData.HeroId + equipObj.equipment_type * 100 + i;
                var qualityCfg = StaticData.GetData<EquipmentQualityObj>(qualityID);
                gold += qualityCfg.consume_gold;
                towerCoin += qualityCfg.consume_tower_coin;
                ladderCoin += qualityCfg.consume_ladder_coin;
            }
            // Math.Ceiling rounds each reduced total up, so a positive total never drops to zero.
            if (!isAdvanced)
            {
                gold = (int)Math.Ceiling(gold * 0.9f);
                towerCoin = (int)Math.Ceiling(towerCoin * 0.9f);
                ladderCoin = (int)Math.Ceiling(ladderCoin * 0.9f);
            }

            // Experience items come first in the list, and then each currency whose total is
            // positive.
            if (gold > 0)
            {
                returnList.Add(BagClassifyData.GetObserveItemWithID(1, gold));
            }
            if (towerCoin > 0)
            {
                returnList.Add(BagClassifyData.GetObserveItemWithID(3, towerCoin));
            }
            if (ladderCoin > 0)
            {
                returnList.Add(BagClassifyData.GetObserveItemWithID(5, ladderCoin));
            }

            return returnList;

        }

        /// <summary>
        /// Refund for awakening. Star config rows up to the current star are summed into merged
        /// consumable items plus gold. No type check is made, so any equipment with Star above 0
        /// produces entries.
        /// </summary>
        public static List<ItemData> GetEquipAwakenResetMaterials(EquipData equipData)
        {
            List<ItemData> returnList = new List<ItemData>();
            Dictionary<int, ItemData> itemDataDic = new Dictionary<int, ItemData>();
            var gold = 0;

            // Unlike the quality loop, this one starts at 0, so Star 2 reads keys ending in 0 and
            // 1. Star 0 gives an empty list.
            for (int i = 0; i < equipData.Star; i++)
            {
                var starID = equipData.HeroId + equipData.EquipObj.equipment_type * 100 + i;
                var starCfg = StaticData.GetData<EquipmentStarObj>(starID);
                //消耗品材料计算
                var consumeItem = GuildCommonUse.TransConfig(starCfg.consume_item);
                for (int j = 0; j < consumeItem.Count; j++)
                {
                    var itemID = Int32.Parse(consumeItem[j][0]);
                    var itemNum = Int32.Parse(consumeItem[j][1]);
                    // Repeated item IDs across star steps are merged into one entry with a summed
                    // count.
                    if (!itemDataDic.ContainsKey(itemID))
                    {
                        itemDataDic.Add(itemID, new ItemData(itemID, itemNum));
                    }
                    else
                    {
                        itemDataDic[itemID].num += itemNum;
                    }
                }
                gold += starCfg.consume_gold;
            }

            //添加道具材料
            foreach (var temp in itemDataDic)
            {
                returnList.Add(temp.Value);
            }

            //材料添加，金币
            if (gold > 0)
            {
                // The gold entry goes after the items and is added only when gold is positive.
                returnList.Add(BagClassifyData.GetObserveItemWithID(1, gold));
            }

            return returnList;

        }

        /// <summary>
        /// 获取英雄的ladder上的所有装备属性加成
        /// </summary>
        /// <param name="heroData"></param>
        /// <returns></returns>
        public static Dictionary<AttributeType, double> GetHeroLadderAllEquip(HeroData heroData)
        {
            // A null hero returns an empty dictionary.
            Dictionary<AttributeType, double> dicProperty = new Dictionary<AttributeType, double>();
            if (heroData == null)
            {
                return dicProperty;
            }
            // New EquipData objects are built from the hero config's equipment list, not from
            // EquipManager's stored equipment.
            HeroObj heroCeg = StaticData.GetData<HeroObj>(heroData.ID);
            List<EquipData> dataList = new List<EquipData>();
            for (int i = 0; i < heroCeg.equipment.Length; i++)
            {
                dataList.Add(new EquipData(heroData.ID, heroCeg.equipment[i]));
            }
            for (int i = 0; i < dataList.Count; i++)
            {
                // Passing heroData makes percent-based and exclusive attributes scale by this
                // hero's base attributes, with no HeroDataManager lookup.
                List<EquipProperty> equipPropertys = GetEquipProperty(dataList[i],heroData);
                for (int j = 0; j < equipPropertys.Count; j++)
                {
                    // The values of all equipment are summed per AttributeType. For example, two
                    // pieces giving attack 100 and 50 yield one attack entry of 150.
                    if (dicProperty.ContainsKey(equipPropertys[j].Type))
                    {
                        dicProperty[equipPropertys[j].Type] += equipPropertys[j].Value;
                    }
                    else
                    {
                        dicProperty.Add(equipPropertys[j].Type, equipPropertys[j].Value);
                    }
                }
            }
            return dicProperty;
        }
        /// <summary>
        /// 获取对应英雄所有装备属性加成
        /// </summary>
        /// <param name="heroId"></param>
        /// <returns></returns>
        public static Dictionary<AttributeType, double> GetHeroAllEquipPropetys(int heroId)
        {
            Dictionary<AttributeType, double> dicProperty = new Dictionary<AttributeType, double>();
            // A hero with no entry in EquipManager.HeroEquips gets an empty dictionary.
            if (!EquipManager.Instance.HeroEquips.ContainsKey(heroId))
            {
                return dicProperty;
            }
            List<EquipData> equipDatas = EquipManager.Instance.HeroEquips[heroId];
            for (int i =0; i < equipDatas.Count; i++)
            {
                // No HeroData is passed, so GetEquipProperty finds the hero in HeroDataManager by
                // the equipment's HeroId.
                List<EquipProperty> equipPropertys = GetEquipProperty(equipDatas[i]);
                for (int j = 0; j < equipPropertys.Count; j++)
                {
                    if (dicProperty.ContainsKey(equipPropertys[j].Type))
                    {
                        dicProperty[equipPropertys[j].Type] += equipPropertys[j].Value;
                    }
                    else
                    {
                        dicProperty.Add(equipPropertys[j].Type, equipPropertys[j].Value);
                    }
                }
            }

            return dicProperty;
        }
        /// <summary>
        /// 获取装备属性
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static List<EquipProperty> GetEquipProperty(EquipData equipData, HeroData selfData = null)
        {
            List<EquipProperty> propertyList = new List<EquipProperty>();
            // selfData, when given, replaces the HeroDataManager lookup. The hero supplies the
            // base attributes for every percent-based value below.
            var heroData = selfData != null ? selfData : HeroDataManager.Instance.HeroDataDic[equipData.HeroId];
            // Exclusive equipment takes its attributes from the star config's wakeup entries and
            // ignores the attribute_type slots.
            if (equipData.Type == EEquipType.Exclusive)
            {
                List<ExclusiveProperty> exclusiveList = GetExclusiveProperty(equipData);
                EquipProperty equipProperty;
                double addValue = 0;
                for (int i = 0; i < exclusiveList.Count; i++)
                {
                    equipProperty = new EquipProperty();
                    equipProperty.Type = exclusiveList[i].Type;
                    // Value1 is a percent of the hero's base value. For example, Value1 10 on a
                    // base of 2000 with Value2 50 gives 200 + 50 = 250.
                    addValue = exclusiveList[i].Value1 * heroData.GetHeroBaseAttribute(exclusiveList[i].Type) * 0.01;
                    equipProperty.Value = addValue + exclusiveList[i].Value2;
                    propertyList.Add(equipProperty);
                }
            }
            else
            {
                // There is one output entry per attribute_type slot, and the slot index j also
                // selects the matching attribute_quote in GetStarAdd.
                for (int j = 0; j < equipData.EquipObj.attribute_type.Length; j++)
                {
                    EquipProperty equipProperty = new EquipProperty();

                    // Absolute types use the formula result as is, and percent types treat it as a
                    // percent of the hero's base value.
                    switch ((EEquipAttributeType)equipData.EquipObj.attribute_type[j])
                    {
                        case EEquipAttributeType.Absolute_Attack:
                            {
                                equipProperty.Type = AttributeType.attack;
                                equipProperty.Value = GetNomalEquipProperty(equipData,equipData.Level,j);  
                            }
                            break;
                        case EEquipAttributeType.Absolute_Defence:
                            {
                                equipProperty.Type = AttributeType.defence;
                                equipProperty.Value = GetNomalEquipProperty(equipData, equipData.Level, j);  
                            }
                            break;
                        case EEquipAttributeType.Absolute_HP:
                            {
                                equipProperty.Type = AttributeType.hp;
                                equipProperty.Value = GetNomalEquipProperty(equipData, equipData.Level, j);  
                            }
                            break;
                        case EEquipAttributeType.Percent_Attack:
                            {
                                double value;
                                equipProperty.Type = AttributeType.attack;
                                value = GetNomalEquipProperty(equipData, equipData.Level, j);
                                // For example, a formula value of 12 on a base attack of 3000 adds
                                // 3000 * 12 * 0.01 = 360 attack.
                                equipProperty.Value = heroData.GetHeroBaseAttribute(AttributeType.attack) * value * 0.01;
                            }
                            break;
                        case EEquipAttributeType.Percent_HP:
                            {
                                double value;
                                equipProperty.Type = AttributeType.hp;
                                value = GetNomalEquipProperty(equipData, equipData.Level, j);
                                equipProperty.Value = heroData.GetHeroBaseAttribute(AttributeType.hp) * value * 0.01;
                            }
                            break;
                    }
                    // An attribute_type outside the five cases is still added, with the default
                    // AttributeType and Value 0.
                    propertyList.Add(equipProperty);
                }
            }

            return propertyList;            
        }

        /// <summary>
        /// 获取普通装备属性
        /// </summary>
        /// <param name="equipData"></param>
        /// <param name="level"></param>
        /// <param name="attrIndex"></param>
        /// <returns></returns>
        public static float GetNomalEquipProperty(EquipData equipData, int level,int attrIndex)
        {
            float returnValue = 0;
            // The quality bonus is computed first and passed into the star formula, so star growth
            // acts on it as well.
            returnValue = GetStarAdd(equipData, level, GetQualityAdd(equipData,attrIndex), attrIndex);
            return returnValue;
        }

        /// <summary>
        /// 获取装备独有属性
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static List<ExclusiveProperty> GetExclusiveProperty(EquipData equipData)
        {
            // The row is chosen by the equipment's current EquipStarId. Its wakeup_property parses
            // into rows of type ID, percent value and flat value.
            var equipstarProperty = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            var attributs = GuildCommonUse.TransConfig(equipstarProperty.wakeup_property);
            var expDropList = new List<ExclusiveProperty>();
            for (int i = 0; i < attributs.Count; i++)
            {
                var property = attributs[i];

                var newProperty = new ExclusiveProperty();
                newProperty.Type = (AttributeType)Int32.Parse(property[0]);
                var attribute = StaticData.GetData<AttributeTypeConfigObj>((int)newProperty.Type);
                newProperty.Value1 = float.Parse(property[1]);
                newProperty.Value2 = float.Parse(property[2]);
                // isValue is copied from the attribute's config row. GetEquipProperty does not
                // read it.
                newProperty.isValue = attribute.is_value;
                expDropList.Add(newProperty);
            }
            return expDropList;
        }


        /// <summary>
        /// Computes the level-scaled base from the formula data chosen by the slot's
        /// attribute_quote, then applies the star bonus. The star bonus multiplies the base for
        /// basic slots and is added to it for medals and manuals.
        /// </summary>
        private static float GetStarAdd(EquipData equipData, int level, float qualityValue, int attrIndex)
        {
            float value = 0;
            EquipFormulaData data = EquipFormulaData.CreateFormulaProperty(equipData,
                level, equipData.EquipObj.attribute_quote[attrIndex]);
            // For example, with FormulaK 5, FinalLevel 10, FormulaB 20, ExtendParam 0 and
            // qualityValue 30, the base is 100. A star value of 1.2 makes this 120 for a Weapon
            // but 101.2 for a Medal.
            switch (equipData.Type)
            {
                case EEquipType.Weapon:
                case EEquipType.Clouthes:
                case EEquipType.Shoe:
                    value = (data.FormulaK * data.FinalLevel + data.FormulaB + data.ExtendParam + qualityValue) * GetStarAddPropety(equipData, attrIndex);
                    break;
                case EEquipType.Medal:
                case EEquipType.Manual:
                    value = data.FormulaK * data.FinalLevel + data.FormulaB + data.ExtendParam + qualityValue + GetStarAddPropety(equipData, attrIndex);
                    break;
            }
            // Types not listed, such as Exclusive, return 0.
            return value;
        }

        /// <summary>
        /// Reads the quality row for the current EquipQualityId and returns its total for the
        /// slot's attribute.
        /// </summary>
        private static float GetQualityAdd(EquipData equipData, int attrIndex)
        {
            float value = 0;
            var qualityProperty = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);
            // Percent types reuse the attack and HP totals of the absolute types. Unlisted types
            // return 0.
            switch ((EEquipAttributeType)equipData.EquipObj.attribute_type[attrIndex])
            {
                case EEquipAttributeType.Absolute_Attack:
                    {
                        value += qualityProperty.atk_total;
                    }
                    break;
                case EEquipAttributeType.Absolute_Defence:
                    {
                        value += qualityProperty.def_total;
                    }
                    break;
                case EEquipAttributeType.Absolute_HP:
                    {
                        value += qualityProperty.hp_total;
                    }
                    break;
                case EEquipAttributeType.Percent_Attack:
                    {
                        value += qualityProperty.atk_total;
                    }
                    break;
                case EEquipAttributeType.Percent_HP:
                    {
                        value += qualityProperty.hp_total;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Absolute types return the star row's growth value for their stat, and both percent types
        /// return the shared value column.
        /// </summary>
        private static float GetStarAddPropety(EquipData equipData, int attrIndex)
        {
            var starProperty = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            switch ((EEquipAttributeType)equipData.EquipObj.attribute_type[attrIndex])
            {
                case EEquipAttributeType.Absolute_Attack:
                    {
                        return starProperty.growth_atk;
                    }
                case EEquipAttributeType.Absolute_Defence:
                    {
                        return starProperty.growth_def;
                    }
                case EEquipAttributeType.Absolute_HP:
                    {
                        return starProperty.growth_hp;
                    }
                case EEquipAttributeType.Percent_Attack:
                    {
                        return starProperty.value;
                    }
                case EEquipAttributeType.Percent_HP:
                    {
                        return starProperty.value;
                    }
                default: return 0;
            }
        }

        /// <summary>
        /// Returns the qualifying suit with the highest suit ID, not the one with the most pieces.
        /// With no suit of three or more pieces it returns the default pair of 0 and 0.
        /// </summary>
        public static KeyValuePair<int, int> GetShowSuit(List<EquipData> equipList)
        {
            var item = new KeyValuePair<int, int>();
            var suitList = GetSuitList(equipList);

            foreach (var temp in suitList)
            {
                // The comparison is strict and starts from key 0, so a suit ID of 0 or below is
                // never returned.
                if (temp.Key > item.Key)
                {
                    item = temp;
                }
            }
            return item;
        }

        /// <summary>
        /// Collects suit bonuses as a map from the first number of a bonus pair to the summed
        /// second number. The three-piece bonus applies from 3 pieces, the four-piece from 4 and
        /// the five-piece from 5, each adding to the tiers below it.
        /// </summary>
        public static Dictionary<float, float> GetAllSuitProperty(List<EquipData> equipList)
        {
            var returnList = new Dictionary<float, float>();
            var suitList = GetSuitList(equipList);


            foreach (var temp in suitList)
            {
                if (temp.Value < 3)
                {
                    continue;
                }
                else
                {
                    var cfg = StaticData.GetData<EquipmentSuitValueObj>(temp.Key);
                    // Each bonus array is a pair. The same key across tiers or suits is summed,
                    // not overwritten.
                    if (!returnList.ContainsKey(cfg.three_suit[0]))
                    {
                        returnList.Add(cfg.three_suit[0], cfg.three_suit[1]);
                    }
                    else
                    {
                        returnList[cfg.three_suit[0]] += cfg.three_suit[1];
                    }
                    // The tiers stack. A suit with exactly 4 pieces gets the three-piece and
                    // four-piece bonuses and skips the five-piece one.
                    if (temp.Value < 4)
                    {
                        continue;
                    }
                    if (!returnList.ContainsKey(cfg.four_suit[0]))
                    {
                        returnList.Add(cfg.four_suit[0], cfg.four_suit[1]);
                    }
                    else
                    {
                        returnList[cfg.four_suit[0]] += cfg.four_suit[1];
                    }

                    if (temp.Value < 5)
                    {
                        continue;
                    }
                    if (!returnList.ContainsKey(cfg.five_suit[0]))
                    {
                        returnList.Add(cfg.five_suit[0], cfg.five_suit[1]);
                    }
                    else
                    {
                        returnList[cfg.five_suit[0]] += cfg.five_suit[1];
                    }
                }

            }            
            return returnList;
        }

        /// <summary>
        /// Counts pieces per suit and keeps only suits with at least 3 pieces.
        /// </summary>
        public static Dictionary<int, int> GetSuitList(List<EquipData> equipList)
        {
            var returnList = new Dictionary<int, int>();
            var suitList = StaticData.GetList<EquipmentSuitValueObj>();
            for (int i = 0; i < equipList.Count; i++)
            {
                for (int j = 0; j < suitList.Count; j++)
                {
                    // The quality_lv bounds are inclusive, and one equipment counts toward every
                    // suit whose range holds its quality. For example, qualities 3, 4, 4 and 5
                    // against a range of 3 to 4 and a range of 5 to 6 give counts 3 and 1, and the
                    // second suit is then removed.
                    if (equipList[i].Quality >= suitList[j].quality_lv[0]
                        && equipList[i].Quality <= suitList[j].quality_lv[1])
                    {
                        if (!returnList.ContainsKey(suitList[j].ID))
                        {
                            returnList.Add(suitList[j].ID, 0);
                        }
                        returnList[suitList[j].ID] += 1;
                    }
                }
            }
            // The keys are copied first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            foreach (var temp in new List<int>(returnList.Keys))
            {
                if (returnList[temp] < 3)
                {
                    returnList.Remove(temp);
                }
            }
            return returnList;
        }
    }
}
