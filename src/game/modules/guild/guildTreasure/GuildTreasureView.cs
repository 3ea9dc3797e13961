/*
 * Drives the guild treasure hunt's area-selection screen of six area buttons. Awake binds each
 * button to a treasure-area config row in list order and subscribes to its click. Open then asks
 * the server for the guild's treasure info. In the reply, each button is put in a locked,
 * configured or missing state, and the number of boss challenges left is worked out. A click on an
 * unlocked button opens either the boss fight view or the treasure hunt info view for that area,
 * handing over the server data and the remaining challenge count.
 */
using System;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.modules.battle.pvp;
using game.common;
using game.common.ui;
using game.common.ui.events;
using game.modules.bag;
using UnityEngine.UI;
using game.modules.guild;
using game.modules.guild.guildTreasure.common;
using MsgPb;
using Object=UnityEngine.Object;
using AssemblyCSharp;
namespace game.modules.guild.guildTreasure
{
    /// <summary>
    /// 公会寻宝主界面：六个寻宝区域选择界面
    /// </summary>
    public class GuildTreasureView : ViewBase
    {
        /// <summary>
        /// Buttons are bound by index: button i maps to the i-th config row, and buttons beyond the
        /// end of the config get no area.
        /// </summary>
        [UIList("Image_treasure_area_", 1, 6, false)]
        List<WidgetTreasureSceneBtn> m_treasureBtns;          //寻宝地点

        [UIChild("Button_rule")]
        GameObject m_btnRule;

        /// <summary>
        /// The config limit minus the server's challenge_times; for example, a limit of 3 with 1
        /// used gives 2. It only holds a real value after the first RefreshUI reply has arrived.
        /// </summary>
        int m_surplusTimes;         //boss战挑战次数
        List<ConsortiaTreasureInfo> m_listTreasureData = new List<ConsortiaTreasureInfo>();  //寻宝信息

        /// <summary>
        /// 初始化
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();

            List<SocietyTreasureAreaObj> areaData = StaticData.GetList<SocietyTreasureAreaObj>();
            for (int i = 0; i < m_treasureBtns.Count; i++)
            {
                m_treasureBtns[i].OnBtnClicked += OpenTreasure;
                if (i < areaData.Count)
                {
                    m_treasureBtns[i].Area_Id = areaData[i].ID;
                }
            }

            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;
        }

        /// <summary>
        /// 通过请求回包更新界面
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            RefreshUI();
            // Reset on every open, after the refresh request is sent but before its reply arrives.
            GuildManager.Instance.HasNewGuildTreasureAreaCanSearch = false;
        }

        /// <summary>
        /// 返回
        /// </summary>
        public override void Back()
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildMain);
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        void RefreshUI()
        {
            GuildDebug.LogClientNomal("请求公会寻宝数据");
            ReqConsortiaTreasureInfo reqMsgData = new ReqConsortiaTreasureInfo();
            GuildManager.Instance.ReqGuildTreasureInfo(reqMsgData, (RetConsortiaTreasureInfo retCallback) =>
            {
                List<SocietyTreasureAreaObj> areaData = StaticData.GetList<SocietyTreasureAreaObj>();
                m_surplusTimes = StaticData.GetData<CommonObj>(1).society_treasure_boss_time - retCallback.challenge_times;
                for (int i = 0; i < m_treasureBtns.Count; i++)
                {
                    if (i < areaData.Count)
                    {
                        bool hasSetuped = false;
                        for (int j = 0; j < retCallback.items.Count; j++)
                        {
                            // A server entry is only used if its area has no prerequisite (pre_id
                            // 0) or the prerequisite area is unlocked. Otherwise the button falls
                            // through to Init and shows as locked, even though the server sent
                            // data for it.
                            if (m_treasureBtns[i].Area_Id == retCallback.items[j].area_id)
                            {
                                if (areaData[i].pre_id == 0 || GuildManager.Instance.UnlockTreasureArea.Contains(areaData[i].pre_id))
                                {
                                    m_treasureBtns[i].Setup(retCallback.items[j]);
                                    hasSetuped = true;
                                    break;
                                }
                            }
                        }

                        if (!hasSetuped)
                        {
                            m_treasureBtns[i].Init(areaData[i].ID);
                        }
                    }
                    else
                    {
                        // Buttons with no config row get the NoArea state, which shows the lock
                        // image without the lock text and ignores clicks.
                        m_treasureBtns[i].NoConfig();
                    }
                }
            });
        }

        /// <summary>
        /// 开启寻宝区域
        /// </summary>
        /// <param name="guildTreasureInfo"></param>
        void OpenTreasure(ConsortiaTreasureInfo guildTreasureInfo)
        {
            GuildTreasureHuntModel model = new GuildTreasureHuntModel();
            model.AreaId = guildTreasureInfo.area_id;
            model.MsgData = guildTreasureInfo;
            model.SurplusTimes = m_surplusTimes;
            // Any remaining boss HP routes to the boss fight view; at zero or below, the area is
            // past its boss and opens the hunt info view instead.
            if (guildTreasureInfo.boss_hp > 0)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildTreasureHuntBossView, model);
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildTreasureHuntInfo, model);
            }
        }

        void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            UIRuleModel ruleModel = new UIRuleModel();
            // The rule text is filled with the same config challenge limit that m_surplusTimes is
            // computed from.
            ruleModel.ruleStr = TextCsv.Load("UI_treasure_area_rule", StaticData.GetData<CommonObj>(1).society_treasure_boss_time);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, ruleModel);
        }




    }
}
