/// <summary>
/// One custom naming row tying a hero and a star-nest ID to two names and two pictures; the first
/// picture has an offset array holding [x,y].
/// </summary>
public class CloneCustomObj : CsvBase{
/// <summary>
/// 英雄ID
/// </summary>
public int hero_id;
/// <summary>
/// 星级巢ID
/// </summary>
public int nest_custom_ID;
/// <summary>
/// 自定义名称1
/// </summary>
public string custom_name1;
/// <summary>
/// 自定义名称2
/// </summary>
public string custom_name2;
/// <summary>
/// 自定义图片1
/// </summary>
public string custom_picture1;
/// <summary>
/// 自定义图片1坐标偏移[x,y]
/// </summary>
public float[] custom_picture1_pos;
/// <summary>
/// 自定义图片2
/// </summary>
public string custom_picture2;
/// <summary>
/// Declared without a description but read first by the loader.
/// </summary>
public int custom_id;public override void Build(){}
}
