/*
 * Turns the server's item-use change message into a flat list of ItemData, and reads the player's
 * current amount of each observed resource type. RewardResources gathers, in order, added and
 * increased items, positive currency changes, phy, exp, heroes and stones. Each source builds its
 * own list and null entries are dropped. Currencies, phy and exp become synthetic items built by
 * GetObserveItemWithID from the ResouseTypeObserveObj table. Their frame comes from GetItemFrame
 * and their lookup id is kept in type_small_subset.
 */
using game.common;
using game.common.info.data;
using game.modules.equip;
using game.modules.vip;

namespace game.modules.bag
{
    public class BagClassifyData
    {

        /// <summary>
        /// Reads the live value for each resource type from the user info, or from VipDataManager
        /// for VIP exp. Any type without a case, such as Default or StarStoneScrap, reads as 0. Exp
        /// and VIP exp are cast down to int.
        /// </summary>
        public static int GetResouceObserveNum(ResouceTypeObserveType type)
        {
            switch (type)
            {
                case ResouceTypeObserveType.Gold:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.gold;
                case ResouceTypeObserveType.Diamond:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.ticket;
                case ResouceTypeObserveType.TowerCoin:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.climpt;
                case ResouceTypeObserveType.BingDiamond:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.bindticket;
                case ResouceTypeObserveType.PVPCoin:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.areapt;
                case ResouceTypeObserveType.GuildCoin:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.consortia_coin;
                case ResouceTypeObserveType.MysteriousShopIntegral:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.mysteryshoppoint;
                case ResouceTypeObserveType.TeamModifyTp:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.tlpt;
                case ResouceTypeObserveType.BoxDestinyIntegral:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.fatepoint;
                case ResouceTypeObserveType.ResearchPoints:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.martial_arts;
                case ResouceTypeObserveType.CommonSkillPoints:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.skillcoin;
                case ResouceTypeObserveType.GuildFeats:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.consortia_feat_coin;
                case ResouceTypeObserveType.GenePoints:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.gene_pt;
                case ResouceTypeObserveType.GuildEXCoin:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.consortia_exchange_coin;
                case ResouceTypeObserveType.Phy:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.phy;
                case ResouceTypeObserveType.Exp:
                    return (int)jalvonia.game.common.manager.UserManager.Instance.UserInfo.exp;
                case ResouceTypeObserveType.VIPExp:
                    return (int)VipDataManager.Instance.VipExp;
                case ResouceTypeObserveType.StarStone:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.star_stone_score;
                case ResouceTypeObserveType.TournamentCurrency:
                    return jalvonia.game.common.manager.UserManager.Instance.UserInfo.crossCoin;
                default:
                    return 0;
            }
        }

		/// <summary>
		/// The list order follows the calls below, so callers see items first and stones last.
		/// </summary>
		public System.Collections.Generic.List<game.common.info.data.ItemData> RewardResources(MsgPb.ItemUseChg use_chg) // 物品使用后获得的资源
        {	 
			System.Collections.Generic.List<game.common.info.data.ItemData> result = new System.Collections.Generic.List<game.common.info.data.ItemData>();
			ListAddWithNotNull<game.common.info.data.ItemData>(result, GetAddItems(use_chg.add_item, use_chg.chg_item));
			ListAddWithNotNull<game.common.info.data.ItemData>(result, GetCurrencys(use_chg.money_chg));
			ListAddWithNotNull<game.common.info.data.ItemData>(result, GetAddPhys(use_chg.phy_chg));
			ListAddWithNotNull<game.common.info.data.ItemData>(result, GetAddExps(use_chg.exp_chg));
			ListAddWithNotNull<game.common.info.data.ItemData>(result, GetHeros(use_chg.hero_item));
            ListAddWithNotNull<ItemData>(result, GetStones(use_chg.add_stone));
			return result;
		}

		/// <summary>
		/// Single-item overload, used for GetAddPhys and GetAddExps, which return null when there
		/// is no gain.
		/// </summary>
		private void ListAddWithNotNull<T>(System.Collections.Generic.List<T> list, T obj)
		{
			if (obj != null)
			{
				list.Add(obj);
			}
		}

