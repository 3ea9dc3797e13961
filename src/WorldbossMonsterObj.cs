/*
 * Holds one world boss monster row: stats, HP bounds, normal and rage forms, effects, and five
 * lists of bubble speech entries. In Build it turns those speech lists into a lookup from
 * WorldBossState to parsed text/sound pairs. AnalysisSoundAndText splits each raw entry, which is
 * a string of the form textId%soundId. The five sound_state arrays map to waiting, normal
 * fighting, rage fighting and victory, and sound_state5 serves both defeated states.
 */
using System.Collections.Generic;
using WorldBossState = game.modules.WorldBoss.WorldBossState;
using System;

public class WorldbossMonsterObj : CsvBase
{
		public int monster;                                 //怪物ID
		public int open_day;                                 //开放日期
		public int hero_atk;                                 //英雄伤害
		public int hero_hp;                                 //英雄血量
		public float hp;                                 //boss血量
		public float hp_min;                                 //昨日排名血量下限
		public float hp_max;                                 //昨日排名血量上限
		public float fail_hp_min;                                 //昨日角色排名失败下限
		public float fail_hp_max;                                 //昨日角色排名失败上限
		public int normal_fashion;                                 //普通姿态
		public int rage_fashion;                                 //狂暴姿态
		public string normal_name;                                 //普通姿态名称
		public string rage_name;                                 //狂暴姿态名称
		public string normal_name_icon;                                 //普通姿态名称图片
		public string rage_name_icon;                                 //狂暴姿态名称图片
		public string[] sound_state1;                                 //等待状态气泡语音列表
		public string[] sound_state2;                                 //普通姿态状态气泡语音列表
		public string[] sound_state3;                                 //狂暴姿态状态气泡语音列表
		public string[] sound_state4;                                 //胜利状态气泡语音列表
		public string[] sound_state5;                                 //失败状态气泡语音列表
		public int normal_effect;                                 //普通姿态模型特效
		public int rage_effect;                                 //狂暴模型特效
		public int normal_to_rage_effect;                                 //变身特效
		public int[] sound_hurt;                                 //被击气泡受击语音
		public string entrance_banner;                                 //入口标题名
		public int[] hit_circle_normal;                                 //普通姿态被击点偏移绑点
		public int[] hit_circle_rage;                                 //狂暴姿态被击点偏移绑点
		/// <summary>
		/// Assigned only in Build, so it is null until Build has run.
		/// </summary>
		public Dictionary<WorldBossState, List<BubbleTextSound>> bubbleTextSound;

		public WorldbossMonsterObj() { }
		public override void Build()
		{
			// A new dictionary is made on every call, so running Build again replaces the lookup
			// instead of failing on duplicate keys in Add.
			bubbleTextSound = new Dictionary<WorldBossState, List<BubbleTextSound>>();
			bubbleTextSound.Add(WorldBossState.WaitingFight, AnalysisSoundAndText(sound_state1));
			bubbleTextSound.Add(WorldBossState.FightingNormal, AnalysisSoundAndText(sound_state2));
			bubbleTextSound.Add(WorldBossState.FightingRage, AnalysisSoundAndText(sound_state3));
			bubbleTextSound.Add(WorldBossState.EndVictory, AnalysisSoundAndText(sound_state4));
			// sound_state5 is parsed twice, which gives the two defeated states separate lists
			// with equal contents.
			bubbleTextSound.Add(WorldBossState.EndDefeatedNormal, AnalysisSoundAndText(sound_state5));
			bubbleTextSound.Add(WorldBossState.EndDefeatedRage, AnalysisSoundAndText(sound_state5));
		}
		/// <summary>
		/// Returns one BubbleTextSound per entry, in order, and an empty array gives an empty list.
		/// The text part stays a string, but the sound part must parse as an int or FormatException
		/// is thrown; an entry without % throws IndexOutOfRangeException.
		/// </summary>
		private List<BubbleTextSound> AnalysisSoundAndText(string[] _config)
		{
			List<BubbleTextSound> _result = new List<BubbleTextSound>();
			for (int i = 0; i < _config.Length; i++)
			{
				string[] _strList = _config[i].Split('%');
				BubbleTextSound bts = new BubbleTextSound();
				bts.textId = _strList[0];
				bts.soundId = int.Parse(_strList[1]);
				_result.Add(bts);
			}
			return _result;
		}
		public struct BubbleTextSound
		{
			public string textId;
			public int soundId;
		}
}
