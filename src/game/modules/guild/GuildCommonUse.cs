/*
 * Static helpers shared by guild screens. They map guild enums to display text, colors, asset
 * paths and unlock types, compute guild battle points from a static config row, check the player's
 * wallet, and build a list of asset paths to preload for the training view. Most methods only read
 * StaticData tables or singleton managers and keep no state of their own. The red packet effect is
 * the one asynchronous path: it loads a prefab, blocks UI raycasts while the effect plays, then
 * destroys the prefab after a fixed delay and runs the caller's callback.
 */
using Assets.Scripts.lib.gameObjectFactory;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.modules;
using game.common;
using game.modules.equip;
using game.modules.fashion;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;

namespace game.modules.guild
{
    public static class GuildCommonUse
    {
        #region LotteryView等

        #region 红包

        /// <summary>
        /// Loads the effect prefab for the packet type under parent. If loading yields null, the
        /// callback runs at once so the caller's flow still continues. Otherwise it plays a sound,
        /// turns raycasts off, and after effectTimes turns them back on, destroys the effect and
        /// calls back. playCallback may be null.
        /// </summary>
        public static void PlayOpenRedPacketEffect(Transform parent, RedPacketType type, Action playCallback)
        {
            // Fixed duration in seconds. Input stays blocked for exactly this long, whatever the
            // prefab's own animation length is.
            float effectTimes = 2.5f;

            GameObjectFactory.Instance.GetGameObject(GetOpenRedPacketEffectPath(type), (go) =>
            {
                if (go == null)
                {
                    if (playCallback != null)
                        playCallback();
                    return;
                }

                go.transform.SetParent(parent, false);

                SoundPlay.Instance.PlayEffectByID(156);
                // Blocks taps while the effect plays. The key string must match the one used to
                // re-enable raycasts in the delayed call, or input stays blocked.
                SuperGraphicRaycast.SetIsOpen(false, "GUILD_RED_PACKET_OPEN_EFFECT");

                SuperTween.Instance.DelayCall(effectTimes, () =>
                {
                    SuperGraphicRaycast.SetIsOpen(true, "GUILD_RED_PACKET_OPEN_EFFECT");
                    UnityEngine.Object.Destroy(go);

                    if (playCallback != null)
                        playCallback();
                });
            }, true);
        }

        /// <summary>
        /// Gold and Diamond return currency names, with Diamond mapped to CT_TICKET. SRPoint
        /// returns fixed guild text, and any other value returns an empty string.
        /// </summary>
        public static string GetRedPacketTypeName(RedPacketType type)
        {
            switch (type)
            {
                case RedPacketType.Gold:
                    return GameTextConst.GetCurrencyName(CurrencyType.CT_GOLD);
                case RedPacketType.Diamond:
                    return GameTextConst.GetCurrencyName(CurrencyType.CT_TICKET);
                case RedPacketType.SRPoint:
                    return GuildTextConst.GuildReadPacketText3;
            }

            return string.Empty;
        }

        #endregion

        #region common

        /// <summary>
        /// The percentage is computed in float, then rounded to two decimals. For example, 1 of
        /// 100000 gives 0.001, which rounds to 0, so 0.01 is returned instead; a target with any HP
        /// left never shows 0%.
        /// </summary>
        public static double GetHpPersent(float currentHp, float totalHp)
        {
            double result = Math.Round((double)(100 * currentHp / totalHp), 2);

            if(currentHp > 0 && result == 0f)
            {
                return 0.01;
            }

            return result;
        }