		/// <summary>
		/// List overload: copies only the non-null elements of obj. obj itself is read for Count
		/// directly, so each Get method below always returns a list, empty when there is nothing.
		/// </summary>
		private void ListAddWithNotNull<T>(System.Collections.Generic.List<T> list, System.Collections.Generic.List<T> obj)
		{
            for (int i = 0; i < obj.Count; i++)
			{
				ListAddWithNotNull<T>(list, obj[i]);
			}
		}
		/// <summary>
		/// Every add_item entry is kept with its full count. A chg_item entry is kept only when
		/// num_chg is positive, so decreases never appear as rewards.
		/// </summary>
		private System.Collections.Generic.List<game.common.info.data.ItemData> GetAddItems(System.Collections.Generic.List<MsgPb.Additem> add_item, System.Collections.Generic.List<MsgPb.Changeitem> chg_item) // 获得获得的道具
		{
            System.Collections.Generic.List<game.common.info.data.ItemData> addItems = new System.Collections.Generic.List<game.common.info.data.ItemData>();
			if (add_item.Count > 0)
			{
				for (int i = 0; i < add_item.Count; i++)
				{
					game.common.info.data.ItemData item = new game.common.info.data.ItemData(add_item[i].item.itemid, add_item[i].item.num);
					addItems.Add(item);
				}
			}
			for (int i = 0; i < chg_item.Count; i++)
			{
				if (chg_item[i].num_chg > 0)
				{
					game.common.info.data.ItemData item = new game.common.info.data.ItemData(chg_item[i].itemid, chg_item[i].num_chg);
					addItems.Add(item);
				}
			}
			return addItems;
		}

		private System.Collections.Generic.List<game.common.info.data.ItemData> GetCurrencys(System.Collections.Generic.List<MsgPb.MoneyChg> moneyChg) // 获得的货币
		{
            System.Collections.Generic.List<game.common.info.data.ItemData> currencys = new System.Collections.Generic.List<game.common.info.data.ItemData>();
			for (int i = 0; i < moneyChg.Count; i++)
			{
				// Zero or negative changes are skipped, so spent currency is not listed.
				if (moneyChg[i].num_chg <= 0)
					continue;
				game.common.info.data.ItemData item = null;
				// The currency type is mapped to its observe type, and that enum's int value is
				// used as the table id. For example, CT_GOLD maps to Gold and looks up the row
				// keyed by (int)Gold.
				int resouceType = (int)GetResouceType((CurrencyType)moneyChg[i].type);
				item = GetObserveItemWithID(resouceType, (int)moneyChg[i].num_chg);

				if (item != null) 
				{ currencys.Add(item); }
			}
			return currencys;
		}


		/// <summary>
		/// Pure mapping from currency type to observe type; a currency with no case stays Default.
		/// </summary>
		public static ResouceTypeObserveType GetResouceType(game.common.CurrencyType currencyType) 
		{
			ResouceTypeObserveType type = ResouceTypeObserveType.Default;
			switch (currencyType) 
			{
		  		case CurrencyType.CT_GOLD:
					type = ResouceTypeObserveType.Gold;
				break;
				case CurrencyType.CT_TICKET:
					type = ResouceTypeObserveType.Diamond;
				break;
				case CurrencyType.CT_TOWER_COIN:
					type = ResouceTypeObserveType.TowerCoin;
				break;
				case CurrencyType.CT_BIND_TICKET:
					type = ResouceTypeObserveType.BingDiamond;
				break;
				case CurrencyType.CT_ARENA_COIN:
					type = ResouceTypeObserveType.PVPCoin;
				break;
				case CurrencyType.CT_CONSORTIA_COIN:
					type = ResouceTypeObserveType.GuildCoin;
				break;
				case CurrencyType.CT_MYSTERY_SHOP_POINT:
					type = ResouceTypeObserveType.MysteriousShopIntegral;
				break;
				case CurrencyType.CT_TALENT_POINT:
					type = ResouceTypeObserveType.TeamModifyTp;
				break;
				case CurrencyType.CT_FATE_POINT:
					type = ResouceTypeObserveType.BoxDestinyIntegral;
				break;
				case CurrencyType.CT_MARTIALART_POINT:
					type = ResouceTypeObserveType.ResearchPoints;
				break;
				case CurrencyType.CT_COMMONT_SKILL_POINT:
					type = ResouceTypeObserveType.CommonSkillPoints;
				break;
				case CurrencyType.CT_GUILD_FEAT_COIN:
					type = ResouceTypeObserveType.GuildFeats;
				break;
				case CurrencyType.CT_GENE:
					type = ResouceTypeObserveType.GenePoints;
				break;
				case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
					type = ResouceTypeObserveType.GuildEXCoin;
				break;
                case CurrencyType.CT_STAR_STONE_POINT:
                    type = ResouceTypeObserveType.StarStone;
                break;
                case CurrencyType.CT_STAR_STONE_POINT_SCRAP:
                    type = ResouceTypeObserveType.StarStoneScrap;
                break;
                case CurrencyType.CT_CROSS_SERVER:
                    type = ResouceTypeObserveType.TournamentCurrency;
                break;
		    }
			return type;
		}

