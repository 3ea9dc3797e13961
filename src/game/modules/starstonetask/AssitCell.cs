/*
 * Fills one list row with a player's portrait, name, VIP level, fight power and last-login text.
 * The data is either a StarStoneAccelerateItem (a player who can be asked for help) or a
 * StarStoneAccelerateLoggerItem (a past assist record). For candidate rows, the can_help flag
 * switches between a live assist button and a grayed one. Clicking the live button opens the
 * assist task list panel for that player. Awake binds the child widgets and the click handler
 * before any data arrives.
 */
using UnityEngine;
using game.modules.guild;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;
using MsgPb;
using AssemblyCSharp;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;

namespace game.modules.starstonetask
{
    public class AssitCell : SuperListCell
    {
        /// <summary>
        /// Holds the candidate item for this row. It becomes null when the row shows a log record,
        /// because the cast in SetData fails. The click handler reads role_id and name from it.
        /// </summary>
        private StarStoneAccelerateItem m_msgData;

        #region unity component
        //头像
        [UIChild("Image_tx")]
        private Image m_imgUserIcon;

        //名称
        [UIChild("Text_name")]
        private Text m_textUserName;

        //战力
        [UIChild("Text_zl")]
        private Text m_textFightPower;

        //VIP等级
        [UIChild("Text_vip")]
        private Text m_textVIPLevel;

        //空闲状态
        [UIChild("Text_kxz")]
        private Text m_textUserStatus;

        //援助按钮
        [UIChild("Btn_tx")]
        private GameObject m_btnAssit;

        //置灰
        [UIChild("Btn_tx_gray")]
        private GameObject m_btnAssitGray;

        //离线时间
        [UIChild("Text_rwmz")]
        private Text m_textOfflineTime;
        #endregion

        #region public function
        public override bool SetData(object _data)
        {
            // The candidate type is tried first. A failed cast gives null, and control falls
            // through to the log-record branch.
            m_msgData = _data as StarStoneAccelerateItem;
            if (m_msgData != null)
            {
                // The icon id is resolved through the static UserHeadObj table to a texture name,
                // which is then loaded from the GoodsIcon path.
                var myObj = StaticData.GetData<UserHeadObj>(m_msgData.icon);
                TextureUtil.SetImageWithPng(m_imgUserIcon.gameObject, myObj.user_head_icon, GameUIPath.GoodsIcon);
                m_textUserName.text = m_msgData.name;
                m_textVIPLevel.text = m_msgData.vip_level.ToString();
                m_textFightPower.text = GuildTextConst.SSTaskText22 + m_msgData.force;
                m_textOfflineTime.text = TimeUtils.GetLastLoginTime(m_msgData.offlinetimelen);

                // can_help chooses which of the two buttons is visible, and the status text shows
                // only when help is possible.
                m_btnAssit.SetActive(m_msgData.can_help);
                m_btnAssitGray.SetActive(!m_msgData.can_help);
                m_textUserStatus.gameObject.SetActive(m_msgData.can_help);
            }
            else
            {
                var _data2 = _data as StarStoneAccelerateLoggerItem;
                if (_data2 != null)
                {
                    var  myObj = StaticData.GetData<UserHeadObj>(_data2.icon);
                    TextureUtil.SetImageWithPng(m_imgUserIcon.gameObject, myObj.user_head_icon, GameUIPath.GoodsIcon);
                    m_textUserName.text = _data2.name;
                    m_textVIPLevel.text = _data2.vip_level.ToString();
                    m_textFightPower.text = GuildTextConst.SSTaskText22 + _data2.force;
                    m_textOfflineTime.text = TimeUtils.GetLastLoginTime(_data2.offlinetimelen);

                    // Log records offer no action, so both buttons and the status text are hidden.
                    m_btnAssit.SetActive(false);
                    m_btnAssitGray.SetActive(false);
                    m_textUserStatus.gameObject.SetActive(false);
                }
            }

            // The base receives the original object whichever branch ran. If neither type matched,
            // the widgets keep the values from the previous row.
            return base.SetData(_data);
        }
        #endregion

        #region life cycle
        private void Awake()
        {
            this.InitAllChildren();
            // Only the live button gets a listener; the gray button has no click handler.
            UIEventListener.Get(m_btnAssit).onClick = OnBtnAssitClicked;
        }

        private void OnBtnAssitClicked(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SystemSoundType.BUTTON_CLICK);

            // The model names the target player for the opened panel and asks it to play its
            // camera action.
            var _p = new game.modules.starstonetask.SSMainListModel();
            _p.PlayerID = m_msgData.role_id;
            _p.PlayCameraAction = true;
            _p.PlayerName = m_msgData.name;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSAssistPlayerTaskListView, _p);
        }
        #endregion
    }
}
