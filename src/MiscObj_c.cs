/// <summary>
/// Fills a MiscObj from a binary record: twelve Int32 fields with ID among them, then three
/// strings, then Fix. Changing this order misreads every field after the change.
/// </summary>
public class MiscObj_c
{
	public static void Init(MiscObj _csv, System.IO.BinaryReader _br)
	{
		_csv.act_end_time = _br.ReadInt32();
		_csv.award_time = _br.ReadInt32();
		_csv.combat_beg = _br.ReadInt32();
		_csv.combat_end = _br.ReadInt32();
		_csv.combat_hero = _br.ReadInt32();
		_csv.daily_target_award = _br.ReadInt32();
		_csv.daily_target_award_count = _br.ReadInt32();
		_csv.daily_target_days = _br.ReadInt32();
		_csv.everydaytarget_unlocklv = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.recruit_fighter_duration_time = _br.ReadInt32();
		_csv.sign_cost = _br.ReadInt32();
		_csv.combat_mail = _br.ReadString();
		_csv.combat_settlement = _br.ReadString();
		_csv.everydaytarget_end = _br.ReadString();
		_csv.Fix();
	}
}
