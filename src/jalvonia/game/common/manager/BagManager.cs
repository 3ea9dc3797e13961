/*
 * Keeps the client's copy of the player's bags, one BagData per pack type, and keeps it in step
 * with the server. Full snapshots arrive through the two SetData overloads, which rebuild a bag in
 * place. Incremental pushes then arrive through the handlers wired by RegisterServerPush; they
 * patch the same per-pack indexes and raise EventBus events so views can refresh. Star stones live
 * in their own pack, whose key is remembered in StonePackID. Callers query items by template id,
 * by uid, by pack or by item category.
 */
using jalvonia.game.common.network;
using game.common;
using game.common.info.data;
using game.modules.bag;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using MsgPb;
using game.CsvObj;

namespace jalvonia.game.common.manager
{
    public class BagManager
    {

        /// <summary>
        /// Event keys passed to EventBus.Dispatch; listeners subscribe with these same strings.
        /// </summary>
        public const string BAG_ITEM_CHANGE = "BAG_ITEM_CHANGE";

        public const string BAG_STAR_STONE_CHANGE = "BAG_STAR_STONE_CHANGE";

        public const string BAG_STAR_STONE_ADD = "BAG_STAR_STONE_ADD";

        public const string BAG_FIRST_RED_DOT = "BAG_FIRST_RED_DOT";

        //刷新背包红点
        public const string REFRESH_BAG_RED_DOT = "REFRESH_BAG_RED_DOT";

        /// <summary>
        /// Created lazily by Instance. After Dispose, the next Instance call builds an empty
        /// manager, so bag data must be set again.
        /// </summary>
        private static BagManager _instance;

        /// <summary>
        /// Keyed by pack type. Each BagData holds three views of the same items: ItemDataDic by
        /// template id, ItemDataUid by uid, and ItemDataList in arrival order. Star stone bags fill
        /// only the uid map and the list.
        /// </summary>
        private readonly Dictionary<int, BagData> _bagDatas = new Dictionary<int, BagData>();

        public BagManager()
        {
        }

        public static BagManager Instance
        {
            get { return _instance ?? (_instance = new BagManager()); }
        }

        public void Dispose()
        {
            _instance = null;
        }

        //碎片合成提示
        public bool HasComposeItemNotify { get; private set; }

        /// <summary>
        /// Sends the notify request with no reply handler. The flag is set locally right away
        /// instead of waiting for the server.
        /// </summary>
        public void CompleteHintCompose()
        {
            ReqComposeItemNotify okMsg = new ReqComposeItemNotify();
            DOAService.Instance.CallRemote(Command.REQ_COMPOSE_ITEM_NOTIFY, okMsg, Command.RET_COMPOSE_ITEM_NOTIFY, null);
            HasComposeItemNotify = true;
        }

        public void RequireServerData(int type)
        {
            //消息
            Req_pack okMsg = new Req_pack();
            okMsg.packtype = 1;
        }
        /// <summary>
        /// Reuses the existing BagData for this pack type after clearing it, so objects that hold
        /// the bag keep seeing current contents. Dictionary.Add throws if a snapshot repeats an
        /// item id or uid within one pack.
        /// </summary>
        public void SetData(Package packData)
        {
            HasComposeItemNotify = packData.has_compose_item_notify;

            BagData TypeBag;
            if (_bagDatas.ContainsKey(packData.packtype)) 
            {
                TypeBag = _bagDatas[packData.packtype];
                TypeBag.Clear();
            }
            else 
            {
                TypeBag = new BagData();
                _bagDatas[packData.packtype] = TypeBag;
            }
            foreach (var item in packData.items)
            {
                ItemData temp = new ItemData(item);
                TypeBag.ItemDataDic.Add(item.itemid, temp);
                TypeBag.ItemDataUid.Add(temp.uid, temp);
                TypeBag.ItemDataList.Add(temp);
            }
        }

        /// <summary>
        /// 星星石背包类型
        /// </summary>
        public int StonePackID { get; private set; }

        /// <summary>
        /// StonePackID is assigned before the bag is built, because DoAddStone looks the bag up
        /// through it. Each stone added here also raises BAG_STAR_STONE_ADD, once per stone.
        /// </summary>
        public void SetData(PackStone packStone)
        {
            StonePackID = packStone.packtype;

            BagData TypeBag;
            if (_bagDatas.ContainsKey(StonePackID))
            {
                TypeBag = _bagDatas[StonePackID];
                TypeBag.Clear();
            }
            else
            {
                TypeBag = new BagData();
                _bagDatas[StonePackID] = TypeBag;
            }
            foreach (var item in packStone.items)
            {
                DoAddStone(item);
            }
        }

