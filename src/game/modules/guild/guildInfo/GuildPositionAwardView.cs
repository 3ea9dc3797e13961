/*
 * Shows the daily reward for the player's guild position and lets the player claim it. Each Open,
 * and each daily reset event, rebuilds the reward list from the SocietyLevelObj data for the
 * guild's old level and the player's old position. Reward items are reused by index from a growing
 * pool. Claiming sends a request; on success it broadcasts an event, shows the rewards and swaps
 * the claim button for the claimed mark. Close unsubscribes and destroys every pooled item, so the
 * next Open creates them again.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.manager;
using game.modules.share;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildInfo
{
    public class GuildPositionAwardView : ViewBase
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [UIChild("Btn_close")]
        private GameObject m_btnClose;
        /// <summary>
        /// 说明文本
        /// </summary>
        [UIChild("Text_desc")]
        private Text m_textDesc;
        /// <summary>
        /// 物品父容器
        /// </summary>
        [UIChild("Panel_reward")]
        private GameObject m_container;
        /// <summary>
        /// 领取按钮
        /// </summary>
        [UIChild("Btn_lq")]
        private GameObject m_btnGetAward;
        /// <summary>
        /// 已领取标识
        /// </summary>
        [UIChild("Image_ylq")]
        private GameObject m_goHasGet;
        /// <summary>
        /// 预设物品物品
        /// </summary>
        public UIItemCanPress m_itemPrefab;

        List<UIItemCanPress> m_awardItems;
        /// <summary>
        /// Kept in the same order as the shown items, and passed to ShowAward after a successful
        /// claim.
        /// </summary>
        private List<ItemData> m_awardDatas;// 显示item，结算领取物品用
        void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = OnClose;
            PointerClickComponent.Get(m_btnGetAward).OnClick = GetAward;
            m_awardItems = new List<UIItemCanPress>();
            m_awardDatas = new List<ItemData>();
        }

        private void OnClose(GameObject obj)
        {
            // Closed with CloseAlert rather than Back.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildPositionAwardView);
        }

        private void GetAward(GameObject obj)
        {
            GuildManager.Instance.ReqGuildPositionAward(new ReqConsortiaPositionAward(), GetAwardCallback);
        }

        private void GetAwardCallback(RetConsortiaPositionAward ret)
        {
            // Only Succeed has an effect; any other retcode leaves the panel unchanged.
            if (ret.retcode == (int)GetPositionAwardRetcodeType.Succeed)
            {
                EventBus.Instance.Dispatch("GUILD_POSITION_AWARD_GET_SUCCEED");
                ShowAwardDataManager.Instance.ShowAward(m_awardDatas);
                RefreshBtm();
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            EventBus.Instance.Add("GUILD_EVERYDAY_RESET", GuildEveryDayReset);
            RefreshUI();
        }

        private void GuildEveryDayReset(SimpleEvent obj)
        {
            RefreshUI();
        }

        /// <summary>
        /// Numbered to match the retcode values of RetConsortiaPositionAward.
        /// </summary>
        public enum GetPositionAwardRetcodeType
        {
            Succeed = 0,
            Inexistence = 1,
            PositionNotEnough = 2,
            AlreadyGet = 3
        }

        private void RefreshUI()
        {
            m_textDesc.text = TextCsv.Load("Guild_position_award_1", UserManager.Instance.UserInfo.charname);
            m_awardDatas.Clear();
            // The reward table is looked up using OldLevel and OldPosition, not the current level
            // and position.
            List<SocietyLevelObj.GuildPositionAward> awardsList = StaticData.GetData<SocietyLevelObj>(GuildManager.Instance.OldLevel).guildPositionAwards[(EGuildMBRPositionType)GuildManager.Instance.OldPosition];
            for (int i = 0; i < awardsList.Count; i++)
            {
                var data = awardsList[i];
                var awardData = new ItemData(data.itemId, awardsList[i].count);
                m_awardDatas.Add(awardData);
                var item = GetItem(i);
                item.SetItemInfo(awardData);
                item.gameObject.SetActive(true);
            }
            // Hides pooled items past the current list. For example, with 3 rewards and 5 pooled
            // items, items 3 and 4 are hidden.
            for (int i = awardsList.Count; i < m_awardItems.Count; i++)
            {
                m_awardItems[i].gameObject.SetActive(false);
            }
            RefreshBtm();
        }

        private void RefreshBtm()
        {
            // The button and the claimed mark always show opposite states, both taken from
            // HasGetPositionAward.
            m_btnGetAward.SetActive(!GuildManager.Instance.HasGetPositionAward);
            m_goHasGet.SetActive(GuildManager.Instance.HasGetPositionAward);
        }

        /// <summary>
        /// RefreshUI asks for indexes in order, so the pool grows by at most one item per call.
        /// Passing false to SetParent keeps the prefab's local layout under the container.
        /// </summary>
        private UIItemCanPress GetItem(int index)
        {
            if (m_awardItems.Count > index)
            {
                return m_awardItems[index];
            }
            UIItemCanPress item = Instantiate(m_itemPrefab);
            m_awardItems.Add(item);
            item.transform.SetParent(m_container.transform, false);
            return item;
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("GUILD_EVERYDAY_RESET", GuildEveryDayReset);
            // Close clears the pool after unsubscribing, so a daily reset cannot reach destroyed
            // items.
            Dispose();
        }

        private void Dispose()
        {
            for (int i = 0; i < m_awardItems.Count; i++)
            {
                Destroy(m_awardItems[i].gameObject);
            }
            m_awardItems.Clear();
            m_awardDatas.Clear();
        }
    }
}
