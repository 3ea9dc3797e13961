using System;
using System.Collections.Generic;
using game.common;
using game.data;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using MsgPb;
using UnityEngine;

namespace game.modules.hero
{
    /// <summary>
    /// The star stone (XingYun) rules on the server's stone messages and a hero's stones, read
    /// from the star stone tables: a stone (Itemstone) is the StarstoneObj of its item, its main
    /// property the StarstoneValueMainObj row of its level and attribute times the stone's
    /// star_ratio; a sub property (Itemprop) is the StarstoneBObj of its id, valued the same way
    /// from StarstoneValueBonusObj. A stone sits on the seat (StarstoneSeatObj) whose id is its pos.
    /// </summary>
    public static class HeroXingYunStoneExtension
    {
        public static StarstoneObj GetStarStoneObj(this Itemstone stone)
        {
            if (StaticData.IsIDExists<StarstoneObj>(stone.itemid))
            {
                return StaticData.GetData<StarstoneObj>(stone.itemid);
            }
            return StaticData.GetList<StarstoneObj>().Find(obj => obj.item_id == stone.itemid);
        }

        public static ItemObj GetItemObj(this Itemstone stone)
        {
            return StaticData.GetData<ItemObj>(stone.itemid);
        }

        public static string GetDisplayName(this Itemstone stone)
        {
            return TextCsv.Load(stone.GetItemObj().item_name);
        }

        /// <summary>
        /// addLevel 1 gives the value after the next enhance.
        /// </summary>
        public static float MainPropValue(this Itemstone stone, int addLevel = 0)
        {
            StarstoneObj stoneObj = stone.GetStarStoneObj();
            int level = stone.level + addLevel;
            StarstoneValueMainObj row = StaticData.GetList<StarstoneValueMainObj>().Find(obj => obj.level == level && obj.attribute_type == stoneObj.attribute_type);
            return row == null ? 0 : row.value * stoneObj.star_ratio;
        }

        public static string PropName(this Itemstone stone)
        {
            return GetPropertyName(stone.GetStarStoneObj().attribute_type);
        }

        public static string MainPropDesc(this Itemstone stone)
        {
            return GetPropertyText(StaticData.GetData<AttributeTypeConfigObj>(stone.GetStarStoneObj().attribute_type), stone.MainPropValue());
        }

        public static string MainPropNextDesc(this Itemstone stone)
        {
            return GetPropertyText(StaticData.GetData<AttributeTypeConfigObj>(stone.GetStarStoneObj().attribute_type), stone.MainPropValue(1));
        }

        /// <summary>
        /// No enhance row exists for the next level of the stone's star.
        /// </summary>
        public static bool IsMaxLevel(this Itemstone stone)
        {
            int star = stone.GetStarStoneObj().star;
            return !StaticData.GetList<StarstoneExpObj>().Exists(obj => obj.star == star && obj.lv == stone.level + 1);
        }

