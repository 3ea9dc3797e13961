//dwa机器人数据
public class DwaRobotObj : CsvBase {
    /// <summary>
    /// The length comes from the stream count. Nothing here forces five entries, or four for
    /// battle_array_hero.
    /// </summary>
    public string[] battle_hero;//5英雄
    public string[] battle_array_hero;//4默认
    public DwaRobotObj() { }
    public override void Build() {
    }
}

public class DwaRobotObj_c {
    public DwaRobotObj_c() { }
    public static void Init(DwaRobotObj _csv, System.IO.BinaryReader _br) {
        _csv.ID = _br.ReadInt32();
        // battle_array_hero is read before battle_hero. Each array is an Int32 count followed by
        // that many strings, so the next read begins right after the last string.
        int _battle_array_heroCount = _br.ReadInt32();
        _csv.battle_array_hero = new string[_battle_array_heroCount];
        for (int i = 0; i < _battle_array_heroCount; ++i) {
            _csv.battle_array_hero[i] = _br.ReadString();
        }
        int _battle_heroCount = _br.ReadInt32();
        _csv.battle_hero = new string[_battle_heroCount];
        for (int i = 0; i < _battle_heroCount; ++i) {
            _csv.battle_hero[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
