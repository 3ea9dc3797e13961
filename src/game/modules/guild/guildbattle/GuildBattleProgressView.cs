/*
 * Shows the list of guild battle pairings. Opening the panel requests the list through
 * GuildManager; on success it sorts the entries and hands them to the SuperList as
 * ConsortiaBattleListItem data. The close button only closes this alert entry.
 */
using System;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using DG.Tweening;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using ButtonEX = UnityEngine.UI.Button;

namespace game.modules.guild.guildbattle
{
    public class GuildBattleProgressView : ViewBase
    {
        [UIChild("btn_close")]
        private GameObject m_btnClose;
        [UIChild("Panel_list")]
        private SuperList m_superList;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnClose).onClick = this.OnBtnCloseClicked;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildBattleProgressView);
        }

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
            ReqConsortiaBattleList req = new ReqConsortiaBattleList();
            GuildManager.Instance.ReqGuildBattleList(req, (retCallback) =>
            {
                // Any non-zero retcode leaves the list unchanged. Only retcode 1 shows an alert;
                // other failures are silent.
                if (retCallback.retcode != 0)
                {
                    if (retCallback.retcode == 1)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    }
                    return;
                }
                // Moves rows involving the guild id held by GuildManager to the front. A match on
                // consortia_id decides first, then a match on rival_consortia_id, and all other
                // pairs compare equal. List.Sort is not stable, so the order among equal items is
                // not kept.
                retCallback.items.Sort((a, b) => 
                {
                    return a.consortia_id == GuildManager.Instance.ID && b.consortia_id != GuildManager.Instance.ID
                        ? -1
                        : a.consortia_id != GuildManager.Instance.ID && b.consortia_id == GuildManager.Instance.ID
                            ? 1
                            : a.rival_consortia_id == GuildManager.Instance.ID && b.rival_consortia_id != GuildManager.Instance.ID
                                ? -1
                                : a.rival_consortia_id != GuildManager.Instance.ID && b.rival_consortia_id == GuildManager.Instance.ID
                                    ? 1
                                    : 0;
                });
                this.m_superList.SetData<ConsortiaBattleListItem>(retCallback.items);
            });
        }
    }
}