        public static EFuncUnlockType FuncTypeTrans(EGuildFuncType type)
        {
            // Unlisted function types fall back to JGuildMain, the same result Scene maps to.
            EFuncUnlockType result = EFuncUnlockType.JGuildMain;

            switch (type)
            {
                case EGuildFuncType.Contribute:    
                    result = EFuncUnlockType.JGuildContribute; break;
                case EGuildFuncType.GuildShop:
                    result = EFuncUnlockType.JGuildShop; break;
                case EGuildFuncType.TrainningCenter:
                    result = EFuncUnlockType.JGuildTrainning; break;
                case EGuildFuncType.STRC: 
                    result = EFuncUnlockType.JGuildSTRC; break;
                case EGuildFuncType.Treasure:
                    result = EFuncUnlockType.JGuildWharf; break;
                case EGuildFuncType.GuildBattle:
                    result = EFuncUnlockType.FuncGuildBattle; break;
                case EGuildFuncType.Member: 
                    result = EFuncUnlockType.JGuildInfo; break;
                case EGuildFuncType.Log: 
                    result = EFuncUnlockType.JGuildLog; break;
                case EGuildFuncType.Check:
                    result = EFuncUnlockType.JGuildCheck; break;
                case EGuildFuncType.Lottery:
                    result = EFuncUnlockType.JGuildBar; break;
                case EGuildFuncType.Rank:
                    result = EFuncUnlockType.JGuildRank; break;
                case EGuildFuncType.Notice:
                    result = EFuncUnlockType.JGuildNotice; break;
                case EGuildFuncType.Pool:
                    result = EFuncUnlockType.JGuildSwimmingPool; break;
                case EGuildFuncType.ExChange:
                    result = EFuncUnlockType.JGuildExChange; break;
                case EGuildFuncType.Scene:
                    result = EFuncUnlockType.JGuildMain; break;
                case EGuildFuncType.BossLevel:
                    result = EFuncUnlockType.JGuildBossLevel; break;
                case EGuildFuncType.GovernmentOfficial:
                    result = EFuncUnlockType.JGuildGovernmentOfficial; break;
                case EGuildFuncType.RedPacketEnter:
                    result = EFuncUnlockType.JGuildRedPacketEnter; break;
                case EGuildFuncType.RedPacketMainView:
                    result = EFuncUnlockType.JGuildRedPacketMain; break;

            }

            return result;
        }

        /// <summary>
        /// Text colors use full alpha and backgrounds use alpha 90/255. BasicMember and any
        /// unlisted position return default Color, which is transparent black.
        /// </summary>
        public static Color GetGuildPosARGB(EGuildMBRPositionType type,bool isText)
        {
            Color returnValue = new Color();
            switch (type )
            {
                case EGuildMBRPositionType.Elite:
                    returnValue = new Color(60/255f, 207/255f, 1f,isText? 1f : 90/255f);
                    break;
                case EGuildMBRPositionType.ViceChairman:
                    returnValue = new Color(206/255f, 114/255f, 1f, isText ? 1f : 90 / 255f);
                    break;
                case EGuildMBRPositionType.Leader:
                    returnValue = new Color(1f, 193/255f, 60/255f,isText ? 1f : 90 / 255f);
                    break;
            }

            return returnValue;
        }

        public static int GetGuildBattleIntegral(EGuildBattlePosType battleType, bool isWin,bool isEmpty)
        {
            // All battle point values come from config row 1.
            SocietyBattleCurrencyObj currencyObj = StaticData.GetData<SocietyBattleCurrencyObj>(1);

            // A loss scores 0 at every position. Soldier ignores isEmpty. Captain and Commander
            // use the _n value when isEmpty is true and the _m value otherwise. Unknown positions
            // score 0.
            switch (battleType)
            {
                case EGuildBattlePosType.Soldier:
                    return isWin ? currencyObj.vanguard_integral_m : 0;

                case EGuildBattlePosType.Captain:
                    return !isWin ? 0 : isEmpty ? currencyObj.reggie_integral_n : currencyObj.reggie_integral_m;

                case EGuildBattlePosType.Commander:
                    return !isWin ? 0 : isEmpty ? currencyObj.command_integral_n : currencyObj.command_integral_m;

                default:
                     return 0;
            }
        }

        /// <summary>
        /// Sums points per report entry for each side that is present. A side wins when
        /// winner_role_id equals its role_id. isEmpty for a side is true when the other side is
        /// null or has role_id 0. An entry with a null side adds nothing for that side.
        /// </summary>
        public static void GetAllBattleIntegral(List<MsgPb.ConsortiaBattleReportItem> data,out int selfIntegral,out int rivalIntegral)
        {
            int all_self = 0;
            int all_rival = 0;

            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].self != null)
                    all_self += GetGuildBattleIntegral((EGuildBattlePosType)(data[i].battle_position), data[i].winner_role_id == data[i].self.role_id, (data[i].rival == null || data[i].rival.role_id == 0));
                
