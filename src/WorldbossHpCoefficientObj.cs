/// <summary>
/// Holds a row's blood_volume strings and a float ratio; Build is empty, so the range strings are
/// stored unparsed.
/// </summary>
public class WorldbossHpCoefficientObj : CsvBase
{
		public string[]     blood_volume;                                 //血量范围
		public float     victory_defeat_ratio;                                 //胜败血量比例
                        public WorldbossHpCoefficientObj() {}
        public override void Build()
                {
                }
}
