/// <summary>
/// Fills a DwaBasicObj row from a binary stream: fifteen Int32s including ID in alphabetical order,
/// then the count-prefixed minimum array, then nine 4-byte floats from DWA_ai_atk_ratio to
/// pumping_rate, then Fix. With no strings, only minimum varies the row's size: 24 × 4 = 96 bytes,
/// plus 4 for the count, plus 4 per entry, which is 108 bytes for two entries.
/// </summary>
public class DwaBasicObj_c
{
    public static void Init(DwaBasicObj _csv, System.IO.BinaryReader _br)
    {
        _csv.battlefield_num = _br.ReadInt32();
        _csv.gold_num_max = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.jackpot_amount = _br.ReadInt32();
        _csv.matches = _br.ReadInt32();
        _csv.player_level = _br.ReadInt32();
        _csv.registration_ceil = _br.ReadInt32();
        _csv.sever_time = _br.ReadInt32();
        _csv.stake_max = _br.ReadInt32();
        _csv.stake_min = _br.ReadInt32();
        _csv.sysmsg_is_beg = _br.ReadInt32();
        _csv.sysmsg_is_end = _br.ReadInt32();
        _csv.sysmsg_sign_will_end = _br.ReadInt32();
        _csv.sysmsg_top8_occur = _br.ReadInt32();
        _csv.vip_level = _br.ReadInt32();
        int minimumLen = _br.ReadInt32();
        _csv.minimum = new int[minimumLen];
        for (int i = 0; i < minimumLen; i++)
        {
             _csv.minimum[i] = _br.ReadInt32();
        }
        _csv.DWA_ai_atk_ratio = _br.ReadSingle();
        _csv.DWA_ai_ce_atk = _br.ReadSingle();
        _csv.DWA_ai_ce_def = _br.ReadSingle();
        _csv.DWA_ai_def_ratio = _br.ReadSingle();
        _csv.DWA_ai_hp_ratio = _br.ReadSingle();
        _csv.max_odds = _br.ReadSingle();
        _csv.min_odds = _br.ReadSingle();
        _csv.play_time = _br.ReadSingle();
        _csv.pumping_rate = _br.ReadSingle();
        _csv.Fix();
    }
}
