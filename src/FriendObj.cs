//友寮数据表
public class FriendObj : CsvBase {
	public bool is_open;//是否开启
	public int open_level;//开放等级
	public int limit_recommend_count;//推荐列表人数
	public int limit_count;//好友数量上限
	public int present_times;//赠送体力次数
	public int value;//赠送体力数量
	public int refresh_internal;//推荐列表刷新时间
	public int receive_times;//领取体力次数
	public FriendObj() { }
	public override void Build() {
	}
}

public class FriendObj_c {
	public FriendObj_c() { }
	public static void Init(FriendObj _csv, System.IO.BinaryReader _br) {
		// is_open is read first as one byte.
		_csv.is_open = _br.ReadBoolean();
		// The eight Int32 values are read alphabetically: ID, limit_count, limit_recommend_count,
		// open_level, present_times, receive_times, refresh_internal, value.
		_csv.ID = _br.ReadInt32();
		_csv.limit_count = _br.ReadInt32();
		_csv.limit_recommend_count = _br.ReadInt32();
		_csv.open_level = _br.ReadInt32();
		_csv.present_times = _br.ReadInt32();
		_csv.receive_times = _br.ReadInt32();
		_csv.refresh_internal = _br.ReadInt32();
		_csv.value = _br.ReadInt32();
		_csv.Fix();
	}
}