        /// <summary>
        /// The handlers index _bagDatas directly by pack type. A push for a pack that no SetData
        /// has created yet throws KeyNotFoundException, so snapshots should be loaded before pushes
        /// arrive.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance()
                    .RegisterFeedback(Command.RET_ADDITEM, AddItemByServer);
            NetService
                .Instance().RegisterFeedback(Command.RET_DELITEM, DeleteItemByServer);
            NetService
                .Instance().RegisterFeedback(Command.RET_NUMCHANGE, ChangeItemByServer);
            //获得道具变更通知
            NetService
                .Instance().RegisterFeedback(Command.NOTIFY_ITEM_CHANGE, onItemChange);

            NetService.Instance().RegisterFeedback(Command.RET_ADDSTONE, OnStarStoneAdd);
            NetService.Instance().RegisterFeedback(Command.RET_CHANGE_STONE, OnStarStoneChange);
        }

        /// <summary>
        /// Applies a combined change message in a fixed order: additions, deletions, count updates,
        /// player exp, stamina and money deltas, then star stone additions. The two bag events are
        /// dispatched once at the end, not once per item.
        /// </summary>
        private void onItemChange(byte[] obj)
        {
            ItemUseChg changeItem = ProtobufHelper.DeSerialize<ItemUseChg>(obj);
            for (int i = 0; i < changeItem.add_item.Count; i++)
            {
                Additem temp = changeItem.add_item[i];
                BagData TypeBag = _bagDatas[temp.packtype];
                ItemData data = new ItemData(temp.item);
                TypeBag.ItemDataDic.Add(temp.item.itemid, data);
                TypeBag.ItemDataUid.Add(temp.item.uid, data);
                TypeBag.ItemDataList.Add(data);
				// 道具奖励单独处理
				if(data.itemObj.type_big == 4 && data.itemObj.type_small == 4)
				{
					BagTools.SetPropFirstRed(data.itemObj.ID, true);
				}					
            }

            for (int i = 0; i < changeItem.del_item.Count; i++)
            {
                Delitem temp = changeItem.del_item[i];
                BagData TypeBag = _bagDatas[temp.packtype];
                // The item is found by searching every bag. Removal then uses the pack type given
                // in the message.
                ItemData data = GetItemDataByUid(temp.uid);
                TypeBag.ItemDataUid.Remove(temp.uid);
                TypeBag.ItemDataList.Remove(data);
                TypeBag.ItemDataDic.Remove(data.itemObj.ID);
				// 道具奖励单独处理
				if(data.itemObj.type_big == 4 && data.itemObj.type_small == 4)
				{
					BagTools.SetPropFirstRed(data.itemObj.ID, false);
				}					
            }

            for (int i = 0; i < changeItem.chg_item.Count; i++)
            {
                Changeitem temp = changeItem.chg_item[i];
                ItemData data = GetItemDataByUid(temp.packtype, temp.uid);
                // num_left is an absolute count that replaces the stored value. num_chg is used
                // only to test whether the count went up.
                data.num = temp.num_left;
                
				// 道具，增加数量时显示红点
				if(data.itemObj.type_big == 4 && data.itemObj.type_small == 4 && temp.num_chg > 0)
				{
					BagTools.SetPropFirstRed(data.itemObj.ID, true);
				}
            }

            UserManager.Instance.ExpChange(changeItem.exp_chg);
            UserManager.Instance.PhyChange(changeItem.phy_chg);
            UserManager.Instance.MoneyChange(changeItem.money_chg);

            for (int i = 0; i < changeItem.add_stone.Count; i++)
            {
                Itemstone item = changeItem.add_stone[i].item;
                DoAddStone(item);
            }
            EventBus.Instance.Dispatch(BAG_ITEM_CHANGE);
			EventBus.Instance.Dispatch(REFRESH_BAG_RED_DOT);
        }


        private void OnStarStoneChange(byte[] obj)
        {
            Changestone cs = ProtobufHelper.DeSerialize<Changestone>(obj);
            DoChangeStone(cs.item);
        }

        /// <summary>
        /// Updates the existing stone object in place, so references held elsewhere see the new
        /// values. The change event is dispatched even when the uid is not found.
        /// </summary>
        private void DoChangeStone(Itemstone data)
        {
            var oldData = GetItemDataByUid(StonePackID, data.uid) as ItemStarStoneData;
            if (oldData != null)
            {
                oldData.SetData(data);
            }

            EventBus.Instance.Dispatch(BAG_STAR_STONE_CHANGE);
        }


        private void OnStarStoneAdd(byte[] obj)
        {
            Addstone addstone = ProtobufHelper.DeSerialize<Addstone>(obj);
            DoAddStone(addstone.item);
        }

