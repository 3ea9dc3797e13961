/// <summary>
/// One hero pool row: a type, the pool string, and the original and usual counts.
/// </summary>
public class ClonePoolObj : CsvBase{
/// <summary>
/// 类型
/// </summary>
public int type;
/// <summary>
/// 英雄池
/// </summary>
public string hero_pool;
/// <summary>
/// 原次数
/// </summary>
public int count_original;
/// <summary>
/// 常规次数
/// </summary>
public int count_usually;public override void Build(){}
}
