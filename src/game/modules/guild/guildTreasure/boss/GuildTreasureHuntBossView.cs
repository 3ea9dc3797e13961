/*
 * Shows one treasure area's boss fight panel and starts the fight. Open takes a
 * GuildTreasureHuntModel, and Setup fills the texts, images, reward list and HP bar from the area
 * and monster config plus the server's boss_hp. The fight button checks the remaining challenge
 * count and the server hour locally, then sends a battle request. A success reply is handed to
 * GuildManager to start the battle, and each known error code shows its own alert.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.common;
using game.common.info.data;
using game.modules.bag;
using game.modules.guild.guildTreasure.common;
using game.modules.task;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.guild.guildTreasure.boss
{
    /// <summary>
    /// 公会寻宝: 寻宝BOSS战
    /// </summary>
    public class GuildTreasureHuntBossView : ViewBase
    {
        [UIChild("Text_boss_describe")]
        Text m_texIntruduce;                    //寻宝简介

        [UIChild("Text_boss_name")]
        Text m_textBossName;                    //Boss信息

        [UIChild("Text_hp_num")]
        Text m_textHP;                          //boss剩余总血量

        [UIChild("Plane_hp")]
        Slider m_sliderHP;                      //boss剩余总血量所占比率
        /// <summary>
        /// Filled from the first kill_boss_award entry of the area config.
        /// </summary>
        [UIChild("text_currency_num")]
        Text m_textLastBetaAwardNum;            //公会币消耗值
        [UIChild("text_currency")]
        GameObject m_imgLastBetaAwardCurrency;  //公会币消耗icon

        [UIChild("Image_icon_guild")]
        GameObject m_imgCurrencyIcon;           //贡献icon
        /// <summary>
        /// Filled from the first attack_award entry of the area config.
        /// </summary>
        [UIChild("Text_guild_num")]
        Text m_textAwardNum;                    //贡献

        [UIChild("btn_tz")]
        GameObject m_btnFight;                  //挑战

        [UIChild("Text_time_num")]
        Text m_textSurplusTimes;                //今日挑战BOSS次数限制

        [UIChild("superlist")]
        SuperList m_superList;                  //可获得物品列表

        /// <summary>
        /// Set in Open; the fight button reads the area id and the challenge count from it.
        /// </summary>
        GuildTreasureHuntModel m_model;
        [UIChild("cell_model")]
        GameObject m_cellModel;
        [UIChild("Image_map")]
        GameObject m_imgMap;                    //区域背景
        [UIChild("Image_hero")]
        GameObject m_imgHero;                   //boss形象

        /// <summary>
        /// Values match the retcode of the battle reply; codes outside this list fall through the
        /// switch with no message.
        /// </summary>
        public enum ETreasureBattleRetType
        {
            Success = 0,
            GuildInexistence = 1,
            AreaInexistence = 2,
            NotEnoughLevel = 3,
            HasKilled = 4,
            NotEnoughTimes = 5,
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        void Setup(ConsortiaTreasureInfo msgData, int surplusTimes)
        {
            SocietyTreasureAreaObj areaData = StaticData.GetData<SocietyTreasureAreaObj>(msgData.area_id);
            if (areaData == null)
            {
                // A missing area or boss config stops Setup early and leaves the rest of the panel
                // unchanged.
                GuildDebug.LogClientNomal("配置表没有错误！");
                return;
            }
            MonsterObj bossData = StaticData.GetData<MonsterObj>(areaData.boss_id);
            if (bossData == null)
            {
                GuildDebug.LogError("Boss ID 没有查找到：" + areaData.boss_id);
                return;
            }
            m_textBossName.text = TextCsv.Load(bossData.fight_boss_name);
            // The boss name and area description are text keys resolved through TextCsv.
            m_texIntruduce.text = TextCsv.Load(areaData.area_desc);

            TextureUtil.SetImageWithPng(m_imgMap, areaData.area_background, GameUIPath.LoadBg);
            TextureUtil.SetImageWithPng(m_imgHero, areaData.boss_model, GameUIPath.CardHero);
            //公会币消耗
            List<string[]> consume = GuildCommonUse.TransConfig(areaData.kill_boss_award);
            // Each config entry is parsed as [item id, count]. Only the first entry is shown, so
            // the config must have at least one.
            TextureUtil.SetImageWithPng(m_imgLastBetaAwardCurrency, StaticData.GetData<ItemObj>(int.Parse(consume[0][0])).item_icon ,GameUIPath.GoodsIcon);
            m_textLastBetaAwardNum.text = consume[0][1];

            //奖励：贡献
            List<string[]> awardInfo = GuildCommonUse.TransConfig(areaData.attack_award);
            // Uses the same layout as above: the first entry's count as text, and its item's icon.
            m_textAwardNum.text = awardInfo[0][1];
            TextureUtil.SetImageWithPng(m_imgCurrencyIcon, StaticData.GetData<ItemObj>(int.Parse(awardInfo[0][0])).item_icon,GameUIPath.GoodsIcon );

            //奖励：其他
            List<string[]> otherAward = GuildCommonUse.TransConfig(areaData.win_award);
            List<ItemData> listOtherAward = new List<ItemData>();
            // Every win_award entry becomes an ItemData for the reward list, in config order.
            for (int i = 0; i < otherAward.Count; i++)
            {
                ItemData item = new ItemData(StaticData.GetData<ItemObj>(int.Parse(otherAward[i][0])), int.Parse(otherAward[i][1]));
                listOtherAward.Add(item);
            }
            m_superList.SetData(listOtherAward);

            //剩余血量
            m_textHP.text = msgData.boss_hp + "/" + (int)bossData.hp;
            // For example, boss_hp 300 of a 1000 HP boss shows "300/1000" and sets the slider to
            // 0.3; the float cast makes the division fractional.
            m_sliderHP.value = (((float)msgData.boss_hp) / bossData.hp);

            //剩余挑战次数
            m_textSurplusTimes.text = surplusTimes.ToString();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnFight).onClick = OnBtnFightClicked;
        }
        void Start()
        {
            m_cellModel.gameObject.SetActive(false);
        }
        /// <summary>
        /// 数据
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as GuildTreasureHuntModel;
            // A model of any other type is logged and the panel is not filled.
            if (m_model == null)
            {
                GuildDebug.LogError("数据类型错误：" + model);
                return;
            }
            Setup(m_model.MsgData, m_model.SurplusTimes);
        }

        /// <summary>
        /// 返回
        /// </summary>
        public override void Back()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildWharf);
        }

        /// <summary>
        /// 挑战
        /// </summary>
        void OnBtnFightClicked(GameObject obj)
        {
            // The count comes from the model and is not changed by this view.
            if (m_model.SurplusTimes <= 0)
            {
                AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText1);
                return;
            }

            // Fights are allowed only from hour 10 up to, but not including, hour 22 of server
            // time; for example, hour 21 passes and hour 22 is refused.
            int nowHour = TimeUtils.GetTime(game.common.timer.ServerTime.Instance.GetTime()).Hour;
            if (nowHour < 10 || nowHour >= 22)
            {
                AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText2);
                return;
            }
                
            // The click sound plays only after both local checks pass.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            //开始战斗
            GuildDebug.LogClientNomal("请求寻宝BOSS战");
            ReqConsortiaTreasureBattle reqMsgData = new ReqConsortiaTreasureBattle();
            reqMsgData.area_id = m_model.MsgData.area_id;
            // Only the area id is sent; the server decides whether the fight goes ahead and
            // answers with a retcode.
            GuildManager.Instance.ReqGuildTreasureBattle(reqMsgData, (RetConsortiaTreasureBattle retCallback) =>
            {
                GuildDebug.LogServiceNomal("返回寻宝BOSS战结果：retcode = " + retCallback.retcode);
                switch ((ETreasureBattleRetType)retCallback.retcode)
                {
                    case ETreasureBattleRetType.Success:
                        // On success, the fight is first recorded with PhpCountManager using the
                        // guild id and area id. Then the area data and the reply are handed to
                        // GuildManager, which starts the battle.
                        game.modules.phpcount.PhpCountManager.Instance.GuildBossFight(GuildManager.Instance.ID, m_model.MsgData.area_id);
                        GuildManager.Instance.StartTreasureBattle(m_model.MsgData, retCallback);
                        break;
                    case ETreasureBattleRetType.GuildInexistence:
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);//没有公会哦
                        break;
                    case ETreasureBattleRetType.AreaInexistence:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText3);
                        break;
                    case ETreasureBattleRetType.NotEnoughLevel:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText4);
                        break;
                    case ETreasureBattleRetType.HasKilled:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText5);
                        break;
                    case ETreasureBattleRetType.NotEnoughTimes:
                        AlertPup.Instance().Alert(GuildTextConst.TreasureHuntBossText6);
                        break;
                }
            });
        }
    }
}
