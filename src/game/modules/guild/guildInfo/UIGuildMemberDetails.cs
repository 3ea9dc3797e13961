/*
 * Shows one guild member's details panel and lets the viewer act on that member, according to the
 * positions of the viewer and the member. Open takes a UIGuildMBRDetailsModel, and Setup sets each
 * action button's visibility by comparing the viewer's position in GuildManager with the member's,
 * then fills the info widget and the hero row. Promotion and demotion go through
 * CheckChangePosition, which asks for confirmation before a handover of Leader. They then go
 * through ChangePosition, which checks the level caps and sends the request. On success it updates
 * the local data, reruns Setup and calls the model's OnUINeedRefresh. Kick-out and impeachment
 * send their own requests and react to the return codes in the nested enums.
 */
using UnityEngine;
using game.common.ui.events;
using game.common.ui;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules.friend;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.modules.chat;
using AssemblyCSharp;

namespace game.modules.guild.guildInfo
{
    public class UIGuildMemberDetails : ViewBase
    {
        [UIChild("this")]
        UIGuildMBRData m_uiGuildMBRData;

        [UIChild("btn_close")]
        GameObject m_btnClose;

        [UIChild("btn_addfriend")]
        GameObject m_btnAddFriend;

        [UIChild("btn_private_chat")]
        GameObject m_btnPrivateChat;

        [UIChild("btn_elevate_position")]
        GameObject m_btnPromotion;

        [UIChild("Text_elevate_position_nomal")]
        GameObject m_imgPromotionNomal;

        [UIChild("Text_elevate_position_leader")]
        GameObject m_imgPromotionLeader;

        [UIChild("btn_demotion")]
        GameObject m_btnDemotion;

        [UIChild("btn_kick_out_guild")]
        GameObject m_btnKickOut;

        [UIChild("btn_kick_leader")]
        GameObject m_btnKichLeader;

        [UIChild("obj_kick_leader")]
        GameObject m_objKichLeader;

        [UIChild("hero_model")]
        GuildHeroItem m_heroModel;

        [UIChild("Image_back")]
        private GameObject m_imgBack;

        /// <summary>
        /// The member currently shown. Setup sets it, and every button handler reads it. Its
        /// position is updated in place after a successful position change.
        /// </summary>
        GuildMBRData m_guildMBRData;

        /// <summary>
        /// The six clones built by InitHeroWidgets during Awake. Setup indexes into them, so Awake
        /// must have run before Open.
        /// </summary>
        List<GuildHeroItem> m_listHeros = new List<GuildHeroItem>();

        bool m_isKichingLeader;

        /// <summary>
        /// Set in Open and cleared on close. The result callbacks check it for null before calling
        /// OnUINeedRefresh, so a response that arrives after closing does not refresh the opener.
        /// </summary>
        UIGuildMBRDetailsModel m_model;

        /// <summary>
        /// Horizontal step between hero clones: clone i sits at the template's x plus Interval
        /// times i.
        /// </summary>
        [SerializeField]
        int Interval = 120;

