/// <summary>
/// Global settings row. Most int arrays whose descriptions end in [0,0] or [0,0,0] are camera
/// presets or hero slot settings. getCameraByIndex maps a preset number to its array and
/// getHeroPositionByIndex maps a slot number from 1 to 6. Declaration order here does not define
/// the file layout; that is set by the loader.
/// </summary>
public class CommonObj : CsvBase{
/// <summary>
/// 人物最高等级上限
/// </summary>
public int max_player_level;
/// <summary>
/// 伤害下限
/// </summary>
public int hurt_floor;
/// <summary>
/// 伤害上限
/// </summary>
public int hurt_top;
/// <summary>
/// 属性点最大分配点数
/// </summary>
public int max_phy;
/// <summary>
/// 连击权重
/// </summary>
public int combo_weight;
/// <summary>
/// 暴击比率
/// </summary>
public float crit_ratio;
/// <summary>
/// 破防比率
/// </summary>
public float block_ratio;
/// <summary>
/// 能量上限
/// </summary>
public int energy_max;
/// <summary>
/// 支付系数vip差量
/// </summary>
public float pay_money_vip_change;
/// <summary>
/// 打开可去往的区域
/// </summary>
public int[] world_have_region;
/// <summary>
/// 加载图 (新)
/// </summary>
public string[] loading_pic;
/// <summary>
/// 基础镜头
/// </summary>
public int[] camera1;
/// <summary>
/// 对白镜头
/// </summary>
public int[] camera3;
/// <summary>
/// 特殊镜头（过剧情）
/// </summary>
public int[] camera8;
/// <summary>
/// 击退镜头
/// </summary>
public int[] camera9;
/// <summary>
/// 终结技镜头
/// </summary>
public int[] camera10;
/// <summary>
/// 主主镜
/// </summary>
public int[] main_camera;
/// <summary>
/// 一号位人物设定[0,0]
/// </summary>
public int[] hero_position1;
/// <summary>
/// 二号位人物设定[0,0]
/// </summary>
public int[] hero_position2;
/// <summary>
/// 三号位人物设定[0,0]
/// </summary>
public int[] hero_position3;
/// <summary>
/// 四号位人物设定[0,0]
/// </summary>
public int[] hero_position4;
/// <summary>
/// 五号位人物设定[0,0]
/// </summary>
public int[] hero_position5;
/// <summary>
/// 六号位人物设定[0,0]
/// </summary>
public int[] hero_position6;
/// <summary>
/// 进入主界面镜头[0,0,0]
/// </summary>
public int[] array_interface;
/// <summary>
/// 庭院镜1[0,0,0]
/// </summary>
public int[] camera20;
/// <summary>
/// 庭院镜2[0,0,0]
/// </summary>
public int[] camera21;
/// <summary>
/// 镜头运动1_1[0,0,0]
/// </summary>
public int[] camera30;
/// <summary>
/// 镜头运动2_1[0,0,0]
/// </summary>
public int[] camera31;
/// <summary>
/// 镜头运动3_1[0,0,0]
/// </summary>
public int[] camera32;
/// <summary>
/// 镜头运动4_1[0,0,0]
/// </summary>
public int[] camera33;
/// <summary>
/// 镜头运动5_1[0,0,0]
/// </summary>
public int[] camera34;
/// <summary>
/// 镜头运动6_1[0,0,0]
/// </summary>
public int[] camera35;
/// <summary>
/// 镜头运动7_1[0,0,0]
/// </summary>
public int[] camera36;
/// <summary>
/// 镜头运动8_1[0,0,0]
/// </summary>
public int[] camera37;
/// <summary>
/// 主镜头10_1[0,0,0]
/// </summary>
public int[] camera1000;
/// <summary>
/// 1号位镜头运动（第一回合闲置）[0,0,0]
/// </summary>
public int[] camera101;
/// <summary>
/// 2号位镜头运动（第一回合闲置）[0,0,0]
/// </summary>
public int[] camera102;
/// <summary>
/// 3号位镜头运动（第一回合闲置）[0,0,0]
/// </summary>
public int[] camera103;
/// <summary>
/// 4号位镜头运动（第一回合闲置）[0,0,0]
/// </summary>
public int[] camera104;
/// <summary>
/// 5号位镜头运动（第一回合闲置）[0,0,0]
/// </summary>
public int[] camera105;
/// <summary>
/// 6号位镜头运动（第一回合闲置）[0,0,0]
/// </summary>
public int[] camera106;
/// <summary>
/// 1号位镜头运动（第一回合开始）[0,0,0]
/// </summary>
public int[] camera201;
/// <summary>
/// 2号位镜头运动（第一回合开始）[0,0,0]
/// </summary>
public int[] camera202;
/// <summary>
/// 3号位镜头运动（第一回合开始）[0,0,0]
/// </summary>
public int[] camera203;
/// <summary>
/// 4号位镜头运动（第一回合开始）[0,0,0]
/// </summary>
public int[] camera204;
/// <summary>
/// 1号位镜头运动（第一回合结束）[0,0,0]
/// </summary>
public int[] camera301;
/// <summary>
/// 2号位镜头运动（第一回合结束）[0,0,0]
/// </summary>
public int[] camera302;
/// <summary>
/// 3号位镜头运动（第一回合结束）[0,0,0]
/// </summary>
public int[] camera303;
/// <summary>
/// 4号位镜头运动（第一回合结束）[0,0,0]
/// </summary>
public int[] camera304;
/// <summary>
/// 1号位镜头运动（第一回合出手后1）[0,0,0]
/// </summary>
public int[] camera401;
/// <summary>
/// 2号位镜头运动（第一回合出手后1）[0,0,0]
/// </summary>
public int[] camera402;
/// <summary>
/// 3号位镜头运动（第一回合出手后1）[0,0,0]
/// </summary>
public int[] camera403;
/// <summary>
/// 4号位镜头运动（第一回合出手后1）[0,0,0]
/// </summary>
public int[] camera404;
/// <summary>
/// 1号位镜头运动模式2（第一回合开始）[0,0,0]
/// </summary>
public int[] camera10001;
/// <summary>
/// 2号位镜头运动模式2（第一回合开始）[0,0,0]
/// </summary>
public int[] camera10002;
/// <summary>
/// 3号位镜头运动模式2（第一回合开始）[0,0,0]
/// </summary>
public int[] camera10003;
/// <summary>
/// 4号位镜头运动模式2（第一回合开始）[0,0,0]
/// </summary>
public int[] camera10004;
/// <summary>
/// 5号位镜头运动模式2（第一回合开始）[0,0,0]
/// </summary>
public int[] camera10005;
/// <summary>
/// 6号位镜头运动模式2（第一回合开始）[0,0,0]
/// </summary>
public int[] camera10006;
/// <summary>
/// 主主镜模式2[0,0,0]
/// </summary>
public int[] camera10007;
/// <summary>
/// 1号位镜头运动模式2（第一回合结束）[0,0,0]
/// </summary>
public int[] camera20001;
/// <summary>
/// 2号位镜头运动模式2（第一回合结束）[0,0,0]
/// </summary>
public int[] camera20002;
/// <summary>
/// 3号位镜头运动模式2（第一回合结束）[0,0,0]
/// </summary>
public int[] camera20003;
/// <summary>
/// 4号位镜头运动模式2（第一回合结束）[0,0,0]
/// </summary>
public int[] camera20004;
/// <summary>
/// 5号位镜头运动模式2（第一回合结束）[0,0,0]
/// </summary>
public int[] camera20005;
/// <summary>
/// 6号位镜头运动模式2（第一回合结束）[0,0,0]
/// </summary>
public int[] camera20006;
/// <summary>
/// 主主镜模式2[0,0,0]
/// </summary>
public int[] camera20007;
/// <summary>
/// 1号位镜头运动3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30001;
/// <summary>
/// 2号位镜头运动3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30002;
/// <summary>
/// 3号位镜头运动3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30003;
/// <summary>
/// 4号位镜头运动3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30004;
/// <summary>
/// 5号位镜头运动3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30005;
/// <summary>
/// 6号位镜头运动3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30006;
/// <summary>
/// 主主镜3（战斗中的自动技能）[0,0,0]
/// </summary>
public int[] camera30007;
/// <summary>
/// 主主镜模式3（镜头2模式停留）[0,0,0]
/// </summary>
public int[] camera30008;
/// <summary>
/// 全屏模式技能镜头[0,0,0]
/// </summary>
public int[] camera30009;
/// <summary>
/// 1号位镜头运动模式4（第一回合开始）（特殊镜头模式2-一回合后）[0,0,0]
/// </summary>
public int[] camera40001;
/// <summary>
/// 2号位镜头运动模式4（第一回合开始）[0,0,0]
/// </summary>
public int[] camera40002;
/// <summary>
/// 3号位镜头运动模式4（第一回合开始）[0,0,0]
/// </summary>
public int[] camera40003;
/// <summary>
/// 4号位镜头运动模式4（第一回合开始）[0,0,0]
/// </summary>
public int[] camera40004;
/// <summary>
/// 5号位镜头运动模式4（第一回合开始）[0,0,0]
/// </summary>
public int[] camera40005;
/// <summary>
/// 6号位镜头运动模式4（第一回合开始）[0,0,0]
/// </summary>
public int[] camera40006;
/// <summary>
/// 全屏镜头运动模式4[0,0,0]
/// </summary>
public int[] camera40007;
/// <summary>
/// 1号位镜头运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50001;
/// <summary>
/// 2号位镜头运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50002;
/// <summary>
/// 3号位镜头运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50003;
/// <summary>
/// 4号位镜头运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50004;
/// <summary>
/// 5号位镜头运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50005;
/// <summary>
/// 6号位镜头运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50006;
/// <summary>
/// 主镜运动模式5（断招时）[0,0,0]
/// </summary>
public int[] camera50007;
/// <summary>
/// 龙辉斩（全屏镜头5）[0,0,0]
/// </summary>
public int[] camera50008;
/// <summary>
/// 绯红灭破【一】特殊镜（全屏镜头6-1-1）[0,0,0]
/// </summary>
public int[] camera60001;
/// <summary>
/// 绯红灭破【一】特殊镜（全屏镜头6-1-2）[0,0,0]
/// </summary>
public int[] camera60002;
/// <summary>
/// 绯红灭破【一】特殊镜（全屏镜头6-2-1）[0,0,0]
/// </summary>
public int[] camera60003;
/// <summary>
/// 绯红灭破【一】特殊镜（全屏镜头6-2-2）[0,0,0]
/// </summary>
public int[] camera60004;
/// <summary>
/// 跳出镜（全屏镜头7-1）[0,0,0]
/// </summary>
public int[] camera70001;
/// <summary>
/// 跳出镜（全屏镜头7-1-运动结束）[0,0,0]
/// </summary>
public int[] camera70002;
/// <summary>
/// 跳出镜（全屏镜头7-1-动作开始）[0,0,0]
/// </summary>
public int[] camera70003;
/// <summary>
/// 跳出镜（全屏镜头7-1-空中动作）[0,0,0]
/// </summary>
public int[] camera70004;
/// <summary>
/// 跳出镜（全屏镜头7-1-攻击动作）[0,0,0]
/// </summary>
public int[] camera70005;
/// <summary>
/// 绯红灭破【二】特殊镜（除自己外全部动态模糊）[0,0,0]
/// </summary>
public int[] camera80001;
/// <summary>
/// 绯红灭破【二】特殊镜（除自己外全部模糊钻石）[0,0,0]
/// </summary>
public int[] camera80002;
/// <summary>
/// 暴击强化（感叹号）[0,0,0]
/// </summary>
public int[] camera80003;
/// <summary>
/// 过场镜头入场1-1[0,0,0]
/// </summary>
public int[] camera90001;
/// <summary>
/// 过场镜头入场1-2[0,0,0]
/// </summary>
public int[] camera90002;
/// <summary>
/// 过场镜头入场1-3[0,0,0]
/// </summary>
public int[] camera90003;
/// <summary>
/// 过场镜头入场2-1[0,0,0]
/// </summary>
public int[] camera90004;
/// <summary>
/// 过场镜头入场2-2[0,0,0]
/// </summary>
public int[] camera90005;
/// <summary>
/// 过场镜头入场2-3[0,0,0]
/// </summary>
public int[] camera90006;
/// <summary>
/// 过场镜头入场3-1[0,0,0]
/// </summary>
public int[] camera90007;
/// <summary>
/// 过场镜头入场3-2[0,0,0]
/// </summary>
public int[] camera90008;
/// <summary>
/// 过场镜头入场3-3[0,0,0]
/// </summary>
public int[] camera90009;
/// <summary>
/// 攻击系数
/// </summary>
public int atk_k;
/// <summary>
/// 冲防系数
/// </summary>
public int def_m;
/// <summary>
/// 战系数
/// </summary>
public int career_atk_k;
/// <summary>
/// 战偏
/// </summary>
public int career_atk_b;
/// <summary>
/// 战上限
/// </summary>
public int damage_atk_limit;
/// <summary>
/// 防系数
/// </summary>
public int career_def_k;
/// <summary>
/// 防偏
/// </summary>
public int career_def_b;
/// <summary>
/// 防上限
/// </summary>
public int damage_def_limit;
/// <summary>
/// 术系数
/// </summary>
public int career_ski_k;
/// <summary>
/// 术偏
/// </summary>
public int career_ski_b;
/// <summary>
/// 术上限
/// </summary>
public int damage_ski_limit;
/// <summary>
/// 电力回复
/// </summary>
public int power_recover;
/// <summary>
/// 回复电力的时间点
/// </summary>
public int[] time_get_power;
/// <summary>
/// 回复电力量
/// </summary>
public int[] get_power_num;
/// <summary>
/// UI界面场景--场景的透视角度
/// </summary>
public float ui_skybox;
/// <summary>
/// 玩家购买体力的上线
/// </summary>
public int user_energy_limit;
/// <summary>
/// 玩家购买货币的上线
/// </summary>
public int user_currency_limit;
/// <summary>
/// 金币单抽消耗的道具ID
/// </summary>
public int gold_token_id;
/// <summary>
/// 钻石单抽消耗的道具ID
/// </summary>
public int gem_token_id;
/// <summary>
/// 开启宝箱道具
/// </summary>
public int box_token_id;
/// <summary>
/// 金币单抽价格
/// </summary>
public int one_gold_price;
/// <summary>
/// 金币十连抽抽价格
/// </summary>
public int ten_gold_price;
/// <summary>
/// 钻石单抽价格
/// </summary>
public int one_gem_price;
/// <summary>
/// 钻石十连抽抽价格
/// </summary>
public int ten_gem_price;
/// <summary>
/// 金币单抽一天免费的次数
/// </summary>
public int gold_free_num;
/// <summary>
/// 金币单抽免费的CD时间
/// </summary>
public int gold_free_time;
/// <summary>
/// 开启一个宝箱消耗的金币数量
/// </summary>
public int open_box_price;
/// <summary>
/// 十连开一个宝箱消耗的金币数量
/// </summary>
public int ten_open_box;
/// <summary>
/// 免费开启宝箱数量
/// </summary>
public int free_open_box_num;
/// <summary>
/// 多少次以内必出//运气值
/// </summary>
public int open_box_lucky;
/// <summary>
/// 金币多少次必出//多少次必出
/// </summary>
public int gold_price_num;
/// <summary>
/// 金币多少次必出一个英雄
/// </summary>
public int gold_single_price_num;
/// <summary>
/// 钻石多少次必出//多少次必出
/// </summary>
public int gem_price_num;
/// <summary>
/// 钻石多少次必出一个英雄
/// </summary>
public int gem_single_price_num;
/// <summary>
/// 体力补充价格上限金币道具数
/// </summary>
public int gold_price_item;
/// <summary>
/// 体力补充价格上限钻石道具数
/// </summary>
public int gem_price_item;
/// <summary>
/// 补签券补签数量1
/// </summary>
public int ticket_single_develop_num;
/// <summary>
/// 补签券补签数量10
/// </summary>
public int ticket_develop_num;
/// <summary>
/// 杀怪能量
/// </summary>
public int killman_get_energy;
/// <summary>
/// 波次换算能量
/// </summary>
public int wave_change_energy;
/// <summary>
/// PVE推荐战力（前排）
/// </summary>
public int prepare_forepart_fight;
/// <summary>
/// PVE推荐战力（后排）
/// </summary>
public int prepare_back_fight;
/// <summary>
/// PVE回合数
/// </summary>
public int round_num_pve;
/// <summary>
/// 刷新时间（周）
/// </summary>
public int reset_time;
/// <summary>
/// PVE购买挑战次数日上限
/// </summary>
public int pve_buy_challenge;
/// <summary>
/// 普通副本扫荡次数
/// </summary>
public int[] normal_pve_10mopup;
/// <summary>
/// 精英副本扫荡次数
/// </summary>
public int[] normal_pve_50mopup;
/// <summary>
/// 困难副本扫荡次数
/// </summary>
public int[] hard_pve_3mopup;
/// <summary>
/// 日常活动副本扫荡次数
/// </summary>
public int[] daily_activity_mopup;
/// <summary>
/// 公会副本扫荡次数
/// </summary>
public int[] society_lottery_mopup;
/// <summary>
/// 训练所副本扫荡次数
/// </summary>
public int[] train_all_mopup;
/// <summary>
/// 副本通过入口图片[通关，未通关]
/// </summary>
public string[] normal_level_image;
/// <summary>
/// 副本通过入口图片[通关，未通关]
/// </summary>
public string[] hard_level_image;
/// <summary>
/// 夜话副本通过入口图片[通关，未通关]
/// </summary>
public string[] night_level_image;
/// <summary>
/// 每次购买体力的颗数
/// </summary>
public int buy_engiry_amount;
/// <summary>
/// 改名消耗数量
/// </summary>
public int turn_name_cost;
/// <summary>
/// 每日任务分页刷新时间[hour,min]
/// </summary>
public string task_refresh_everyday;
/// <summary>
/// PVP_挑战消耗挑战券
/// </summary>
public int pvp_challenge_ticket;
/// <summary>
/// 膜拜获得金币
/// </summary>
public int pvp_mobai_gold;
/// <summary>
/// 送花获得金币
/// </summary>
public int pvp_songhua_gold;
/// <summary>
/// 膜拜转换金币的系数
/// </summary>
public int mobai_convert_gold;
/// <summary>
/// 送花转换金币的系数
/// </summary>
public int songhua_convert_gold;
/// <summary>
/// 活动描述门槛
/// </summary>
public int pvp_constend_limit;
/// <summary>
/// PVP_胜利的积分
/// </summary>
public int pvp_win_integral;
/// <summary>
/// PVP_失败的积分
/// </summary>
public int pvp_lose_integral;
/// <summary>
/// PVP_免费挑战次数
/// </summary>
public int pvp_free_challenge;
/// <summary>
/// PVP_特殊排名文本
/// </summary>
public string pvp_special_text;
/// <summary>
/// PVP_战力分数积分
/// </summary>
public int pvp_level_score;
/// <summary>
/// PVP_战斗三回合最大时间
/// </summary>
public int pvp_limit_time;
/// <summary>
/// PVP_免费刷新对手次数
/// </summary>
public int pvp_free_refresh;
/// <summary>
/// PVP玩法说明
/// </summary>
public string[] pvp_explan;
/// <summary>
/// PVP奖励说明
/// </summary>
public string[] pvp_rewardexplain;
/// <summary>
/// 前排战力系数
/// </summary>
public float fighting_attack_k;
/// <summary>
/// 后排战力系数
/// </summary>
public float fighting_attack_b;
/// <summary>
/// 额外怒气
/// </summary>
public float add_anger_per_hp;
/// <summary>
/// 献花金牌率
/// </summary>
public int[] pvp_celebrate_rate;
/// <summary>
/// 黄金活动总时间
/// </summary>
public int gold_level_time;
/// <summary>
/// 黄金活动解锁CD时间
/// </summary>
public int gold_level_cd;
/// <summary>
/// 获得金币活动物品时间
/// </summary>
public int[] gold_level_item;
/// <summary>
/// 活动总时间
/// </summary>
public int exp_level_time;
/// <summary>
/// 活动解锁时间CD
/// </summary>
public int exp_level_cd;
/// <summary>
/// 活动总时间
/// </summary>
public int woman_level_time;
/// <summary>
/// 活动解锁时间CD
/// </summary>
public int woman_level_cd;
/// <summary>
/// 活动总时间
/// </summary>
public int pool_level_time;
/// <summary>
/// 活动解锁时间CD
/// </summary>
public int pool_level_cd;
/// <summary>
/// 活动可进入的抠红心的时间间隔
/// </summary>
public int[] pool_touch_time;
/// <summary>
/// 活动总时间
/// </summary>
public int virtual_time;
/// <summary>
/// 活动解锁时间CD
/// </summary>
public int virtual_cd;
/// <summary>
/// 活动时间漂流瓶
/// </summary>
public int drift_time;
/// <summary>
/// 活动时间漂流瓶CD
/// </summary>
public int drift_cd;
/// <summary>
/// 公会-突袭船长开启时间
/// </summary>
public int society_treasure_boss_time;
/// <summary>
/// 公会-贡献冷却时间(分钟)
/// </summary>
public int society_contribute_time;
/// <summary>
/// 公会-最大回合数
/// </summary>
public int society_battle_round;
/// <summary>
/// 公会-休息时间
/// </summary>
public int society_battle_rest;
/// <summary>
/// 公会解锁等级
/// </summary>
public int society_unlock_lv;
/// <summary>
/// 创建公会消耗元宝(需要输入名字配表)
/// </summary>
public int found_society;
/// <summary>
/// 公会改名消耗元宝
/// </summary>
public int society_change_name;
/// <summary>
/// 镇妖塔开放等级
/// </summary>
public int tower_limit_level;
/// <summary>
/// 历史积分系数
/// </summary>
public int history_point_coefficient;
/// <summary>
/// 镜头参数1001//镜头配置1001-1
/// </summary>
public int[] camera1001;
/// <summary>
/// 镜头参数1002//镜头配置1001-2
/// </summary>
public int[] camera1002;
/// <summary>
/// 镜头参数1003//镜头配置1001-3
/// </summary>
public int[] camera1003;
/// <summary>
/// 镜头参数1004-镜头配置1001-4
/// </summary>
public int[] camera1004;
/// <summary>
/// 镜头参数1005-镜头配置1001-5
/// </summary>
public int[] camera1005;
/// <summary>
/// 镜头参数1006-镜头配置1001-6
/// </summary>
public int[] camera1006;
/// <summary>
/// 镜头参数1007-镜头配置1001-7
/// </summary>
public int[] camera1007;
/// <summary>
/// 镜头参数2001//镜头配置2001-1
/// </summary>
public int[] camera2001;
/// <summary>
/// 镜头参数2002-镜头配置2001-2
/// </summary>
public int[] camera2002;
/// <summary>
/// 镜头参数3001//镜头配置3001-1
/// </summary>
public int[] camera3001;
/// <summary>
/// 镜头参数3002-镜头配置3001-2
/// </summary>
public int[] camera3002;
/// <summary>
/// 镜头参数4001//镜头配置4001-1
/// </summary>
public int[] camera4001;
/// <summary>
/// 镜头参数4002-镜头配置4001-2
/// </summary>
public int[] camera4002;
/// <summary>
/// 镜头参数5001//镜头配置5001-1
/// </summary>
public int[] camera5001;
/// <summary>
/// 镜头参数5002-镜头配置5001-2
/// </summary>
public int[] camera5002;
/// <summary>
/// 镜头参数5003-镜头配置5001-3
/// </summary>
public int[] camera5003;
/// <summary>
/// 镜头参数5004-镜头配置5001-4
/// </summary>
public int[] camera5004;
/// <summary>
/// 镜头参数5005-镜头配置5001-5
/// </summary>
public int[] camera5005;
/// <summary>
/// 镜头参数5006-镜头配置5001-6
/// </summary>
public int[] camera5006;
/// <summary>
/// 镜头参数6001//镜头配置6001-1
/// </summary>
public int[] camera6001;
/// <summary>
/// 镜头参数6002-镜头配置6001-2
/// </summary>
public int[] camera6002;
/// <summary>
/// 公会训练经验系数
/// </summary>
public float[] society_train_exp;
/// <summary>
/// 一个周期为-天
/// </summary>
public int train_period;
/// <summary>
/// 设置训练别人时间限制
/// </summary>
public int train_others;
/// <summary>
/// 被训练时的时间限制
/// </summary>
public int train_by_others;
/// <summary>
/// 公会副会长最大个数
/// </summary>
public int vice_chairman;
/// <summary>
/// 公会精英最大人数
/// </summary>
public int elite_man;
/// <summary>
/// 公会副本Boss出现提示时间
/// </summary>
public string society_fb_boss_appear;
/// <summary>
/// 公会副本Boss结束提示时间
/// </summary>
public string society_fb_boss_disappear;
/// <summary>
/// 二当家发言等级
/// </summary>
public int speak_lv;
/// <summary>
/// 二当家发言冷却
/// </summary>
public int speak_cd;
/// <summary>
/// 日常活动更新贴图
/// </summary>
public string daily_active_icon;
/// <summary>
/// 技能强化点转换//天赋点转换至技能点的比率
/// </summary>
public int skill_point_change;
/// <summary>
/// 天树，至少需要天赋点的数量
/// </summary>
public int skill_tree_tian;
/// <summary>
/// 小树，至少需要天赋点的数量
/// </summary>
public int skill_tree_xiao;
/// <summary>
/// 必杀树，至少需要天赋点的数量
/// </summary>
public int skill_tree_bisha;
/// <summary>
/// 编制解锁等级
/// </summary>
public int corps_unlock_lv;
/// <summary>
/// 英雄命运后续货币最大数量
/// </summary>
public int hero_fate_envelope_num;
/// <summary>
/// 英雄命运邮箱初始化数量
/// </summary>
public int hero_fate_mail_initialnum;
/// <summary>
/// 英雄命运选择奖励进度默认为//选择奖励选中概率提升比例
/// </summary>
public int hero_fate_progressnum;
/// <summary>
/// 英雄命运开启条件武将重生次数//武将重生次数达成时间
/// </summary>
public int hero_fate_opencondition;
/// <summary>
/// 神秘来信恢复概率（能量战力豆豆）
/// </summary>
public int hero_fate_probability_1;
/// <summary>
/// 消极来信恢复概率（能量战力豆豆）
/// </summary>
public int hero_fate_probability_2;
/// <summary>
/// 积极来信恢复概率（能量战力豆豆）
/// </summary>
public int hero_fate_probability_3;
/// <summary>
/// 激进来信恢复概率（能量战力豆豆）
/// </summary>
public int hero_fate_probability_4;
/// <summary>
/// 三个专属殊效出现的星级要求
/// </summary>
public int Clone_3;
/// <summary>
/// 三个专属殊效出现的星级要求
/// </summary>
public int Clone_4;
/// <summary>
/// 三个专属殊效出现的星级要求
/// </summary>
public int Clone_5;
/// <summary>
/// 签到玩家等级限制
/// </summary>
public int automatic_sign_playerlevel;
/// <summary>
/// 战勋道具ID
/// </summary>
public int pvp_title_itemid;
/// <summary>
/// 购买装备图纸金额
/// </summary>
public int[] buy_material_equipment;
/// <summary>
/// 装备最大等级和强化上限
/// </summary>
public int[] equipment_max_lv;
/// <summary>
/// 法则强化大等级开启//超能技开启专武研发阶级
/// </summary>
public int power_transform_skill_big;
/// <summary>
/// 首杀加成比例//首杀一次额外材料比
/// </summary>
public float firstly_ratio;
/// <summary>
/// 精英怪掉落概率
/// </summary>
public int elite_drop_numerator;
/// <summary>
/// 精英怪掉落概率分母
/// </summary>
public int elite_drop_denominator;
/// <summary>
/// 福利开启区域(月,日)
/// </summary>
public string[] workday_welfare_open_region;
/// <summary>
/// 最高随机加载提示数
/// </summary>
public int loading_tips_max_num;
/// <summary>
/// 专属装备研发的道具ID
/// </summary>
public int equip_development_token_itemid;
/// <summary>
/// 背景战力
/// </summary>
public float fighting_capacity;
/// <summary>
/// 编制互动送礼次数//公会礼物每日最大发送次数上限
/// </summary>
public int guild_exchange_send_times;
/// <summary>
/// 编制互动收礼次数//公会礼物每日最大领取次数上限
/// </summary>
public int guild_exchange_get_times;
/// <summary>
/// 战力影响比
/// </summary>
public float skill_fighting_power;
/// <summary>
/// 赠送基因间隔(秒)
/// </summary>
public int gene_given_time;
/// <summary>
/// 获得基因基准值
/// </summary>
public int gene_point_value;
/// <summary>
/// 超出血量部分给予每点玩家战力-1转化比例
/// </summary>
public int hp_add_power;
/// <summary>
/// 每日挖矿上限
/// </summary>
public int wnsp_limit;
/// <summary>
/// 领悟之钻值
/// </summary>
public float lxsy_first;
/// <summary>
/// 加速度值公式0.0001
/// </summary>
public float lxsy_acc;
/// <summary>
/// 玩家指针领悟值最低下限
/// </summary>
public float lxsy_min;
/// <summary>
/// 装备一次消耗的量
/// </summary>
public int equip_consume_ratio;
/// <summary>
/// 血量波次增幅比
/// </summary>
public float daily_instance_hp1;
/// <summary>
/// 血量与人员增幅比
/// </summary>
public float daily_instance_hp2;
/// <summary>
/// 血量固定增幅
/// </summary>
public float daily_instance_hp3;
/// <summary>
/// 人员与波次增幅比
/// </summary>
public float daily_instance_hero_number1;
/// <summary>
/// 人员与血量增幅比
/// </summary>
public float daily_instance_hero_number2;
/// <summary>
/// 人员固定增幅
/// </summary>
public float daily_instance_hero_number3;
/// <summary>
/// 攻击固定增幅
/// </summary>
public float daily_instance_atk;
/// <summary>
/// 消耗镇妖塔令数量
/// </summary>
public int consume_tower_coin;
/// <summary>
/// 消耗天梯令数量
/// </summary>
public int consume_ladder_coin;
/// <summary>
/// 公会bar动画加速度值
/// </summary>
public float sociaty_bar_animation_accelerate;
/// <summary>
/// 每步加积分的百分比
/// </summary>
public float tower_point_ratio;
/// <summary>
/// 镇妖塔怪物积分转换比
/// </summary>
public float tower_monster_transform_point_ratio;
/// <summary>
/// 镇妖塔积分爆发乘积值
/// </summary>
public float tower_monster_power_blow_up;
/// <summary>
/// 战力弱引导开放等级
/// </summary>
public int weak_guide_level;
/// <summary>
/// 广告最大参与
/// </summary>
public int advertisement_max;
/// <summary>
/// 降一个星级需要的星骸石数量
/// </summary>
public int down_equipstar_need;
/// <summary>
/// 时装回炉提成万分比金额//向下取整
/// </summary>
public int fashion_compensate;
/// <summary>
/// 源晶回炉提成万分比金额//向下取整
/// </summary>
public int fashion_compensate_01;
/// <summary>
/// 公会研习加成生命
/// </summary>
public int corps_study_hp;
/// <summary>
/// 公会研习加成攻击
/// </summary>
public int corps_study_atk;
/// <summary>
/// 公会研习加成防御
/// </summary>
public int corps_study_def;
/// <summary>
/// 公会研习加成暴击
/// </summary>
public int corps_study_cri;
/// <summary>
/// 公会研习加成破防
/// </summary>
public int corps_study_break;
/// <summary>
/// 公会研习加成技能
/// </summary>
public int corps_study_skill_big;
/// <summary>
/// 公会研习加成攻击（最终）
/// </summary>
public int corps_study_final_atk;
/// <summary>
/// 公会研习加成暴击强度
/// </summary>
public int corps_study_cri_intensity;
/// <summary>
/// 公会研习加成破防强度
/// </summary>
public int corps_study_break_intensity;
/// <summary>
/// 第一场Pve指定上阵英雄
/// </summary>
public int[] virtual_battle_heroQ;
/// <summary>
/// 培养模型旋转位置
/// </summary>
public float[] cultivate_rotate_pos;
/// <summary>
/// 培养模型背景图片位置
/// </summary>
public float[] cultivate_bg_pos;
/// <summary>
/// 英雄信息模型旋转位置
/// </summary>
public float[] heroMsgView_rotate_pos;
/// <summary>
/// 英雄信息背景图片位置
/// </summary>
public float[] heroMsgView_bg_pos;
/// <summary>
/// 英雄信息特效背景位置
/// </summary>
public float[] heroMsgView_camera;
/// <summary>
/// 重生界面模型旋转位置
/// </summary>
public float[] HeroRebirthView_rotate_pos;
/// <summary>
/// 重生界面背景图片位置
/// </summary>
public float[] HeroRebirthView_bg_pos;
/// <summary>
/// 重生界面特效背景位置
/// </summary>
public float[] HeroRebirthView_camera;
/// <summary>
/// 强化界面背景图片位置
/// </summary>
public float[] HeroEquipView_bg_pos;
/// <summary>
/// 强化英雄获得基因隐藏逻辑标记
/// </summary>
public int strong_gene;
/// <summary>
/// 重生英雄获得基因隐藏逻辑标记
/// </summary>
public int reborn_gene;
/// <summary>
/// 一抽必出货币类奖励
/// </summary>
public string[] roll_box_firstdrop;
/// <summary>
/// 强化英雄获得基因提示循环间隔
/// </summary>
public int strong_tips_time;
/// <summary>
/// 强化英雄获得基因漂浮提示持续时间
/// </summary>
public int strong_tips_appear;
/// <summary>
/// 指引结束后商城首充提示时机
/// </summary>
public int guide_first_charge;
/// <summary>
/// 战力弱引导
/// </summary>
public int defeated_guide;
/// <summary>
/// 小机器返回结算优惠比例
/// </summary>
public float first_airtravel_halfprice;
/// <summary>
/// 小机器本区域奖励购买剩余优惠比例
/// </summary>
public float airtravel_one_halfprice;
/// <summary>
/// 问卷刷新时间戳（当前时间戳加几天：86400）
/// </summary>
public float question_refresh_time;
/// <summary>
/// 问卷刷新奖励
/// </summary>
public string[] question_reward;
/// <summary>
/// 问卷刷新玩家等级
/// </summary>
public int question_lv;
/// <summary>
/// 分享奖励
/// </summary>
public int[] share_award;
/// <summary>
/// 属性B晶可设置等级
/// </summary>
public int[] attribute_b_appear;
/// <summary>
/// 属性B晶可吸收等级
/// </summary>
public int[] attribute_b_lv;
/// <summary>
/// 英雄背包满员设置（重生/销毁/返回手机界面）
/// </summary>
public int same_type_limit;
/// <summary>
/// 有几个星骸石可以吸收
/// </summary>
public int starstone_storage_limit;
/// <summary>
/// 星骸石吸收提示数
/// </summary>
public int starstone_storage_prompt;
/// <summary>
/// 等级升级基础公式值
/// </summary>
public int starstone_lv_consume;
/// <summary>
/// 相册定级对应评分
/// </summary>
public int[] album_score_observe;
/// <summary>
/// 天梯英雄等级
/// </summary>
public int ladder_hero_lv;
/// <summary>
/// 天梯英雄品质
/// </summary>
public int ladder_hero_quality;
/// <summary>
/// 天梯英雄星级
/// </summary>
public int ladder_hero_star;
/// <summary>
/// 天梯装备等级
/// </summary>
public int ladder_equipment_lv;
/// <summary>
/// 天梯装备星级
/// </summary>
public int ladder_equipment_star;
/// <summary>
/// 星骸石首抽必出
/// </summary>
public string[] star_roll_box_firstdrop;
/// <summary>
/// 开启星晶宝箱道具
/// </summary>
public int star_box_token_id;
/// <summary>
/// 开启一个星晶宝箱消耗的金币数量
/// </summary>
public int star_open_box_price01;
/// <summary>
/// 开启一个蜕变宝箱消耗的金币数量
/// </summary>
public int star_open_box_price02;
/// <summary>
/// 十连开一个星晶宝箱消耗的金币数量
/// </summary>
public int star_ten_open_box01;
/// <summary>
/// 十连开一个蜕变宝箱消耗的金币数量
/// </summary>
public int star_ten_open_box02;
/// <summary>
/// 免费开启星晶宝箱数量
/// </summary>
public int star_free_open_box_num;
/// <summary>
/// 多少次以内必出运气值（星晶）
/// </summary>
public int star_open_box_lucky01;
/// <summary>
/// 多少次以内必出运气值（蜕变）
/// </summary>
public int star_open_box_lucky02;
/// <summary>
/// 钻石多少次必出一个英雄（星晶）
/// </summary>
public int star_ticket_single_develop_num01;
/// <summary>
/// 钻石多少次必出一个英雄（蜕变）
/// </summary>
public int star_ticket_single_develop_num02;
/// <summary>
/// 钻石多少次必出一个英雄（星晶）
/// </summary>
public int star_ticket_develop_num01;
/// <summary>
/// 钻石多少次必出一个英雄（蜕变）
/// </summary>
public int star_ticket_develop_num02;
/// <summary>
/// 加载提示使用
/// </summary>
public int loading_text_exchange;
/// <summary>
/// 玩家等级调整指挥指针光标速度的单位时间值
/// </summary>
public float syjyp_unit_time;
/// <summary>
/// 玩家等级调整指挥指针光标速度加速度首等级
/// </summary>
public int syjyp_first;
/// <summary>
/// 玩家等级调整指挥指针光标速度加速度值公式
/// </summary>
public float syjyp_acc;
/// <summary>
/// 玩家等级调整指挥指针光标速度上限值
/// </summary>
public int syjyp_max;
/// <summary>
/// 玩家等级最高指挥指针光标速度时间值
/// </summary>
public float syjyp_limit_time;
/// <summary>
/// 公会活动每日次数上限
/// </summary>
public int society_enter_num_perday;
/// <summary>
/// 邮箱重生最低英雄等级
/// </summary>
public int mail_reborn_level;
/// <summary>
/// 邮箱重生吸收物id
/// </summary>
public string[] mail_reborn_item;
/// <summary>
/// 船长更换时间天数
/// </summary>
public int society_chairman_auto_change_days;
/// <summary>
/// 更多船需要的奖牌
/// </summary>
public int roll_card_ship_cost;
/// <summary>
/// 演武场扫荡消耗钻石购买扫荡次数条件（暂时为VIP等级）
/// </summary>
public int pool_sweep;
/// <summary>
/// 领主演武场奖杯
/// </summary>
public int pool_sweep_island_id;
/// <summary>
/// 每日产出扫荡次数
/// </summary>
public int[] area_dayaward_mopup;
/// <summary>
/// 通知社交星骸石全服预警需要的最低星级
/// </summary>
public int starstone_notice_star;
/// <summary>
/// 购买钻石体力消耗
/// </summary>
public int power_daimond_num;
/// <summary>
/// 专属装备级数
/// </summary>
public int special_num;
/// <summary>
/// 天梯战略商店跳过等级限制
/// </summary>
public int pvp_skip_level;
/// <summary>
/// 天梯战略商店无CD等级门槛
/// </summary>
public int pvp_none_cd_level;
/// <summary>
/// 一键进阶开放门槛[英雄，装备]
/// </summary>
public int[] one_key_upgrade_level;
/// <summary>
/// 一键进化开放门槛
/// </summary>
public int[] one_key_displaygrade_level;
/// <summary>
/// 新规则挑战前是否显示攻防推荐值？1显示0不显示
/// </summary>
public int challenge_new_cd;
/// <summary>
/// 金币价格[刷新价格,重置属性价格]
/// </summary>
public int[] gold_price;
/// <summary>
/// 装备强化成功后攻击目标的特效播放条件[0,1,2]
/// </summary>
public int[] attack_target_effect;
/// <summary>
/// 最强系数[大，中，小]
/// </summary>
public float[] grade_coefficient;
/// <summary>
/// 连击动画播放时间[开始播放（包含）时间,结束播放（不包含）时间]
/// </summary>
public float[] combo_time;
/// <summary>
/// 编制布阵场景ID
/// </summary>
public string buzhen_scene;
/// <summary>
/// Declared without a description; nothing shown reads it.
/// </summary>
public int kasumi_instead;
/// <summary>
/// 显示特殊扫荡按钮VIP等级限制
/// </summary>
public int star2_sweep_viplv;
/// <summary>
/// VIP可用次数
/// </summary>
public int vip_available_number;
/// <summary>
/// VIP任务奖励
/// </summary>
public string[] task_award;
/// <summary>
/// VIP等级
/// </summary>
public int vip_level;
/// <summary>
/// 强化VIP等级限制
/// </summary>
public int equip_op_vip_lvl;
/// <summary>
/// 培养VIP等级限制
/// </summary>
public int practice_op_vip_lvl;
/// <summary>
/// 升阶VIP等级限制
/// </summary>
public int grade_op_vip_lvl;
/// <summary>
/// 原价
/// </summary>
public int original_price;
/// <summary>
/// 首充ID
/// </summary>
public int first_charge_id;
/// <summary>
/// 英雄展示
/// </summary>
public int[] hero_show_off;
/// <summary>
/// 加粉丝奖励
/// </summary>
public string[] add_fans_reward;
/// <summary>
/// 评价奖励
/// </summary>
public string[] rate_reward;
/// <summary>
/// 评级【SSS，SS，S，A，B，C】
/// </summary>
public int[] evaluate_level;
/// <summary>
/// 粉丝级别【特色以上，特色，正常，粗糙】
/// </summary>
public int[] fans_level;
/// <summary>
/// 推广链接大图ID
/// </summary>
public string link_banner;public override void Build(){}public int[] getCameraByIndex(int cameraID){switch(cameraID){case 1:{return camera1;}case 3:{return camera3;}case 8:{return camera8;}case 9:{return camera9;}case 10:{return camera10;}case 30001:{return camera30001;}case 30002:{return camera30002;}case 30003:{return camera30003;}case 30004:{return camera30004;}case 30005:{return camera30005;}case 30006:{return camera30006;}case 30007:{return camera30007;}case 30008:{return camera30008;}case 30009:{return camera30009;}case 90001:{return camera90001;}case 90002:{return camera90002;}case 90003:{return camera90003;}case 90004:{return camera90004;}case 90005:{return camera90005;}case 90006:{return camera90006;}case 90007:{return camera90007;}case 90008:{return camera90008;}case 90009:{return camera90009;}case 1000:{return camera1000;}case 1001:{return camera1001;}case 1002:{return camera1002;}case 1003:{return camera1003;}case 1004:{return camera1004;}case 1005:{return camera1005;}case 1006:{return camera1006;}case 1007:{return camera1007;}case 50001:{return camera50001;}case 50002:{return camera50002;}case 50003:{return camera50003;}case 50004:{return camera50004;}case 50005:{return camera50005;}case 50006:{return camera50006;}case 50007:{return camera50007;}case 50008:{return camera50008;}case 10001:{return camera10001;}case 10002:{return camera10002;}case 10003:{return camera10003;}case 10004:{return camera10004;}case 10005:{return camera10005;}case 10006:{return camera10006;}case 10007:{return camera10007;}case 20001:{return camera20001;}case 20002:{return camera20002;}case 20003:{return camera20003;}case 20004:{return camera20004;}case 20005:{return camera20005;}case 20006:{return camera20006;}case 20007:{return camera20007;}case 40001:{return camera40001;}case 40002:{return camera40002;}case 40003:{return camera40003;}case 40004:{return camera40004;}case 40005:{return camera40005;}case 40006:{return camera40006;}case 40007:{return camera40007;}case 101:{return camera101;}case 102:{return camera102;}case 103:{return camera103;}case 104:{return camera104;}case 105:{return camera105;}case 106:{return camera106;}case 5001:{return camera5001;}case 5002:{return camera5002;}case 5003:{return camera5003;}case 5004:{return camera5004;}case 5005:{return camera5005;}case 5006:{return camera5006;}case 70001:{return camera70001;}case 70002:{return camera70002;}case 70003:{return camera70003;}case 70004:{return camera70004;}case 70005:{return camera70005;}case 201:{return camera201;}case 202:{return camera202;}case 203:{return camera203;}case 204:{return camera204;}case 301:{return camera301;}case 302:{return camera302;}case 303:{return camera303;}case 304:{return camera304;}case 401:{return camera401;}case 402:{return camera402;}case 403:{return camera403;}case 404:{return camera404;}case 60001:{return camera60001;}case 60002:{return camera60002;}case 60003:{return camera60003;}case 60004:{return camera60004;}case 80001:{return camera80001;}case 80002:{return camera80002;}case 80003:{return camera80003;}case 2001:{return camera2001;}case 2002:{return camera2002;}case 3001:{return camera3001;}case 3002:{return camera3002;}case 4001:{return camera4001;}case 4002:{return camera4002;}case 6001:{return camera6001;}case 6002:{return camera6002;}case 20:{return camera20;}case 21:{return camera21;}case 30:{return camera30;}case 31:{return camera31;}case 32:{return camera32;}case 33:{return camera33;}case 34:{return camera34;}case 35:{return camera35;}case 36:{return camera36;}case 37:{return camera37;}}return null;}public int[] getHeroPositionByIndex(int heroPosID){switch(heroPosID){case 1:{return hero_position1;}case 2:{return hero_position2;}case 3:{return hero_position3;}case 4:{return hero_position4;}case 5:{return hero_position5;}case 6:{return hero_position6;}}return null;}
}
