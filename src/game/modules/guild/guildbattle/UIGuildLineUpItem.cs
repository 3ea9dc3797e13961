/*
 * A single lineup slot, used for the commander, the captains and the soldier list cells. It has
 * two states. In Normal, a filled slot shows the choose button. Choosing is entered when any slot
 * broadcasts a choose event. In that state the chosen slot shows cancel, and empty or other filled
 * slots show exchange. Every live cell subscribes in Awake and unsubscribes in OnDestroy, so all
 * cells react to the same choose, cancel and refresh broadcasts. UIGuildBattleLineUpView listens
 * to the same events to build the swap request. No button appears unless the local member's
 * position code is 3.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    public class UIGuildLineUpItem : SuperListCell
    {
        #region 格式

        /// <summary>
        /// 项目类型 
        /// </summary>
        private enum ELineUpItemType
        {
            /// <summary>
            /// 正常类型， 只显示头像显示
            /// </summary>
            Normal,

            /// <summary>
            /// 选择中类型， 这个项目正在被其他项目选择， 显示交换或取消按钮
            /// </summary>
            Choosing,
        }
        #endregion
        [UIChild("Image_frame_xf")]
        private GameObject m_imgFrame;

        [UIChild("Text_ranking_xf")]
        private Text m_textBattlePos;

        /// <summary>
        /// This uses the same child name as m_textBattlePos, so it is the Gradient on that text
        /// object.
        /// </summary>
        [UIChild("Text_ranking_xf")]
        private Assets.Scripts.lib.effect.Gradient m_textGradient;

        [UIChild("Image_hero_xf")]
        private GameObject m_imgPlayerIcon;

        [UIChild("Text_name")]
        private Text m_textName;

        [UIChild("Image_xf_hz")]
        private GameObject m_panelLeader;

        [UIChild("Image_xf_fhz")]
        private GameObject m_panelViceChairMan;

        [UIChild("Image_xf_jy")]
        private GameObject m_panelElite;

        [UIChild("Text_xf_gx_num")]
        private Text m_textIntegral;

        [UIChild("Text_xf_zdl_num")]
        private Text m_textFightPower;

        [UIChild("Image_new")]
        private GameObject m_imgNew;

        [UIChild("btn_xf_qx")]
        private GameObject m_btnCancel;

        [UIChild("btn_xf_xz")]
        private GameObject m_btnChoose;

        [UIChild("Btn_xf_gh")]
        private GameObject m_btnExChange;

        [UIChild("node_data")]
        private GameObject m_nodeData;

        /// <summary>
        /// This survives SetData, so a recycled list cell keeps the current selection state when it
        /// is bound to new data.
        /// </summary>
        private ELineUpItemType m_itemType;

        private UIGuildBattleMemberData m_data;

        /// <summary>
        /// 正在选择中的项目数据
        /// </summary>
        private UIGuildBattleMemberData m_choosingData;

        #region 类操作

        /// <summary>
        /// 项目类型
        /// </summary>
        private ELineUpItemType ItemType
        {
            // Before any data is bound the setter returns without storing the state, so a choose
            // or cancel event that arrives before the first SetData is not kept.
            set
            {
                if (m_data == null)
                {
                    return;
                }

                m_itemType = value;
                // Choose appears on a filled slot in Normal state when the local member's position
                // code is 3.
                m_btnChoose.SetActive(m_data.MsgData != null
                    && m_data.MsgData.role_id != 0
                    && value == ELineUpItemType.Normal
                    && GuildManager.Instance.Position == 3);//是否是会长

                // Cancel appears only on the slot whose record is the chosen one; records are
                // compared by reference.
                m_btnCancel.SetActive(m_data.MsgData != null
                    && m_data.MsgData.role_id != 0
                    && value == ELineUpItemType.Choosing
                    && m_data == m_choosingData
                    && GuildManager.Instance.Position == 3);

                // Exchange appears on every empty slot and on every filled slot other than the
                // chosen one. For example, with captain 1 chosen, captain 1 shows cancel, while
                // captain 0 and the trailing empty soldier slot show exchange.
                m_btnExChange.SetActive(value == ELineUpItemType.Choosing
                    && GuildManager.Instance.Position == 3
                    && (m_data.MsgData == null || (m_data.MsgData != null && m_data != m_choosingData)));
            }
        }

        public override bool SetData(object _data)
        {
			// Texts are reset before the null check, so an empty slot shows zeros and a blank name
			// instead of the previous member's values.
			m_textFightPower.text = "0";
			m_textIntegral.text = "0";
			m_textName.text = string.Empty;
			if( _data == null)
            {
                // Null data only reaches the base call, and m_data keeps its previous record.
                return base.SetData(_data);
            }

            m_data = _data as UIGuildBattleMemberData;
            // This reapplies the stored state, so the buttons match the newly bound record.
            ItemType = m_itemType;
            m_nodeData.SetActive(m_data.MsgData != null && m_data.MsgData.role_id != 0);
            TextureUtil.SetImageWithPng(m_imgFrame, GetFrameTexturePath(m_data.BattlePos), GameUIPath.Common);
            if ( m_data.MsgData != null
                &&m_data.MsgData.role_id != 0)
            {
                // In Normal state the cell points its chosen record at its own data, the same
                // reset OnItemBeCancelCallback performs.
                if (m_itemType == ELineUpItemType.Normal)
                {
                    m_choosingData = m_data;
                }
                // The position codes 3, 1 and 2 each switch on one of the three badges.
                m_panelLeader.SetActive(m_data.MsgData.position == 3);
                m_panelElite.SetActive(m_data.MsgData.position == 1);
                m_panelViceChairMan.SetActive(m_data.MsgData.position == 2);
                string playerIconPath = StaticData.GetData<UserHeadObj>(m_data.MsgData.icon).user_head_icon;
                TextureUtil.SetImageWithPng(m_imgPlayerIcon, playerIconPath, GameUIPath.GoodsIcon);
                m_textFightPower.text = m_data.MsgData.force.ToString();
                m_textIntegral.text = m_data.MsgData.feat.ToString();
                m_textName.text = m_data.MsgData.name;
                m_imgNew.SetActive(m_data.MsgData.is_new);
                // The label shows a 1-based number, so slot index 0 shows 1.
                m_textBattlePos.text = string.Format(GuildTextConst.BattleText11, m_data.Index + 1);
                m_textGradient.bottomColor = GetTextColor(m_data.BattlePos);
            }
            return base.SetData(_data);
        }

        #endregion
        #region 声明周期方法
        /// <summary>
        /// The cell starts with its data node hidden and zeroed texts until SetData binds a filled
        /// slot.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            m_nodeData.SetActive(false);
            m_textIntegral.text = "0";
            m_textFightPower.text = "0";
            m_textName.text = string.Empty;

            UIEventListener.Get(m_btnCancel).onClick = OnBtnCancelClicked;
            UIEventListener.Get(m_btnChoose).onClick = OnBtnChooseClicekd;
            UIEventListener.Get(m_btnExChange).onClick = OnBtnExChangeClicked;
            // These subscriptions are removed in OnDestroy.
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER", OnItemBeChoseCallback);
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE", OnItemBeCancelCallback);
            // A refresh from the server ends any choosing, as the view clears its selection then.
            EventBus.Instance.Add("GUILD_BATTLE_LINE_UP_REFRESH", OnItemBeCancelCallback);
        }

        void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER", OnItemBeChoseCallback);
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE", OnItemBeCancelCallback);
            EventBus.Instance.Remove("GUILD_BATTLE_LINE_UP_REFRESH", OnItemBeCancelCallback);
        }
        #endregion

        #region 功能
        /// <summary>
        /// Captains and the commander each get their own frame, and soldiers and any other value
        /// use the blue frame.
        /// </summary>
        private string GetFrameTexturePath(EGuildBattlePosType battlePos)
        {
            switch(battlePos)
            {
                case EGuildBattlePosType.Captain:
                    return "guild_frame_purple";
                case EGuildBattlePosType.Commander:
                    return "frame68";
                default:
                    return "guild_frame_blue";
            }
        }

        /// <summary>
        /// This sets the bottom colour of the slot number's gradient, using one colour each for
        /// captain and commander and a third for everything else.
        /// </summary>
        private Color32 GetTextColor(EGuildBattlePosType battlePos)
        {
            switch (battlePos)
            {
                case EGuildBattlePosType.Captain:
                    return new Color32(200, 146, 255, 255);
                case EGuildBattlePosType.Commander:
                    return new Color32(255, 216, 0, 255);
                default:
                    return new Color32(137, 201, 255, 255);
            }
        }
        #endregion

        #region 事件回调
        /// <summary>
        /// 自己被选中， 本item改为被选中状态， 其他item显示为可交换
        /// </summary>
        /// <param name="obj"></param>
        private void OnItemBeChoseCallback(SimpleEvent obj)
        {
            // Every live cell, including the one that dispatched the event, stores the same chosen
            // record and switches to Choosing. The dispatching cell then shows cancel because its
            // own data equals the chosen record.
            UIGuildBattleMemberData data = obj.data[0] as UIGuildBattleMemberData;
            m_choosingData = data;
            ItemType = ELineUpItemType.Choosing;
        }

        /// <summary>
        /// 某人取消了选择， 将所有itemui改为normal， 选择的那一个 无所谓
        /// </summary>
        /// <param name="obj"></param>
        private void OnItemBeCancelCallback(SimpleEvent obj)
        {
            // Each cell points its chosen record back at its own data and returns to Normal. This
            // also runs on the refresh event sent by UIGuildBattleLineUpView.RefreshUI.
            m_choosingData = m_data;
            ItemType = ELineUpItemType.Normal;
        }
        #endregion
        #region 按钮点击
        /// <summary>
        /// 取消选择点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnCancelClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // All cells return to Normal, and the view clears its stored source on the same event.
            EventBus.Instance.Dispatch("GUILD_BATTLE_LINE_UP_CANCEL_CHOOSE");
        }

        /// <summary>
        /// 选择点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnChooseClicekd(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The view stores the record carried by this event as the swap source.
            SimpleEvent evt = new SimpleEvent("GUILD_BATTLE_LINE_UP_CHOOSE_MEMBER");
            evt.data = new object[] { m_data };
            EventBus.Instance.Dispatch(evt);
        }

        /// <summary>
        /// 交换点击
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnExChangeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The record carried by this event becomes the swap destination, and the view then
            // sends the change-position request.
            SimpleEvent evt = new SimpleEvent("GUILD_BATTLE_LINE_UP_FINISH_CHOOSE");
            evt.data = new object[] { m_data };
            EventBus.Instance.Dispatch(evt);
        }
        #endregion
    }
}
