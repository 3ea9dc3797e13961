/*
 * Holds one damage-ranking reward row. In Build it turns the reward strings into item/count pairs
 * and files the row under its type in StaticConfig.WorldBossRankAwards. Only types 1 and 2 are
 * filed; any other type is logged as an error and left out of the lookup. Rows of the same type
 * collect in one shared list in the order Build runs on them.
 */
using System.Collections.Generic;
using WorldBossAwardType = game.modules.WorldBoss.WorldBossAwardType;
using System;

public class WorldbossDamageRankObj : CsvBase
{
		public int     type;                                 //伤害类型
		public int     rank;                                 //排名序号
		public string[]     rank_reward_everyday;                                 //每日奖励
		public string     rank_name;                                 //等级名称(界面显示)
        public List<DamageRankAward> awards;                                 //每日奖励

        public WorldbossDamageRankObj() {}
        public override void Build()
        {
            awards = new List<DamageRankAward>();
            for (int i = 0; i < rank_reward_everyday.Length; i++)
            {
                // Each entry has the form itemId%count. A missing % throws
                // IndexOutOfRangeException and a non-integer part throws FormatException; either
                // aborts Build before the row is registered.
                string[] str = rank_reward_everyday[i].Split('%');
                int itemId = int.Parse(str[0]);
                int count = int.Parse(str[1]);
                awards.Add(new DamageRankAward(itemId, count));
            }
            if (type == 1 || type == 2)
            {
                // The first row of a type creates that type's list. Later rows append to it with
                // no check for a row that is already there.
                if (StaticConfig.WorldBossRankAwards.ContainsKey((WorldBossAwardType)type))
                    StaticConfig.WorldBossRankAwards[(WorldBossAwardType)type].Add(this);
                else
                {
                    List<WorldbossDamageRankObj> result = new List<WorldbossDamageRankObj>();
                    result.Add(this);
                    StaticConfig.WorldBossRankAwards[(WorldBossAwardType)type] = result;
                }
            }
            else
                SuperDebug.LogErrorFormat("WorldbossDamageRankObj,ID:{0}无效的伤害排行奖励类型type:{1}", ID,type);
        }
        public struct DamageRankAward
        {
            public int itemId;
            public int count;
            public DamageRankAward(int _itemId,int _count)
            {
                this.itemId = _itemId;
                this.count = _count;
            }
        }

}
