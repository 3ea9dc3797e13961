/// <summary>
/// Reads one WorkdayWelfareObj in a fixed order: six ints starting with counter, then two strings
/// with desc first, then a count-prefixed award list, and then calls Fix. Moving any read shifts
/// every later field.
/// </summary>
public  class WorkdayWelfareObj_c {
	public WorkdayWelfareObj_c(){}

	public static void Init(WorkdayWelfareObj _csv, System.IO.BinaryReader _br)
	{

        _csv.counter = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.type = _br.ReadInt32();

        _csv.unlock_level = _br.ReadInt32();

        _csv.welfare_go_ui = _br.ReadInt32();

        _csv.welfare_rank_id = _br.ReadInt32();

        _csv.desc = _br.ReadString();

        _csv.welfare_text_id = _br.ReadString();
		int awardlen = _br.ReadInt32();
		_csv.award = new string[awardlen];
		for (int i = 0; i < awardlen; i++)
			_csv.award[i] = _br.ReadString();

		_csv.Fix();
	}
}