        /// <summary>
        /// The stone's own exp plus the exp put into its levels.
        /// </summary>
        public static int GetDecomposeExp(this Itemstone stone)
        {
            StarstoneObj stoneObj = stone.GetStarStoneObj();
            int exp = stoneObj.exp;
            List<StarstoneExpObj> list = StaticData.GetList<StarstoneExpObj>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].star == stoneObj.star && list[i].lv <= stone.level)
                {
                    exp += list[i].exp;
                }
            }
            return exp;
        }

        /// <summary>
        /// The seat takes stones of the stone's type (limit_type; an empty list takes any).
        /// </summary>
        public static bool CanEquipOnSlot(this Itemstone stone, int slotId)
        {
            if (!StaticData.IsIDExists<StarstoneSeatObj>(slotId))
            {
                return false;
            }
            int[] limit = StaticData.GetData<StarstoneSeatObj>(slotId).limit_type;
            return limit == null || limit.Length == 0 || Array.IndexOf(limit, stone.GetStarStoneObj().type) >= 0;
        }

        public static StarstoneBObj GetStarStoneBObj(this Itemprop prop)
        {
            return StaticData.GetData<StarstoneBObj>(prop.propid);
        }

        public static float SubPropValue(this Itemprop prop)
        {
            StarstoneBObj bObj = prop.GetStarStoneBObj();
            StarstoneValueBonusObj row = StaticData.GetList<StarstoneValueBonusObj>().Find(obj => obj.level == prop.level && obj.attribute_type == bObj.type);
            return row == null ? 0 : row.value * bObj.star_ratio;
        }

        public static string PropName(this Itemprop prop)
        {
            return GetPropertyName(prop.GetStarStoneBObj().type);
        }

        public static string SubPropDesc(this Itemprop prop)
        {
            return GetPropertyText(StaticData.GetData<AttributeTypeConfigObj>(prop.GetStarStoneBObj().type), prop.SubPropValue());
        }

        private static string GetPropertyName(int attributeType)
        {
            return TextCsv.Load(StaticData.GetData<AttributeTypeConfigObj>(attributeType).attribute_text);
        }

        /// <summary>
        /// "+value" for a flat attribute, "+value%" for a rate (is_value false).
        /// </summary>
        public static string GetPropertyText(AttributeTypeConfigObj attributeObj, float value)
        {
            string number = Math.Round(value, 2).ToString();
            return attributeObj.is_value ? "+" + number : "+" + number + "%";
        }

        public static bool StoneSlotOccupied(this HeroData hero, StarstoneSeatObj seat)
        {
            return hero.XingYunStones.Exists(stone => stone.pos == seat.ID);
        }

        /// <summary>
        /// Null when the stone may go on the seat, else the reason it may not: the seat is locked
        /// or takes other stones ("starstone_tips_09"; the sources name no text for it).
        /// </summary>
        public static string CanEquipStone(this HeroData hero, Itemstone stone, int slotId)
        {
            StarstoneSeatObj seat = StaticData.GetData<StarstoneSeatObj>(slotId);
            if (!UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)seat.system_id))
            {
                // The seat's lock tip, as HeroXingYunStoneSlotView.LockAlert gives it.
                return TextCsv.Load("starstone_tips_08", seat.condition.Split('%')[1]);
            }
            if (!stone.CanEquipOnSlot(slotId))
            {
                return TextCsv.Load("starstone_tips_09");
            }
            return null;
        }

        /// <summary>
        /// The resonance (StarstoneFataObj) the hero's stones reach: the last row, in table order,
        /// whose condition [count, star] is met by that many equipped stones of at least that star.
        /// Null when none is reached.
        /// </summary>
        public static StarstoneFataObj GetStarStoneGongMingEffect(this HeroData hero)
        {
            List<Itemstone> stones = hero.XingYunStones;
            StarstoneFataObj result = null;
            List<StarstoneFataObj> list = StaticData.GetList<StarstoneFataObj>();
            for (int i = 0; i < list.Count; i++)
            {
                int[] condition = list[i].condition;
                if (condition == null || condition.Length < 2)
                {
                    continue;
                }
                int count = stones.FindAll(stone => stone.GetStarStoneObj().star >= condition[1]).Count;
                if (count >= condition[0])
                {
                    result = list[i];
                }
            }
            return result;
        }

        /// <summary>
        /// The first resonance of the table, the one to reach next when none is reached.
        /// </summary>
        public static StarstoneFataObj GetFirstGongMingEffect(this HeroData hero)
        {
            List<StarstoneFataObj> list = StaticData.GetList<StarstoneFataObj>();
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// The resonance's level: its place in table order, from 1 (resonances are reached in that order).
        /// </summary>
        public static int GetLevel(this StarstoneFataObj fata)
        {
            return StaticData.GetList<StarstoneFataObj>().IndexOf(fata) + 1;
        }

        /// <summary>
        /// The resonance after this one in table order; null at the last (the max).
        /// </summary>
        public static StarstoneFataObj GetNextEffect(this StarstoneFataObj fata)
        {
            List<StarstoneFataObj> list = StaticData.GetList<StarstoneFataObj>();
            int index = list.IndexOf(fata) + 1;
            return index > 0 && index < list.Count ? list[index] : null;
        }

        public static bool IsMax(this StarstoneFataObj fata)
        {
            return fata.GetNextEffect() == null;
        }

        /// <summary>
        /// The resonance's requirement, its txt filled with the condition values, then the property it gives.
        /// </summary>
        public static string GetRequireAndPropertyText(this StarstoneFataObj fata)
        {
            object[] condition = fata.condition == null ? new object[0] : Array.ConvertAll(fata.condition, value => (object)value);
            return TextCsv.Load(fata.txt, condition) + " " + GetPropertyName(fata.attribute_type)
                + GetPropertyText(StaticData.GetData<AttributeTypeConfigObj>(fata.attribute_type), fata.attribute_data);
        }

        /// <summary>
        /// Sends a request and hands the reply to callback only while the view is still there.
        /// </summary>
        public static void MonoCallRemote<TReq, TRet>(this MonoBehaviour mono, Command reqId, TReq request, Command retId, Action<TRet> callback)
        {
            DOAService.Instance.CallRemote(reqId, request, retId, (bytes) =>
            {
                if (mono == null || callback == null)
                {
                    return;
                }
                callback(ProtobufHelper.DeSerialize<TRet>(bytes));
            });
        }
    }
}
