/*
 * Starts and finishes a treasure-area boss fight. StartBattle feeds the server's battle sequence
 * for the current character into PvpManager and starts a Treasure battle. EndBattle restores the
 * main music, builds the rewards from the current area's attack_award config, and opens the boss
 * result view with a TreasureBossWinModel.
 */
using MsgPb;
using UnityEngine;
using System.Collections.Generic;
using game.common.info.data;
using game.modules.bag;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;

namespace game.modules.guild.guildTreasure.boss
{
	/// <summary>
	/// 寻宝BOSS战战斗
	/// </summary>
	public class TreasureBossBattle
	{
		public void StartBattle(RetConsortiaTreasureBattle battleRetInfo ,int customeId)
		{
			jalvonia.game.modules.battle.pvp.PvpManager.Instance.AnalyzePvpData(battleRetInfo.seq, jalvonia.game.common.manager.UserManager.Instance.UserInfo.charid);
			jalvonia.game.modules.battle.pvp.PvpManager.Instance.StartPvp(EBattleType.Treasure, UIRandomLoadingTools.LoadingSituation.CommonBattle, customeId, true);
		}

		public void EndBattle()
		{
            SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
			SocietyTreasureAreaObj areaData = StaticData.GetData<SocietyTreasureAreaObj>(GuildManager.Instance.AreaId);

			List<ItemData> awards = new List<ItemData>();
			int observeResult = 0;
			Dictionary<int,ItemData> dic = new Dictionary<int, ItemData>();

			List<string[]> otherAward = GuildCommonUse.TransConfig(areaData.attack_award);
			for (int i = 0; i < otherAward.Count; i++)
			{
				int ItemId = int.Parse(otherAward[i][0]);
				int ItemCount = int.Parse(otherAward[i][1]);
				ItemData item = new ItemData(ItemId, ItemCount);
				if (BagClassifyData.CheckItemIsObserve(item,ResouceTypeObserveType.GuildCoin))
				{
					observeResult += ItemCount;
				}

				// Repeated item ids are merged into the first ItemData, so awards holds each id
				// once; guild-coin entries are also summed into observeResult.
				if (dic.ContainsKey(ItemId))
				{
					dic[ItemId].num += ItemCount;
				}
				else
				{
					dic.Add(ItemId, item);
					awards.Add(item);
				}
			}

			SocietyTreasureAreaObj obj = StaticData.GetData<SocietyTreasureAreaObj>(GuildManager.Instance.AreaId);
			MonsterObj bossData = StaticData.GetData<MonsterObj>(obj.boss_id);
			TreasureBossWinModel model = new TreasureBossWinModel();
			model.GuildCoin = observeResult;
			// Remaining HP as a truncated whole percent: LeftHp 250 of 1000 gives 25. LeftHp 5 of
			// 1000 gives 0.5, which is cut to 0 and then raised to 1, so a boss with HP left never
			// reads 0%.
			int surHp = (int)(1f * GuildManager.Instance.LeftHp / bossData.hp *100);
			if (surHp <= 0 && GuildManager.Instance.LeftHp > 0)
			{
				surHp = 1;
			}
			model.SurplusHP = surHp;
			// Damage is this fight's HP drop, as recorded in GuildManager's StartHp and LeftHp.
			model.Damage = GuildManager.Instance.StartHp - GuildManager.Instance.LeftHp;
			model.Awards = awards;

            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildTreasureBossWinView, model);
		}

	}
	
}
