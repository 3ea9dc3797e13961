/*
 * Runs the create-guild panel, where the player enters a name, picks a badge from a super list and
 * pays a ticket price to create a guild. Open resets the name, colours the cost label by whether
 * the player can afford it, and fills the badge list only on the first open; later opens send a
 * refresh event instead. Pressing create checks the name, the chosen badge and the balance in that
 * order before it sends the request. A loading indicator stays up until the server replies, and
 * the reply's retcode is mapped to an alert.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui;
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
using game.common.ui.events;

namespace game.modules.guild.guildList
{
    public class WidgetGuildCreate : ViewBase
    {
        [UIChild("btn_close")]
        private GameObject m_btnBack;
        
        [UIChild("btn_create")]
        private GameObject m_btnCreate;

        [UIChild("input_guild_name")]
        private InputField m_inputGuildName;

        [UIChild("badge")]
        private UIItem m_currentBadge;

        [UIChild("super_list")]
        private SuperList m_superList;

        [UIChild("badge_cell_model")]
        private UIItem m_modelWidget;

        [UIChild("Text_cost_num")]
        private Text m_textCost;

        /// <summary>
        /// The chosen badge; null until a badge is clicked, and kept across reopens.
        /// </summary>
        private SocietyBadgeObj m_currentBadgeCell;

        /// <summary>
        /// Updated only from the end-edit callback; CheckGuildNameIsLegal trims it, and that
        /// trimmed value is what gets sent.
        /// </summary>
        private string m_strCurrentInputGuildName;

        /// <summary>
        /// The setter also updates the badge preview icon, so assigning it is enough to refresh the
        /// preview.
        /// </summary>
        private SocietyBadgeObj CurrentBadgeCell
        {
            get
            {
                return m_currentBadgeCell;
            }
            set
            {
                m_currentBadgeCell = value;
                m_currentBadge.SetIcon(value.badge_icon);
            }
        }

        /// <summary>
        /// True after the first Open, so the badge list is built and filled only once.
        /// </summary>
        private bool m_isShow = false;

        /// <summary>
        /// Values run from 0 to 5 in declaration order and are compared with the server retcode. A
        /// value outside that range matches no case and shows no alert.
        /// </summary>
        private enum ERetCodeType
        {
            Success,            //成功
            RepeatName,         //已经存在
            InternalError,      //数据服务器错误

            NotEnoughMoney,     //余额不足

            LowLevel,           //等级限制

            HasCreateOrJoinGuild,
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnBack).onClick = OnBtnBackClicked;
            UIEventListener.Get(m_btnCreate).onClick = OnBtnCreateGuildClicked;
            m_inputGuildName.onEndEdit.AddListener(OnInputEndEditCallabck);
            m_inputGuildName.gameObject.AddComponent<global::game.modules.share.PointerClickComponent>().OnClick = (obj) => {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            };
            m_superList.CellClickHandle = OnBadgeClickedCallback;
        }

        private void Start()
        {
            if (m_modelWidget != null) { m_modelWidget.gameObject.SetActive(false); }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_inputGuildName.text  = string.Empty;
            m_strCurrentInputGuildName = string.Empty;
            // The price is shown in red when the player's tickets are below CreateGuildPrize and
            // in white otherwise; the same comparison blocks the create request.
            m_textCost.text     = string.Format("<color='{0}'>{1}</color>", UserManager.Instance.UserInfo.ticket < GuildManager.Instance.CreateGuildPrize ? "red" : "white", GuildManager.Instance.CreateGuildPrize);
            if (!m_isShow) {
                m_isShow = true;
                m_superList.Init<BadgeCell>();
                List<SocietyBadgeObj> datas = StaticData.GetList<SocietyBadgeObj>();
                m_superList.SetData(datas);
            } else {
                Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch("GUILD_CREATE_OPEN_REFRESH");
            }
            // Restores the preview for a badge chosen during an earlier open.
            if (m_currentBadgeCell != null)
            {
                m_currentBadge.SetIcon(m_currentBadgeCell.badge_icon);
            }
            m_superList.SetSelectedIndex(0);
        }

        private bool CheckGuildNameIsLegal()
        {
            // Trimming comes first, so a name made only of spaces counts as empty.
            m_strCurrentInputGuildName = m_strCurrentInputGuildName.Trim();
            if (string.IsNullOrEmpty(m_strCurrentInputGuildName))
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildChangeGuildNameText1);
                return false;
            }
            if (MakeNameIllegalObj.CheckIsNameInDatas(m_strCurrentInputGuildName))
            {
                m_inputGuildName.text = MakeNameIllegalObj.ChenckAndChangeIllegalString(m_strCurrentInputGuildName);
                AlertPup.Instance().Alert(GuildTextConst.GuildChangeGuildNameText2);
                return false;
            }
            // A trimmed name over 5 characters is rejected and the input field takes focus again.
            if (m_strCurrentInputGuildName.Length > 5)
            {
                m_inputGuildName.Select();
                AlertPup.Instance().Alert(GuildTextConst.GuildNodeGuildLookUpText2);
                return false;
            }
            return true;
        }

        private void OnBtnBackClicked(GameObject obj) {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnBtnCreateGuildClicked(GameObject button) {
            if (!CheckGuildNameIsLegal()) { 
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return; 
            }

            if (CurrentBadgeCell == null) {
                GuildDebug.LogError("徽章没选择！");
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

			// A local balance check before the request; the server can still answer
			// NotEnoughMoney.
			if (UserManager.Instance.UserInfo.ticket < GuildManager.Instance.CreateGuildPrize) {
                AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }

            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MsgPb.ReqConsortiaCreate reqConsortiaCreate = new MsgPb.ReqConsortiaCreate();
            reqConsortiaCreate.icon                        = CurrentBadgeCell.ID;
            reqConsortiaCreate.name                        = m_strCurrentInputGuildName;

            GuildDebug.LogClientNomal("请求公会");
            // The indicator is hidden here only on a nonzero retcode; success leaves it as it is.
            CommonUITool.ShowFlower(true);
            GuildManager.Instance.ReqGuildCreate(reqConsortiaCreate, retConsortiaCreate => {
                GuildDebug.LogServiceNomal("返回类型 retcode=" + (ERetCodeType)retConsortiaCreate.retcode);
                if (retConsortiaCreate.retcode != 0) {
                    CommonUITool.ShowFlower(false);
                }

                switch ((ERetCodeType)retConsortiaCreate.retcode) {
                    case ERetCodeType.Success:
                        // Records the diamond spend for the creation price, but only after a
                        // successful reply.
                        game.modules.phpcount.PhpCountManager.Instance.DiamondCost(game.modules.phpcount.PhpCountData.EType.phpdiamond_create_guild, GuildManager.Instance.CreateGuildPrize);
                        AlertPup.Instance().Alert(GuildTextConst.GuildCreateText1);
                        break;
                    case ERetCodeType.RepeatName:
                        AlertPup.Instance().Alert(GuildTextConst.GuildChangeGuildNameText3);
                        break;
                    case ERetCodeType.InternalError:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                    case ERetCodeType.NotEnoughMoney:
                        AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                        break;
                    case ERetCodeType.LowLevel:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCreateText2);
                        break;
                    case ERetCodeType.HasCreateOrJoinGuild:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCreateText3);
                        break;
                }
            });
        }

        private void OnInputEndEditCallabck(string inputStr) {
            m_inputGuildName.text = inputStr;
            m_strCurrentInputGuildName = inputStr;
            GuildDebug.LogClientNomal("公会名input：" + inputStr);
        }

        private void OnBadgeClickedCallback(object obj) {
            SocietyBadgeObj badgeCell = obj as SocietyBadgeObj;
            // Badges with unlock_type above 0 ignore clicks, and the current choice stays.
            if (badgeCell.unlock_type > 0)
            { 
                return; 
            }

            GuildDebug.LogClientNomal("选中的徽章：" + badgeCell.badge_icon);
            SoundPlay.Instance.PlayEffectByID(35);
            CurrentBadgeCell = badgeCell;
            m_currentBadge.SetIcon(badgeCell.badge_icon);
        }
    }
}
