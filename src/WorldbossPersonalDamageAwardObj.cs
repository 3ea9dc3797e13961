/*
 * Holds a personal damage reward row with a base-value multiple and reward strings. Build parses
 * each itemId%count string into a DamageAward in awards, keeping their order.
 */
using System.Collections.Generic;

public class WorldbossPersonalDamageAwardObj : CsvBase
{
		public int     condition_multiple;                                 //基准值倍数
		public string[]     rank_reward_everyday;                                 //每日奖励
        public List<DamageAward> awards;        //每日奖励

        public WorldbossPersonalDamageAwardObj() {}
        public override void Build()
        {
            // A fresh list is made on every call, so running Build again does not duplicate
            // entries. A malformed entry throws from the Split indexing or from int.Parse and
            // stops the parse.
            awards = new List<DamageAward>();
            for (int i = 0; i < rank_reward_everyday.Length; i++)
            {
                string[] str = rank_reward_everyday[i].Split('%');
                int itemId = int.Parse(str[0]);
                int count = int.Parse(str[1]);
                awards.Add(new DamageAward(itemId, count));
            }
        }
        public struct DamageAward
        {
            public int itemId;
            public int count;
            public DamageAward(int _itemId, int _count)
            {
                this.itemId = _itemId;
                this.count = _count;
            }
        }
}
