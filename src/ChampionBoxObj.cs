/// <summary>
/// One row of the mini-game's spawn settings: how many monsters appear per refresh, their relative
/// weights, the refresh interval and how long the diamond monster stays.
/// </summary>
public class ChampionBoxObj : CsvBase{
/// <summary>
/// 每次刷怪数量
/// </summary>
public int refresh_monster_cnt;
/// <summary>
/// 怪的权重占比集合
/// </summary>
public int[] refresh_monster_weight;
/// <summary>
/// 每次刷怪间隔
/// </summary>
public int refresh_time;
/// <summary>
/// 钻石怪停留时长
/// </summary>
public int stay_time;public override void Build(){}
}
