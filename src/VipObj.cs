/// <summary>
/// Holds one VIP row: the experience needed, paid and free gift item IDs with prices and currency
/// type, unlocked function keys, chat colour ints, red-envelope and tower limits, and extra daily
/// reward strings. VipObj_c.Init sets every field from a binary stream and then calls Fix. Build is
/// overridden with an empty body, so no derived data is built from these fields here.
/// </summary>
public class VipObj : CsvBase
{
		public int     exp;                                 //需要vip经验
		public int     itembaseid_pay;                                 //VIP礼包ID（付费）
		public int     currency_type;                                 //vip礼包货币类型
		public int     original_price;                                 //原价
		public int     present_price;                                 //赠送价格
		public int     itembaseid_free;                                 //VIP礼包ID（赠送）
		/// <summary>
		/// Filled from a count-prefixed run of strings in the stream; a count of zero leaves an
		/// empty array rather than null.
		/// </summary>
		public string[]     functions;                                 //解锁功能列表
		public string[]     vip_crit_multiplying;                                 //变化vip暴击倍率
		public string[]     vip_text;                                 //(删除)VIP描述
		public int     crit_change;                                 //(没用了)变化基础暴击概率
		public string     head_icon;                                 //VIP等级对应头像IconID
		public string     head_speak;                                 //(删除)VIP等级对应头像展开话语
		public int     worldboss_flush_times;                                 //全服世界BOSS次数(整数)
		public int[]     chat_name_color;                                 //VIP聊天颜色
		public int     gold_redenvelopes_rob_num;                                 //金币红包抢到个数
		public int     diamonds_redenvelopes_rob_num;                                 //全服红包抢到个数
		public int     scientific_redenvelopes_rob_num;                                 //晶钻红包抢到个数
		public int     rob_all_num;                                 //抢红包总次数上限
		public int     send_all_num;                                 //发红包总次数上限
		public int     tower_max;                                 //爬塔次数上限
		public int     tower_level;                                 //爬塔可开启层数
		public int     vip_bonus;                                 //VIP额外奖励id
		public string[]     room_extra_awd;                                 //每天额外奖励
                        public VipObj() {}
        /// <summary>
        /// Empty, so the string arrays above stay raw strings and are not parsed into other
        /// structures.
        /// </summary>
        public override void Build()
                {
                }
}
