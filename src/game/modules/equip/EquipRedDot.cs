/*
 * Static checks that decide whether a piece of equipment, or a hero through their equipment, shows
 * a red-dot hint. They read unlock flags, config tables, hero level, gold, other currencies and
 * bag counts. CheckEquipRedDot first requires the feature unlocks, then tries an upgrade (level or
 * quality), then awakening, and returns at the first that passes. Upgrade splits on
 * equipment_type: values above 3 take the advanced path, the rest the normal path. Each path
 * checks a quality advance when the equipment is at its level max, and a level-up otherwise.
 * needCheckMaterial lets only the normal path skip resource checks; the advanced path and
 * awakening always check them.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using game.common.info;
using game.common;
using game.common.info.data;
using game.modules.guild;
using game.modules.Shop;

namespace game.modules.equip
{
    public static class EquipRedDot
    {
        public static bool CheckHeroEquipRedHot(int heroId,bool needCheckMaterial = true)
        {
            List<EquipData> heroEquips = EquipManager.Instance.HeroEquips[heroId];
            // Stops at the first equipment that qualifies; an empty list gives false.
            for (int i = 0; i < heroEquips.Count; i++)
            {
                if (CheckEquipRedDot(heroEquips[i],needCheckMaterial))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 检查装备是否可提升
        /// </summary>
        /// <param name="equipBase"></param>
        /// <returns></returns>
        /// <remarks>
        // * 提升装备等级, 提升装备品阶（等级和品阶有等级限制）, 猎人升阶时（猎人提升品阶, 装备也需要进行品阶提升）.
        // * 猎人信息界面红点 > 表示该猎人身上的所有装备都需要检查，任意一个装备满足了提升条件，就显示红点
        // * 装备信息界面，和装备强化界面红点 > 提升装备等级, 提升装备品阶（需要同步检测, 透出显示, 已经开启的功能）
        // * 装备进阶界面的红点 > 当装备需要猎人突破品阶时，显示红点
        // * 装备界面导航栏（叹号三角） > 装备之间的所有红点，检测所有装备
        /// </remarks>
        public static bool CheckEquipRedDot(EquipData equipData,bool needCheckMaterial = true)
        {
            // Locked features show no dot, even when an upgrade would be affordable.
            if (!CheckEquipFuncUnlock(equipData))
                return false;

            // Upgrade is tried before awakening; either one alone is enough for a dot.
            if (CheckEquipUpgrade(equipData, needCheckMaterial))
                return true;

            if (CheckEquipAwaken(equipData))
                return true;

            return false;
        }


        /// <summary>
        /// The same gate as CheckEquipRedDot, but it ignores awakening.
        /// </summary>
        public static bool CheckEquipUpGrade(EquipData equipData, bool needCheckMaterial = true)
        {
            if (!CheckEquipFuncUnlock(equipData))
                return false;

            if (CheckEquipUpgrade(equipData, needCheckMaterial))
                return true;
            return false;
        }

        public static bool CheckEquipFuncUnlock(EquipData equipData)
        {
            // The cultivate unlock gates every type. Medal, Manual and Exclusive each also need
            // their own unlock, and any other type needs nothing more.
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate))
                return false;

            switch (equipData.Type)
            {
                case EEquipType.Medal:
                    return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipmedal);
                case EEquipType.Manual:
                    return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipManual);
                case EEquipType.Exclusive:
                    return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncExclusive);
            }
            return true;
        }

        /// <summary>
        /// 检查装备是否可升阶
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckEquipUpgrade(EquipData equipData, bool needCheckMaterial = true)
        {
            // Exclusive equipment is never upgradable here, though CheckEquipRedDot may still flag
            // it through awakening.
            if (equipData.Type == EEquipType.Exclusive)
                return false;
            //暂未开启品级提升
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JEquipUpgrade))
                return false;

            // equipment_type above 3 takes the advanced path; every other value takes the normal
            // path.
            if (equipData.EquipObj.equipment_type > 3)
            {
                return CheckAdvanceUpgrade(equipData);
            }
            return CheckNormalUpgrade(equipData, needCheckMaterial);
        }
        /// <summary>
        /// 检查高级装备是否可升阶 勋章 手章
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckAdvanceUpgrade(EquipData equipData)
        {
            // Repeats the per-type unlock, so a direct call that skips CheckEquipFuncUnlock still
            // respects it.
            switch (equipData.Type)
            {
                case EEquipType.Medal:
                    if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipmedal))
                        return false;
                    break;
                case EEquipType.Manual:
                    if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipManual))
                        return false;
                    break;
                case EEquipType.Exclusive:
                    if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncExclusive))
                        return false;
                    break;
            }

            //检查是否满阶右上角点亮
            if (EquipCommonUse.CheckIsMax(equipData))
            {
                //满阶检查是否可以进阶下一品阶
                return CheckAdvanceUpgradeQuality(equipData);
            }
            //否则检查是否可升级
            return CheckAdvanceUpgradeLevel(equipData);
        }
        /// <summary>
        /// 检查普通装备是否可升阶 武器 防具
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckNormalUpgrade(EquipData equipData,bool needCheckMaterial = true)
        {
            //检查是否满阶右上角点亮
            if (EquipCommonUse.CheckIsMax(equipData))
            {
                //满阶检查是否可以进阶下一品阶
                return CheckNormalUpgradeQuality(equipData,needCheckMaterial);
            }
            //否则检查是否可升级
            return CheckNormalUpgradeLevel(equipData,needCheckMaterial);
        }

        /// <summary>
        /// 检查装备是否满足升级条件
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckNormalUpgradeLevel(EquipData equipData, bool needCheckMaterial = true)
        {
            // equipment_max_lv holds a slope and an offset, and the level cap is arr[0] * hero
            // level + arr[1]. For example, [2, 10] with hero level 30 gives 70.
            int[] arr = StaticData.GetData<CommonObj>(1).equipment_max_lv;
            var mHeroData = HeroDataManager.Instance.HeroDataDic[equipData.HeroId];

            int maxLv = arr[0] * mHeroData.Level + arr[1];         //装备最大等级

            // At or above the cap, no level-up is possible and no dot shows.
            if (equipData.Level >= maxLv)
            {
                return false;
            }
            // Only the gold for the next level is compared. With the flag false, any equipment
            // below the cap qualifies.
            if (needCheckMaterial)
            {
                //资源不足
                if (UserManager.Instance.UserInfo.gold < EquipCommonUse.GetUpgradeCurrencyNum(equipData))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 普通装备是否满足升品条件
        /// </summary>
        public static bool CheckNormalUpgradeQuality(EquipData equipData,bool needCheckMaterial = true)
        {
            // Quality advance needs its own unlock on top of the upgrade unlock checked earlier.
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipQualityUpgrade))
                return false;

            // The row at EquipQualityId supplies lv_max, the hero level requirement and the gold
            // and item costs read below.
            var nextQualityData = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);
            //已达最大品阶
            if (nextQualityData.lv_max)
            {
                return false;
            }

            var mHeroData = HeroDataManager.Instance.HeroDataDic[equipData.HeroId];

            // With no hero data, the hero level cannot be compared, so this returns false.
            if (mHeroData == null)
            {
                return false;
            }
            //猎人等级不足
            if (mHeroData.Level < nextQualityData.upgrade_condition)
            {
                return false;                
            }

            if (needCheckMaterial)
            {
                //资源判断是否足够
                //金币是否道具是否足够
                if (UserManager.Instance.UserInfo.gold < nextQualityData.consume_gold)
                {
                    return false;
                }
                // TransConfig yields pairs of an item id and a count as strings. Each id's bag
                // count must reach its count, and int.Parse throws if a field is not numeric.
                var items = GuildCommonUse.TransConfig(nextQualityData.consume_item);
                for (int i = 0; i < items.Count; i++)
                {
                    int itemId = int.Parse(items[i][0]);
                    int itemNum = int.Parse(items[i][1]);
                    ItemData currentItem = BagManager.Instance.GetItemDataByTid(itemId);
                    // A single shortfall ends the check.
                    if (currentItem.num < itemNum)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 检查高级装备是否可升级
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckAdvanceUpgradeLevel(EquipData equipData)
        {
            // The same level cap as the normal path: slope times hero level plus offset.
            int[] arr = StaticData.GetData<CommonObj>(1).equipment_max_lv;
            var mHeroData = HeroDataManager.Instance.HeroDataDic[equipData.HeroId];

            int maxLv = arr[0] * mHeroData.Level + arr[1];         //装备最大等级

            if (equipData.Level >= maxLv)
            {
                return false;
            }

            // The total starts as the experience to reach the GetExp target minus the current Exp,
            // and then gains a per-level amount below.
            int costGoldAll = 0;

            //能升掉的最大等级的经验数
            int teEXP = NodeAdvancedNotMax.GetExp(equipData.Level, equipData.Type == EEquipType.Manual ? true : false, equipData);

            //还需的总经验
            costGoldAll = teEXP - equipData.Exp;

            int nextMaxLevel = NodeAdvancedNotMax.GetNextMaxLevel(equipData);
            // Sums each level from Level + 1 up to, but not including, nextMaxLevel. Rows are
            // keyed money_level * 1000 + level; for example, money_level 2 at level 15 reads row
            // 2015. Manual adds equipment_handbook_gold, Medal adds equipment_badge_exp, and other
            // types add nothing.
            for (int currentLv = equipData.Level + 1; currentLv < nextMaxLevel; currentLv++)
            {
                var equipmentExpObj = StaticData.GetData<EquipmentExpObj>(equipData.EquipObj.money_level * 1000 + currentLv);
                if (equipData.Type == EEquipType.Manual)
                {
                    costGoldAll += equipmentExpObj.equipment_handbook_gold;
                }
                else if (equipData.Type == EEquipType.Medal)
                {
                    costGoldAll += equipmentExpObj.equipment_badge_exp;
                }
            }
            // Nothing left to gain means no dot.
            if (costGoldAll <= 0)
            {
                return false;
            }
            // Manual uses its own material list, and every other type uses the Medal list.
            List<ItemObj> items = equipData.Type == EEquipType.Manual ? StaticConfig.EquipMaterials[EEquipType.Manual] : StaticConfig.EquipMaterials[EEquipType.Medal];
            int gold = 0;
            int equipCost = StaticData.GetData<CommonObj>(1).equip_consume_ratio;
            // Keeps a running cost of use_result * equip_consume_ratio over the list. It returns
            // true at the first owned material whose cumulative cost fits in the player's gold.
            // For example, with ratio 10 and use_result 100 and then 500, the second item needs
            // 6000 gold and must be owned.
            for (int i = 0; i < items.Count; i++)
            {
                ItemData itemData = BagManager.Instance.GetItemDataByTid(items[i].ID);
                gold += itemData.itemObj.use_result * equipCost;
                if (itemData.num > 0 && gold <= UserManager.Instance.UserInfo.gold)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 检查公用装备是否可进阶
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckAdvanceUpgradeQuality(EquipData equipData)
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipQualityUpgrade))
                return false;

            // Gold, tower coin and arena coin are checked first; any shortage gives false before
            // the other checks run.
            var nextQualityData = StaticData.GetData<EquipmentQualityObj>(equipData.EquipQualityId);
            //检查金币
            if (UserManager.Instance.UserInfo.gold < nextQualityData.consume_gold)
            {
                return false;
            }
            //检查塔币
            if (ShopTool.GetCurrencyCount(CurrencyType.CT_TOWER_COIN) < nextQualityData.consume_tower_coin)
            {
                return false;
            }
            //检查竞技币
            if (ShopTool.GetCurrencyCount(CurrencyType.CT_ARENA_COIN) < nextQualityData.consume_ladder_coin)
            {
                return false;
            }

            // lv_max marks the top quality, so there is nothing further to advance to.
            if (nextQualityData.lv_max)
            {
                return false;
            }

            // With no hero data, the hero level cannot be compared, so this returns false.
            var mHeroData = HeroDataManager.Instance.HeroDataDic[equipData.HeroId];
            if (mHeroData == null)
            {
                return false;
            }
            //猎人等级不足
            if (mHeroData.Level < nextQualityData.upgrade_condition)
            {
                return false;
            }
            // Here item costs are always checked; there is no needCheckMaterial flag on this path.
            var items = GuildCommonUse.TransConfig(nextQualityData.consume_item);
            for (int i = 0; i < items.Count; i++)
            {
                int itemId = int.Parse(items[i][0]);
                int itemNum = int.Parse(items[i][1]);
                ItemData currentItem = BagManager.Instance.GetItemDataByTid(itemId);
                if (currentItem.num < itemNum)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 检查装备是否可觉醒
        /// </summary>
        /// <param name="equipData"></param>
        /// <returns></returns>
        public static bool CheckEquipAwaken(EquipData equipData)
        {
            // Awakening has its own unlock, separate from the upgrade unlocks.
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JEquipAwaken))
                return false;

            // At WidgetEquipAwaken.MaxStar there is no next star, so this returns false.
            if (equipData.Star >= WidgetEquipAwaken.MaxStar)
            {
                return false;
            }
            // The row at EquipStarId gives the gold and item costs for the next star.
            var nextStarData = StaticData.GetData<EquipmentStarObj>(equipData.EquipStarId);
            //检查金币
            if (UserManager.Instance.UserInfo.gold < nextStarData.consume_gold)
            {
                return false;
            }
            //检查道具
            var items = GuildCommonUse.TransConfig(nextStarData.consume_item);
            // Each listed item must be held in at least its required count; one shortfall gives
            // false.
            for (int i = 0; i < items.Count; i++)
            {
                int itemId = int.Parse(items[i][0]);
                int itemNum = int.Parse(items[i][1]);
                ItemData currentItem = BagManager.Instance.GetItemDataByTid(itemId);
                if (currentItem.num < itemNum)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
