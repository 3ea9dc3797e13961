/*
 * Displays one guild member as a row in a scrolling list and lets the player send that member a
 * training acceleration (blessing). SetData fills the avatar, level and name, and shows one of
 * three status widgets based on how often the member has already been accelerated. A click first
 * runs two local checks: the target is not the player, and the player's acceleration count is
 * under the configured cap. Only then is a request sent through GuildManager. The reply callback
 * turns the return code into an alert and broadcasts GUILD_TRAIN_ACCELERATE_SUCCESS for every
 * non-negative code.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using game.common.ui;
using game.common.ui.events;
using game.modules.phpcount;
using game.modules.vip;
using MsgPb;

namespace game.modules.guild.guildTrainingCenter
{
    /// <summary>
    /// 加速好友信息面板单元
    /// </summary>
    public class WidgetSingleAccelerateFriend : SuperListCell
    {
        #region protocal

        /// <summary>
        /// The values are cast straight from the server's retcode, so they must match the numbers
        /// the server sends. A code outside -1..6 matches no case in the reply switch and shows no
        /// alert.
        /// </summary>
        private enum ETrainAccelerateRetType
        {
            InternalError = -1,     // 内部错误
            Success = 0,     // 成功
            Nonentity = 1,     // 圣坛不存在
            NotGuildMember = 2,     // 对方不是工会成员
            NotEnoughAccelerateTime = 3,     // 加速次数不够
            HasAccelerated = 4,     // 已经被祝福
            NotEnoughBeAccelerateTime = 5,     // 被祝福次数不够
            NotSelf = 6,     // 不能对自己使用
        }

        #endregion

        #region UI成员

        [UIChildAttribute("Image_user_bg")]
        private UIItem m_friendIcon;        // 好友头像

        [UIChildAttribute("Text_user_lv")]
        private Text m_textLevel;           // 好友等级

        [UIChildAttribute("btn_wtjs")]
        private GameObject m_btnBlessing;   // 加速按钮

        [UIChildAttribute("Text_user_yjs")]
        private GameObject m_btnHasBlessing;// 已加速状态的按钮

        [UIChildAttribute("Text_user_csym")]
        private GameObject m_textBlessFull; // 满加速次数了

        #endregion

        #region 数据成员

        /// <summary>
        /// Set by SetData and read by the click handler, so a click works only after the cell has
        /// been given data.
        /// </summary>
        private ConsortiaTrainAccelerateItem m_data;

        #endregion

        #region 构造函数

        public WidgetSingleAccelerateFriend()
        {
        }

        #endregion

        #region mono函数

        private void Awake()
        {
            // The UIChild-tagged fields are never assigned anywhere else in this class, so this
            // call has to run before m_btnBlessing is used in the binding below.
            this.InitAllChildren();
            UIEventListener.Get(m_btnBlessing).onClick = OnBtnBlessingClicked;
        }

        #endregion

        #region 逻辑函数

        public override bool SetData(object _data)
        {
            // A cell that was hidden is shown again before its contents are filled.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }

            // The list passes an untyped object; this cell expects a ConsortiaTrainAccelerateItem.
            m_data = _data as ConsortiaTrainAccelerateItem;
            UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>(m_data.icon);
            m_friendIcon.SetIcon(userHeadObj.user_head_icon);
            // The localized prefix becomes part of the format string, and the level fills the {0}
            // slot after it.
            m_textLevel.text = string.Format(TextCsv.Load("UI_ArenaTheirRanks_4") + "{0}", m_data.level);
            m_friendIcon.SetItemName(m_data.name);
            // Exactly one widget shows for the values 0, 1 or 2. For example, be_accelerate_times
            // = 1 shows only the already-blessed label. Any other value hides all three.
            m_btnBlessing.SetActive(m_data.be_accelerate_times == 0);
            m_btnHasBlessing.SetActive(m_data.be_accelerate_times == 1);
            m_textBlessFull.SetActive(m_data.be_accelerate_times == 2);

            return base.SetData(_data);
        }

        private void OnBtnBlessingClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("祝福按钮点击");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            //确认：禁止自己加速自己
            if (m_data.role_id == UserManager.Instance.UserInfo.charid)
            {
                AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText1);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            // 确认：是否已达到加速次数限制
            int maxAccelerateNum = StaticData.GetData<CommonObj>(1).train_others;
            if (GuildManager.Instance.AccelerateTimes >= maxAccelerateNum)
            {
                AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText2);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(45);
            GuildDebug.LogClientNomal("请求加速玩家");
            ReqConsortiaTrainAccelerate reqInfo = new ReqConsortiaTrainAccelerate();
            // The request field is a long, while the list item's role_id is converted here.
            reqInfo.role_id = (long)m_data.role_id;

            GuildManager.Instance.ReqGuildTrainAccelerate(reqInfo, (retCallback) =>
            {
                GuildDebug.LogServiceNomal("返回祝福结果类型：retcode = " + retCallback.retcode);
                switch ((ETrainAccelerateRetType)retCallback.retcode)
                {
                    case ETrainAccelerateRetType.InternalError:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                    case ETrainAccelerateRetType.Success:
                        AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText3);
                        break;
                    case ETrainAccelerateRetType.Nonentity:
                        AlertPup.Instance().Alert(GuildTextConst.GuildMBRDetailsText3);
                        break;
                    case ETrainAccelerateRetType.NotGuildMember:
                        AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText4);
                        break;
                    case ETrainAccelerateRetType.NotEnoughAccelerateTime:
                        AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText5);
                        break;
                    case ETrainAccelerateRetType.HasAccelerated:
                        AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText6);
                        break;
                    case ETrainAccelerateRetType.NotEnoughBeAccelerateTime:
                        AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText7);
                        break;
                    case ETrainAccelerateRetType.NotSelf:
                        AlertPup.Instance().Alert(GuildTextConst.SingleAccelerateFriendText8);
                        break;
                }
                // This test is true for Success and also for rejection codes 1 to 6. Listeners
                // therefore refresh after every reply except InternalError or another negative
                // code.
                if (retCallback.retcode >= 0)
                {
                    EventBus.Instance.Dispatch("GUILD_TRAIN_ACCELERATE_SUCCESS");
                }
            });
        }

        #endregion
    }
}
