/*
 * Holds the player's bag contents and the item records built from static config or network
 * messages. Every ItemData constructor resolves an ItemObj and sets a count and an Icon and Frame.
 * Observe-type items can take their icon and frame from another item that BagClassifyData picks by
 * subtype and count. ItemStarStoneData keeps the stone message it was built from and reads level,
 * lock and props from it each time they are accessed.
 */
using System;
using System.Collections.Generic;
using game.modules.bag;
using UnityEngine;

namespace game.common.info.data
{
    /// <summary>
    /// 背包数据
    /// </summary>
    public class BagData
    {
        /// <summary>
        /// 按itemId优先
        /// </summary>
        public Dictionary<int, ItemData> ItemDataDic = new Dictionary<int, ItemData>();

        /// <summary>
        /// 按itemUid优先
        /// </summary>
        public Dictionary<ulong, ItemData> ItemDataUid = new Dictionary<ulong, ItemData>();

        public List<ItemData> ItemDataList = new List<ItemData>();

        /// <summary>
        /// Empties the id map, the uid map and the list in one call, so all three views of the bag
        /// start from nothing together.
        /// </summary>
        public void Clear()
        {
            ItemDataDic.Clear();
            ItemDataUid.Clear();
            ItemDataList.Clear();
        }
    }


    public class ItemData
    {
        public ulong uid;
        public ItemObj itemObj;
        public int num;
        public int itemid;
        /// <summary>
        /// 是否是英雄
        /// </summary>
        public bool isHero;
        /// <summary>
        /// 需要物品数量
        /// </summary>
        public int needNum;
        /// <summary>
        /// 是否被使用
        /// </summary>
        public bool isUse;

        /// <summary>
        /// 使用时被选择的回调
        /// </summary>
        public System.Action<int, bool> UseAction; //int:选择的相同id物品的数量， false:使用材料相关

        /// <summary>
        /// 代表当前物品使用的状态
        /// </summary>
        public System.Action<bool> StateAction;

        /// <summary>
        /// 取消使用
        /// </summary>
        public System.Action<int> UnuseAction;

        /// <summary>
        /// 该物品当前被选中的数量
        /// </summary>
        public int useNum = 0;
        /// <summary>
        /// uid stays 0 here. num is assigned before SetIconAndFrame because the observe lookup uses
        /// the count.
        /// </summary>
        public ItemData(int tid, int num = 0)
        {
            itemObj = StaticData.GetData<ItemObj>(tid);
            this.num = num;
            itemid = tid;
            SetIconAndFrame(itemObj);
        }

        /// <summary>
        /// In an unchecked context, uint values above int.MaxValue wrap to negative ints when
        /// passed on.
        /// </summary>
        public ItemData(uint tid, uint num) : this((int)tid, (int)num) { }

        /// <summary>
        /// Keeps the server uid, unlike the id/count constructors. The uint count is cast to int
        /// before the icon lookup reads it.
        /// </summary>
        public ItemData(MsgPb.Iteminfo item)
        {
            itemObj = StaticData.GetData<ItemObj>(item.itemid);
            uid = item.uid;
            itemid = item.itemid;
            num = (int)item.num;
            SetIconAndFrame(itemObj);
        }

        /// <summary>
        /// Delegates to the id/count constructor, so uid stays 0 and the icon rules are the same.
        /// </summary>
        public ItemData(MsgPb.DynamicActivityItem item) : this(item.item_id, (int) item.item_num)
        {
        }


        /// <summary>
        /// Copies icon and frame straight from obj and skips SetIconAndFrame, so observe-type items
        /// built this way keep their own artwork.
        /// </summary>
        public ItemData(ItemObj obj, int itemNum)
        {
            itemObj = obj;
            num = itemNum;
            itemid = obj.ID;
            Frame = obj.item_frame;
            Icon = obj.item_icon;
        }

        public string Icon { get; private set; }

        public int Frame { get; private set; }

        /// <summary>
        /// 设置返回的图标
        /// </summary>
        /// <param name="itemObj"></param>
        void SetIconAndFrame(ItemObj itemObj)
        {
            Icon = itemObj.item_icon;
            Frame = itemObj.item_frame;
            // Only Observe items are redirected. The item's subtype and current count choose a
            // substitute, and a null result keeps the item's own icon and frame.
            if (itemObj.type_big == (int)LabelMenuType.Observe)
            {
                int type = itemObj.type_small_subset;
                ItemData obs = BagClassifyData.GetObserveItemWithID(type, num);
                if (obs != null) {
                    Icon = obs.itemObj.item_icon;
                    Frame = obs.itemObj.item_frame;
                }
            }
        } 
    }

    /// <summary>
    /// A stone always counts as 1. Level, Locked and Props read through ItemStone, so they need
    /// SetData to have stored a non-null message.
    /// </summary>
    public class ItemStarStoneData : ItemData
    {
        /// <summary>
        /// The base constructor resolves the icon first, then the message is stored and its uid
        /// overrides the default 0.
        /// </summary>
        public ItemStarStoneData(MsgPb.Itemstone data) : base(data.itemid, 1)
        {
            SetData(data);
            uid = data.uid;
        }

        /// <summary>
        /// 精灵石等级
        /// </summary>
        public int Level
        {
            get { return ItemStone.level; }
        }
		
		/// <summary>
        /// 是否锁定
        /// </summary>
        public bool Locked
        {
            get { return ItemStone.locked; }
        }

        /// <summary>
        /// 精灵石额外属性
        /// </summary>
        public List<MsgPb.Itemprop> Props
        {
            get { return ItemStone.props; }
        }


        public MsgPb.Itemstone ItemStone { get; private set; }

        public void SetData(MsgPb.Itemstone data)
        {
            ItemStone = data;
        }
    }
}
