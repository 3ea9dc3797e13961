/*
 * Shows the kill ranking for one guild boss level. Open sends the level ID from
 * GuildBossBeClearRankModel with page 0, wraps each returned item in BeClearRankData for the list,
 * and fills the own-guild strip from self_item when it holds a rank. Awake clears the own-guild
 * texts and hides the empty label before any reply arrives.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossBeClearRankView : ViewBase
    {
        [UIChild("Text_rank_myself")]
        private Text m_textRank;

        [UIChild("Text_name_myself")]
        private Text m_textGuildName;

        [UIChild("Text_time_myself")]
        private Text m_textClearTime;

        [UIChild("super_list")]
        private SuperList m_superList;

        [UIChild("Panel_myself")]
        private GameObject m_objPanelSelf;

        [UIChild("Text_empty")]
        private GameObject m_textEmpty;
        
        private GuildBossBeClearRankModel m_model;

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_textClearTime.text = string.Empty;
            m_textGuildName.text = string.Empty;
            m_textRank.text = string.Empty;
            m_textEmpty.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The model must be a GuildBossBeClearRankModel; its GuildBossLevelID selects which
            // boss level's ranking is requested.
            m_model = model as GuildBossBeClearRankModel;
            var sendData = new ReqConsortiaBossPassRankList();
            sendData.mission_id = m_model.GuildBossLevelID;
            sendData.page_nr = 0;
            GuildManager.Instance.ReqGuildBossPassRankList(sendData, (retCallback) =>
            {
                List<BeClearRankData> beClearRankDataList = new List<BeClearRankData>();
                for (var i = 0; i < retCallback.items.Count; i++)
                {
                    var beClearRankData = new BeClearRankData(retCallback.items[i]);
                    beClearRankDataList.Add(beClearRankData);
                }

                m_superList.SetData(beClearRankDataList);
                m_textEmpty.SetActive(beClearRankDataList.Count <= 0);
                // A null self_item is only logged; the strip is then hidden by the check below.
                if (retCallback.self_item == null)
                {
                    GuildDebug.LogError("后端返回自己公会数据为空");
                }
                // The strip shows only for a rank of 0 or more; rank 0 displays as 1, since ranks
                // are zero-based.
                m_objPanelSelf.SetActive(retCallback.self_item != null && retCallback.self_item.rank > -1);
                if (retCallback.self_item != null && retCallback.self_item.rank > -1)
                {
                    m_textRank.text = (retCallback.self_item.rank + 1).ToString();
                    m_textClearTime.text = TimeUtils.GetTimeWithCommonUse_5(retCallback.self_item.pass_time);
                    // The guild name is taken from GuildManager rather than from the reply.
                    m_textGuildName.text = GuildManager.Instance.Name;
                }
            });
        }
    }
}
