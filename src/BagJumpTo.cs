/*
 * Maps an item's big type, small type and, for some items, subset to a game screen and opens it.
 * Setup picks the screen and any extra arguments. JumpToView checks that the screen is unlocked
 * before handing the type and arguments to WrapViewManager. Combinations that match no case do
 * nothing and show no tip. BagRedDot.CheckBagItemRedDot walks a similar table of type pairs to
 * decide whether an item gets a dot.
 */
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using game.modules.equip;
using game.modules.Shop;



    public class BagJumpTo//根据道具所属类型跳转到相应系统
    {

        public void Setup(ItemData itemData)
        {
            // type_big is cast straight to BagBigType, so a value with no case falls through the
            // switch without a jump.
            BagBigType type = (BagBigType)itemData.itemObj.type_big;
            switch (type)
            {
                case BagBigType.Equip:
                    switch (itemData.itemObj.type_small)
                    {
                        case 1:
                            JumpToView(EFuncUnlockType.JEquipAwaken, EEquipType.Medal);
                            break;
                        case 2:
                            JumpToView(EFuncUnlockType.JEquipAwaken, EEquipType.Manual);
                            break;
                        case 3:
                            // Exclusive equipment also passes the item's use_result ahead of the
                            // equip type, so the target view receives two arguments in that order.
                            JumpToView(EFuncUnlockType.JEquipAwaken, itemData.itemObj.use_result, EEquipType.Exclusive);
                            break;
                    }
                    break;

                case BagBigType.Material:
                    switch (itemData.itemObj.type_small)
                    {
                        case 1:
                            JumpToView(EFuncUnlockType.JEquipUpgrade, EEquipType.Weapon);
                            break;
                        case 2:
                            JumpToView(EFuncUnlockType.JFighterDanCultivate);
                            break;
                        case 3:
                           JumpToView(EFuncUnlockType.JEquipAwaken, EEquipType.Weapon);
                            break;
                        case 4:
                            // Small type 4 branches again on type_small_subset; subsets other than
                            // 1 and 2 do nothing.
                            if (itemData.itemObj.type_small_subset == 1)//勋章养成道具
                            {
                                JumpToView(EFuncUnlockType.JEquipUpgrade, EEquipType.Medal);//点击打开勋章养成界面
                            }
                            else if (itemData.itemObj.type_small_subset == 2)//秘籍养成道具
                            {
                                JumpToView(EFuncUnlockType.JEquipUpgrade, EEquipType.Manual);//打开秘籍界面
                            }
                            break;
                        case 5:
                            JumpToView(EFuncUnlockType.JFighterStarCultivate);
                            break;
                        case 6:
                            JumpToView(EFuncUnlockType.JFighterGene);
                            break;
                        case 8:
                            // Small type 8 opens the shop directly through ShopTool rather than
                            // JumpToView, so no unlock check or locked tip applies here.
                            ShopTool.OpenShop(MsgPb.ShopType.ShopType_SkyLadder);
                            break;
                        case 9:
                            JumpToView(EFuncUnlockType.JAlbum);
                            break;
                    }
                    break;

                case BagBigType.Debris:
                    if (itemData.itemObj.type_small == 1)
                    {
                        // If the fragment's use_result is not yet a key in the owned hero
                        // dictionary, the fighter list opens with the whole item as its argument.
                        // If the hero is owned, star cultivation opens for that hero id instead.
                        if (!jalvonia.game.common.manager.HeroDataManager.Instance.HeroDataDic.ContainsKey(itemData.itemObj.use_result))
                        {
                            JumpToView(EFuncUnlockType.JFighterList,itemData);
                        }
                        else
                        {
                            JumpToView(EFuncUnlockType.JFighterStarCultivate, itemData.itemObj.use_result);
                        }
                    }
                    break;

                case BagBigType.Consumables:
                    switch (itemData.itemObj.type_small)
                    {
                        case 2:
                            JumpToView(EFuncUnlockType.JFighterLevelCultivate);
                            break;
                        case 13:
                            JumpToView(EFuncUnlockType.JHallOfGloryMain);
                            break;
                        case 19:
                            // Small type 19 is a group whose subset picks the screen; subsets
                            // other than 2 to 5 do nothing.
                            switch (itemData.itemObj.type_small_subset)
                            {
                                case 2:
                                    JumpToView(EFuncUnlockType.JDrawCard);
                                    break;
                                case 3:
                                    JumpToView(EFuncUnlockType.JChests);
                                    break;
                                case 4:
                                    JumpToView(EFuncUnlockType.JArenaMain);
                                    break;
                                case 5:
                                    JumpToView(EFuncUnlockType.JStarStoneView);
                                    break;
					        }
                            break;
						case 27:
							// Small type 27 only acts on subset 1; any other subset does nothing.
							switch(itemData.itemObj.type_small_subset)
							{
							case 1:
                                JumpToView(EFuncUnlockType.JHeroRebirth);
								break;
							}
							break;
                    }
                    break;
            }
        }
        
        /// <summary>
        /// When the function is locked, the player only gets the UI_bag_tips text and no view
        /// opens. Otherwise the params array is passed on unchanged, so a call with no extras
        /// passes an empty array.
        /// </summary>
        private void JumpToView(EFuncUnlockType type, params object[] param)
        {
            if (!UserManager.Instance.CheckFuncUnlock(type))
            {
                game.modules.AlertPup.Instance().AlertOfTextID("UI_bag_tips");
                return;
            }
            WrapViewManager.Instance.WrapView(type, param);
        }


    }
