/*
 * Shows the guild boss damage reward log. On Open the view requests the first page of
 * ConsortiaBossHurtAwardItem records, shows an empty-state label when none come back and hands the
 * items to its SuperList. AllocationLogCell fills each row with the player name and a formatted
 * time followed by a fixed text.
 */
using UnityEngine;
using utils;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildbosslevel
{
    /// <summary>
    /// 军团Boss层界面中的（伤害分配记录界面）Cell
    /// </summary>
    public partial class AllocationLogCell : SuperListCell
    {
        private MsgPb.ConsortiaBossHurtAwardItem m_data;

        /// <summary>
        /// 经验值图标
        /// </summary>
        [UIChildAttribute("Image_icon")]
        private GameObject m_imgAwardIcon = null;

        /// <summary>
        /// 玩家名称
        /// </summary>
        [UIChildAttribute("Text_name")]
        private UnityEngine.UI.Text m_textPlayerName = null;

        /// <summary>
        /// 获得经验值的时间戳
        /// </summary>
        [UIChildAttribute("Text_2")]
        private UnityEngine.UI.Text m_textAwardTime = null;

        #region Monobehaviour Functions
        private void Awake()
        {
            this.InitAllChildren();
        }
        #endregion
        #region 接口实现

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <returns><c>true</c>, if data was set, <c>false</c> otherwise.</returns>
        /// <param name="_data">Data.</param>
        public override bool SetData(object _data)
        {
            m_data = _data as MsgPb.ConsortiaBossHurtAwardItem;
            m_textPlayerName.text = m_data.name;
            // The time is formatted with GetTimeWithCommonUse_5, and GuildBossText6 is appended
            // after it.
            m_textAwardTime.text = m_data.timestamp.GetTimeWithCommonUse_5() + GuildTextConst.GuildBossText6;
            return base.SetData(_data);
        }
        #endregion
    }

    /// <summary>
    /// 辅助（队伍调配界面）界面
    /// </summary>
    public partial class GuildBossAllocationLogView : ViewBase
    {
        #region 界面Childrens

        /// <summary>
        /// 返回按钮
        /// </summary>
        [UIChildAttribute("btn_close")]
        private GameObject m_btnBack = null;

        /// <summary>
        /// 伤害值分配记录
        /// </summary>
        [UIChildAttribute("super_list")]
        private SuperList m_superList = null;

        /// <summary>
        /// 伤害值分配记录的Cell
        /// </summary>
        [UIChildAttribute("single_model")]
        private GameObject m_objModel = null;

        /// <summary>
        /// 记录为空的特效
        /// </summary>
        [UIChildAttribute("Text_empty")]
        private GameObject m_objEmpty;
        #endregion
        #region Monobehaviour Functions

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnBack).onClick = OnBtnBackClicked;
            // The empty label starts hidden and is shown only by a reply with no items.
            m_objEmpty.SetActive(false);
        }

        #endregion
        #region 按钮事件
        private void OnBtnBackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        #endregion

        #region MonoBehaviour functions

        /// <summary>
        /// MonoBehaviour Start function
        /// </summary>
        private void Start()
        {
            m_objModel.SetActive(false);
        }
        #endregion
        #region Public functions
        public override void Open(PanelModelBase model)
        {
            // 初始化界面数据
            base.Open(model);

            var reqMsg = new MsgPb.ReqConsortiaBossHurtAwardList();
            // Only page 0 is requested; this view asks for no further pages.
            reqMsg.page_nr = 0;
            GuildManager.Instance.ReqGuildBossHurtAwardList(reqMsg, retCallback =>
            {
                // Zero items show the label and give the list an empty collection.
                m_objEmpty.SetActive(retCallback.items.Count <= 0);
                m_superList.SetData(retCallback.items);
            });
        }
        #endregion
    }
}