        /// <summary>
        /// Stones go only into the uid map and the list, never into ItemDataDic. Lookups by
        /// template id therefore do not find them.
        /// </summary>
        private void DoAddStone(Itemstone item)
        {
            var TypeBag = _bagDatas[StonePackID];
            var data = new ItemStarStoneData(item);
            TypeBag.ItemDataUid.Add(data.uid, data);
            TypeBag.ItemDataList.Add(data);

            EventBus.Instance.Dispatch(BAG_STAR_STONE_ADD);
        }

        /// <summary>
        /// 星星石数量
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public int StarStoneCount(int itemID=0)
        {
            BagData targetBag = null;
            //没能拿到背包也直接返回0
            if (!_bagDatas.TryGetValue(StonePackID, out targetBag))
                return 0;

            //传进来0表示拿到当前背包的数量
            if (itemID == 0)
                return targetBag.ItemDataUid.Count;

            //计算指定id的数量
            var count = 0;
            for (var i = 0; i < targetBag.ItemDataList.Count; i++)
            {
                var item = targetBag.ItemDataList[i];
                if (item.itemid == itemID)
                    count++;
            }
            return count;
        }


        /// <summary>
        /// Sets the locked flag on the stored stone record. The event fires only when the uid
        /// exists in the stone bag.
        /// </summary>
        public void ChangeLockState(ulong uid, bool lockState)
        {
            BagData TypeBag = _bagDatas[StonePackID];
            ItemData data;
            if (TypeBag.ItemDataUid.TryGetValue(uid, out data))
            {
                var starData = data as ItemStarStoneData;
                starData.ItemStone.locked = lockState;

                EventBus.Instance.Dispatch(BAG_STAR_STONE_CHANGE);
            }
        }

        /// <summary>
        /// Same lookup as ChangeLockState, but sets new_flag instead.
        /// </summary>
        public void ChangeNewOldState(ulong uid, bool oldOrNew)
        {
            BagData TypeBag = _bagDatas[StonePackID];
            ItemData data;
            if (TypeBag.ItemDataUid.TryGetValue(uid, out data))
            {
                var starData = data as ItemStarStoneData;
                starData.ItemStone.new_flag = oldOrNew;
                EventBus.Instance.Dispatch(BAG_STAR_STONE_CHANGE);
            }
        }




        //收到添加道具时
        private void AddItemByServer(byte[] additem)
        {
            SuperDebug.Log("AddItemByServer++++++ " + 153);
            // Adds the new item to all three indexes of its pack, as onItemChange does for each
            // added item.
            Additem temp = (Additem)ProtobufHelper.DeSerialize<Additem>(additem);
            BagData TypeBag = _bagDatas[temp.packtype];
            ItemData data = new ItemData(temp.item);
            TypeBag.ItemDataDic.Add(temp.item.itemid, data);
            TypeBag.ItemDataUid.Add(data.uid, data);
            TypeBag.ItemDataList.Add(data);
			// 道具奖励单独处理
			if(data.itemObj.type_big == 4 && data.itemObj.type_small == 4)
			{
				BagTools.SetPropFirstRed(data.itemObj.ID, true);
			}				
            EventBus.Instance.Dispatch(BAG_ITEM_CHANGE);
			EventBus.Instance.Dispatch(REFRESH_BAG_RED_DOT);
        }

        //收到减少道具时
        private void DeleteItemByServer(byte[] delitem)
        {
            SuperDebug.Log("DeleteItemByServer+++++++ " + 155);
            // The uid is resolved across all bags, and the pack given in the message is the one
            // edited.
            Delitem temp = (Delitem)ProtobufHelper.DeSerialize<Delitem>(delitem);
            BagData TypeBag = _bagDatas[temp.packtype];
            ItemData data = GetItemDataByUid(temp.uid);
            TypeBag.ItemDataUid.Remove(data.uid);
            TypeBag.ItemDataList.Remove(data);
            TypeBag.ItemDataDic.Remove(data.itemObj.ID);
			// 道具奖励单独处理
			if(data.itemObj.type_big == 4 && data.itemObj.type_small == 4)
			{
				BagTools.SetPropFirstRed(data.itemObj.ID, false);
			}
            EventBus.Instance.Dispatch(BAG_ITEM_CHANGE);
			EventBus.Instance.Dispatch(REFRESH_BAG_RED_DOT);
        }

        //收到道具数量变动时
        private void ChangeItemByServer(byte[] changeitem)
        {
            // Throws a NullReferenceException if the uid is not in the given pack, because
            // GetItemDataByUid returns null.
            Changeitem temp = (Changeitem)ProtobufHelper.DeSerialize<Changeitem>(changeitem);
            ItemData data = GetItemDataByUid(temp.packtype, temp.uid);
            data.num = temp.num_left;
			
			// 道具，增加数量时显示红点
			if(data.itemObj.type_big == 4 && data.itemObj.type_small == 4 && temp.num_chg > 0)
			{
				BagTools.SetPropFirstRed(data.itemObj.ID, true);
			}			
            EventBus.Instance.Dispatch(BAG_ITEM_CHANGE);
			EventBus.Instance.Dispatch(REFRESH_BAG_RED_DOT);
        }

