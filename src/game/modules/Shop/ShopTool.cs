/*
 * Static helpers behind the shop screens: they decide whether a shop type may open and route it to
 * a panel, read the player's balance of each currency, react when a balance or item count is
 * short, and set currency and item icons. Opening starts at OpenShop, which calls ShopIsOpen; that
 * chains a feature-unlock or guild check, the shop rule check and the level check, and the first
 * check that fails supplies the alert text. Per-day and per-end-time markers are kept in
 * per-account local storage under fixed string keys. A needed-goods section totals, per item id,
 * how many more materials the PVE lineup needs than the bag holds. The class holds no state except
 * the logging switch; everything else is read from shared managers such as UserManager, BagManager
 * and ShopDataManager.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.timer;
using game.common.ui;
using game.data;
using game.modules.bag;
using game.modules.equip;
using game.modules.gamemain;
using game.modules.guild;
using game.modules.shop;
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;

namespace game.modules.Shop
{
    /// <summary>
    /// Stateless utility class: every member is static, so callers use it without an instance, and
    /// the MONEY_* constants are the item ids that MoneyIdToMoneyType turns into currency types.
    /// </summary>
    public class ShopTool
    {
        //银币
        public const int MONEY_GOLD = 4040001;
        //历练币
        public const int MONEY_TOWER = 4070001;
        //竞技币
        public const int MONEY_ARENA = 4080001;
        //公会币
        public const int MONEY_GUILD = 4120001;
        //游戏券
        public const int MONEY_TICKET = 4050001;

        /// <summary>
        /// Global switch read by LogShopMessage; it starts true, so shop diagnostics are written as
        /// warnings unless some code sets it to false.
        /// </summary>
        public static bool isLogShopMessage = true;

        /// <summary>
        /// Returns true only when a panel was asked to open; with no argument it targets the
        /// grocery shop. The checks run in order: availability, then the high-level list, then the
        /// basic list, then single shop types.
        /// </summary>
        public static bool OpenShop(MsgPb.ShopType shopType = MsgPb.ShopType.ShopType_Grocery)
        {
            string msg;
            // On failure the out message comes from whichever check in ShopIsOpen failed first,
            // and it is shown to the player before returning false.
            if (ShopIsOpen(shopType, out msg) == false)
            {
                AlertPup.Instance().Alert(msg);
                return false;
            }

            // High-level shops (mysterious and score) get a ShopBasicModel carrying the shop type
            // and open the high-level view.
            if (IsHighShop(shopType))
            {
                var tempModel = new ShopBasicModel();
                tempModel.shopType = shopType;

                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopHighLevelView, tempModel);
                return true;
            }
            
            // The basic list has nine types, including sky ladder, club trade and club war, so
            // those types also open the basic view with a ShopBasicModel at this step.
            if (IsBasicShop(shopType))
            {
                var tempModel = new ShopBasicModel();
                tempModel.shopType = shopType;

                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopBasicView, tempModel);
                return true;
            }

            // Sky ladder opens its own view with no model, so that view has to find its data
            // without a shop type passed in.
            if(shopType == MsgPb.ShopType.ShopType_SkyLadder)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopDWAView, null);
                return true;
            }
            // Guild war and guild trade use ShopSeparateViewModel, which carries the type as
            // targetShopType instead of shopType.
            if (shopType == MsgPb.ShopType.ShopType_ClubWar)
            {
                var tempModel1 = new ShopSeparateViewModel();
                tempModel1.targetShopType = shopType;

                DOAUIPanelManager.Instance.OpenPanel(
                    ModuleVoAssemble.shopGuildExploitView,
                    tempModel1);
                return true;
            }
            if (shopType == MsgPb.ShopType.ShopType_ClubTrade)
            {
                var tempModel2 = new ShopSeparateViewModel();
                tempModel2.targetShopType = shopType;

                DOAUIPanelManager.Instance.OpenPanel(
                    ModuleVoAssemble.shopGuildTradeView,
                    tempModel2);
                return true;
            }

            // Reached only for a type that passed ShopIsOpen but matches no branch; no panel
            // opens.
            return false;
        }

        /// <summary>
        /// Shows the daily green-dot guide panel when the player's level row allows it and the
        /// guide has not been marked as seen on the current server day.
        /// </summary>
        public static void OpenGreenGuide()
        {
            // The level config row is keyed by the player's current level, and its boolean flag
            // turns the guide on for that level.
            var levelExpObj = StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level);
            if (!levelExpObj.shop_green_dot_guide)
            {
                LogShopMessage("商店绿点引导等级不满足{0}", levelExpObj.shop_green_dot_guide);
                return;
            }
            // Server time is used rather than device time, so changing the local clock does not
            // reset the daily limit. Both timestamps go through the same TimeUtils conversion.
            var now = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            var saveTime = TimeUtils.GetTime(GetLastLookedGreenGuideTime());
            // "Same day" means the same year and the same day of year. For example, a save on day
            // 120 and a check on day 120 of the same year skips the guide, while a check on day
            // 121 shows it.
            if (now.Year == saveTime.Year && now.DayOfYear == saveTime.DayOfYear)
            {
                LogShopMessage("商店绿点引导已观看，上次观看时间：{0}年{1}日，当前时间：{2}年{3}日", saveTime.Year, saveTime.DayOfYear, now.Year, now.DayOfYear);
                return;
            }

            // Opening the panel does not record the viewing time here; SetLookedGreenGuideTime
            // must be called for the same-day check above to take effect.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ShopGreenGuideView, null);
        }

        /// <summary>
        /// Reads the stored guide timestamp, the same value both green-guide methods compare
        /// against server time.
        /// </summary>
        public static int GetLastLookedGreenGuideTime()
        {
            return LocalAccountServerData.GetInt("lastLookedGreenGuideTimeKey");
        }

        /// <summary>
        /// Writes the given time only when the stored value does not fall on today's server date,
        /// so the first record of a day wins and later calls that day change nothing. The
        /// comparison uses server time, not the time argument.
        /// </summary>
        public static void SetLookedGreenGuideTime(int time)
        {
            var now = TimeUtils.GetTime(ServerTime.Instance.GetTime());
            var saveTime = TimeUtils.GetTime(GetLastLookedGreenGuideTime());
            if (now.Year == saveTime.Year && now.DayOfYear == saveTime.DayOfYear)
            {
                return;
            }

            // The key string is shared with GetLastLookedGreenGuideTime; the two must match or the
            // daily check will never see the saved value.
            LocalAccountServerData.SetInt("lastLookedGreenGuideTimeKey", time);
        }

        /// <summary>
        /// Asks the player to confirm before opening the gold-purchase feature. Only the message is
        /// loaded as text here; the title and button values are passed as keys.
        /// </summary>
        public static void DoubleConfirmOpenAddGold()
        {
            string title = "text_common_title";
            string msg = TextCsv.Load("UI_buygold_confirm");
            string okBtnLabel = "UI_button_common_2";
            // Runs only when the player presses OK; the unlock-type enum routes through
            // WrapViewManager to the gold-purchase entry.
            System.Action okCallback = () =>
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JAddGold);
            };
            string cancelLabel = "UI_button_common_3";
            // Cancel and close pass no callbacks, so dismissing the dialog triggers nothing
            // further from this method.
            System.Action cancelCallback = null;
            System.Action closeCallback = null;

            CommonUITool.ShowCommonDialog(title, msg, okBtnLabel, okCallback, true, cancelLabel, cancelCallback, closeCallback);
        }

        /// <summary>
        /// Same dialog layout as DoubleConfirmOpenAddGold, but it shows the recharge message and OK
        /// leads to the charge view.
        /// </summary>
        public static void DoubleConfirmOpenAddDiamond()
        {
            string title = "text_common_title";
            string msg = TextCsv.Load("text_recharge");
            string okBtnLabel = "UI_button_common_2";
            System.Action okCallback = () =>
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
            };
            string cancelLabel = "UI_button_common_3";
            System.Action cancelCallback = null;
            System.Action closeCallback = null;

            CommonUITool.ShowCommonDialog(title, msg, okBtnLabel, okCallback, true, cancelLabel, cancelCallback, closeCallback);
        }

        /// <summary>
        /// Maps a currency type to the matching balance field on the current user's info. Each case
        /// reads the live value, so the result reflects the latest data the user manager holds.
        /// </summary>
        public static int GetCurrencyCount(CurrencyType currencyType)
        {
            switch (currencyType)
            {
                case CurrencyType.CT_GOLD:
                    return UserManager.Instance.UserInfo.gold;
                case CurrencyType.CT_TICKET:
                    return UserManager.Instance.UserInfo.ticket;
                case CurrencyType.CT_TOWER_COIN:
                    return UserManager.Instance.UserInfo.climpt;
                case CurrencyType.CT_BIND_TICKET:
                    return UserManager.Instance.UserInfo.bindticket;
                case CurrencyType.CT_ARENA_COIN:
                    return UserManager.Instance.UserInfo.areapt;
                case CurrencyType.CT_CONSORTIA_COIN:
                    // This field and exp_stone below are converted explicitly to int, unlike the
                    // other fields, which are returned as they are.
                    return (int) (UserManager.Instance.UserInfo.consortia_coin);
                case CurrencyType.CT_MYSTERY_SHOP_POINT:
                    return UserManager.Instance.UserInfo.mysteryshoppoint;
                case CurrencyType.CT_TALENT_POINT:
                    return UserManager.Instance.UserInfo.tlpt;
                case CurrencyType.CT_FATE_POINT:
                    return UserManager.Instance.UserInfo.fatepoint;
                case CurrencyType.CT_MARTIALART_POINT:
                    return UserManager.Instance.UserInfo.martial_arts;
                case CurrencyType.CT_COMMONT_SKILL_POINT:
                    return UserManager.Instance.UserInfo.skillcoin;
                case CurrencyType.CT_GUILD_FEAT_COIN:
                    return UserManager.Instance.UserInfo.consortia_feat_coin;
                case CurrencyType.CT_GENE:
                    return UserManager.Instance.UserInfo.gene_pt;
                case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
                    return UserManager.Instance.UserInfo.consortia_exchange_coin;
                case CurrencyType.CT_STAR_STONE_POINT:
                    return UserManager.Instance.UserInfo.star_stone_score;
                case CurrencyType.CT_STAR_STONE_POINT_SCRAP:
                    return (Int32)UserManager.Instance.UserInfo.exp_stone;
                case CurrencyType.CT_CROSS_SERVER:
                    return UserManager.Instance.UserInfo.crossCoin;
                // Unmapped types log an error and return -1, so a caller comparing the result with
                // a non-negative price will always see the balance as too low.
                default:
                    SuperDebug.LogError("未定义该类型的货币：" + currencyType);
                    return -1;
            }
        }

        /// <summary>
        /// Covers only the five MONEY_* item ids; any other id logs an error and falls back to
        /// gold, so a caller cannot tell an unknown id from gold by the return value.
        /// </summary>
        public static CurrencyType MoneyIdToMoneyType(int id)
        {
            switch (id)
            {
                case MONEY_GOLD:
                    return CurrencyType.CT_GOLD;
                case MONEY_TOWER:
                    return CurrencyType.CT_TOWER_COIN;
                case MONEY_ARENA:
                    return CurrencyType.CT_ARENA_COIN;
                case MONEY_GUILD:
                    return CurrencyType.CT_CONSORTIA_COIN;
                case MONEY_TICKET:
                    return CurrencyType.CT_TICKET;
                default:
                    SuperDebug.LogError("未定义该类型的货币ID：" + id);
                    return CurrencyType.CT_GOLD;
            }
        }

        //此方法只针对商品Icon显示需要
        /// <summary>
        /// 获取商品数量 如果是星石 返出星石ID的数量 否则是道具id的数量
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public static int GetItemCountById(int itemId)
        {
            //特殊物品
            //这个方法只针对商品使用，所以传最基础数据就行
            ItemData itemData = BagManager.Instance.GetItemDataByTid(itemId);
            //星石是多条数据 特殊处理
            if (itemData.itemObj.type_big == (int)BagBigType.Gemstone)
            {
                // Gemstones are stored as several bag entries, so the count is summed by the bag
                // manager rather than taken from a single ItemData.
                return BagManager.Instance.StarStoneCount(itemId);
            }
            else if (GetItemIdByCurrencyType(CurrencyType.CT_STAR_STONE_POINT_SCRAP) == itemId)
            {
                //星石碎片图片购买时找星石碎片
                return (Int32)UserManager.Instance.UserInfo.exp_stone;
            }
            else
            {
                // Every other item uses the count on its single bag entry.
                return itemData.num;
            }
        }

        /// <summary>
        /// Two lookups: the currency type is turned into a resource type, whose config row gives
        /// the item id that shops use to show that currency.
        /// </summary>
        public static int GetItemIdByCurrencyType(CurrencyType currencyType)
        {
            return StaticData.GetData<ResouseTypeObserveObj>(
                (int) BagClassifyData.GetResouceType(currencyType)).shop_use_item_id;
        }

        /// <summary>
        /// Sets a PNG from the common UI path as the currency icon. An empty or null icon name only
        /// logs an error and leaves the object unchanged.
        /// </summary>
        public static void SetIconByCurrencyType(GameObject go, CurrencyType currencyType)
        {
            string imageName = UICommonString.GetCurrencyIconName(currencyType);

            if (string.IsNullOrEmpty(imageName))
            {
                SuperDebug.LogError("该货币的Icon路径为空:" + currencyType);
            }
            else
            {
                TextureUtil.SetImageWithPng(go, imageName, GameUIPath.Common);
            }
        }

        /// <summary>
        /// Item icons come from the goods icon path, using the icon name stored in the item's
        /// static config row.
        /// </summary>
        public static void SetIconByItemId(GameObject go, int itemId)
        {
            ItemObj obj = StaticData.GetData<ItemObj>(itemId);
            TextureUtil.SetImageWithPng(go, obj.item_icon, GameUIPath.GoodsIcon);
        }

        /// <summary>
        /// Chooses the player-facing reaction to a currency shortfall: gold asks for confirmation
        /// first, tickets open the charge view directly, and several currencies show a text-id tip.
        /// Bind tickets, talent, martial art, common skill and gene points do nothing, and types
        /// with no case, such as cross-server coin, fall through silently.
        /// </summary>
        public static void CurrencyCountNotEnoughOperate(CurrencyType currencyType, int nowResourceCount, int needCount)
        {
            switch (currencyType)
            {
                case CurrencyType.CT_GOLD:
                    DoubleConfirmOpenAddGold();
                    break;
                case CurrencyType.CT_TICKET:
                    // Unlike gold, tickets skip the confirmation dialog. This call passes an extra
                    // true argument that DoubleConfirmOpenAddDiamond does not pass.
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
                    break;
                case CurrencyType.CT_TOWER_COIN:
                    AlertPup.Instance().AlertOfTextID("Tips_shiyanbi_buzu");
                    break;
                case CurrencyType.CT_BIND_TICKET:
                    break;
                case CurrencyType.CT_ARENA_COIN:
                    AlertPup.Instance().AlertOfTextID("Tips_jingjibi_buzu");
                    break;
                case CurrencyType.CT_CONSORTIA_COIN:
                    AlertPup.Instance().AlertOfTextID("Tips_gonghuibi_buzu");
                    break;
                case CurrencyType.CT_MYSTERY_SHOP_POINT:
                    AlertPup.Instance().AlertOfTextID("Tips_shenmijifen_buzu");
                    break;
                case CurrencyType.CT_TALENT_POINT:
                    break;
                case CurrencyType.CT_FATE_POINT:
                    AlertPup.Instance().AlertOfTextID("Tips_chip_lack_1");
                    break;
                case CurrencyType.CT_MARTIALART_POINT:
                    break;
                case CurrencyType.CT_COMMONT_SKILL_POINT:
                    break;
                case CurrencyType.CT_GUILD_FEAT_COIN:
                    AlertPup.Instance().AlertOfTextID("Tips_gongxianbi_buzu");
                    break;
                case CurrencyType.CT_GENE:
                    break;
                case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
                    AlertPup.Instance().AlertOfTextID("Tips_youqingbi_buzu");
                    break;
                case CurrencyType.CT_STAR_STONE_POINT:
                    AlertPup.Instance().AlertOfTextID("starstone_rollbox_tips11");
                    break;
            }
        }

        /// <summary>
        /// Item shortfalls all go to the resource jump view, which gets the item id plus the
        /// current and needed counts so it can show the gap.
        /// </summary>
        public static void ItemCountNotEnoughOperate(int itemId, int nowResourceCount, int needCount)
        {
            UIResourceJumpManager.Instance.OpenResourceJumpView(itemId, nowResourceCount, needCount, null);
        }

        /// <summary>
        /// True for mysterious and score shops only; OpenShop sends these two to the high-level
        /// view.
        /// </summary>
        public static bool IsHighShop(MsgPb.ShopType shopType)
        {
            if (shopType == MsgPb.ShopType.ShopType_Mysterious ||
                shopType == MsgPb.ShopType.ShopType_Score)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Nine types count as basic. The list overlaps the single-type branches in OpenShop, and
        /// because OpenShop checks this list first, the basic view wins for those types.
        /// </summary>
        public static bool IsBasicShop(MsgPb.ShopType shopType)
        {
            if (shopType == MsgPb.ShopType.ShopType_Grocery ||
                shopType == MsgPb.ShopType.ShopType_Arena ||
                shopType == MsgPb.ShopType.ShopType_ClimbTower ||
                shopType == MsgPb.ShopType.ShopType_Club ||
                shopType == MsgPb.ShopType.ShopType_EquipmentWakeup ||
                shopType == MsgPb.ShopType.ShopType_ClubTrade ||
                shopType == MsgPb.ShopType.ShopType_Chip ||
                shopType == MsgPb.ShopType.ShopType_SkyLadder||
                shopType == MsgPb.ShopType.ShopType_ClubWar
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 原始界面？
        /// </summary>
        /// <returns></returns>
        public static bool IsOriginalShop(MsgPb.ShopType shopType)
        {
            if (shopType == MsgPb.ShopType.ShopType_Grocery ||
                shopType == MsgPb.ShopType.ShopType_Arena ||
                shopType == MsgPb.ShopType.ShopType_ClimbTower ||
                shopType == MsgPb.ShopType.ShopType_Club ||
                shopType == MsgPb.ShopType.ShopType_Mysterious ||
                shopType == MsgPb.ShopType.ShopType_Score ||
                shopType == MsgPb.ShopType.ShopType_EquipmentWakeup
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns whether a shop may open and gives the reason when it may not. A type-specific
        /// gate runs first, followed by the shop rule check and the level check.
        /// </summary>
        public static bool ShopIsOpen(MsgPb.ShopType shopType, out string alert)
        {
            bool result = true;
            // Starts as null so that a type with no specific gate, handled by the default case,
            // still has a defined message before the shared checks run.
            string msg = null;
            switch (shopType)
            {
                case MsgPb.ShopType.ShopType_Grocery:
                    result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGeneralShop, out msg);
                    break;
                case MsgPb.ShopType.ShopType_Arena:
                    result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncArenaShop, out msg);
                    break;
                case MsgPb.ShopType.ShopType_ClimbTower:
                    result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTrialShop, out msg);
                    break;
                case MsgPb.ShopType.ShopType_Chip:
                    result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JChests, out msg);
                    break;
                case MsgPb.ShopType.ShopType_SkyLadder:
                    result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDWAChampionship, out msg);
                    break;
                case MsgPb.ShopType.ShopType_Club:
                    // The three guild shops share one pattern: the player must be in a guild, the
                    // guild level must reach the configured unlock level when one is set, and then
                    // the player feature must be unlocked. Example: an unlock level of 3 with a
                    // guild at level 2 fails, and the message is formatted with 3.
                    if (!GuildManager.Instance.HasGuild)
                    {
                        msg = GuildTextConst.GuildManagerText1;
                        result = false;
                    }
                    else if (StaticConfig.DictGuildFuncUnlock.ContainsKey(EGuildFuncType.GuildShop)
                             && StaticConfig.DictGuildFuncUnlock[EGuildFuncType.GuildShop] >
                             GuildManager.Instance.Level)
                    {
                        msg = string.Format(GuildTextConst.GuildManagerText2,
                            StaticConfig.DictGuildFuncUnlock[EGuildFuncType.GuildShop]);
                        result = false;
                    }
                    else
                    {
                        result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuildShop, out msg);
                    }
                    break;
                case MsgPb.ShopType.ShopType_ClubTrade:
                    if (!GuildManager.Instance.HasGuild)
                    {
                        msg = GuildTextConst.GuildManagerText1;
                        result = false;
                    }
                    else if (StaticConfig.DictGuildFuncUnlock.ContainsKey(EGuildFuncType.ExChange)
                             && StaticConfig.DictGuildFuncUnlock[EGuildFuncType.ExChange] >
                             GuildManager.Instance.Level)
                    {
                        msg = string.Format(GuildTextConst.GuildManagerText2,
                            StaticConfig.DictGuildFuncUnlock[EGuildFuncType.ExChange]);
                        result = false;
                    }
                    else
                    {
                        result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JGuildExChange, out msg);
                    }
                    break;
                case MsgPb.ShopType.ShopType_ClubWar:
                    if (!GuildManager.Instance.HasGuild)
                    {
                        msg = GuildTextConst.GuildManagerText1;
                        result = false;
                    }
                    else if (StaticConfig.DictGuildFuncUnlock.ContainsKey(EGuildFuncType.GuildBattle)
                             && StaticConfig.DictGuildFuncUnlock[EGuildFuncType.GuildBattle] >
                             GuildManager.Instance.Level)
                    {
                        msg = string.Format(GuildTextConst.GuildManagerText2,
                            StaticConfig.DictGuildFuncUnlock[EGuildFuncType.GuildBattle]);
                        result = false;
                    }
                    else
                    {
                        result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuildBattle, out msg);
                    }
                    break;
                // Shop types with no gate of their own pass this step and rely only on the rule
                // and level checks below.
                default:
                    result = true;
                    break;
            }

            // Short-circuit order matters. If an earlier gate failed, msg keeps its reason.
            // Otherwise CheckShopIsOpen overwrites msg, and CheckLevel runs only when the rule
            // exists and is open, because CheckLevel indexes the rule table without a key check.
            if (result == true && CheckShopIsOpen(shopType, out msg) && CheckLevel(shopType, out msg))
            {
                // On success msg holds the empty string set by CheckLevel, so callers get an empty
                // alert.
                alert = msg;
                return true;
            }
            alert = msg;
            return false;
        }

        /// <summary>
        /// A shop counts as open only when it has a rule row and that row's is_open flag is set; a
        /// missing row gives the same closed message as a disabled one.
        /// </summary>
        private static bool CheckShopIsOpen(MsgPb.ShopType shopType, out string alert)
        {
            if (ShopDataManager.Instance.ShopBasicRuleObjDic.ContainsKey((int) shopType) &&
                ShopDataManager.Instance.ShopBasicRuleObjDic[(int) shopType].is_open)
            {
                alert = string.Empty;
                return true;
            }
            alert = TextCsv.Load("Tips_shop_closed2");
            return false;
        }

        private static bool CheckLevel(MsgPb.ShopType shopType, out string alert)
        {
            // The player's level is compared with the rule's open_level, and equal levels pass.
            // For example, open_level 20 with player level 19 fails, and the message is formatted
            // with 20.
            if (UserManager.Instance.UserInfo.level < ShopDataManager.Instance.ShopBasicRuleObjDic[(int) shopType].open_level)
            {
                alert = TextCsv.Load("Tips_shop_openlevel", ShopDataManager.Instance.ShopBasicRuleObjDic[(int)shopType].open_level);
                return false;
            }
            alert = string.Empty;
            return true;
        }

        /// <summary>
        /// True when the slot position appears in the shop config's array of positions that show a
        /// time limit. The array is scanned in a linear loop, and a shop with no config returns
        /// false.
        /// </summary>
        public static bool IsShowLimitTime(MsgPb.ShopType shopType, int position)
        {
            if (ShopDataManager.Instance.ShopConfigObjDic.ContainsKey(shopType))
            {
                for (int i = 0; i < ShopDataManager.Instance.ShopConfigObjDic[shopType].group_display_xianshi.Length; i++)
                {
                    if (ShopDataManager.Instance.ShopConfigObjDic[shopType].group_display_xianshi[i] == position)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static bool IsSellOut(MsgPb.ShopItem shopItem)
        {
            //<0不限量
            if (shopItem.total_left_count < 0)
            {
                return false;
            }
            // Only limited items reach here; any remaining stock means not sold out.
            if (shopItem.left_count > 0)
            {
                return false;
            }
            // Example: total_left_count 5 with left_count 0 is sold out, while total_left_count -1
            // is never sold out, whatever left_count says.
            return true;
        }

        /// <summary>
        /// 根据设定 决定是否打开高阶商店tips界面
        /// </summary>
        public static void OpenHighShopTipsView(System.Action callback = null)
        {
            if (ShopDataManager.Instance.NeedShowHLShopTips)
            {
                ShopTipsModel model = new ShopTipsModel();
                // The callback is wrapped in closeCallback, so it runs only when the tips panel
                // invokes closeCallback, not when the panel opens.
                model.closeCallback = () =>
                {
                    CheckOtherView(callback);
                };
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopTipsView, model);
            }
            else
            {
                CheckOtherView(callback);
            }
        }

        /// <summary>
        /// Invokes the optional callback and does nothing when it is null.
        /// </summary>
        private static void CheckOtherView(System.Action callback = null)
        {
            if (callback != null) callback();
        }

        #region 缓存高级商店显示时间
        //打开高级商店动画缓存
        //保存最后一次查看的高级商店结束时间，如果大于则显示
        public static int GetLastLookedOpenAnimHLShop()
        {
            return LocalAccountServerData.GetInt("lastLookedOpenAnimHighShopEndTimeKey");
        }
        public static void SetLookedOpenAnimHLShop(int endTime)
        {
            // Skips the write when the value is unchanged, so repeated calls for the same event do
            // not touch storage.
            if (endTime == GetLastLookedOpenAnimHLShop())
            {
                return;
            }
            LocalAccountServerData.SetInt("lastLookedOpenAnimHighShopEndTimeKey", endTime);
        }
        //打开高级商店tips缓存
        //保存最后一次查看的高级商店结束时间，如果大于则显示
        public static int GetLastLookedOpenTipsHLShop()
        {
            return LocalAccountServerData.GetInt("lastLookedOpenTipsHighShopEndTimeKey");
        }
        public static void SetLookedOpenTipsHLShop(int endTime)
        {
            if (endTime == GetLastLookedOpenTipsHLShop())
            {
                return;
            }
            LocalAccountServerData.SetInt("lastLookedOpenTipsHighShopEndTimeKey", endTime);
        }
        #endregion


        /// <summary>
        /// 显示寄售界面
        /// </summary>
        public static bool ShowSellGoodsView()
        {
            List<ItemData> list = BagManager.Instance.GetItemListByBigTypeAndSmallType(BagBigType.Consumables, (int)ConsumablesSmallType.STORE_SELL);
            if (list.Count > 0)
            {
                OpenSellGoodsView(list);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The model receives a new list holding the same ItemData references, so later changes to
        /// the caller's list do not change the goods the panel shows.
        /// </summary>
        public static void OpenSellGoodsView(List<ItemData> list)
        {
            SellGoodsModel tempModel = new SellGoodsModel();
            List<ItemData> _list = new List<ItemData>();
            for (int i = 0; i < list.Count; i++)
            {
                _list.Add(list[i]);
            }
            tempModel.goods = _list;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SellGoodsView, tempModel);
        }

        #region 红点管理
        /// <summary>
        /// Broadcasts a shop red-dot change to the main view. The event data is an object array
        /// ordered as type then state, and listeners read it by position.
        /// </summary>
        public static void SetMainViewRedState(bool state)
        {
            SimpleEvent e = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            e.data = new object[] { MainViewRedDotType.ShopRedDot, state };
            EventBus.Instance.Dispatch(e);
        }
        #endregion

        #region 低保商店
        /// <summary>
        /// Builds a map from item id to missing amount for the PVE lineup. Source maps are merged
        /// by adding values on repeated keys, so the same item never appears twice.
        /// </summary>
        public static Dictionary<int, int> GetNeedGoodsData()
        {
            Dictionary<int, int> res = new Dictionary<int, int>();
            // Only heroes in the PVE lineup are counted; other heroes do not add to the totals.
            List<HeroData> heroDatas = EmbattleDataManager.Instance.GetPveEmbattleHeroDataList();

            //培养 因为材料是公用的
            Dictionary<int, int> _uids = CultivateNeedGoods(heroDatas);

            //迭代组合
            foreach (var item in _uids)
            {
                if (res.ContainsKey(item.Key))
                {
                    res[item.Key] += item.Value;
                }
                else
                {
                    res.Add(item.Key, item.Value);
                }
            }

            return res;
        }

        /// <summary>
        /// 培养材料
        /// </summary>
        private static Dictionary<int, int> CultivateNeedGoods(List<HeroData> heroDatas)
        {
            // For each hero, the five attributes (strength, balance, agility, dexterous and
            // wisdom) are handled the same way. When the attribute level is above zero, the config
            // id is the value returned by its getter with -1, plus one. If that row exists, each
            // positive gap between the required count and the bag count is added.
            Dictionary<int, int> res = new Dictionary<int, int>();

            for (int i = 0; i < heroDatas.Count; i++)
            {
                HeroData m = heroDatas[i];
                if (m.heroInfoAll.hero.strLevel > 0)
                {
                    // The id is checked with IsIDExists before reading, so a row that does not
                    // exist skips this attribute instead of failing the lookup.
                    int id = m.GetStrengthId(-1) + 1;
                    if (StaticData.IsIDExists<QualityFameSmallObj>(id))
                    {
                        QualityFameSmallObj obj = StaticData.GetData<QualityFameSmallObj>(id);

                        foreach (var item in obj.consume_item_use)
                        {
                            // Each gap uses the whole bag count without subtracting what earlier
                            // heroes needed. Example: two heroes each needing 10 of an item with 4
                            // owned add 6 each, for a total of 12.
                            int tmpCount = item.Value - BagManager.Instance.GetItemDataByTid(item.Key).num;
                            // Items the bag already covers are left out, so the map never holds a
                            // zero or negative gap.
                            if (tmpCount <= 0)
                            {
                                continue;
                            }
                            if (!res.ContainsKey(item.Key))
                            {
                                res.Add(item.Key, 0);
                            }
                            res[item.Key] += tmpCount;
                        }
                    }
                }

                if(m.heroInfoAll.hero.balanLevel > 0)
                {
                    int id = m.GetBalanceId(-1) + 1;
                    if (StaticData.IsIDExists<QualityFameSmallObj>(id))
                    {
                        QualityFameSmallObj obj = StaticData.GetData<QualityFameSmallObj>(id);
                        foreach (var item in obj.consume_item_use)
                        {
                            int tmpCount = item.Value - BagManager.Instance.GetItemDataByTid(item.Key).num;
                            if (tmpCount <= 0)
                            {
                                continue;
                            }
                            if (!res.ContainsKey(item.Key))
                            {
                                res.Add(item.Key, 0);
                            }
                            res[item.Key] += tmpCount;
                        }
                    }
                }

                if(m.heroInfoAll.hero.agiLevel > 0)
                {
                    int id = m.GetAgilityId(-1) + 1;
                    if (StaticData.IsIDExists<QualityFameSmallObj>(id))
                    {
                        QualityFameSmallObj obj = StaticData.GetData<QualityFameSmallObj>(id);
                        foreach (var item in obj.consume_item_use)
                        {
                            int tmpCount = item.Value - BagManager.Instance.GetItemDataByTid(item.Key).num;
                            if (tmpCount <= 0)
                            {
                                continue;
                            }
                            if (!res.ContainsKey(item.Key))
                            {
                                res.Add(item.Key, 0);
                            }
                            res[item.Key] += tmpCount;
                        }
                    }
                }
                
                if(m.heroInfoAll.hero.sensLevel > 0)
                {
                    int id = m.GetDexterousId(-1) + 1;
                    if (StaticData.IsIDExists<QualityFameSmallObj>(id))
                    {
                        QualityFameSmallObj obj = StaticData.GetData<QualityFameSmallObj>(id);
                        foreach (var item in obj.consume_item_use)
                        {
                            int tmpCount = item.Value - BagManager.Instance.GetItemDataByTid(item.Key).num;
                            if (tmpCount <= 0)
                            {
                                continue;
                            }
                            if (!res.ContainsKey(item.Key))
                            {
                                res.Add(item.Key, 0);
                            }
                            res[item.Key] += tmpCount;
                        }
                    }
                }
                if (m.heroInfoAll.hero.inteLevel > 0)
                {
                    int id = m.GetWisdomId(-1) + 1;
                    if (StaticData.IsIDExists<QualityFameSmallObj>(id))
                    {
                        QualityFameSmallObj obj = StaticData.GetData<QualityFameSmallObj>(id);
                        foreach (var item in obj.consume_item_use)
                        {
                            int tmpCount = item.Value - BagManager.Instance.GetItemDataByTid(item.Key).num;
                            if (tmpCount <= 0)
                            {
                                continue;
                            }
                            if (!res.ContainsKey(item.Key))
                            {
                                res.Add(item.Key, 0);
                            }
                            res[item.Key] += tmpCount;
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// 装备打固定材料
        /// </summary>
        /// <returns></returns>
        private static Dictionary<int, int> EquipNeedGoods(List<HeroData> heroDatas)
        {
            Dictionary<int, int> res = new Dictionary<int, int>();

            for (int i = 0; i < heroDatas.Count; i++)
            {
                int heroId = heroDatas[i].heroObj.ID;
                // A hero with no equipment entry is logged and skipped, so the remaining heroes
                // are still counted.
                if (!EquipManager.Instance.HeroEquips.ContainsKey(heroId))
                {
                    SuperDebug.LogErrorFormat("没有格斗家装备数据,heroId:{0}", heroDatas[i].heroObj.ID);
                    continue;
                }
                List<EquipData> list = EquipManager.Instance.HeroEquips[heroId];

                for (int j = 0; j < list.Count; j++)
                {
                    switch (list[j].Type)
                    {
                        case EEquipType.Weapon:
                        case EEquipType.Clouthes:
                        case EEquipType.Shoe:
                            {
                                // Quality materials are added only when CheckIsMax returns true
                                // for the piece.
                                if(EquipCommonUse.CheckIsMax(list[j]))
                                {
                                    EquipmentQualityObj qualityObj = StaticData.GetData<EquipmentQualityObj>(list[j].EquipQualityId);
                                    // The consume config is split into string pairs, where element
                                    // 0 is the item id and element 1 the required count. int.Parse
                                    // throws if either element is not a valid integer.
                                    List<string[]> itemStrArrList = GuildCommonUse.TransConfig(qualityObj.consume_item);
                                    for (int itemIndex = 0; itemIndex < itemStrArrList.Count; itemIndex++)
                                    {
                                        int itemId = int.Parse(itemStrArrList[itemIndex][0]);
                                        int itemNum = int.Parse(itemStrArrList[itemIndex][1]);
                                        ItemData item = BagManager.Instance.GetItemDataByTid(itemId);
                                        // Example: a need of 8 with 3 owned adds 5 under that id;
                                        // a need of 2 with 3 owned adds nothing.
                                        int tmpCount = itemNum - item.num;
                                        if (tmpCount > 0)
                                        {
                                            if (!res.ContainsKey(itemId))
                                            {
                                                res.Add(itemId, 0);
                                            }
                                            res[itemId] += tmpCount;
                                        }
                                    }
                                }
                            }
                            break;
                        case EEquipType.Medal:
                        case EEquipType.Manual:
                            if (!EquipCommonUse.CheckIsMax(list[j]))
                            { }
                            break;
                    }
                    // This step runs for every equipment type, after the switch. It reads the star
                    // config row and adds its consume gaps the same way as the quality materials.
                    EquipmentStarObj starObj = StaticData.GetData<EquipmentStarObj>(list[j].EquipStarId);
                    List<string[]> starItemStrArrList = GuildCommonUse.TransConfig(starObj.consume_item);
                    for (int itemIndex = 0; itemIndex < starItemStrArrList.Count; itemIndex++)
                    {
                        int itemId = int.Parse(starItemStrArrList[itemIndex][0]);
                        int itemNum = int.Parse(starItemStrArrList[itemIndex][1]);
                        ItemData item = BagManager.Instance.GetItemDataByTid(int.Parse(starItemStrArrList[itemIndex][0]));
                        int tmpCount = itemNum - item.num;
                        if (tmpCount > 0)
                        {
                            if (!res.ContainsKey(itemId))
                            {
                                res.Add(itemId, 0);
                            }
                            res[itemId] += tmpCount;
                        }
                    }
                }
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Builds a text key by appending the number, so 3 loads "UI_number_2_text_3". Any number
        /// without a matching entry depends on how TextCsv handles a missing key.
        /// </summary>
        public static string Number2Text(int number)
        {
            return TextCsv.Load("UI_number_2_text_" + number);
        }

        /// <summary>
        /// Writes a formatted warning only while isLogShopMessage is true; the format and arguments
        /// follow string.Format rules.
        /// </summary>
        public static void LogShopMessage(string format, params object[] args)
        {
            if (isLogShopMessage)
            {
                SuperDebug.LogWarningFormat(format, args);
            }
        }
    }
}
