//悬赏财神配置
public class DynamicFortuneCatObj : CsvBase {
	public int need_resource_count;//所需物资数量
	public int show_max_get_count;//展示的最大奖励数量
	/// <summary>
	/// Both range bounds are stored exactly as read. Their order relative to each other depends
	/// only on the data.
	/// </summary>
	public int award_range_min;//奖励随机范围低值
	public int award_range_max;//奖励随机范围高值
	public int vip_level_limit;//财神开放的VIP等级
	public DynamicFortuneCatObj() { }
	public override void Build() {
	}
}

public class DynamicFortuneCatObj_c {
	public DynamicFortuneCatObj_c() { }
	public static void Init(DynamicFortuneCatObj _csv, System.IO.BinaryReader _br) {
		// award_range_max is read before award_range_min because all six Int32 values come
		// alphabetically. Swapping these two reads would invert the range.
		_csv.award_range_max = _br.ReadInt32();
		_csv.award_range_min = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.need_resource_count = _br.ReadInt32();
		_csv.show_max_get_count = _br.ReadInt32();
		_csv.vip_level_limit = _br.ReadInt32();
		_csv.Fix();
	}
}
