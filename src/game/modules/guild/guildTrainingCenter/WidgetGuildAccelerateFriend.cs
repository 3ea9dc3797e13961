/*
 * Shows the guild training acceleration list in a panel. Open reads the per-member cap from common
 * config, subscribes to the acceleration success event and requests the list, and Back
 * unsubscribes and clears it. Each reply updates the two counters, turns each item's
 * be_accelerate_times into a sort rank and hands the sorted list to the SuperList.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;

namespace game.modules.guild.guildTrainingCenter
{
    /// <summary>
    /// 公会训练好友加速View
    /// </summary>
    public class WidgetGuildAccelerateFriend : ViewBase
    {
        //被加速次数文本框
        [UIChild("Text_bjscs_num")]
        private Text m_textBeExpediteCount;
        //我的加速次数文本框
        [UIChild("Text_jscs_num")]
        private Text m_textExpediteToCount;
        //关闭按钮
        [UIChild("btn_close")]
        private GameObject m_btnBack;
        //空View
        [UIChild("Text_nobody")]
        private GameObject m_textEmpty;
        [UIChild("single_model")]
        private WidgetSingleAccelerateFriend m_singleModel;
        [UIChild("scroll")]
        private SuperList m_scrollList;

        /// <summary>
        /// 加速次数
        /// </summary>
        private int m_accelerateTimes;
        /// <summary>
        /// 加速次数
        /// </summary>
        private int AccelerateTimes
        {
            // The setter also writes the count to the text box, so assigning updates the display.
            get { return m_accelerateTimes; }
            set
            {
                m_accelerateTimes = value;
                m_textExpediteToCount.text = value.ToString();
            }

        }
        /// <summary>
        /// 被加速的最大次数
        /// </summary>
        private int m_beAccelerateMax = 5;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnBack).onClick = OnBtnCloseCallback;
        }
        private void onFriendBeAccelerateSuccessCallback(SimpleEvent obj)
        {
            RefreshUI();
        }

        private void Start()
        {
            m_singleModel.gameObject.SetActive(false);
            m_textEmpty.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            gameObject.SetActive(true);
            m_beAccelerateMax = StaticData.GetData<CommonObj>(1).train_by_others;
            // Every successful acceleration fires this event and triggers a fresh request, so the
            // counters and order stay current.
            EventBus.Instance.Add("GUILD_TRAIN_ACCELERATE_SUCCESS", onFriendBeAccelerateSuccessCallback);
            RefreshUI();
        }

        public override void Back()
        {
            EventBus.Instance.Remove("GUILD_TRAIN_ACCELERATE_SUCCESS", onFriendBeAccelerateSuccessCallback);
            // Resets the counter and list so a later open does not show stale rows before the
            // reply arrives.
            AccelerateTimes = 0;
            m_scrollList.Clear();
            base.Back();
        }
        private void RefreshUI()
        {
            GuildDebug.LogClientNomal("请求公会训练加速列表");

            ReqConsortiaTrainAccelerateList reqData = new ReqConsortiaTrainAccelerateList();
            reqData.page_nr = 0;

            GuildManager.Instance.ReqGuildTrainAccelerateList(reqData, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("返回公会训练加速列表结果： retcode = " + retCallback.retcode);

                // Retcode 1 shows an alert and empties the list without touching the counters.
                if (retCallback.retcode == 1)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    m_scrollList.Clear();

                    return;
                }
                // The number of entries in accelerate_role_id is shown as this player's
                // acceleration count.
                AccelerateTimes = retCallback.accelerate_role_id.Count;
                m_textBeExpediteCount.text = retCallback.be_accelerate_role_id.Count.ToString();
                m_textEmpty.SetActive(retCallback.total <= 0);
                // A total of 0 or less means an empty list, whatever items holds.
                var listData = retCallback.total <= 0?new List<ConsortiaTrainAccelerateItem>(): retCallback.items;

                //排序
                if (listData.Count > 0)
                {
                    for (int i = 0; i < listData.Count; i++)
                    {
                        var item = listData[i];
                        if (item.be_accelerate_times >= m_beAccelerateMax)
                        {
                            // Overwrites each item's count with a rank: 2 when the target has
                            // reached the cap, 1 when this player already accelerated them, 0
                            // otherwise. Example with cap 5: a count of 5 becomes 2, a count of 3
                            // whose role_id is in accelerate_role_id becomes 1, and any other
                            // becomes 0. The list rows receive this rank, not the received count.
                            item.be_accelerate_times = 2;
                        }
                        else if (retCallback.accelerate_role_id.Contains(item.role_id))
                        {
                            item.be_accelerate_times = 1;
                        }
                        else item.be_accelerate_times = 0;
                    }
                    // Ascending rank puts members who can still be accelerated first; List.Sort is
                    // not stable, so rows with equal rank have no fixed order.
                    listData.Sort((x, y) => x.be_accelerate_times.CompareTo(y.be_accelerate_times));  
                }


                m_scrollList.SetData(listData);
            });
        }
        private void OnBtnCloseCallback(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }
    }
}
