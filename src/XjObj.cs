/// <summary>
/// Holds one event row: a drop-pool string, an event type number, an occurrence limit and three
/// display strings. Build is empty, so award_list stays a raw string.
/// </summary>
public class XjObj : CsvBase
{
		public string     award_list;                                 //掉落库（计算每次可得项）
		public int     type;                                 //事件类型（对应StaticTamProject.Game.Travel.TravelEventType）
		public int     count;                                 //可发生的次数上限
		public string     desc;                                 //进行时标题（如采矿）
		public string     desc_time;                                 //进行时标题（如采矿完成xx%）
		public string     desc_introduce;                                 //事件介绍（可用于事件详情界面）
                        public XjObj() {}
        public override void Build()
                {
                }
}
