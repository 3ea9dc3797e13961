/// <summary>
/// Holds one welfare entry: a type, a progress counter, an unlock level, award strings, a text ID
/// and a description, and two ints for a UI jump and a rank. Build is empty, so the award strings
/// stay unparsed here.
/// </summary>
public class WorkdayWelfareObj : CsvBase
{
		public int     type;                                 //类型
		public int     counter;                                 //进度
		public int     unlock_level;                                 //解锁等级
		public string[]     award;                                 //奖励
		public string     welfare_text_id;                                 //战力提升文本
		public int     welfare_go_ui;                                 //特殊红点功能跳转
		public int     welfare_rank_id;                                 //子界面排名
		public string     desc;                                 //功能简介
                        public WorkdayWelfareObj() {}
        public override void Build()
                {
                }
}
