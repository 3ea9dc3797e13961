/*
 * A list cell that shows one guild: its info, its rank, a join or cancel-join button, and a status
 * line. Awake wires the three click targets and hides both request buttons. SetData stores the row
 * data in m_data and redraws every part from m_data.Data. The click handlers read m_data and pass
 * the guild back through delegates carried on that same data object, so the list owner decides
 * what each action does.
 */
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildList
{
    public class WidgetSingleGuildInfo : SuperListCell
    {
        /// <summary>
        /// m_uiGuildData and m_btnSelf use the same UIChild path "this", so one node both displays
        /// the guild and is the click area that opens its details.
        /// </summary>
        [UIChild("this")] private UIGuildData m_uiGuildData;
        [UIChild("rank")] private Text m_textRank;
        [UIChild("image_special")] private Image m_imgRank;

        private GameObject m_specialRankEffect;
        [UIChild("state")] private Text m_textState;

        [UIChild("btn_apply")] private GameObject m_btnRequestJoin;
        [UIChild("btn_cancel_apply")] private GameObject m_btnCancelRequest;

        // 选择查看工会详情按钮
        [UIChild("this")] private GameObject m_btnSelf;
        [UIChild("apply_level")] private Text m_textApplyLevel;

        /// <summary>
        /// Set only by SetData and read by all three click handlers; it stays null until the first
        /// SetData, which the handlers check for.
        /// </summary>
        private GuildListSuperListData m_data;

        private void Awake()
        {
            // This runs before anything else because the lines below read the UIChild-marked
            // fields straight away.
            this.InitAllChildren();
            UIEventListener.Get(m_btnRequestJoin).onClick = OnBtnRequestJoinClicked;
            m_btnRequestJoin.gameObject.SetActive(false);
            UIEventListener.Get(m_btnCancelRequest).onClick = OnBtnCancelRequestClicked;
            m_btnCancelRequest.gameObject.SetActive(false);

            // 添加点击事件
            m_btnSelf.AddComponent<PointerClickComponent>().OnClick = OnBtnSelfClicked;
        }

        /// <summary>
        /// The "as" cast gives null for any other type, and m_data.Data is read on the next lines,
        /// so callers must pass a GuildListSuperListData.
        /// </summary>
        public override bool SetData(object _data)
        {
            m_data = _data as GuildListSuperListData;
            gameObject.SetActive(true);

            m_uiGuildData.SetInfo(m_data.Data);
            m_textApplyLevel.text = string.Format(GuildTextConst.MoreThanLevel, m_data.Data.ApplyLevel);
            SetRank(m_data.Data.Rank);
            // At most one of the two buttons is shown: Requesting shows cancel and CanRequest
            // shows apply. Every other state hides both.
            m_btnCancelRequest.SetActive(m_data.Data.CurrentGuildState == EGuildState.Requesting); // true 是否正在申请
            m_btnRequestJoin.SetActive(m_data.Data.CurrentGuildState == EGuildState.CanRequest); // true 是否可以申请
            // 条件是否满足
            m_textState.gameObject.SetActive(true);
            // Only ConditionDissatisfy and FullMember get a status text; every other state hides
            // the label that was just shown.
            if (m_data.Data.CurrentGuildState == EGuildState.ConditionDissatisfy)
            {
                m_textState.text = GuildTextConst.SingleGuildInfoText1;
            }
            else if (m_data.Data.CurrentGuildState == EGuildState.FullMember)
            {
                m_textState.text = GuildTextConst.SingleGuildInfoText2;
            }
            else
            {
                m_textState.gameObject.SetActive(false);
            }
            return base.SetData(_data);
        }


        /// <summary>
        /// 设置排名信息
        /// </summary>
        /// <param name="rank"></param>
        private void SetRank(int rank)
        {
            if (m_specialRankEffect != null)
            {
                GameObject.Destroy(m_specialRankEffect.gameObject);
                m_specialRankEffect = null;
            }
            // Rank is zero-based. Ranks 0 to 2 are cast to ESpecialRankType and drawn as an image.
            // Higher ranks show rank + 1 as text, so rank 3 shows "4".
            m_textRank.gameObject.SetActive(rank >= 3);
            m_imgRank.gameObject.SetActive(rank < 3);
            if (rank < 3)
            {
                TextureUtil.SetImageWithPng(m_imgRank.gameObject, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)rank), GameUIPath.Common, delegate
                {
                    // SetNativeSize runs in the load callback, so the image takes the size of the
                    // sprite once it has loaded.
                    m_imgRank.SetNativeSize();
                });
            }
            else
            {
                m_textRank.text = (rank + 1).ToString();
            }
        }

        #region 按钮点击
        private void OnBtnRequestJoinClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("申请加入按钮点击");
            // Nothing happens before SetData, or when the list owner left this delegate null.
            if (m_data != null && m_data.RequestJoinGuild != null)
            {
                m_data.RequestJoinGuild(m_data.Data);
            }
        }

        private void OnBtnCancelRequestClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("取消申请按钮点击");
            if (m_data != null && m_data.CancelRequestJoinGuild != null)
            {
                m_data.CancelRequestJoinGuild(m_data.Data);
            }
        }

        private void OnBtnSelfClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("名称被点击");
            if (m_data != null && m_data.ReqOpenGuildDetailsView != null)
            {
                m_data.ReqOpenGuildDetailsView(m_data.Data);
            }

        }
        #endregion
    }
}
