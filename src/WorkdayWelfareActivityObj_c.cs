/// <summary>
/// Reads the ID, then an Int32 count followed by that many strings into task_id, then calls Fix.
/// </summary>
public  class WorkdayWelfareActivityObj_c {
	public WorkdayWelfareActivityObj_c(){}

	public static void Init(WorkdayWelfareActivityObj _csv, System.IO.BinaryReader _br)
	{

        _csv.ID = _br.ReadInt32();
		int task_idlen = _br.ReadInt32();
		_csv.task_id = new string[task_idlen];
		for (int i = 0; i < task_idlen; i++)
			_csv.task_id[i] = _br.ReadString();

		_csv.Fix();
	}
}
