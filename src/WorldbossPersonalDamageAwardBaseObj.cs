/// <summary>
/// Holds a row's day number and integer base value; Build does nothing.
/// </summary>
public class WorldbossPersonalDamageAwardBaseObj : CsvBase
{
		public int     day;                                 //天数
		public int     base_value;                                 //基准值
                        public WorldbossPersonalDamageAwardBaseObj() {}
        public override void Build()
                {
                }
}
