//技能特效 0123新增
public class EffectObj : CsvBase {
	public string desc;//配置技能名称 因为是同一个特效所以描述主要少写几个特效 不能做任何逻辑判断
	public string name;//技能名称
	public int place_type;//放置位置类型
	public string joint_name;//主节点名称
	/// <summary>
	/// The array length comes from the stream, so nothing here guarantees exactly three components.
	/// </summary>
	public float[] eff_offset;//整体坐标位移 x,y,z
	public string[] joint_sub;//子节点名称
	public float radios;//半径
	public float gap;//条带间距
	public float fly_time;//飞出时间
	public int audio_id;// 音效
	public int[] injure_point_list;//伤害点
	public string camera_effect;//镜头特效名称
	public EffectObj() { }
	public override void Build() {
	}
}

public class EffectObj_c {
	public EffectObj_c() { }
	public static void Init(EffectObj _csv, System.IO.BinaryReader _br) {
		// Reads run by type: Int32 values, then the int array, then floats, then the float array,
		// then strings, then the string array. Each group is alphabetical, so audio_id comes
		// before ID.
		_csv.audio_id = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.place_type = _br.ReadInt32();
		// An Int32 count, then that many Int32 damage points. A count of 0 gives an empty array.
		int _injure_point_listCount = _br.ReadInt32();
		_csv.injure_point_list = new int[_injure_point_listCount];
		for (int i = 0; i < _injure_point_listCount; ++i) {
			_csv.injure_point_list[i] = _br.ReadInt32();
		}
		// Each float is a 4-byte ReadSingle, read alphabetically: fly_time, gap, radios.
		_csv.fly_time = _br.ReadSingle();
		_csv.gap = _br.ReadSingle();
		_csv.radios = _br.ReadSingle();
		int _eff_offsetCount = _br.ReadInt32();
		_csv.eff_offset = new float[_eff_offsetCount];
		for (int i = 0; i < _eff_offsetCount; ++i) {
			_csv.eff_offset[i] = _br.ReadSingle();
		}
		_csv.camera_effect = _br.ReadString();
		_csv.desc = _br.ReadString();
		_csv.joint_name = _br.ReadString();
		_csv.name = _br.ReadString();
		// joint_sub is the last value in the record, so Fix runs only after it is fully read.
		int _joint_subCount = _br.ReadInt32();
		_csv.joint_sub = new string[_joint_subCount];
		for (int i = 0; i < _joint_subCount; ++i) {
			_csv.joint_sub[i] = _br.ReadString();
		}
		_csv.Fix();
	}
}
