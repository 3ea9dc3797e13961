/// <summary>
/// Holds a row's ID and an integer cost; Build does nothing.
/// </summary>
public class WorldbossCdObj : CsvBase
{
		public int     cost;                                 //元宝数量
                        public WorldbossCdObj() {}
        public override void Build()
                {
                }
}