		private game.common.info.data.ItemData GetAddPhys(int phy_chg) // 获得获得的体力
		{
			// Only a positive phy change yields an item, built from the fixed table id 15.
			if (phy_chg <= 0)
				return null;
			game.common.info.data.ItemData item = GetObserveItemWithID(15, phy_chg);
			return item;
		}

		private game.common.info.data.ItemData GetAddExps(ulong exp_chg) // 获得获得的经验
		{
			// exp_chg is unsigned, so this only filters zero. The value is then cast to int for
			// the item count and looked up under the fixed id 16.
			if (exp_chg <= 0)
				return null;
			game.common.info.data.ItemData item = GetObserveItemWithID(16, (int)exp_chg);
			return item;
		}

		/// <summary>
		/// Each new hero becomes a synthetic item with type_big 7, type_small 1, the hero id in
		/// use_result, count 1 and isHero set. Its compose_suoyin_id and item_frame are both -1.
		/// </summary>
		private System.Collections.Generic.List<game.common.info.data.ItemData> GetHeros(System.Collections.Generic.List<MsgPb.AddHeroInfo> addInfos)
        {
            System.Collections.Generic.List<game.common.info.data.ItemData> items = new System.Collections.Generic.List<game.common.info.data.ItemData>();
            for (int i = 0; i < addInfos.Count; i++)
            {
                ItemObj product = new ItemObj();
                product.use_result = ((int)addInfos[i].heroid);
                product.type_big = 7;
                product.type_small = 1;
                product.compose_suoyin_id = -1;
                product.item_frame = -1;
                ItemData item = new game.common.info.data.ItemData(product, 1);
                item.isHero = true;
                items.Add(item);
            }
            return items;
        }

        private System.Collections.Generic.List<ItemData> GetStones(System.Collections.Generic.List<MsgPb.Addstone> addInfos)
        {
            System.Collections.Generic.List<ItemData> items = new System.Collections.Generic.List<ItemData>();
            for (int i = 0; i < addInfos.Count; i++)
            {
                MsgPb.Addstone addInfo = addInfos[i];
                // Each stone is counted as one, whatever else the Addstone entry carries.
                ItemData item = new ItemData(addInfo.item.itemid, 1);
                items.Add(item);
            }
            return items;
        }

		public static game.common.info.data.ItemData GetObserveItemWithID(int id, int itemNum)
		{
			// The row is read without a null check, so id has to exist in the
			// ResouseTypeObserveObj table.
			ResouseTypeObserveObj resouceTypeObserve = StaticData.GetData<ResouseTypeObserveObj>(id);
			ItemObj product = new ItemObj();
			product.item_icon = resouceTypeObserve.observe_icon;
			product.item_frame = GetItemFrame(resouceTypeObserve, itemNum);
			product.item_name = resouceTypeObserve.observe_icon_name;
			product.item_desc_two = resouceTypeObserve.observe_detail;
			game.common.info.data.ItemData itemData = new game.common.info.data.ItemData(product, itemNum);
		    
			// Only id 15 gets a big and small type (4 and 1); other ids leave those fields as the
			// new ItemObj had them.
			if (id == 15) 
			{ 
				itemData.itemObj.type_big = 4; 
				itemData.itemObj.type_small = 1;
			}

            // Keeping the id in type_small_subset is what CheckItemIsObserve later compares
            // against.
            itemData.itemObj.type_small_subset = id; //存储id

            return itemData;
		}

        public static bool CheckItemIsObserve(ItemData item, ResouceTypeObserveType type)
        {   
            // An item counts as a given observe type only when type_big is 5 and type_small_subset
            // equals that type's int value.
            if (item.itemObj.type_big != 5)
                return false;

            return item.itemObj.type_small_subset == (int)type;
        }

		/// <summary>
		/// A nonzero observe_level fixes the frame outright. Otherwise observe_level_num is read as
		/// ascending thresholds, and the frame is the number of thresholds reached, at least 1.
		/// With {10, 100, 1000} and itemNum 150, thresholds 10 and 100 are met and 1000 is not,
		/// giving frame 2. itemNum 5 meets none and keeps frame 1, as does an empty array.
		/// </summary>
		public static int GetItemFrame(ResouseTypeObserveObj resouceTypeObserve, int itemNum)
		{
		    int frame = 1;

		    if (resouceTypeObserve.observe_level != 0) 
			{ 
				frame = resouceTypeObserve.observe_level; 
				return resouceTypeObserve.observe_level;
			}


			int[] levels = resouceTypeObserve.observe_level_num;

			for (int i = 0; i < levels.Length; i++) 
			{
				if (itemNum < levels[i])
					break;
				frame = i + 1;
			}

			return frame;
		}
    }
}
