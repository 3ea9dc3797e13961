/// <summary>
/// Holds the world boss schedule and settings row: int arrays for reset, fight, award-mail and
/// award-reset times, CD and limit times, the rage HP threshold, VIP and level gates, a BGM ID,
/// drop group and kill reward strings, and a float message time. Build is empty, so none of these
/// arrays or strings is parsed here.
/// </summary>
public class WorldbossObj : CsvBase
{
		public int[]     reset_time;                                 //排名结算时间
		public int[]     fight_time;                                 //战斗开放时间
		public int     fight_limit_time;                                 //战斗限制时间（时:分:秒）
		public int     fight_cd;                                 //战斗CD时间
		public int     flush_cd;                                 //刷新CD时间
		public int[]     send_rank_award_time;                                 //发排名奖励邮件时间
		public int     rage_hp_percent;                                 //世界BOSS转阶段血量
		public int[]     rank_award_reset_time;                                 //排行奖励结算时间
		public int     afk_vip;                                 //战力挂机领奖VIP等级
		public int     custome_level;                                 //挑战操控引导解锁
		public int     bgm_id;                                 //战斗BGM
		public string[]     drop_group_list;                                 //世界BOSS掉落组（普通、狂暴）
		public string[]     kill_reward;                                 //世界BOSS击杀奖励（邮件）
		public float     message_time;                                 //世界BOSS消息滚动时间
                        public WorldbossObj() {}
        public override void Build()
                {
                }
}
