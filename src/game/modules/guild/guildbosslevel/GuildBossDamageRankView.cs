/*
 * Shows the guild boss damage ranking panel. Open stores the GuidBossFightModel and requests page
 * 0 of the member hurt list for the model's level. The reply callback turns each returned item
 * into a DemageData whose rank is its position in the reply, then hands the list to the super
 * list, whose cells draw each row. Awake binds the children and the close button, which plays a
 * sound and goes back.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossDamageRankView : ViewBase
    {
        [UIChild("btn_close")]
        private GameObject m_btnBack;
        [UIChild("super_list")]
        private SuperList m_superList;
        [UIChild("single_model")]
        private GameObject m_objModel;
        [UIChild("Text_empty")]
        private GameObject m_objEmpty;

        private GuidBossFightModel m_data;

        private void Awake()
        {
            this.InitAllChildren();
            m_objEmpty.SetActive(false);
            UIEventListener.Get(m_btnBack).onClick = OnBtnBackClicked;
        }

        private void OnBtnBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void Start()
        {
            m_objModel.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_data = model as GuidBossFightModel;
            ReqConsortiaBossMemberHurtList request = new ReqConsortiaBossMemberHurtList();
            request.mission_id = m_data.Data.LevelID;
            request.page_nr = 0;
            GuildManager.Instance.ReqGuildBossMemberHurtList(request, retCallback =>
            {
                // Any nonzero retcode stops here and leaves the list as it was; only retcode 1
                // shows an alert.
                if (retCallback.retcode != 0)
                {
                    if (retCallback.retcode == 1)
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    return;
                }
                m_objEmpty.SetActive(retCallback.items.Count <= 0);
                List<DemageData> DemageDataList = new List<DemageData>();
                for (int i = 0; i < retCallback.items.Count; i++)
                {
                    // Rank follows the server's order, so the first item gets rank 0 and the row
                    // cell shows it with its first special rank image.
                    DemageData itemData = new DemageData(i, retCallback.items[i]);
                    DemageDataList.Add(itemData);
                }
                m_superList.SetData(DemageDataList);

            });

        }
    }

    /// <summary>
    /// Pairs a zero-based rank with the server's hurt item for one ranking row; both values are
    /// fixed once constructed.
    /// </summary>
    public class DemageData
    {
        public DemageData(int rank, ConsortiaBossMemberHurtItem msgData)
        {
            Rank = rank;
            MsgData = msgData;
        }
        public int Rank { get; private set; }
        public ConsortiaBossMemberHurtItem MsgData { get; private set; }
    }
}
