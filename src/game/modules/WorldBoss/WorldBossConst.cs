/*
 * Holds shared World Boss constants: notification names, timing values in seconds, rank list caps,
 * simulation fight limits, effect ids and the TextCsv keys whose translated templates the views
 * load. The string constants are plain identifiers, so a sender and a listener agree only when
 * both use the same constant. Text keys with {n} placeholders expect that many arguments in order,
 * as in the simulation fight view, which passes the attacker and then the defender.
 */
namespace game.modules.WorldBoss
{
	public class WorldBossConst
	{
		//通知用的tag
		public const string WORLD_BOSS_EVENT_TAG					="WORLD_BOSS_EVENT_TAG";										//世界BossEventTag

		/// <summary>
		/// Float seconds, like the fighting UI refresh interval below.
		/// </summary>
		public const float BubbleTimeInterval = 15f;												//气泡冒泡的时间控制
		public const float BubbleShowTime = 3f;														//战斗结果显示的时间

		public const float FightingUIRefreshTimeInterval = 5f;
	
		/// <summary>
		/// Each event value repeats its constant's name, which keeps the names distinct from one
		/// another.
		/// </summary>
		public const string WORLD_BOSS_STATE_CHANGE 				="WORLD_BOSS_STATE_CHANGE";									//通知世界BOSS状态变化
		public const string WORLD_BOSS_FIGHT_CD_OK 					="WORLD_BOSS_FIGHT_CD_OK";									//通知世界BOSS战斗CD时间到
		public const string WORLD_BOSS_SET_FLUSH_CD 				="WORLD_BOSS_SET_FLUSH_CD";									//通知世界BOSS刷新CD时间	
		public const string WORLD_BOSS_AUTO_FIGHT_NOTIFY 			="WORLD_BOSS_AUTO_FIGHT_NOTIFY";							//挂机战斗通知
		public const string WORLD_BOSS_IN_PROGRESS_CHANGE 			="WORLD_BOSS_IN_PROGRESS_CHANGE";							//通知战报展开关闭状态变化

		public const string WORLD_BOSS_FIGHT_NEXT_BOUT 				="WORLD_BOSS_FIGHT_NEXT_BOUT";								//通知世界BOSS下一回合

// 服务器到客户端
		public const string WORLD_BOSS_S2C_RESP_BOSS_HP = "WORLD_BOSS_S2C_RESP_BOSS_HP";
		/// <summary>
		/// Server-to-client response names; the boss HP entry above follows the same pattern
		/// without a trailing comment.
		/// </summary>
		public const string WORLD_BOSS_S2C_RESP_RANK		="WORLD_BOSS_S2C_RESP_RANK";												//通知世界BOSS伤害排行
		public const string WORLD_BOSS_S2C_RESP_BATTLE_REPORT		="WORLD_BOSS_S2C_RESP_BATTLE_REPORT";

		/// <summary>
		/// Caps on how many rows each rank view lists: 100 personal entries against 10 guild
		/// entries.
		/// </summary>
		public const int PersonalRankViewShowItemCount 				= 100;														//个人排行榜显示数量限制
		public const int GuildRankViewShowItemCount 				= 10;														//公会排行榜显示数量限制

		//模拟战斗用

		public const int SimulationFightSkipTime			 		= 5;														//模拟战斗可快进时间
		/// <summary>
		/// A simulation fight runs five rounds at most.
		/// </summary>
		public const int SimulationFightRoundCountLimit 			= 5;														//模拟战斗最大回合数

		public const string WORLD_BOSS_REFRESH_RED_POINT			="WORLD_BOSS_REFRESH_RED_POINT";											//刷新Boss是否开始红点提示通知

		public const int EffIdInProgressEntrance 					= 5000103;
		public const int EffIdBossBeHit 							= 5000105;

		/// <summary>
		/// Keys for TextCsv.Load. The trailing comments give each template's text, and the {n}
		/// slots are filled by the arguments passed after the key.
		/// </summary>
		public const string textCauseHarm							="UI_daily_boss_1";											//你对{0}造成了{1}伤害
		public const string textSomeOneCauseHarm					="UI_daily_boss_2";											//{0}对{1}造成了{2}伤害
		public const string textFightVictory						="UI_daily_boss_3";											//用伤害的30%进行奖励
		public const string textFightDefeated						="UI_daily_boss_4";											//战斗失败，挂机设置中的出战CD已自动清除
		public const string textLastAttack							="UI_daily_boss_5";											//最后一击
		public const string textFlushCDTimes						="UI_daily_boss_6";											//今日可重置次数  vip1奖励
		public const string textPersonalDamageAwardDesc				="UI_daily_boss_7"; 										//累计15次
		public const string textPersonalDamageAwardItemDesc			="UI_daily_boss_8"; 										//伤害达到{0}
		public const string textPersonalRankAwardDesc				="UI_daily_boss_9";											//最后一击获得第9名 {0}名
		public const string textPersonalRankAwardItemDesc			="UI_daily_boss_10";										//名
		public const string textGuildRankAwardDesc					="UI_daily_boss_11";										//造成伤害的{0}%作为奖励
		public const string textPersonalDamageRankDesc				="UI_daily_boss_12";										//最高伤害{0}
		/// <summary>
		/// Reuses key UI_daily_boss_12, so the personal and guild damage rank labels always load
		/// the same template.
		/// </summary>
		public const string textGuildDamageRankDesc					="UI_daily_boss_12";										//最高伤害{0}
		public const string textFightCDOk							="UI_daily_boss_13";										//CD结束