        /// <summary>
        /// 根据数据初始化界面
        /// </summary> 
        public void Setup(GuildMBRData data, bool isKichingLeader)
        {
            // Stored first so that the button handlers and the later result callbacks act on this
            // member.
            this.m_guildMBRData = data;

            // The viewer's own position. Each comparison below works on the numeric values of the
            // two position types.
            EGuildMBRPositionType selfPositionType = (EGuildMBRPositionType)GuildManager.Instance.Position;
            // A viewer who is not the leader needs a numeric gap of more than one. With an own
            // value of 2, a member at 0 gets the button but one at 1 does not, so a promotion
            // never lifts someone to the viewer's rank. A leader sees the button for everyone
            // except themselves, including a vice chairman.
            this.m_btnPromotion.gameObject.SetActive(selfPositionType != EGuildMBRPositionType.Leader ?                 // 自己不是会长
                selfPositionType > data.PositionType && ((int)selfPositionType - (int)data.PositionType) > 1 :          // 可晋升职位：会长>副会长>精英>普通成员 = 数据上的层级越大职位越高
                UserManager.Instance.UserInfo.charid != data.ID);                                                       // 如果自己是会长幵不是操作会长则可以有晋升按钮

            // The two labels are exclusive: a vice chairman target shows the leader-named label,
            // and every other target shows the normal one.
            this.m_imgPromotionNomal.SetActive(data.PositionType != EGuildMBRPositionType.ViceChairman);
            this.m_imgPromotionLeader.SetActive(data.PositionType == EGuildMBRPositionType.ViceChairman);

            // Demotion needs the viewer to outrank the member. A member whose position value is 0
            // has nothing lower to drop to, so the button stays hidden for them.
            this.m_btnDemotion.gameObject.SetActive(selfPositionType > data.PositionType && (int)data.PositionType > 0);
            // Kicking needs the viewer to outrank the member and to hold a position value above 1.
            // For viewers with value 0 or 1 the button is always hidden.
            this.m_btnKickOut.gameObject.SetActive(selfPositionType > data.PositionType && (int)selfPositionType > 1);
            // All four conditions must hold. The inactivity check is strictly greater than 259200
            // in the units of OffLineTime, so exactly that value still hides the button.
            this.m_btnKichLeader.gameObject.SetActive(data.PositionType == EGuildMBRPositionType.Leader                                               // 是会长
                                                      && !isKichingLeader                                                                              // 现在弹劾会长未开启
                                                      && data.OffLineTime > 259200                                                                     // 弹劾会长条件：保留职位的不活跃时间
                                                        && UserManager.Instance.UserInfo.charid != data.ID);                                           // 不是自己

            // Hidden on the viewer's own entry and for existing friends, so a friend request is
            // only offered for other players who are not yet friends.
            this.m_btnAddFriend.gameObject.SetActive(UserManager.Instance.UserInfo.charid != data.ID && !FriendTools.IsFriend(data.ID));
            this.m_btnPrivateChat.gameObject.SetActive(UserManager.Instance.UserInfo.charid != data.ID);

            // Marks the current leader while an impeachment is running. In that state the impeach
            // button above is hidden.
            this.m_objKichLeader.SetActive(isKichingLeader && GuildManager.Instance.LeaderId == data.ID);

            m_uiGuildMBRData.SetInfo(data);

            // Shows one clone per hero in the member's container, in order, and hides the rest.
            // With three heroes, clones 0 to 2 show and 3 to 5 hide. Heroes past the sixth have no
            // clone.
            for (int i = 0; i < m_listHeros.Count; i++)
            {
                if (i < data.MBRHeroItemContainer.Count)
                {
                    m_listHeros[i].gameObject.SetActive(true);
                    m_listHeros[i].SetWithGuildData(data.MBRHeroItemContainer[i]);
                }
                else
                {
                    m_listHeros[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Binds the children and click handlers, hides the template and the permission buttons
        /// until Setup decides them, and builds the hero clones. The background image closes the
        /// panel just like the close button.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_btnClose).onClick = this.OnBtnCloseClicked;
            UIEventListener.Get(m_imgBack).onClick = this.OnBtnCloseClicked;
            UIEventListener.Get(this.m_btnAddFriend).onClick = this.OnBtnAddFriendClicked;
            UIEventListener.Get(this.m_btnPrivateChat).onClick = this.OnBtnPrivateChatClicked;
            UIEventListener.Get(this.m_btnPromotion).onClick = this.OnBtnPromotionClicked;
            UIEventListener.Get(this.m_btnDemotion).onClick = this.OnBtnDemotionClicked;
            UIEventListener.Get(this.m_btnKickOut).onClick = this.OnBtnKickOutClicked;
            UIEventListener.Get(this.m_btnKichLeader).onClick = this.OnBtnKickLeaderClicked;

            // Hidden before InitHeroWidgets runs, so every clone is created inactive and only the
            // ones Setup activates appear.
            m_heroModel.gameObject.SetActive(false);

            this.m_btnPromotion.gameObject.SetActive(false);
            this.m_btnDemotion.gameObject.SetActive(false);
            this.m_btnKickOut.gameObject.SetActive(false);
            this.m_btnKichLeader.gameObject.SetActive(false);

            InitHeroWidgets();
        }

        /// <summary>
        /// Expects a UIGuildMBRDetailsModel; its Data and isKichingLeader drive the first Setup.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this.m_model = model as UIGuildMBRDetailsModel;
            this.Setup(m_model.Data, m_model.isKichingLeader);
        }

        /// <summary>
        /// Clones the template six times under the same parent with its position and scale, then
        /// shifts each clone along x. With Interval 120, clone 3 sits 360 to the right of the
        /// template.
        /// </summary>
        void InitHeroWidgets()
        {
            for (int i = 0; i < 6; i++)
            {
                var singleItem = GameObject.Instantiate<GuildHeroItem>(m_heroModel);
                singleItem.transform.SetParent(m_heroModel.transform.parent);
                singleItem.transform.localPosition = m_heroModel.transform.localPosition;
                singleItem.transform.localScale = m_heroModel.transform.localScale;
                m_listHeros.Add(singleItem);
            }

            for (int i = 0; i < m_listHeros.Count; i++)
            {
                var xyz = m_listHeros[i].transform.localPosition;
                m_listHeros[i].transform.localPosition = new Vector3(xyz.x + Interval * i, xyz.y, xyz.z);
            }
        }

        /// <summary>
        /// A target position equal to Leader first shows a confirmation dialog naming the member,
        /// and only the confirm callback sends the change. Any other position is sent at once.
        /// </summary>
        void CheckChangePosition(int position)
        {
            if (position == (int)EGuildMBRPositionType.Leader)                       // 会长职位是唯一的
            {
                string content = string.Format(GuildTextConst.GuildPromoteLeaderText1, string.Format("<color=#FFB24FFF>{0}</color>", m_guildMBRData.Name));
                CommonUITool.ShowCommonDialog("UI_Common_Text_128", content, "UI_button_common_2", () =>
                {
                    ChangePosition(position);
                }, true, "UI_button_common_3", null, null);
            }
            else
            {
                ChangePosition(position);
            }
        }

        /// <summary>
        /// Checks the local position caps before sending. If they fail, it shows the same message
        /// as the server's Full result and sends no request.
        /// </summary>
        void ChangePosition(int position)
        {
            GuildDebug.LogClientNomal("请求改变玩家职位 name" + m_guildMBRData.Name + "  职位：" + (EGuildMBRPositionType)position);
            if (!CheckIsPositionMeetTheCondition(position))
            {
                AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildMBRDetailsText1, GuildCommonUse.GetMBRPositonName((EGuildMBRPositionType)position)));
                return;
            }
            MsgPb.ReqConsortiaChangePosition reqConsortiaChangePosition = new MsgPb.ReqConsortiaChangePosition();
            reqConsortiaChangePosition.member_role_id = m_guildMBRData.ID;
            reqConsortiaChangePosition.position = position;
            GuildManager.Instance.ReqGuildChangePosition(reqConsortiaChangePosition, m_guildMBRData, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("玩家职位调整返回结果 retcode=" + (EChangePositionRetType)retCallback.retcode);
                // Return codes outside the enum fall through this switch without any message.
                switch ((EChangePositionRetType)retCallback.retcode)
                {
                    // Updates the local copy and rebuilds the buttons for the new rank, taking the
                    // impeachment state fresh from GuildManager. It then lets the opener reload
                    // its list.
                    case EChangePositionRetType.Success:
                        m_guildMBRData.SetPosition(position);
                        Setup(m_guildMBRData, GuildManager.Instance.ImpeachmentId != 0);
                        if (m_model != null && m_model.OnUINeedRefresh != null)
                        {
                            m_model.OnUINeedRefresh();
                        }
                        break;
                    case EChangePositionRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildMBRDetailsText3);
                        break;
                    case EChangePositionRetType.PermissionNotEnough:
                        AlertPup.Instance().Alert(GuildTextConst.GuildMBRDetailsText2);
                        break;
                    case EChangePositionRetType.Full:
                        AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildMBRDetailsText1, GuildCommonUse.GetMBRPositonName((EGuildMBRPositionType)position)));
                        break;
                    case EChangePositionRetType.ErrorParams:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                }
            });
        }

        /// <summary>
        /// 检查公会人数条件：公会经验达到上限后，不能再任命精英成员及副会长
        /// </summary>
        bool CheckIsPositionMeetTheCondition(int position)
        {
            // Limits come from the static config row for the current guild level. Only Elite and
            // ViceChairman are capped: with an elite_count of 5 and 5 elites already, a promotion
            // to Elite is refused. Every other position passes this check.
            SocietyLevelObj obj = StaticData.GetData<SocietyLevelObj>(GuildManager.Instance.Level);
            switch ((EGuildMBRPositionType)position)
            {
                case EGuildMBRPositionType.Elite:
                    return GuildManager.Instance.EliteNum < obj.elite_count;
                case EGuildMBRPositionType.ViceChairman:
                    return GuildManager.Instance.ViceChairmanNum < obj.vicepresident_count;
                default:
                    return true;
            }
        }

        /********** 各个按钮点击回调处理 **********/

        #region 各个按钮点击回调处理

        void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            // Clearing the model before Back stops pending position-change or kick callbacks from
            // calling the opener's refresh after the panel has closed.
            if (this.m_model != null)
            {
                this.m_model = null;
            }
            Back();
        }

        void OnBtnAddFriendClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The add-friend tip panel receives the member's name and ID.
            var model = new GuildAddFriendModel();
            model.Name = this.m_guildMBRData.Name;
            model.ID = this.m_guildMBRData.ID;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addFriendTips, model);
        }

        void OnBtnPrivateChatClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ChatInterface.OpenChatPrivateView(this.m_guildMBRData.ID);
        }

        void OnBtnPromotionClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            int position = (int)m_guildMBRData.PositionType;
            ++position;
            CheckChangePosition(position);
        }

        void OnBtnDemotionClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            int position = (int)m_guildMBRData.PositionType;
            --position;
            CheckChangePosition(position);
        }

        void OnBtnKickOutClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Confirmation comes first. Only the dialog's confirm callback sends the leave
            // request, with the member's ID as role_id.
            string content = string.Format(GuildTextConst.GuildKickOutText1, string.Format("<color=#FFB24FFF>{0}</color>", m_guildMBRData.Name));
            CommonUITool.ShowCommonDialog("UI_Common_Text_128", content, "UI_button_common_2", () =>
            {
                GuildDebug.LogClientNomal("请求踢出公会");
                MsgPb.ReqConsortiaLeave reqConsortiaLeave = new MsgPb.ReqConsortiaLeave();
                reqConsortiaLeave.role_id = m_guildMBRData.ID;
                GuildManager.Instance.ReqGuildLeave(reqConsortiaLeave, (retCallback) =>
                {
                    // Code 0 is success and 1 shows a failure message. Any other code is ignored
                    // without feedback, and the shown member data is not changed here.
                    switch (retCallback.retcode)
                    {
                        case 0:
                            OnKickOutSuccessCallback();
                            break;
                        case 1:
                            AlertPup.Instance().Alert(GuildTextConst.GuildKickOutText2);
                            break;
                    }
                });
            }, true, "UI_button_common_3", null, null);
        }

        /// <summary>
        /// Refreshes the opener and closes the panel only when a model with a refresh callback
        /// exists. Without one, the panel stays open on the kicked member.
        /// </summary>
        void OnKickOutSuccessCallback()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_model != null && m_model.OnUINeedRefresh != null)
            {
                m_model.OnUINeedRefresh();
                Back();
            }
        }

        void OnBtnKickLeaderClicked(GameObject obj)
        {
            if (this.m_isKichingLeader)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("请求弹劾会长");
            MsgPb.ReqConsortiaImpeachment reqConsortiaImpeachment = new MsgPb.ReqConsortiaImpeachment();
            // The impeachment request is sent with no fields set.
            GuildManager.Instance.ReqGuildImpeachment(reqConsortiaImpeachment, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("请求弹劾会长返回结果类型： " + (EImpeachmentRetType)retCallback.retcode);
                switch ((EImpeachmentRetType)retCallback.retcode)
                {
                    // After success, Setup reruns with ImpeachmentId from GuildManager. Once that
                    // is non-zero, the impeach button hides and the in-progress marker shows on
                    // the leader.
                    case EImpeachmentRetType.Success: // Succeed
                        AlertPup.Instance().Alert(GuildTextConst.GuildMBRDetailsText4);
                        Setup(m_guildMBRData, GuildManager.Instance.ImpeachmentId != 0);
                        break;
                    case EImpeachmentRetType.Nonentity: // 公会不存在
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                        break;
                    case EImpeachmentRetType.YouAreLeader: // 你是会长
                    case EImpeachmentRetType.NotEnoughTime: // 不活跃时间未达到要求
                    case EImpeachmentRetType.LeaderNonentity: // 会长不存在
                    default:
                        AlertPup.Instance().Alert(GuildTextConst.GuildMBRDetailsText5);
                        break;
                }
            });
        }
        #endregion
        /********** 辅助 **********/

        /// <summary>
        /// 职位调整返回结果类型
        /// </summary>
        enum EChangePositionRetType
        {
            /// <summary>
            /// Matches the retcode of the position-change response, which ChangePosition casts
            /// directly to this enum.
            /// </summary>
            Success = 0,
            Nonentity = 1,
            PermissionNotEnough = 2,
            Full = 3,
            ErrorParams = 4
        }

        /// <summary>
        /// 弹劾会长返回结果类型
        /// </summary>
        enum EImpeachmentRetType
        {
            /// <summary>
            /// Matches the retcode of the impeachment response. Codes without a name here reach the
            /// default branch in OnBtnKickLeaderClicked.
            /// </summary>
            Success = 0,
            Nonentity = 1,
            YouAreLeader = 2,
            NotEnoughTime = 3,
            LeaderNonentity = 4
        }
    }
}
