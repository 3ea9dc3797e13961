/*
 * Ends a guild boss battle on the server and shows the outcome. Each constructor clears
 * GuildManager's battling flag and sends its request using the GuildBossBattleData stored when the
 * fight began. On a non-zero return code the fight view is reopened for that level. On success
 * ShowSettlementView builds the settlement panel, and closing that panel reopens the fight view.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using MsgPb;
using System;
using System.Collections.Generic;
using game.common.info.data;
using UnityEngine;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossFinishController
    {
        private double m_curEnemyHp;

        /// <summary>
        /// Ends a manual battle; curHp is the boss HP left at the end of the fight.
        /// </summary>
        public GuildBossFinishController(double curHp)
        {
            GuildManager.Instance.IsGuildBossBattling = false;
            m_curEnemyHp = curHp;
            // Damage is the HP stored before the fight minus what is left, with the fraction cut
            // off; for example, 10000 stored and 6500.7 left gives 3500.
            var hurtHp = GuildManager.Instance.GuildBossBattleData.LeftHP - (int) curHp;
            var sendData = new ReqConsortiaBossManualBattleEnd();
            sendData.mission_id = GuildManager.Instance.GuildBossBattleData.LevelID;
            sendData.hurt_hp = hurtHp;
            GuildManager.Instance.ReqGuildBossManualBattleEnd(sendData, retCallback =>
            {
                if (retCallback.retcode != 0)
                {
                    GuidBossFightModel model = new GuidBossFightModel();
                    model.Data = GuildManager.Instance.GuildBossBattleData;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossFightView, model, false);
                    return;
                }

                // 伤害
                ShowSettlementView(retCallback);
            });
        }
 
        /// <summary>
        /// Ends the battle through the auto-battle request with manual_exit set and one challenge,
        /// then reports the summed damage to isPassCallback before showing the settlement.
        /// </summary>
        public GuildBossFinishController(Action<int> isPassCallback)
       {
           GuildManager.Instance.IsGuildBossBattling = false;
           var sendData = new ReqConsortiaBossAutoBattle();
           sendData.mission_id = GuildManager.Instance.GuildBossBattleData.LevelID;
           sendData.challenge_times = 1;
           sendData.manual_exit = true;
           GuildManager.Instance.ReqGuildBossAutoBattle(sendData, (retCallback) =>
           {
               if (retCallback.retcode != 0)
               {
                   GuidBossFightModel model = new GuidBossFightModel();
                   model.Data = GuildManager.Instance.GuildBossBattleData;
                   DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossFightView, model, false);
                   return;
               }

               // Total damage is the sum over every hurt_hp entry in the result.
               int hurtHp = 0;
               for (var i = 0; i < retCallback.result.hurt_hp.Count; i++)
               {
                   hurtHp += retCallback.result.hurt_hp[i];
               }

               isPassCallback?.Invoke(hurtHp);
               
               // 伤害
               ShowSettlementView(retCallback);
           });
       }

        /// <summary>
        /// Sums the damage again, merges every result item's normal and HP rewards into one list,
        /// and fills the settlement model with them and the boss's total HP.
        /// </summary>
        public void ShowSettlementView(MsgPb.RetConsortiaBossBattleResult retCallback)
        {
            var hurtHp = 0;
            for (int i = 0; i < retCallback.result.hurt_hp.Count; i++)
            {
                hurtHp += retCallback.result.hurt_hp[i];
            }

            List<ItemData> awardItemList = new List<ItemData>();
            for (var i = 0; i < retCallback.result.items.Count; i++)
            {
                var itemStruct = retCallback.result.items[i];
                for (var j = 0; j < itemStruct.awards.Count; j++)
                {
                    var itemData=new ItemData(itemStruct.awards[j].item_id, itemStruct.awards[j].num);
                    awardItemList.Add(itemData);
                }

                for (var j = 0; j < itemStruct.hp_awards.Count; j++)
                {
                    var itemData=new ItemData(itemStruct.hp_awards[j].item_id, itemStruct.hp_awards[j].num);
                    awardItemList.Add(itemData);
                }
            }

            GuildBossBattleSettlementModel settlementModel = new GuildBossBattleSettlementModel();
            settlementModel.Damage = hurtHp;
            int bossid =
                StaticData.GetData<SocietyBossLevelObj>(GuildManager.Instance.GuildBossBattleData
                    .LevelID).society_boss_id;
            MonsterObj monsterObj = StaticData.GetData<MonsterObj>(bossid);
            settlementModel.TotalHP = (long) monsterObj.hp;
            // The percentage is measured against the boss's full configured HP, not its HP before
            // this fight.
            settlementModel.DamagePercent = GuildCommonUse.GetHpPersent(hurtHp, monsterObj.hp);
            settlementModel.Awards = awardItemList;
            settlementModel.Data = GuildManager.Instance.GuildBossBattleData;
            // The close flag from the settlement panel is passed on as the third argument when the
            // fight view is reopened.
            settlementModel.ClickClose = ((bool b) =>
            {
                GuidBossFightModel model = new GuidBossFightModel();
                model.Data = GuildManager.Instance.GuildBossBattleData;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossFightView, model,b);
            });
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossBattleSettlement, settlementModel);
        }
        
    }
}
