/*
 * Decides where red dots show for the bag. CheckBagRedDot flags the bag entry whenever CheckHasBox
 * finds a held consumable of certain small types. CheckBagItemRedDot flags one item when its type
 * passes the checks and the screen it leads to is unlocked. BagTools keeps a per-item first-dot
 * flag in LocalAccountServerData, where a missing key means the dot still shows. RefreshBagRedDot
 * dispatches the event that each BagItemCell listens for, so cells redraw.
 */
using jalvonia.game.common.manager;
using game.common.info.data;
using game.common;
using Assets.Scripts.lib.localData;

namespace game.modules.bag
{
    public static class BagRedDot
    {
        /// <summary>
        /// 背包入口红点
        /// </summary>
        public static bool CheckBagRedDot
        {
            get
            {
                // The entry dot rests only on the box check.
                if (CheckHasBox)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 宝箱红点检查
        /// </summary>
        public static bool CheckHasBox
        {
            get
            {
                // Items with a count of zero or less are ignored, and the first match returns
                // true. Small type 4 needs its first-dot flag still unset, while small types 3 and
                // 22 flag whenever any are held.
                var consumableList = BagManager.Instance.GetItemListByBigType(BagBigType.Consumables);
                for (int i = 0; i < consumableList.Count; i++)
                {
                    var itemData = consumableList[i];
                    if (itemData.num <= 0)
                    {
                        continue;
                    }
                    if (itemData.itemObj.type_small == 4 && BagTools.GetPropFirstRed(itemData.itemObj.ID))
                    {
                        return true;
                    }
                    if( itemData.itemObj.type_small == 3)
                    {
                        return true;
                    }
                    if (itemData.itemObj.type_small == 22)
                    {
                        return true;
                    }

                }
                return false;
            }
        }

        /// <summary>
        /// 检查背包道具红点，一般用作跳转的判断
        /// </summary>
        /// <param name="itemData"></param>
        /// <returns></returns>
        public static bool CheckBagItemRedDot(ItemData itemData)
        {
            if (itemData == null)
                return false;

            // Only items with type_big 4 reach the switch below; every other big type returns
            // false here.
            if (itemData.itemObj.type_big != 4) return false;

            switch (itemData.itemObj.type_big)
            {
                case (int)BagBigType.Equip:
                    return IsUnLock(EFuncUnlockType.JEquipAwaken);
                case (int)BagBigType.Material:
                    switch (itemData.itemObj.type_small)
                    {
                        case 1:
                            return IsUnLock(EFuncUnlockType.JEquipUpgrade);
                        case 2:
                            return IsUnLock(EFuncUnlockType.JFighterDanCultivate);
                        case 3:
                           return IsUnLock(EFuncUnlockType.JEquipAwaken);
                        case 4:
                            return IsUnLock(EFuncUnlockType.JEquipUpgrade);
                        case 5:
                            return IsUnLock(EFuncUnlockType.JFighterStarCultivate);
                        case 6:
                            return IsUnLock(EFuncUnlockType.JFighterGene);
                        case 8:
			                // Small type 8 follows the FuncDWAChampionship unlock.
			                return IsUnLock(EFuncUnlockType.FuncDWAChampionship);
                        case 9:
                            return IsUnLock(EFuncUnlockType.JAlbum);
			                default:
				            return false;
                    }
                case (int)BagBigType.Debris:
                    if (itemData.itemObj.type_small == 1)
                    {
                        if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(itemData.itemObj.use_result))
                        {
                            return IsUnLock(EFuncUnlockType.JFighterList);
                        }
                        else
                        {
                            return IsUnLock(EFuncUnlockType.JFighterStarCultivate);
                        }
                    }
                    return false;
                case (int)BagBigType.Consumables:
                    switch (itemData.itemObj.type_small)
                    {
                        case 2:
                            return IsUnLock(EFuncUnlockType.JFighterLevelCultivate);
                        // Small type 4 ignores unlock state and follows the first-dot flag alone.
                        case 4:
                            return BagTools.GetPropFirstRed(itemData.itemObj.ID);
                        case 13:
                            return IsUnLock(EFuncUnlockType.JHallOfGloryMain);
                        case 19:
                            switch (itemData.itemObj.type_small_subset)
                            {
                                case 2:
                                    return IsUnLock(EFuncUnlockType.JDrawCard);
                                case 3:
                                    return IsUnLock(EFuncUnlockType.JChests);
                                case 4:
                                    return IsUnLock(EFuncUnlockType.JArenaMain);
                                case 5:
                                    return IsUnLock(EFuncUnlockType.JStarStoneView);
                            }
                            return false;
                    	case 27:
							switch(itemData.itemObj.type_small_subset)
							{
							case 1:
                                return IsUnLock(EFuncUnlockType.JHeroRebirth);
							}
						    return false;
                        // Consumable small types with no case always show a dot.
                        default:
							return true;
                    }
                case (int)BagBigType.Recharge:
                    return true;
			    default:
				    return false;
            }
        }

        static bool IsUnLock(EFuncUnlockType EFuncUnlockType) { return UserManager.Instance.CheckFuncUnlock(EFuncUnlockType); }
    }
    public class BagTools
    {
        #region 道具引导
        /// <summary>
        /// 设置首次红点标记
        /// </summary>
        /// <param name="itemId">道具id</param>
        /// <param name="state">基数: true => 删除key 偶数: false => 插入key</param>
        public static void SetPropFirstRed(int itemId, bool state)
        {
            // state 为true 表示设置红点,状态值要 与 当前保存数据 相反 [ !左 == !右 ]
            string key = "BAG_FIRST_RED_DOT" + itemId.ToString();
            // A stored key means the dot was seen. So state true with the key present deletes it
            // and the dot returns, and state false with no key writes 1 and hides the dot. When
            // the dot already matches state, nothing is written. For itemId 2001 the key is
            // BAG_FIRST_RED_DOT2001.
            if (state == LocalAccountServerData.HasKey(key))
            {
                if (state)
                {
                    LocalAccountServerData.DeleteKey(key);
                }
                else
                {
                    LocalAccountServerData.SetInt(key, 1);
                }
            }
        }

        /// <summary>
        /// 获取首次红点状态
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static bool GetPropFirstRed(int itemId)
        {
            string key = "BAG_FIRST_RED_DOT" + itemId.ToString();
            // True while no key is stored, so a new item id shows its first dot until
            // SetPropFirstRed(id, false) runs.
            return !LocalAccountServerData.HasKey(key);
        }
        #endregion
        public static void RefreshBagRedDot()
        {
            // Every live BagItemCell re-runs SetData with its stored data on this event.
            Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("REFRESH_BAG_RED_DOT");
        }
    }
}
