/*
 * Entry panel with two buttons, one for the guild lottery and one for guild red packets. Each
 * button opens its view through GuildManager.
 */
using UnityEngine;

using game.modules.guild;
using game.common.ui;

namespace game.modules.guild.guildredpacket
{
    using jalvonia.game.common.ui.model;
    using Assets.Scripts.utils;
    using jalvonia.game.common.manager;
    using game.common.ui.events;

    public class GuildPacketEnterView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Panel_lottery")]
        private GameObject m_btnLottery;

        [UIChild("Panel_redpacket")]
        private GameObject m_btnRedPacket;

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_btnLottery).onClick = OnBtnLotteryClicked;   
            UIEventListener.Get(m_btnRedPacket).onClick = OnBtnRedPacketClicked;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The red dots are set again on each Open, each driven by its own guild check and
            // placed at the top right of its button.
            RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildLottery,m_btnLottery,RedPosition.Top_Right,RedDotType.NormalRed);

            RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildRedPacket,m_btnRedPacket,RedPosition.Top_Right,RedDotType.NormalRed);
        }

        void OnBtnLotteryClicked(GameObject obj)
        {  
           GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.Lottery);
        }

        void OnBtnRedPacketClicked(GameObject obj)
        {
           GuildManager.Instance.OpenGuildFuncView(EGuildFuncType.RedPacketMainView);
        }
    }
    
}
