/*
 * Holds each hero's equipment, built from server hero messages, in a single shared instance that
 * SetData creates and Dispose clears. It also keeps an index of every equipment piece by item id
 * and caches per-hero attribute totals, which data-change handlers recompute before raising bus
 * events. The UI entry points check feature unlocks before opening panels. Other methods count
 * red-dot candidates and add up reset materials. One-key level-up plans quality steps and gold
 * against a simulated bag, prices any shortfall in diamonds, then shows a popup or sends the
 * request straight away.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game;
using game.common;
using game.common.info.data;
using game.data;
using game.modules.bag;
using game.modules.guild;
using game.modules.vip;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.equip
{
    /// <summary>
    /// Only SetData builds an instance, through the private constructor; other code reaches it
    /// through Instance.
    /// </summary>
    public class EquipManager
    {
        /*副本升级装备材料列表*/
        List<ItemData> needItemList;
        /*需要自动购买的材料列表*/
        List<ItemData> needBuyItemList;
        /*材料堆*/
        Dictionary<int, ItemData> needItemDic;
        /*详细装备卷轴信息*/
        Dictionary<int, int> scrollInfo;
		/*英雄所有装备的属性*/
		Dictionary<int, Dictionary<AttributeType, double>> m_dictHeroAllProperty;
		/*系统配置的英雄的所有装备属性*/
		Dictionary<int, Dictionary<AttributeType, double>> m_dictHeroCfgAllProperty;
        static EquipManager m_instance;
        /// <summary>
        /// Hero typeID mapped to that hero's equipment in server order. The level-up code reads
        /// positions 0 to 2, and the medal and manual reset methods read positions 3 and 4.
        /// </summary>
        public Dictionary<int, List<EquipData>> HeroEquips { get; private set; }
        /// <summary>
        /// Shares its EquipData objects with the HeroEquips lists. ChangeEquipData replaces an
        /// entry in both places so the two stay in step.
        /// </summary>
        public Dictionary<int, EquipData> AllEquips { get; private set; }

        /// <summary>
        /// Replaces any earlier instance and builds every map again from the message. When a hero
        /// id repeats, the first entry is kept and the later one is logged and skipped.
        /// </summary>
        public static EquipManager SetData(HerosMsg msg)
        {
            if (m_instance != null)
            {
                m_instance = null;
            }
            // Must be set before the loop, because CreateEquipData writes into
            // m_instance.AllEquips.
            m_instance = new EquipManager();
            for (int i = 0; i < msg.heros.Count; i++)
            {
                List<heroequip> listHeroEquips = msg.heros[i].equip.eqlist;
                int hero_id = msg.heros[i].hero.typeID;
                if (m_instance.HeroEquips.ContainsKey(hero_id))
                {
                    EquipDebug.LogError("出现重复的英雄ID：" + hero_id);
                    continue;
                }
                m_instance.HeroEquips.Add(hero_id, CreateEquipData(hero_id, msg.heros[i].equip.eqlist));
				m_instance.m_dictHeroAllProperty.Add (hero_id, EquipTools.GetHeroAllEquipPropetys (hero_id));
            }
            return m_instance;
        }

        /// <summary>
        /// After this, Instance logs a warning and returns null until SetData runs again.
        /// </summary>
        public static void Dispose()
        {
            if (m_instance != null)
            {
                m_instance = null;
            }
        }

        /// <summary>
        /// needItemList is left null here; CalculateEquipLevelUpMateerial creates it.
        /// </summary>
        EquipManager()
        {
            HeroEquips = new Dictionary<int, List<EquipData>>();
            AllEquips = new Dictionary<int, EquipData>();
			m_dictHeroAllProperty = new Dictionary<int, Dictionary<AttributeType, double>> ();
			m_dictHeroCfgAllProperty = new Dictionary<int, Dictionary<AttributeType, double>>();

            needBuyItemList = new List<ItemData>();
            needItemDic = new Dictionary<int, ItemData>();
            scrollInfo = new Dictionary<int, int>();
        }

        /// <summary>
        /// Checks three gates in order: the general equipment feature, ownership of the hero, and
        /// then a separate unlock for Medal, Manual and Exclusive types. The panel opens only if
        /// all three pass.
        /// </summary>
        public void OpenView(int heroId, EEquipType type,EquipViewTabType tabType = EquipViewTabType.Default)
        {
			string strCondition = null;
			if (!UserManager.Instance.CheckFuncUnlock (EFuncUnlockType.FuncEquipCultivate, out strCondition)) {
				AlertPup.Instance ().Alert (strCondition);
				return;
			}
			if (!HeroDataManager.Instance.HeroDataDic.ContainsKey (heroId)) {
				AlertPup.Instance ().AlertOfTextID ("UI_firstly_task_desc6");
				return;
			}
			// Starts true so that types with no case of their own pass the per-type gate.
			bool unlock = true;
			switch (type) {
			case EEquipType.Medal:
				{
					unlock = UserManager.Instance.CheckFuncUnlock (EFuncUnlockType.FuncEquipmedal, out strCondition);
					break;
				}
			case EEquipType.Manual:
				{
					unlock = UserManager.Instance.CheckFuncUnlock (EFuncUnlockType.FuncEquipManual, out strCondition);
					break;
				}
            case EEquipType.Exclusive:
                {
                            unlock = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncExclusive, out strCondition);
                        break;
                    }
            }
            if(!unlock)
            {
                // When the check fails with an empty condition text, the method returns without
                // showing any alert.
                if (!string.IsNullOrEmpty(strCondition))
                {
                    AlertPup.Instance().Alert(strCondition);
                }
                return;
            }

			UIEquipModel model = new UIEquipModel ();
			model.HeroID = heroId;
			model.EquipType = type;
			model.Type = tabType;
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.equipView, model);
		}

		/// <summary>
		/// Opens the panel with no hero chosen, on the Weapon type; only the general unlock is
		/// checked.
		/// </summary>
		public void OpenView(EquipViewTabType tabType = EquipViewTabType.Upgrade)
		{
			string strCondition = null;
			if (!UserManager.Instance.CheckFuncUnlock (EFuncUnlockType.FuncEquipCultivate, out strCondition)) {
				AlertPup.Instance ().Alert (strCondition);
				return;
			}
			UIEquipModel model = new UIEquipModel ();
			model.EquipType = EEquipType.Weapon;
			model.Type = tabType;
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.equipView, model);
		}

        /// <summary>
        /// If the hero is already present, an error is logged and the existing data is kept.
        /// </summary>
        public void AddHero(HeroInfoAll hero)
        {
            if (HeroEquips.ContainsKey(hero.hero.typeID))
            {
                EquipDebug.LogError("此英雄已经存在 id = " + hero.hero.typeID);
                return;
            }
            m_instance.HeroEquips.Add(hero.hero.typeID, CreateEquipData(hero.hero.typeID, hero.equip.eqlist));
			m_instance.m_dictHeroAllProperty.Add (hero.hero.typeID, EquipTools.GetHeroAllEquipPropetys (hero.hero.typeID));
        }

		/// <summary>
		/// On the first call for a hero, fills the config cache from the hero's data; later calls
		/// reuse that result. Returns 0 when the attribute is absent.
		/// </summary>
		public double GetEquipPropertyWithType(HeroData heroData, AttributeType type)
		{
			if (!m_dictHeroCfgAllProperty.ContainsKey (heroData.ID)) {
				m_dictHeroCfgAllProperty.Add (heroData.ID, EquipTools.GetHeroLadderAllEquip (heroData));
			}
			if (!m_dictHeroCfgAllProperty [heroData.ID].ContainsKey (type)) {
				return 0;
			}
			return m_dictHeroCfgAllProperty [heroData.ID] [type];
		}

        /// <summary>
        /// Returns the fighting value of the hero's aptitude config, but only through the first
        /// Exclusive piece in the list. If that piece has 0 stars, or the aptitude config is
        /// missing, the result is 0.
        /// </summary>
        public int GetExclusiveEquipFightPower(int heroID)
        {
            if(heroID <= 0)
            {
                return 0;
            }
            if (!HeroEquips.ContainsKey(heroID))
            {
                return 0;
            }
            for(int i = 0; i < HeroEquips[heroID].Count; i++)
            {
                EquipData equip = HeroEquips[heroID][i];
                // Pieces of other types are skipped. The first Exclusive piece ends the loop
                // whatever it returns.
                if(equip.Type != EEquipType.Exclusive)
                {
                    continue;
                }
                if(equip.Star <= 0)
                {
                    return 0;
                }
                HeroObj heroObj = StaticData.GetData<HeroObj>(heroID);
                AptitudeObj aptitudeObj = StaticData.GetData<AptitudeObj>(heroObj.aptitude);
                if(aptitudeObj == null)
                {
                    return 0;
                }
                return aptitudeObj.fighting_value;
            }
            return 0;
        }

        /// <summary>
        /// Reads the server-derived totals. Returns 0 for an unknown hero or a missing attribute.
        /// </summary>
        public double GetEquipPropertyWithType(int heroId, AttributeType type)
		{
			if (!m_dictHeroAllProperty.ContainsKey (heroId)) {
				return 0;
			}
			if (!m_dictHeroAllProperty [heroId].ContainsKey (type)) {
				return 0;
			}
			return m_dictHeroAllProperty [heroId] [type];
        }

        /// <summary>
        /// Swaps the EquipData whose item id matches for one built from the message. If nothing
        /// matches, the event is still sent with hero and item ids of 0.
        /// </summary>
        public void ChangeEquipData(heroequip equip)
        {
            if (!HeroEquips.ContainsKey(equip.heroID))
            {
                EquipDebug.LogError("没有找到该英雄！ hero id = " + equip.heroID);
                return;
            }
            List<EquipData> listHeroEquip = HeroEquips[equip.heroID];
            int hero_id = 0;
            int equip_id = 0;
            for (int i = 0; i < listHeroEquip.Count; i++)
            {
                if (equip.itemid == listHeroEquip[i].EquipItemId)
                {
                    EquipData newEquipData = new EquipData(equip);
                    listHeroEquip[i] = newEquipData;
                    AllEquips[equip.itemid] = newEquipData;
                    hero_id = newEquipData.HeroId;
                    equip_id = equip.itemid;
                    break;
                }
            }
            SimpleEvent evt = new SimpleEvent(EquipTypeConst.EQUIP_DATA_CHANGE_NOTIFY);
            evt.data = new object[2];
            evt.data[0] = hero_id;
            evt.data[1] = equip_id;
			// Totals are recomputed before the dispatch, so listeners that query
			// GetEquipPropertyWithType see the new values.
			m_dictHeroAllProperty[equip.heroID] = EquipTools.GetHeroAllEquipPropetys (equip.heroID);
            EventBus.Instance.Dispatch(evt);
        }

        /// <summary>
        /// Leaves the equipment lists alone. It only recomputes the hero's totals and announces a
        /// refresh carrying the hero id.
        /// </summary>
        public void ReflashHeroEquip(ChgHero data)
        {
            if (!HeroEquips.ContainsKey(data.hero.typeID))
            {
                EquipDebug.LogError("没有找到该英雄！ hero id = " + data.hero.typeID);
                return;
            }


            SimpleEvent evt = new SimpleEvent(EquipTypeConst.EQUIP_DATA_REFRESH);
            evt.data = new object[1];
            evt.data[0] = data.hero.typeID;
			m_dictHeroAllProperty[data.hero.typeID] = EquipTools.GetHeroAllEquipPropetys (data.hero.typeID);
            EventBus.Instance.Dispatch(evt);
        }

        /// <summary>
        /// Counts the pieces that pass the upgrade red-dot check. etype takes the type of the first
        /// such piece in list order. For example, if only the second and third pieces pass, it
        /// returns 2 with the second piece's type; if none pass, it stays Weapon.
        /// </summary>
        public int GetNeedUpgradeEquipNum(int heroId, out EEquipType etype)
        {
            etype = EEquipType.Weapon;
            if (!HeroEquips.ContainsKey(heroId))
            {
                return 0;
            }
            int num = 0;
            List<EquipData> dataList = HeroEquips[heroId];
            for (int i = 0; i < dataList.Count; i++)
            {
                if (!EquipRedDot.CheckEquipUpgrade(dataList[i], true))
                {
                    continue;
                }
                if (num == 0)
                {
                    etype = dataList[i].Type;
                }
                num++;
            }
            return num;
        }

        /// <summary>
        /// Works like GetNeedUpgradeEquipNum but uses the awaken red-dot check; etype defaults to
        /// Weapon when no piece qualifies.
        /// </summary>
        public int GetNeedAwakenEquipNum(int heroId, out EEquipType etype)
        {
            etype = EEquipType.Weapon;
            if (!HeroEquips.ContainsKey(heroId))
            {
                return 0;
            }
            int num = 0;
            List<EquipData> dataList = HeroEquips[heroId];
            for (int i = 0; i < dataList.Count; i++)
            {
                if (!EquipRedDot.CheckEquipAwaken(dataList[i]))
                {
                    continue;
                }
                if (num == 0)
                {
                    etype = dataList[i].Type;
                }
                num++;
            }
            return num;
        }

        /// <summary>
        /// The hero must be in HeroEquips, because the dictionary indexer throws otherwise. Pieces
        /// whose type value is above 3 are skipped. Reborn costs from the remaining pieces are
        /// added up and their materials merged by item id.
        /// </summary>
        public List<ItemData> GetNormalEquipResetMaterials(int heroId)
        {
            List<ItemData> returnList = new List<ItemData>();
            int diamondNeedNum = 0;
            Dictionary<int, ItemData> needMaterialsDic = new Dictionary<int, ItemData>();

            for (int i = 0; i < HeroEquips[heroId].Count; i++)
            {
                if ((int)HeroEquips[heroId][i].Type > 3)
                {
                    continue;
                }
                EquipmentObj equipObj = StaticData.GetData<EquipmentObj>(HeroEquips[heroId][i].EquipItemId);
                // The cultivation row key is money_level * 1000 + level; for example, money_level
                // 3 at level 45 gives 3045.
                GoldCultivateObj levelObj = StaticData.GetData<GoldCultivateObj>(equipObj.money_level * 1000 + HeroEquips[heroId][i].Level);
                diamondNeedNum += levelObj.reborn_cost;
                List<ItemData> itemDataList = EquipTools.GetNormalEquipResetMaterials(HeroEquips[heroId][i]);
                for (int j = 0; j < itemDataList.Count; j++)
                {
                    if (needMaterialsDic.ContainsKey(itemDataList[j].itemid))
                    {
                        // The first ItemData seen for an id is kept and its num is raised, so the
                        // objects from EquipTools are changed in place.
                        needMaterialsDic[itemDataList[j].itemid].num += itemDataList[j].num;
                    }
                    else
                    {
                        needMaterialsDic.Add(itemDataList[j].itemid, itemDataList[j]);
                    }
                }
            }

            foreach (var item in needMaterialsDic)
            {
                returnList.Add(item.Value);
            }

            // The summed reborn cost is added as one last entry with id 2.
            returnList.Add(BagClassifyData.GetObserveItemWithID(2, diamondNeedNum));

            return returnList;
        }

        /// <summary>
        /// Reads only the piece at position 3 and uses the experience config with the same
        /// money_level * 1000 + level key.
        /// </summary>
        public List<ItemData> GetEquipMedalResetMaterials(int heroId, bool isAdvanced)
        {
            List<ItemData> returnList = new List<ItemData>();
            int diamondNeedNum = 0;
            EquipData equipData = HeroEquips[heroId][3];
            EquipmentExpObj levelObj = StaticData.GetData<EquipmentExpObj>(equipData.EquipObj.money_level * 1000 + equipData.Level);
            diamondNeedNum = levelObj.reborn_cost;
            List<ItemData> itemDataList = EquipTools.GetAdvanceEquipResetMaterials(equipData, isAdvanced);
            for (int j = 0; j < itemDataList.Count; j++)
            {
                returnList.Add(itemDataList[j]);
            }
            returnList.Add(BagClassifyData.GetObserveItemWithID(2, diamondNeedNum));
            return returnList;
        }

        /// <summary>
        /// Same as the medal version, but reads the piece at position 4.
        /// </summary>
        public List<ItemData> GetEquipManualResetMaterials(int heroId, bool isAdvanced)
        {
            List<ItemData> returnList = new List<ItemData>();
            int diamondNeedNum = 0;
            EquipData equipData = HeroEquips[heroId][4];
            EquipmentExpObj levelObj = StaticData.GetData<EquipmentExpObj>(equipData.EquipObj.money_level * 1000 + equipData.Level);
            diamondNeedNum = levelObj.reborn_cost;
            List<ItemData> itemDataList = EquipTools.GetAdvanceEquipResetMaterials(equipData, isAdvanced);
            for (int j = 0; j < itemDataList.Count; j++)
            {
                returnList.Add(itemDataList[j]);
            }
            returnList.Add(BagClassifyData.GetObserveItemWithID(2, diamondNeedNum));
            return returnList;
        }

        /// <summary>
        /// Merges awaken reset materials from every piece. The extra cost is down_equipstar_need
        /// times the total stars; for example, stars 2, 0 and 3 with a need of 10 give 50.
        /// </summary>
        public List<ItemData> GetEquipAwakenResetMaterials(int heroId)
        {
            List<ItemData> returnList = new List<ItemData>();
            int diamondNeedNum = 0;
            Dictionary<int, ItemData> needMaterialsDic = new Dictionary<int, ItemData>();

            for (int i = 0; i < HeroEquips[heroId].Count; i++)
            {
                List<ItemData> itemDataList = EquipTools.GetEquipAwakenResetMaterials(HeroEquips[heroId][i]);
                for (int j = 0; j < itemDataList.Count; j++)
                {
                    if (needMaterialsDic.ContainsKey(itemDataList[j].itemid))
                    {
                        needMaterialsDic[itemDataList[j].itemid].num += itemDataList[j].num;
                    }
                    else
                    {
                        needMaterialsDic.Add(itemDataList[j].itemid, itemDataList[j]);
                    }
                }
                diamondNeedNum += HeroEquips[heroId][i].Star;
            }

            foreach (var item in needMaterialsDic)
            {
                returnList.Add(item.Value);
            }

            CommonObj commonObj = StaticData.GetData<CommonObj>(1);

            returnList.Add(BagClassifyData.GetObserveItemWithID(2, commonObj.down_equipstar_need * diamondNeedNum));

            return returnList;
        }

        #region 新的通讯协议的升级装备
        /// <summary>
        /// Logs when accessed before SetData but still returns null, so callers must be ready for
        /// that.
        /// </summary>
        public static EquipManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    EquipDebug.LogClientNomal("装备还未初始化！！！");
                }
                return m_instance;
            }
        }

        /// <summary>
        /// An item id already in AllEquips is logged and skipped, so each item belongs only to the
        /// first hero that listed it. Needs m_instance to be set already.
        /// </summary>
        private static List<EquipData> CreateEquipData(int heroId, List<heroequip> listHeroEquips)
        {
            List<EquipData> listEquip = new List<EquipData>();
            for (int i = 0; i < listHeroEquips.Count; i++)
            {
                heroequip item = listHeroEquips[i];
                if (m_instance.AllEquips.ContainsKey(item.itemid))
                {
                    EquipDebug.LogError(string.Format("尽然出现了不用英雄用同一件装备！！！ hero_id = {0} equip_id = {1}", heroId, item.itemid));
                    continue;
                }
                EquipData equipData = new EquipData(item);
                listEquip.Add(equipData);
                m_instance.AllEquips.Add(item.itemid, equipData);
            }
            return listEquip;
        }


        /// <summary>
        /// The hero list chosen by the most recent OneKeyEquipLevelUp call. The popup callbacks
        /// send the request for whichever hero was opened last.
        /// </summary>
        private List<EquipData> _equipDatas;
        //一键升级装备
        public void OneKeyEquipLevelUp(int heroId)
        {
            string strCondition = null;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate, out strCondition))
            {
                AlertPup.Instance().Alert(strCondition);
                return;
            }
            if (!HeroDataManager.Instance.HeroDataDic.ContainsKey(heroId))
            {
                AlertPup.Instance().AlertOfTextID("UI_firstly_task_desc6");
                return;
            }
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            int levelNeed = commonObj.one_key_upgrade_level[0];

            int vipLevel = commonObj.equip_op_vip_lvl;
            // In effect, the player needs the account level or the VIP level. With levelNeed 30
            // and VIP 4, level 25 at VIP 5 passes, but level 25 at VIP 3 is refused.
            bool vipCanLevelUp = (UserManager.Instance.UserInfo.level >= levelNeed) ||
                (UserManager.Instance.UserInfo.level < levelNeed && (VipDataManager.Instance.VipLevel >= vipLevel));
            if (!vipCanLevelUp)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_249", new object[] { levelNeed, vipLevel });
                return;
            }

            _equipDatas = HeroEquips[heroId];
            // Returns only the items still short after subtracting what the player owns.
            List<ItemData> needMaterial = CalculateEquipLevelUpMateerial(_equipDatas, heroId);
            // If anything is short, a popup offers either levelling with owned items only or
            // buying the shortfall with diamonds.
            if (needMaterial.Count > 0)
            {
                EquipLevelUpModel model = new EquipLevelUpModel();
                model.equipLevelUpData = needMaterial;
                model.OnlyLevelAction = OnlyLevelUp;
                model.BuyAndLevelUpAction = BuyAndLevelUp;
                model.needDiamond = Material2Diamond(needMaterial);
                model.CanOnlyLevelUp = OneKeyLevelUpEquipRedDot(heroId);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UIHeroEquipPopupPrefab, model);
            }
            else if (needItemList != null && needItemList.Count == 0)
            {
                AlertPup.Instance().AlertOfTextID("one_key_upgrade_18");
            }
            else
            {
                // Everything needed is owned, so the request goes out without buying.
                OnlyLevelUp();
            }
        }

        private void OnlyLevelUp()
        {
            ReqEquipLevel(0);
        }

        private void BuyAndLevelUp()
        {
            ReqEquipLevel(1);
        }


        /// <summary>
        /// typeIndex is sent as the buy flag: 0 levels with owned items, 1 also buys the shortfall.
        /// Only the first three pieces are sent.
        /// </summary>
        private void ReqEquipLevel(int typeIndex)
        {
            ReqUpOneKey req = new ReqUpOneKey();
            req.buy = typeIndex;
            req.typeids.Add(_equipDatas[0].EquipItemId);
            req.typeids.Add(_equipDatas[1].EquipItemId);
            req.typeids.Add(_equipDatas[2].EquipItemId);
            DOAService.Instance.CallRemote<ReqUpOneKey>(Command.REQUPONEKEY, req, Command.RESPUPONEKEY, bytes =>
            {
                RespUpOneKey resp = ProtobufHelper.DeSerialize<RespUpOneKey>(bytes);
                // On success, local equipment data is not changed here. The update event is
                // raised, and the popup is closed if its state is 1; otherwise the response code
                // is appended to a localized alert.
                if (resp.resp_code == 0)
                {
                    EventBus.Instance.Dispatch(EquipTypeConst.EQUIP_DATA_UPDATE);
                    if (ModuleVoAssemble.UIHeroEquipPopupPrefab.State == 1)
                    {
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UIHeroEquipPopupPrefab);
                    }
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_35") + resp.resp_code);
                }
            });
        }

        /// <summary>
        /// maxBreak is hero level / 5 + 1, so level 23 gives 5. Each of the first three pieces
        /// steps quality up toward that cap while scrolls and the level condition allow. Gold for
        /// levels from its current level up to the reached quality times 5 is then added.
        /// </summary>
        private List<ItemData> CalculateEquipLevelUpMateerial(List<EquipData> equipDataList, int heroId)
        {
            needItemDic.Clear();
            scrollInfo.Clear();

            int goldNeed = 0;
            EquipData data = null;
            int equipQualityKey = 0;
            HeroData heroData = HeroDataManager.Instance.HeroDataDic[heroId];
            int maxBreak = heroData.Level / 5 + 1;
            int breakLevel = maxBreak;

            for (int i = 0; i < 3; i++)
            {
                data = equipDataList[i];
                int tmpQuality = data.Quality;
                while (tmpQuality < maxBreak)
                {
                    // Quality config key: HeroId + equipment_type * 100 + current quality.
                    equipQualityKey = data.HeroId + data.EquipObj.equipment_type * 100 + tmpQuality;
                    EquipmentQualityObj qualityObj = StaticData.GetData<EquipmentQualityObj>(equipQualityKey);
                    // The first pair in the consume string is the scroll, checked against the
                    // simulated bag and never added to needItemDic. The other pairs are only added
                    // up here and compared with the bag later.
                    List<string[]> itemConsumeStr = GuildCommonUse.TransConfig(qualityObj.consume_item);
                    int itemId = Convert.ToInt32(itemConsumeStr[0][0]);
                    int itemNum = Convert.ToInt32(itemConsumeStr[0][1]);
                    if (CheckOutScollNum(itemId, itemNum, heroData, qualityObj))
                    {
                        for (int j = 1; j < itemConsumeStr.Count; j++)
                        {
                            int id = Convert.ToInt32(itemConsumeStr[j][0]);
                            int value = Convert.ToInt32(itemConsumeStr[j][1]);
                            if (needItemDic.ContainsKey(id))
                            {
                                needItemDic[id].num += value;
                            }
                            else
                            {
                                ItemData itemData = new ItemData(id, value);
                                needItemDic.Add(id, itemData);
                            }
                        }
                        goldNeed += qualityObj.consume_gold;
                        tmpQuality++;
                    }
                    else
                    {
                        // Planning for this piece stops at the first quality step it cannot
                        // afford.
                        break;
                    }
                }
                breakLevel = tmpQuality;
                // For example, reaching quality 4 caps levels at 20, so levels data.Level through
                // 19 are charged. A piece already at or above the cap adds nothing.
                int nextLevel = breakLevel * 5;
                for (int j = data.Level; j < nextLevel; j++)
                {
                    goldNeed += EquipCommonUse.GetUpgradeCurrencyNum(equipDataList[i].EquipObj, j, equipDataList[i].Type);
                }
            }

            if (goldNeed > 0)
            {
                // Gold is stored under the same id that CheckItemNum and Material2Diamond treat as
                // gold.
                if (needItemDic.ContainsKey(4040001))
                {
                    needItemDic[4040001].num += goldNeed;
                }
                else
                {
                    ItemData itemData = new ItemData(4040001, goldNeed);
                    needItemDic.Add(4040001, itemData);
                }
            }

            needItemList = new List<ItemData>(needItemDic.Values);
            // CheckItemNum changes these ItemData objects, so needItemList ends up holding
            // shortfalls too.
            var buyList = CheckItemNum(needItemList);
            // Puts the items with the higher item_frame first.
            buyList.Sort((x, y) =>
            {
                return -(x.itemObj.item_frame.CompareTo(y.itemObj.item_frame));
            });
            return buyList;
        }

        /// <summary>
        /// The bag count is loaded once per calculation, because scrollInfo is cleared beforehand.
        /// A step succeeds and reserves the scrolls only if the hero level meets upgrade_condition
        /// and enough remain. For example, with 5 in the bag and 2 per step, it passes twice and
        /// then fails with 1 left.
        /// </summary>
        private bool CheckOutScollNum(int scrollId, int ScollNum, HeroData heroData, EquipmentQualityObj qualityObj)
        {
            if (!scrollInfo.ContainsKey(scrollId))
            {
                scrollInfo.Add(scrollId, BagManager.Instance.GetItemDataByTid(scrollId).num);
            }
            if (heroData.Level >= qualityObj.upgrade_condition && scrollInfo[scrollId] - ScollNum >= 0)
            {
                scrollInfo[scrollId] -= ScollNum;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Subtracts owned gold or bag count in place and keeps only the entries still above zero.
        /// For example, 1200 gold needed with 1000 owned leaves 200.
        /// </summary>
        private List<ItemData> CheckItemNum(List<ItemData> dataList)
        {
            needBuyItemList.Clear();
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].itemid == 4040001)
                {
                    dataList[i].num -= UserManager.Instance.UserInfo.gold;
                }
                else
                {
                    dataList[i].num -= BagManager.Instance.GetItemDataByTid(dataList[i].itemid).num;
                }
                if (dataList[i].num > 0)
                {
                    needBuyItemList.Add(dataList[i]);
                }
            }
            return needBuyItemList;
        }

        /// <summary>
        /// Gold costs ceil(num / gold_price[0]) * gold_price[1]; a shortfall of 250 with a price of
        /// 100 for 5 gives ceil(2.5) * 5 = 15. Every other item id must be a key in the shop
        /// dictionary, because the indexer throws otherwise.
        /// </summary>
        private int Material2Diamond(List<ItemData> itemDataList)
        {
            int diamond = 0;
            Dictionary<int, ShopGroupObj> shopGroupBao = StaticConfig.equipLevelUpMaterialDic;
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            ShopGroupObj shopItem = null;
            for (int i = 0; i < itemDataList.Count; i++)
            {
                if (itemDataList[i].itemid == 4040001)
                {
                    diamond += Mathf.CeilToInt(itemDataList[i].num * 1.0f / commonObj.gold_price[0]) * commonObj.gold_price[1];
                }
                else
                {
                    shopItem = shopGroupBao[itemDataList[i].itemid];
                    if (shopItem != null)
                    {
                        diamond += shopItem.per_price * itemDataList[i].num;
                    }
                }
            }
            return diamond;
        }

        /// <summary>
        /// 一键升级小红点
        /// </summary>
        public bool OneKeyLevelUpEquipRedDot(int heroId)
        {
            bool result = false;
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            int levelNeed = commonObj.one_key_upgrade_level[0];
            int vipLevel = commonObj.equip_op_vip_lvl;
            if (UserManager.Instance.UserInfo.level < levelNeed)
            {
                if (UserManager.Instance.UserInfo.level >= levelNeed || VipDataManager.Instance.VipLevel < vipLevel)
                {
                    return false;
                }
            }
            List<EquipData> equipDataList = HeroEquips[heroId];
            for (int i = 0; i < equipDataList.Count; i++)
            {
                // Only the first three pieces count, matching the ones the one-key request levels.
                if (i < 3)
                {
                    result |= EquipRedDot.CheckEquipUpGrade(equipDataList[i], true);
                }
            }
            return result;
        }
        #endregion
    }
}
