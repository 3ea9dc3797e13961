/*
 * Keeps the client's per-hero state and keeps it in step with the server. Each HeroData sits both
 * in a dictionary keyed by hero type id and in a list, and both are filled together. SetData
 * replaces all heroes at once. RegisterServerPush binds network commands to handlers that
 * deserialize a protobuf payload, find the hero with getHeroDataByConfigId, patch fields of its
 * heroInfoAll, and announce the change on the EventBus. AddHero is the only handler that creates a
 * hero. The rest of the class sorts heroes and turns a hero's exp, quality levels and gene levels
 * into refund lists of ItemData looked up from StaticData tables.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game;
using game.common;
using game.common.info.data;
using game.data;
using game.modules.equip;
using game.modules.fashion;
using game.modules.hero;
using game.modules.phpcount;
using game.modules.Skill;
using MsgPb;
using System;
using System.Collections.Generic;

namespace jalvonia.game.common.manager
{
    public class HeroDataManager
    {
        /// <summary>
        /// Keyed by hero.typeID and holding the same HeroData objects as _heroDataList, so any
        /// insert must go into both collections.
        /// </summary>
        private Dictionary<int, HeroData> _heroDataDic;
        /// <summary>
        /// Kept in insertion order until SortHeroOrDebrisList reorders it in place.
        /// </summary>
        private List<HeroData> _heroDataList;

        public HeroDataManager()
        {
            this._heroDataDic = new Dictionary<int, HeroData>();
            this._heroDataList = new List<HeroData>();
        }

        private static HeroDataManager _instance;

        public static HeroDataManager Instance
        {
            // Created lazily on first access. The constructor is public, so an instance built with
            // new has its own empty collections, separate from Instance.
            get { return _instance ?? (_instance = new HeroDataManager()); }
        }

        public Dictionary<int, HeroData> HeroDataDic
        {
            get { return _heroDataDic; }
        }

        public void OpenHeroView(int buttonIndex, int heroId = 0)
        {
            HeroViewModel HeroModel = new HeroViewModel();
            // A heroId of 0 means open the first hero in sorted order. With no heroes, indexing
            // [0] throws ArgumentOutOfRangeException.
            if (heroId == 0)
            {
                HeroModel.heroid = SortHeroOrDebrisList()[0].ID;
            }
            else
            {
                HeroModel.heroid = heroId;
            }

            // buttonIndex indexes HeroCommon.TagboardName directly, so it must be within that
            // array.
            HeroModel.tagName = HeroCommon.TagboardName[buttonIndex];
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Hero, HeroModel);
        }

        /// <summary>
        /// Sorts the shared HeroDataList in place and returns that same list, so the result of
        /// getIndexByHeroId and getHeroIDByIndex changes after a call. The order is descending by
        /// aptitude_color, then star, Level, FightPower and ID. For example, two heroes with equal
        /// color and star at levels 30 and 25 come out with the level 30 hero first.
        /// </summary>
        public List<HeroData> SortHeroOrDebrisList()
        {
            List<HeroData> herolist = HeroDataManager.Instance.HeroDataList;
            herolist.Sort(
                delegate (HeroData a, HeroData b)
                {
                    if (a.heroObj.aptitude_color < b.heroObj.aptitude_color) return 1;
                    if (a.heroObj.aptitude_color > b.heroObj.aptitude_color) return -1;
                    if (a.heroInfoAll.hero.star < b.heroInfoAll.hero.star) return 1;
                    if (a.heroInfoAll.hero.star > b.heroInfoAll.hero.star) return -1;
                    if (a.Level < b.Level) return 1;
                    if (a.Level > b.Level) return -1;
                    if (a.FightPower < b.FightPower) return 1;
                    if (a.FightPower > b.FightPower) return -1;
                    if (a.ID < b.ID) return 1;
                    if (a.ID > b.ID) return -1;
                    return 0;
                });
            return herolist;
        }



        public List<HeroData> HeroDataList
        {
            get { return _heroDataList; }
        }

        /// <summary>
        /// Clears both collections before refilling them. A duplicate typeID makes Dictionary.Add
        /// throw, which leaves both collections filled only up to the previous hero.
        /// </summary>
        public void SetData(HerosMsg msgs)
        {
            _heroDataDic.Clear();
            _heroDataList.Clear();
            foreach (HeroInfoAll msg in msgs.heros)
            {
                HeroData heroData = new HeroData(msg);
                _heroDataDic.Add(msg.hero.typeID, heroData);
                _heroDataList.Add(heroData);
            }
        }

        /// <summary>
        /// Linear search on heroObj.ID that returns -1 when the hero is absent. The index is only
        /// valid for the list's current order.
        /// </summary>
        public int getIndexByHeroId(int tempHeroId)
        {
            int count = _heroDataList.Count;
            for (int i = 0; i < count; i++)
            {
                if (_heroDataList[i].heroObj.ID == tempHeroId)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// There is no bounds check, so an index outside 0..Count-1 throws.
        /// </summary>
        public int getHeroIDByIndex(int index)
        {
            return _heroDataList[index].heroObj.ID;
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.RET_HEROADD, AddHero);
            NetService.Instance().RegisterFeedback(Command.RET_HEROCHANGE, ChangeHero);
            NetService.Instance().RegisterFeedback(Command.RET_SYNC_SKILLIST, ChangeSkill);
            NetService.Instance().RegisterFeedback(Command.RET_HEROEXPCHANGE, ChangeHeroExp);
            NetService.Instance().RegisterFeedback(Command.RET_UPDATEQUIP_PROP, ChangeEquip);

            NetService.Instance().RegisterFeedback(Command.RET_HERO_FEXP_CHG, ChangeFirstlyExp);
            NetService.Instance().RegisterFeedback(Command.RET_HERO_FLV_CHG, ChangeFirstlyLv);

            NetService.Instance().RegisterFeedback(Command.RET_STONE_HERO, ChangeHeroStone);
            NetService.Instance().RegisterFeedback(Command.RET_STONE_DEL, DelHeroStone);
        }

        /// <summary>
        /// 穿戴星珠 或者更换星珠
        /// </summary>
        private void ChangeHeroStone(byte[] data)
        {
            changeHerostone msg = ProtobufHelper.DeSerialize<changeHerostone>(data);
            HeroData hero = getHeroDataByConfigId(msg.heroid);
            // Gives a hero that has no stone list yet a fresh herostonelist, so its first stone
            // can be stored.
            if (hero.heroInfoAll.stlist == null)
            {
                hero.heroInfoAll.stlist = new herostonelist();
            }
            List<Itemstone> starstones = hero.heroInfoAll.stlist.stonelist;
            // The effect level is read before the stone list changes, so listeners receive the
            // level from before the change, or -1 when there is no effect.
            StarstoneFataObj effect = hero.GetStarStoneGongMingEffect();
            int effectLevel = effect == null ? -1 : effect.GetLevel();

            bool isInit = false;
            // Stones are matched by pos. A stone already in that slot is replaced and raises
            // OnStarStoneEquippedChanged. Otherwise the item is appended and raises
            // OnStarStoneEquipped.
            for (int i = 0; i < starstones.Count; i++)
            {
                Itemstone stone = starstones[i];
                if (stone.pos == msg.item.pos)
                {
                    starstones[i] = msg.item;
                    isInit = true;
                    break;
                }
            }
            if (isInit)
            {
                var evt = new SimpleEvent(OnStarStoneEquippedChanged);
                evt.data = new object[] { hero, msg.item, effectLevel };
                EventBus.Instance.Dispatch(evt);
            }
            else
            {
                starstones.Add(msg.item);

                var evt = new SimpleEvent(OnStarStoneEquipped);
                evt.data = new object[] { hero, msg.item, effectLevel };
                EventBus.Instance.Dispatch(evt);
            }

            // FightPowerChange is dispatched on both the replace path and the append path.
            EventBus.Instance.Dispatch("FightPowerChange");
        }


        /// <summary>
        /// Event keys for star stone changes. Each event's data is object[] { HeroData, Itemstone,
        /// effect level from before the change }.
        /// </summary>
        public static readonly string OnStarStoneEquipped = "HeroDataManager:OnStarStoneEquipped";
        public static readonly string OnStarStoneEquippedChanged = "HeroDataManager:OnStarStoneEquippedChanged";
        public static readonly string OnStarStoneUnequipped = "HeroDataManager:OnStarStoneUnEquipped";


        /// <summary>
        /// 卸下星珠
        /// </summary>
        private void DelHeroStone(byte[] data)
        {
            delHerostone msg = ProtobufHelper.DeSerialize<delHerostone>(data);
            HeroData hero = getHeroDataByConfigId(msg.heroId);
            if (hero.heroInfoAll.stlist == null)
            {
                // With no stone list, the method returns before dispatching any event, including
                // FightPowerChange.
                return;
            }
            StarstoneFataObj effect = hero.GetStarStoneGongMingEffect();
            int effectLevel = effect == null ? -1 : effect.GetLevel();


            Itemstone stoneItem = null;
            List<Itemstone> starstones = hero.heroInfoAll.stlist.stonelist;
            for (int i = 0; i < starstones.Count; i++)
            {
                if (starstones[i].pos == msg.pos)
                {
                    stoneItem = starstones[i];
                    starstones.RemoveAt(i);
                    break;
                }
            }

            // When no stone sits at msg.pos, nothing is removed and no unequip event fires, but
            // FightPowerChange below is still dispatched.
            if (stoneItem != null)
            {
                var evt = new SimpleEvent(OnStarStoneUnequipped);
                evt.data = new object[] { hero, stoneItem, effectLevel };
                EventBus.Instance.Dispatch(evt);
            }

            EventBus.Instance.Dispatch("FightPowerChange");
        }


        private void ChangeFirstlyExp(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<HeroFexpChg>(obj);
            HeroData hero = getHeroDataByConfigId(msg.typeID);
            // Only stores the new value. Unlike ChangeHeroExp, this dispatches no event.
            hero.heroInfoAll.hero.fvalue = msg.exp;
        }

        private void ChangeFirstlyLv(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<HeroFlvChg>(obj);
            HeroData hero = getHeroDataByConfigId(msg.typeID);
            hero.heroInfoAll.hero.flevel = msg.lv;
            hero.heroInfoAll.hero.fquality = msg.fquality;
        }

        private void ChangeSkill(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.heroskillist>(obj);
            HeroData hero = getHeroDataByConfigId(msg.heroid);
            // The whole skill message is replaced first, so UpdateHeroSkillSelfData rebuilds its
            // derived data from the new list.
            hero.heroInfoAll.skill = msg;
            hero.UpdateHeroSkillSelfData();
        }

        private void ChangeEquip(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.heroequip>(obj);
            var hero = getHeroDataByConfigId(msg.heroID);
            // Replaces the equip entry whose itemid matches. If none matches, the hero's list
            // stays as it was, yet EquipManager and listeners are still told of the change.
            for (int i = 0; i < hero.heroInfoAll.equip.eqlist.Count; i++)
            {
                if (msg.itemid == hero.heroInfoAll.equip.eqlist[i].itemid)
                {
                    hero.heroInfoAll.equip.eqlist[i] = msg;
                    break;
                }
            }

            EquipManager.Instance.ChangeEquipData(msg);
            EventBus.Instance.Dispatch("FightPowerChange");
        }

        public void AddHero(byte[] b)
        {
            // Runs in this order: fashion data, a new HeroData in both collections, equipment,
            // skill red dots, then the hero count, which is read after the insert. A typeID
            // already present throws at Dictionary.Add before the list or any later manager is
            // touched.
            var msg = ProtobufHelper.DeSerialize<MsgPb.AddHero>(b);
            FashionManager.Instance.AddFashion(msg);
            HeroData heroData = new HeroData(msg.hero);
            _heroDataDic.Add(msg.hero.hero.typeID, heroData);
            _heroDataList.Add(heroData);
            EquipManager.Instance.AddHero(msg.hero);
            SkillDataManager.Instance.InitHeroSkillRedDotDataByHeroId(heroData.ID);
            PhpCountManager.Instance.HeroNum(_heroDataList.Count);
        }

        public void ChangeHero(byte[] b)
        {
            var msg = ProtobufHelper.DeSerialize<ChgHero>(b);
            FashionManager.Instance.FashionDataChange(msg);
            HeroData heroData = getHeroDataByConfigId(msg.hero.typeID);
            heroData.UpdateHeromsg(msg.hero);

            EquipManager.Instance.ReflashHeroEquip(msg);

            // Carries the hero's ID as the only element of the event data.
            var evt = new SimpleEvent("gene_lock_change") { data = new object[1] };
            evt.data[0] = heroData.ID;
            EventBus.Instance.Dispatch(evt);

            // Fight power is recalculated only while the battle module is in the Prepare state.
            if (ModuleVoAssemble.Battle.State == GameState.Prepare)
            {
                EventBus.Instance.Dispatch("FightPowerChange");
            }
        }

        public void ChangeHeroExp(byte[] b)
        {
            var msg = ProtobufHelper.DeSerialize<HeroExpChg>(b);
            HeroData heroData = getHeroDataByConfigId(msg.typeID);
            heroData.heroInfoAll.hero.exp = msg.exp;
            // Dispatched without a payload, so listeners must read the new exp from HeroData
            // themselves.
            EventBus.Instance.Dispatch("HeroExpChange");
        }

        /// <summary>
        /// Returns null for an id that is not a known hero type id.
        /// </summary>
        public HeroData getHeroDataByConfigId(int configId)
        {
            if (_heroDataDic.ContainsKey(configId))
            {
                return _heroDataDic[configId];
            }
            return null;
        }

        public List<HeroData> SortByPower(Comparison<int> cmp)
        {
            // Works on a copy, so the order of HeroDataList is left unchanged.
            var list = new List<HeroData>();
            list.AddRange(HeroDataList);
            SortByPower(list, cmp);
            return list;
        }

        public void SortByPower(List<HeroData> list, Comparison<int> cmp)
        {
            // With a null list or a null comparison, the method does nothing.
            if (list == null || cmp == null)
            {
                return;
            }
            // Every hero's power is reset before sorting, so the comparison reads fresh
            // SaveFightPower values. For example, a cmp of (a, b) => b.CompareTo(a) puts the
            // highest power first.
            for (int i = 0; i < list.Count; i++)
            {
                list[i].ResetFightPower();
            }
            list.Sort((h1, h2) => cmp(h1.SaveFightPower, h2.SaveFightPower));
        }

        #region 天赋
        /// <summary>
        /// 武将列表中是否存在该武将
        /// </summary>
        public bool IsHaveHero(int heroId)
        {
            return _heroDataDic.ContainsKey(heroId);
        }

        #endregion

        #region 重生
        //重生返还等级
        public List<ItemData> GetRebirthLevel(HeroData heroData, bool value)
        {
            // reborn_cost of the hero's level row is returned at the end as the count of item
            // 4050001.
            int level = StaticData.GetData<HeroLevelExpObj>(heroData.GetLevelId()).reborn_cost;
            ulong exp = heroData.heroInfoAll.hero.exp;
            if (!value)
            {
                // Without value, 90 percent of exp is refunded, rounded up. For example, 1005 exp
                // becomes 904.5, which rounds up to 905.
                exp = (ulong)Math.Ceiling(exp * 0.9f);
            }
            List<ItemData> itemList = new List<ItemData>();

            // Splits exp greedily from the last ExpTid entry to the first, taking as many of each
            // item as its use_result fits. For example, if the last two entries have use_result
            // 1000 and 100, exp 2350 gives 2 and 3 of them and leaves 50 for earlier entries. Any
            // remainder smaller than the value of entry 0 is not refunded.
            for (int i = HeroCommon.ExpTid.Length - 1; i > -1; i--)
            {
                var obj = StaticData.GetData<ItemObj>(HeroCommon.ExpTid[i]);
                int num = (int)(exp / (ulong)obj.use_result);
                exp = exp % (ulong)obj.use_result;
                if (num > 0)
                {
                    ItemData itemData = new ItemData(obj, num);
                    itemList.Add(itemData);
                }
            }
            ItemData itemdata = new ItemData(4050001, level);
            itemList.Add(itemdata);

            return itemList;
        }

        //成品质归零
        public List<ItemData> GetRebirthQuality(HeroData heroData)
        {
            // include adds up the reborn_cost of each attribute's -1 row. gold and the item costs
            // are collected per level row through GetSamll.
            int include = 0;
            int gold = 0;
            List<ItemData> itemList = new List<ItemData>();
            QualityFameSmallObj data;
            if (heroData.heroInfoAll.hero.strLevel > 0)
            {
                include += StaticData.GetData<QualityFameSmallObj>(heroData.GetStrengthId(-1)).reborn_cost;
                // Walks from the current level down to 1, summing the cost of every level row. The
                // balance and sens loops below run only while i > 8.
                for (int i = heroData.heroInfoAll.hero.strLevel; i > 0; i--)
                {
                    data = StaticData.GetData<QualityFameSmallObj>(heroData.GetStrengthId(i));
                    GetSamll(itemList, data, ref gold);
                }
            }

            if (heroData.heroInfoAll.hero.inteLevel > 0)
            {
                include += StaticData.GetData<QualityFameSmallObj>(heroData.GetWisdomId(-1)).reborn_cost;
                for (int i = heroData.heroInfoAll.hero.inteLevel; i > 0; i--)
                {
                    data = StaticData.GetData<QualityFameSmallObj>(heroData.GetWisdomId(i));
                    GetSamll(itemList, data, ref gold);
                }
            }

            if (heroData.heroInfoAll.hero.agiLevel > 0)
            {
                include += StaticData.GetData<QualityFameSmallObj>(heroData.GetAgilityId(-1)).reborn_cost;
                for (int i = heroData.heroInfoAll.hero.agiLevel; i > 0; i--)
                {
                    data = StaticData.GetData<QualityFameSmallObj>(heroData.GetAgilityId(i));
                    GetSamll(itemList, data, ref gold);
                }
            }

            if (heroData.heroInfoAll.hero.balanLevel > 0)
            {
                include += StaticData.GetData<QualityFameSmallObj>(heroData.GetBalanceId(-1)).reborn_cost;
                for (int i = heroData.heroInfoAll.hero.balanLevel; i > 8; i--)
                {
                    data = StaticData.GetData<QualityFameSmallObj>(heroData.GetBalanceId(i));
                    GetSamll(itemList, data, ref gold);
                }
            }

            if (heroData.heroInfoAll.hero.sensLevel > 0)
            {
                include += StaticData.GetData<QualityFameSmallObj>(heroData.GetDexterousId(-1)).reborn_cost;
                for (int i = heroData.heroInfoAll.hero.sensLevel; i > 8; i--)
                {
                    data = StaticData.GetData<QualityFameSmallObj>(heroData.GetDexterousId(i));
                    GetSamll(itemList, data, ref gold);
                }
            }

            // The gold total is returned as item 4040001 and include as item 4050001. Both are
            // appended even when their count is zero.
            ItemData itemdatatype = new ItemData(4040001, gold);
            itemList.Add(itemdatatype);

            ItemData itemData = new ItemData(4050001, include);
            itemList.Add(itemData);

            return itemList;
        }
        /// <summary>
        /// Adds the level's consume_gold to gold. Each consume_item_use entry (item id to count) is
        /// merged into an existing ItemData with the same itemObj.ID, otherwise added as a new one.
        /// For example, two levels that each cost 3 of one item yield a single entry with num 6,
        /// even across different attributes.
        /// </summary>
        private void GetSamll(List<ItemData> items, QualityFameSmallObj qfs, ref int gold)
        {
            gold += qfs.consume_gold;
            foreach (var item in qfs.consume_item_use)
            {
                bool IsRepeat = false;
                foreach (var tempItem in items)
                {
                    if (tempItem.itemObj.ID == item.Key)
                    {
                        tempItem.num += item.Value;
                        IsRepeat = true;
                        break;
                    }
                }
                if (!IsRepeat)
                {
                    ItemData itemData = new ItemData(item.Key, item.Value);
                    items.Add(itemData);
                }
            }
        }

        //返还基因
        public List<ItemData> GetRebirthGene(HeroData heroData)
        {
            List<ItemData> itemList = new List<ItemData>();
            int genePoint = 0;
            int include = 0;
            for (int i = 0; i < heroData.heroInfoAll.gene.imprint.Count; i++)
            {
                var gene = heroData.heroInfoAll.gene.imprint[i];
                // Reads one GeneEffectObj row per level, with id gene.id * 100 + level. For
                // example, imprint 12 at level 3 reads rows 1203, 1202 and 1201. Element [1] of
                // gene_consume_num is summed into include.
                for (int j = gene.level; j > 0; j--)
                {
                    var effect = StaticData.GetData<GeneEffectObj>(gene.id * 100 + j);
                    genePoint += effect.gene_point;
                    include += effect.gene_consume_num[1];
                }
            }


            ItemData itemdata1 = new ItemData(4220001, genePoint);
            itemList.Add(itemdata1);

            ItemData itemdata2 = new ItemData(4040001, include);
            itemList.Add(itemdata2);

            // The count of item 4050001 is the total gene points times reborn_gene from CommonObj
            // row 1.
            ItemData itemdata3 = new ItemData(4050001, genePoint * StaticData.GetData<CommonObj>(1).reborn_gene);
            itemList.Add(itemdata3);

            return itemList;
        }
        #endregion
    }
}