		public const string textReqTrusteeshipSucceedTrue			="UI_daily_boss_31";										//战斗成功，奖励已发放邮箱
		public const string textReqTrusteeshipSucceedFalse			="UI_daily_boss_32";										//战斗失败
		/// <summary>
		/// These failure templates take the returned code as {0}.
		/// </summary>
		public const string textReqTrusteeshipDefeatedRetCode		="UI_daily_boss_14";										//无法开启人物托管:{0}
		public const string textReqInfoDefeatedRetCode				="UI_daily_boss_15";										//无法获取Boss数据:{0}
		/// <summary>
		/// Key numbers are not in order here, since 20 to 23 come before 16, so look a key up by
		/// its string rather than by its position.
		/// </summary>
		public const string textReqFlushFightCDErrorNotEnoughMoney	="UI_daily_boss_20";										//钻石不足
		public const string textReqFlushFightCDErrorFightCDAlreadyOK="UI_daily_boss_21";										//战斗CD已经结束
		public const string textReqFlushFightCDErrorFlushTimesNotEnough="UI_daily_boss_22";										//可刷新次数不足
		public const string textReqFlushFightCDErrorFlushCDing		="UI_daily_boss_23";										//处于刷新CD时间内
		public const string textReqFlushFightCDError				="UI_daily_boss_16";										//无法重置战斗CD:{0}
		public const string textReqRankDefeatedRetCode				="UI_daily_boss_17";										//无法查看排行榜{0}
		public const string textReqPersonalDamageAwardDefeatedRetCode="UI_daily_boss_18";										//无法获取伤害奖励:{0}
		public const string textVipNotEnough 						="UI_daily_boss_19";										//您的vip等级不足，只有vip{0}以上可以使用本功能。
		public const string textReqFightErrorCD						="UI_daily_boss_24";										//发起战斗失败,当前处于战斗CD时间中
		public const string textReqFightErrorBossDided				="UI_daily_boss_25";										//Boss已经死了
		public const string textReqFightError						="UI_daily_boss_26";										//发起战斗失败:{0}

		public const string textRule								="rule_worldboss";											//世界BOSS规

		/// <summary>
		/// Round headings: the self form takes the round and the opponent, while the other form
		/// takes the round and both names.
		/// </summary>
		public const string textRoundSelf							="UI_daily_boss_33";										//第{0}回合 你 对 {1}
		public const string textRoundXXX							="UI_daily_boss_34";										//第{0}回合 {1} 对 {2}	

		/// <summary>
		/// Keys 35 to 38 match the Normal, Crit, ArmorPenetration and StrikeBack cases in the
		/// simulation fight view's GetActionText, which passes the attacker as {0} and the defender
		/// as {1}; key 39 is appended when an action kills.
		/// </summary>
		public const string textDamageNormal						="UI_daily_boss_35";										//{0}造成普通伤害{1}
		public const string textDamageCrit							="UI_daily_boss_36";										//{0}暴击{1} 
		public const string textDamageArmorPenetration				="UI_daily_boss_37";										//{0}破击{1}
		public const string textDamageStrikeBack					="UI_daily_boss_38";										//{0}反击{1}
		public const string textKilled								="UI_daily_boss_39";										//{1}已经死亡
		/// <summary>
		/// The view fills key 40 with the opponent name and total damage, and shows key 41 only
		/// when the report marks the opponent killed.
		/// </summary>
		public const string textHowMuchHarmIsDoneToWhom				="UI_daily_boss_40";										//总共对{0}造成了{1}伤害
		public const string textKillBoss							="UI_daily_boss_41";										//恭喜KO战报了

		/// <summary>
		/// The view's SetBtn loads key 42 for the Close state and key 43 for both skip states.
		/// </summary>
		public const string textClose								="UI_daily_boss_42";										//关闭
		public const string textSkip								="UI_daily_boss_43";										//快进

		public const string textBracket								="UI_daily_boss_44";										//（{0}）
		public const string textInProgress							="UI_daily_boss_45";										//战报
		public const string textReportOn							="UI_daily_boss_46";										//飘字开
		public const string textReportOff							="UI_daily_boss_47";										//飘字关


		public const string textRankOutOfRangePersonal				="UI_daily_boss_49";										// ing_1000排名开外，参与最后一击即可获得100名以上排名
		public const string textRankOutOfRangeGuild					="UI_daily_boss_50";										// ing_1000排名开外

		public const string textNoRank								="UI_daily_boss_51";										// 参与最后一击可获得排名奖励

		//本地保存标签Key
		public const string ReportOnOffKey							="ReportOnOffKey";
	}
}
