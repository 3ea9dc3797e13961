/*
 * Holds one simulated-fight text row: a damage type, two shares, a success condition, and attack
 * and death texts. In Build it registers itself in StaticConfig.WorldBossHurtType, keyed by
 * damage_type cast to WBSimulationFightHurtType.
 */
using WBSimulationFightHurtType = game.modules.WorldBoss.WBSimulationFightHurtType;

public class WorldbossNewspaperObj : CsvBase
{
		public int     damage_type;                                 //伤害类型
		public int     probability_me;                                 //玩家游击军占比
		public int     probability_boss;                                 //Boss占比
		public int     condition_kill;                                 //成功条件
		public string     dec_attack;                                 //玩家游击军攻击
		public string     dec_death;                                 //玩家游击军死亡
                        public WorldbossNewspaperObj() {}
        public override void Build()
        {
            StaticConfig.WorldBossHurtType.Add((WBSimulationFightHurtType)damage_type, this);
        }
}