                if (data[i].rival != null)
                    all_rival += GetGuildBattleIntegral((EGuildBattlePosType)(data[i].battle_position), data[i].winner_role_id == data[i].rival.role_id, (data[i].self == null || data[i].self.role_id == 0));
            }

            selfIntegral = all_self;
            rivalIntegral = all_rival;
        }

        /// <summary>
        /// Expects at least two "HH:MM" strings: x comes from the first and y from the second. For
        /// "20:30", 30 is passed before 20. A missing colon or non-numeric text throws.
        /// </summary>
        public static Vector2 GetBattleTimes(string[] configTime)
        {
            Vector2 time = new Vector2(0, 0);
            string[] tempArray = configTime[0].Split(':');
            time.x = TimeUtils.GetSecondsWithTime(0, int.Parse(tempArray[1]), int.Parse(tempArray[0]), 0, 0, 0);

            tempArray = configTime[1].Split(':');
            time.y = TimeUtils.GetSecondsWithTime(0, int.Parse(tempArray[1]), int.Parse(tempArray[0]), 0, 0, 0);

            return time;
        }

        /// <summary>
        /// Returns an empty string for any position not listed.
        /// </summary>
        public static string GetMBRPositonName(EGuildMBRPositionType type)
        {
            string returnValue = string.Empty;
            switch (type)
            {
                case EGuildMBRPositionType.Leader: returnValue = GuildTextConst.GuildCommonUserText1; break;
                case EGuildMBRPositionType.ViceChairman: returnValue = GuildTextConst.GuildCommonUserText2; break;
                case EGuildMBRPositionType.Elite: returnValue = GuildTextConst.GuildCommonUserText3; break;
                case EGuildMBRPositionType.BasicMember: returnValue = GuildTextConst.GuildCommonUserText4; break;
            }

            return returnValue;
        }

        #endregion

        #region Wallet

        /// <summary>
        /// Compares num against the matching UserInfo balance. Any currency type not listed returns
        /// false, so it always reads as insufficient.
        /// </summary>
        public static bool CheckCurrencyIsEnough(CurrencyType type, int num)
        {
            bool flag = false;

            var UserInfo = UserManager.Instance.UserInfo;
            switch (type)
            {
                case CurrencyType.CT_GOLD:
                    flag = UserInfo.gold >= num;
                    break;
                case CurrencyType.CT_TICKET:
                    flag = UserInfo.ticket >= num;
                    break;
                case CurrencyType.CT_TOWER_COIN:
                    flag = UserInfo.climpt >= num;
                    break;
                case CurrencyType.CT_BIND_TICKET:
                    flag = UserInfo.bindticket >= num;
                    break;
                case CurrencyType.CT_ARENA_COIN:
                    flag = UserInfo.areapt >= num;
                    break;
                case CurrencyType.CT_CONSORTIA_COIN:
                    flag = UserInfo.consortia_coin >= num;
                    break;
                case CurrencyType.CT_MYSTERY_SHOP_POINT:
                    flag = UserInfo.mysteryshoppoint >= num;
                    break;
                case CurrencyType.CT_TALENT_POINT:
                    flag = UserInfo.tlpt >= num;
                    break;
                case CurrencyType.CT_FATE_POINT:
                    flag = UserInfo.fatepoint >= num;
                    break;
                case CurrencyType.CT_MARTIALART_POINT:
                    flag = UserInfo.martial_arts >= num;
                    break;
                case CurrencyType.CT_COMMONT_SKILL_POINT:
                    flag = UserInfo.skillcoin >= num;
                    break;
                case CurrencyType.CT_GUILD_FEAT_COIN:
                    flag = UserInfo.consortia_feat_coin >= num;
                    break;
                case CurrencyType.CT_GENE:
                    flag = UserInfo.gene_pt >= num;
                    break;
                case CurrencyType.CT_GUILD_EXCHAGNE_COIN:
                    flag = (UserInfo.consortia_exchange_coin >= num);
                    break;
                default:
                    flag = false;
                    break;
            }

            return flag;
        }
        #endregion

        #region Common Logic

        /// <summary>
        /// 获得第一,第二,第三名的图片ID
        /// </summary>
        public static string GetSpecialRankImgPath(ESpecialRankType type)
        {
            // Values other than the top three ranks return an empty string.
            switch (type)
            {
                case ESpecialRankType.First:
                    return "ranking_first";

                case ESpecialRankType.Second:
                    return "ranking_second";

                case ESpecialRankType.Third:
                    return "ranking_third";
            }

            return string.Empty;
        }

        /// <summary>
        /// 获得第一,第二,第三名的光效ID
        /// </summary>
        public static string GetSpecialRankEffectPath(ESpecialRankType type)
        {
            // Values other than the top three ranks return an empty string.
            switch (type)
            {
                case ESpecialRankType.First:
                    return "eff_guild_rankings01";

                case ESpecialRankType.Second:
                    return "eff_guild_rankings02";

                case ESpecialRankType.Third:
                    return "eff_guild_rankings03";
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads contribute_need from the row keyed by contributeAwardId.
        /// </summary>
        public static int GetFinalContributeNeed(int contributeAwardId, int guildLevel)
        {
            SocietyDailyContributeObj contributeObj = StaticData.GetData<SocietyDailyContributeObj>(contributeAwardId);

            return contributeObj.contribute_need;
        }

        /// <summary>
        /// Extension that splits each entry on '%' and keeps the entries in order. For example,
        /// {"1%100","2%50"} becomes [["1","100"],["2","50"]]. An empty array gives an empty list.
        /// </summary>
        public static List<string[]> TransConfig(this string[] configData)
        {
            List<string[]> returnData = new List<string[]>();
            for (int i = 0; i < configData.Length; i++)
            {
                returnData.Add(configData[i].Split('%'));
            }
            return returnData;
        }

        /// <summary>
        /// Sets the localized halo name and recolors the text's Gradient, Outline and Shadow. Each
        /// of these is applied only if present. An unlisted skill type sets the text to empty and
        /// leaves the colors unchanged.
        /// </summary>
        public static void GetSkillName(EGuildSkillType skillType, Text textScript)
        {
            string tempString = string.Empty;
            Assets.Scripts.lib.effect.Gradient gradient = textScript.GetComponent<Assets.Scripts.lib.effect.Gradient>();
            Outline outLine = textScript.GetComponent<Outline>();
            Shadow shadow = textScript.GetComponent<Shadow>();

            switch (skillType)
            {
                case EGuildSkillType.Attack_Halo:
                    tempString = TextCsv.Load("Localize_Text_Manual_Replace_127");
                    if (gradient != null)
                    {
                        gradient.topColor = new Color32(255, 255, 255, 255);
                        gradient.bottomColor = new Color32(255, 75, 75, 255);
                    }
                    if (outLine != null)
                    {
                        outLine.effectColor = new Color(90 / 255f, 0, 0, 255 / 255f);
                    }
                    if (shadow != null)
                    {
                        shadow.effectColor = new Color(90 / 255f, 0, 0, 255 / 255f);
                    }
                   
                    break;

                case EGuildSkillType.Deffence_Halo:
                    tempString = TextCsv.Load("Localize_Text_Manual_Replace_128");
                    if (gradient != null)
                    {
                        gradient.topColor = new Color32(255, 255, 255, 255);
                        gradient.bottomColor = new Color32(255, 213, 75, 255);
                    }
                    if (outLine != null)
                    {
                        outLine.effectColor = new Color(98 / 255f, 54 / 255f, 0, 255 / 255f);
                    }
                    if (shadow != null)
                    {
                        shadow.effectColor = new Color(90 / 255f, 54 / 255f, 0, 255 / 255f);
                    }
                    
                    break;

                case EGuildSkillType.Hp_Halo:
                    tempString = TextCsv.Load("Localize_Text_Manual_Replace_129");
                    if (gradient != null)
                    {
                        gradient.topColor = new Color32(255, 255, 255, 255);
                        gradient.bottomColor = new Color32(75, 255, 99, 255);
                    }
                    if (outLine != null)
                    {
                        outLine.effectColor = new Color(0, 98 / 255f, 17 / 255f, 255 / 255f);
                    }
                    if (shadow != null)
                    {
                        shadow.effectColor = new Color(0, 90 / 255f, 12 / 255f, 255 / 255f);
                    }

                    break;

                case EGuildSkillType.Treasure_Halo:
                    tempString = TextCsv.Load("Localize_Text_Manual_Replace_130");
                    if (gradient != null)
                    {
                        gradient.topColor = new Color32(255, 255, 255, 255);
                        gradient.bottomColor = new Color32(255, 241, 45, 255);
                    }
                    if (outLine != null)
                    {
                        outLine.effectColor = new Color(98 / 255f, 58 / 255f, 0, 255 / 255f);
                    }
                    if (shadow != null)
                    {
                        shadow.effectColor = new Color(90 / 255f, 43 / 255f, 0, 255 / 255f);
                    }

                    break;

            }

            textScript.text = tempString;
        }

        /// <summary>
        /// Returns the halo effect name, or an empty string for other skill types.
        /// </summary>
        public static string GetSkillEffectName(EGuildSkillType skillType)
        {
            switch (skillType)
            {
                case EGuildSkillType.Attack_Halo:
                    return "eff_halo_attack";

                case EGuildSkillType.Deffence_Halo:
                    return "eff_halo_defense";

                case EGuildSkillType.Hp_Halo:
                    return "eff_halo_life";

                case EGuildSkillType.Treasure_Halo:
                    return "eff_halo_wealth";
            }

            return string.Empty;
        }

        #endregion Common Logic

        #region 临时加载数据

        /// <summary>
        /// For each hero in HeroDataList, adds the current fashion's model path and its guildTrain
        /// animation paths. It then adds fixed assets: a placeholder prefab, the ModelObj row 4001
        /// model with two clips from its action folder, a lock effect and the guild map. Paths are
        /// appended without de-duplication.
        /// </summary>
        public static List<string> GetGuildTrainViewLoadData()
        {
            List<string> datas = new List<string>();

            for (int i = 0; i < HeroDataManager.Instance.HeroDataList.Count; i++)
            {
                HeroObj obj = HeroDataManager.Instance.HeroDataList[i].heroObj;
                ModelObj modelObj = HeroDataManager.Instance.HeroDataList[i].ModelObj;

                datas.Add(FashionManager.Instance.GetHeroCurrentFashion(obj.ID).GetHeroModelPath());

                List<string> anim = FashionManager.Instance.GetHeroCurrentFashion(obj.ID).GetRoleModelAnims(AnimationClipType.guildTrain);
                for (int k = 0; k < anim.Count; k++)
                {
                    datas.Add(anim[k]);
                }
            }

            datas.Add("Assets/Prefabs/Characters/kong.prefab");

            ModelObj enemyModelObj = StaticData.GetData<ModelObj>(4001);

            datas.Add("Assets/Prefabs/Characters/" + enemyModelObj.name + ".prefab");
            datas.Add("Assets/Prefabs/AnimationClip/" + enemyModelObj.action_folder_name + "/I_robot_01_injure.anim");
            datas.Add("Assets/Prefabs/AnimationClip/" + enemyModelObj.action_folder_name + "/I_robot_01_standby.anim");

            datas.Add("Assets/Prefabs/Effect/ui/eff_UIDailyTrainingPrefab_suo.prefab");

            datas.Add("Assets/Prefabs/map/P_Map_Main_Sociaty.prefab");

            return datas;
        }

        #endregion

        /// <summary>
        /// Scans levels in table order and returns the ID of the first row whose
        /// guild_exchange_unlock_aptitude is at least aptitude. For example, with rows 1, 3 and 5,
        /// aptitude 4 returns the ID of the row with 5. If no row qualifies, 999 is returned.
        /// </summary>
        public static int GEGetAptitudeUnlockLevel(int aptitude)
        {
            List<PlayerLevelExpObj> levelList = StaticData.GetList<PlayerLevelExpObj>();

            for (int i = 0; i < levelList.Count; i++)
            {
                if (levelList[i].guild_exchange_unlock_aptitude >= aptitude)
                {
                    return levelList[i].ID;
                }
            }

            return 999;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// An unlisted type produces a path with an empty file name.
        /// </summary>
        private static string GetOpenRedPacketEffectPath(RedPacketType type)
        {
            string fileName = string.Empty;

            switch (type)
            {
                case RedPacketType.Gold:
                    fileName = "eff_red_packet_jb";
                    break;
                case RedPacketType.Diamond:
                    fileName = "eff_red_packet_zs";
                    break;
                case RedPacketType.SRPoint:
                    fileName = "eff_red_packet_ky";
                    break;
            }

            return "Assets/Prefabs/Effect/ui/" + fileName + ".prefab";
        }

        #endregion
    }
}
