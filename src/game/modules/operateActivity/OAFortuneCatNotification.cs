/*
 * Keeps a small list of recent purchase entries up to date. Every 30 seconds of enabled time it
 * asks the activity manager for fresh data, and it fills the rows when the server's buy-info
 * notification arrives. m_isReqing pauses the timer from a request until the notification handler
 * runs.
 */
namespace game.modules.operateActivity
{
    using jalvonia.game.common.network;
    using jalvonia.game.common.ui;
    using game.common;
    using game.common.manager;
    using game.common.network;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class OAFortuneCatNotification : MonoBehaviour
    {
        [UIList("Panel_info_", 1, 5, false)]
        private List<OAFortuneCatNotificationItem> m_list;
        private float m_timer;
        private bool m_isReqing;
        private float m_interval = 30f;

        private void Awake()
        {
            this.InitAllChildren();
            NetService.Instance().RegisterFeedback(Command.NTF_FORTUNE_CAT_BUY_INFOS, new Action<byte[]>(this.UpdateHandler));
        }

        private void OnEnable()
        {
            this.m_timer = 0f;
        }

        public void ReqList()
        {
            // When the activity is closed, no request is sent and m_isReqing stays false, so the
            // timer tries again after another interval.
            if (ModuleVoAssemble.FortuneCat.State != Ctag.CLOSE)
            {
                OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_FortuneCat, null);
                this.m_isReqing = true;
            }
        }

        private void Update()
        {
            if (!this.m_isReqing)
            {
                this.m_timer += Time.deltaTime;
                if (this.m_timer > this.m_interval)
                {
                    this.m_timer = 0f;
                    this.ReqList();
                }
            }
        }

        private void UpdateHandler(byte[] data)
        {
            this.m_isReqing = false;
            NtfFortuneCatBuyInfos infos = ProtobufHelper.DeSerialize<NtfFortuneCatBuyInfos>(data);
            for (int i = 0; i < this.m_list.Count; i++)
            {
                // Entries with zero diamonds leave their row as it was. E.g. with 5 rows and 3
                // entries, the second of which is zero, rows 0 and 2 are filled, row 1 is
                // untouched and rows 3 and 4 are hidden.
                if (i < infos.buy_infos.Count)
                {
                    if (infos.buy_infos[i].diamond_num != 0)
                    {
                        this.m_list[i].SetData(infos.buy_infos[i].name, infos.buy_infos[i].diamond_num);
                        this.m_list[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    this.m_list[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
