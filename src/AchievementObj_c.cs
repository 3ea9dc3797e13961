/*
 * Fills an AchievementObj from a binary table record: one flag, ten integers, ten strings, then a
 * count-prefixed string array, read in that fixed order, after which Fix is called on the filled
 * record. The read order is the byte layout, so moving any read shifts every later field.
 */
using System.IO;
using game.data;
using MsgPb;

public class AchievementObj_c {
	public AchievementObj_c() {}
    public static void Init( AchievementObj _csv, BinaryReader _br ) {
        _csv.is_need_article = _br.ReadBoolean();
        _csv.achievement_condition = _br.ReadInt32();
        _csv.achievement_condition_client = _br.ReadInt32();
        _csv.achievement_detailType = _br.ReadInt32();
        _csv.achievement_rank_id = _br.ReadInt32();
        _csv.achievement_subType = _br.ReadInt32();
        _csv.achievement_type = _br.ReadInt32();
        _csv.counterid = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.next = _br.ReadInt32();
        _csv.prev = _br.ReadInt32();
        _csv.achievement_detailType_name = _br.ReadString();
        _csv.achievement_detailType_name_mylook = _br.ReadString();
        _csv.achievement_icon = _br.ReadString();
        _csv.achievement_name = _br.ReadString();
        _csv.achievement_name_ex = _br.ReadString();
        _csv.achievement_subType_name = _br.ReadString();
        _csv.achievement_subType_name_mylook = _br.ReadString();
        _csv.achievement_type_icon = _br.ReadString();
        _csv.achievement_type_name = _br.ReadString();
        _csv.achievement_type_name_mylook = _br.ReadString();

        // The award list is stored as an Int32 count followed by that many strings; a count of
        // zero gives an empty array, and a negative count makes the array allocation throw
        // OverflowException.
        int array_size_achievement_item_award;
        array_size_achievement_item_award = _br.ReadInt32();
        _csv.achievement_item_award = new string[ array_size_achievement_item_award ];
        for( int i = 0; i < array_size_achievement_item_award; ++i ) {
            _csv.achievement_item_award[ i ] = _br.ReadString();
        }
        _csv.Fix();
    }
}