        /// <summary>
        /// Searches the bags in dictionary enumeration order and returns the first match. When no
        /// bag holds the template id, it returns a new ItemData with count 0 that is stored
        /// nowhere. The result is never null, so callers can read num directly.
        /// </summary>
        public ItemData GetItemDataByTid(int tid)
        {
            ItemData data = null;
            foreach (BagData TypeBag in _bagDatas.Values)
            {
                if (TypeBag.ItemDataDic.ContainsKey(tid))
                {
                    data = TypeBag.ItemDataDic[tid];
                    break; ;
                }
            }

            if (data == null)
            {
                data = new ItemData(tid, 0);
            }

            return data;
        }

        /// <summary>
        /// Limited to one pack. It throws if that pack type was never loaded, and otherwise falls
        /// back to a zero-count placeholder like the overload above.
        /// </summary>
        public ItemData GetItemDataByTid(int type,int tid)
        {
            ItemData data = null;
            BagData TypeBag = _bagDatas[type];
            if (TypeBag.ItemDataDic.ContainsKey(tid))
            {
                data = TypeBag.ItemDataDic[tid];
            }

            if (data == null)
            {
                data = new ItemData(tid, 0);
            }
            
            return data;
        }

        /// <summary>
        /// Unlike the template id lookups, this returns null when the uid is in no bag.
        /// </summary>
        public ItemData GetItemDataByUid(ulong uid)
        {
            ItemData data = null;
            foreach (BagData TypeBag in _bagDatas.Values)
            {
                if (TypeBag.ItemDataUid.ContainsKey(uid))
                {
                    data = TypeBag.ItemDataUid[uid];
                    break;
                }
            }
            return data;
        }

        public ItemData GetItemDataByUid(int type, ulong uid)
        {
            ItemData data = null;
            BagData TypeBag = _bagDatas[type];
            if (TypeBag.ItemDataUid.ContainsKey(uid))
            {
                data = TypeBag.ItemDataUid[uid];
            }
            return data;
        }

        /// <summary>
        /// Returns the bag's own list, not a copy, so changes to it change the bag.
        /// </summary>
        public List<ItemData> GetItemListByBagType(int bagType)
        {
            return _bagDatas[bagType].ItemDataList;
        }

        /// <summary>
        /// Searches only pack 1. The count is read once before the loop.
        /// </summary>
        public List<ItemData> GetItemListByBigType(BagBigType big_type)
        {
            List<ItemData> list = new List<ItemData>();

            //默认都是背包中的
            for (int i = 0, length = _bagDatas[1].ItemDataList.Count; i < length; i++)
            {
                ItemData data = _bagDatas[1].ItemDataList[i];

                if (data.itemObj.type_big == (int) big_type)
                {
                    list.Add(data);
                }
            }

            return list;
        }


        /// <summary>
        /// Same scan of pack 1 as GetItemListByBigType, but the small type must also match.
        /// </summary>
        public List<ItemData> GetItemListByBigTypeAndSmallType(BagBigType big_type,int small_type)
        {
            List<ItemData> list = new List<ItemData>();

            //默认都是背包中的
            for (int i = 0, length = _bagDatas[1].ItemDataList.Count; i < length; i++)
            {
                ItemData data = _bagDatas[1].ItemDataList[i];

                if (data.itemObj.type_big == (int)big_type && data.itemObj.type_small == small_type)
                {
                    list.Add(data);
                }
            }

            return list;
        }


        /// <summary>
        /// 检查是否有武器碎片可以合成，然后返回这个碎片的数据
        /// </summary>
        /// <returns></returns>
        public ItemData CheckNeedShowCompose()
        {
            ItemData retData = null;

            var debrisList = BagManager.Instance.GetItemListByBigType(BagBigType.Debris);

            for (int i = 0; i < debrisList.Count; i++)
            {
                if (debrisList[i].itemObj.type_small != 2)
                    continue;

                if (debrisList[i].itemObj.compose_suoyin_id <= 0)
                    continue;

                // A missing compose record is skipped rather than treated as an error.
                var comData = StaticData.GetData<ComposeObj>(debrisList[i].itemObj.compose_suoyin_id);
                if (comData == null)
                    continue;

                var comNeedList = BagCompose.ParseComposeNeedItem(comData);

                if (comNeedList.Count > 1)
                    continue;

                if (debrisList[i].num >= comNeedList[0].Num)
                {
                    retData = debrisList[i];
                    break;
                }
            }

            return retData;
        }
    }
}
