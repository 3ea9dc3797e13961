/*
 * Fills an ItemObj from a binary stream in a fixed order. The order is: three booleans, the Int32
 * scalars with ID among them, two count-prefixed Int32 arrays, one Single, the strings, then a
 * count-prefixed string array, and finally Fix. Reading out of this order shifts every later
 * field. moreSelectOneOptions and the equipment-material registration are not produced here;
 * ItemObj.Build derives them from the values read.
 */
using System.IO;

/// <summary>
///	ItemObj
/// </summary>
public class ItemObj_c
{
    static public void Init(ItemObj _csv, BinaryReader _br)
    {
        // Each boolean is one byte, with nonzero meaning true.
        _csv.is_rare = _br.ReadBoolean();
        _csv.is_sell = _br.ReadBoolean();
        _csv.is_weapon = _br.ReadBoolean();
        _csv.compose_suoyin_id = _br.ReadInt32();
        _csv.currency_type = _br.ReadInt32();
        _csv.fashion_sell_price = _br.ReadInt32();
        _csv.fashion_sell_pricetype = _br.ReadInt32();
        _csv.fashion_time = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.is_debris = _br.ReadInt32();
        _csv.is_type_special = _br.ReadInt32();
        _csv.is_use = _br.ReadInt32();
        _csv.item_drop_max = _br.ReadInt32();
        _csv.item_drop_min = _br.ReadInt32();
        _csv.item_dynamic_quality = _br.ReadInt32();
        _csv.item_frame = _br.ReadInt32();
        _csv.item_id = _br.ReadInt32();
        _csv.pool_item_use_type = _br.ReadInt32();
        _csv.price = _br.ReadInt32();
        _csv.price_type = _br.ReadInt32();
        _csv.travel_order = _br.ReadInt32();
        // type_big, type_small and type_small_subset decide in ItemObj.Build whether the item
        // joins StaticConfig.EquipMaterials.
        _csv.type_big = _br.ReadInt32();
        _csv.type_details1 = _br.ReadInt32();
        _csv.type_details2 = _br.ReadInt32();
        _csv.type_small = _br.ReadInt32();
        _csv.type_small_list = _br.ReadInt32();
        _csv.type_small_subset = _br.ReadInt32();
        _csv.use_result = _br.ReadInt32();
        // A count of 0 gives an empty array; a negative count throws OverflowException.
        var _len_bikini_by_hero = _br.ReadInt32();
        _csv.bikini_by_hero = new int[_len_bikini_by_hero];
        for (var i = 0; i < _len_bikini_by_hero; ++i)
        {
            _csv.bikini_by_hero[i] = _br.ReadInt32();
        }

        int _len_resources_career_id = _br.ReadInt32();
        _csv.resources_career_id = new int[_len_resources_career_id];
        for (int i = 0; i < _len_resources_career_id; ++i)
        {
            _csv.resources_career_id[i] = _br.ReadInt32();
        }
        _csv.swimsuit_by_integral = _br.ReadSingle();
        _csv.drop_group_list = _br.ReadString();
        _csv.icon_by_select = _br.ReadString();
        _csv.item_desc = _br.ReadString();
        _csv.item_desc_two = _br.ReadString();
        _csv.item_icon = _br.ReadString();
        _csv.item_my_look = _br.ReadString();
        _csv.item_name = _br.ReadString();
        _csv.item_name_zijikan = _br.ReadString();
        _csv.jump_funticon_id = _br.ReadString();
        _csv.levellist = _br.ReadString();
        // Kept as raw text here; ItemObj.Build splits it into moreSelectOneOptions.
        _csv.One_more_list = _br.ReadString();
        _csv.otherfblist = _br.ReadString();
        _csv.shoptypelist = _br.ReadString();
        var _len_swimsuit_by_item = _br.ReadInt32();
        _csv.swimsuit_by_item = new string[_len_swimsuit_by_item];
        for (var i = 0; i < _len_swimsuit_by_item; ++i)
        {
            _csv.swimsuit_by_item[i] = _br.ReadString();
        }

        // ItemObj has no Fix override, so the inherited one runs.
        _csv.Fix();
    }
}
