/*
 * Edits the guild's join settings: whether applications need review, and the minimum player level.
 * Open loads both values from GuildManager into the tab controller and the level field. Tab clicks
 * update the review flag, and field edits are clamped to 1 through the maximum player level.
 * Confirm closes without a request when nothing changed; otherwise it sends both values and closes
 * once the reply's retcode is 0.
 */
using UnityEngine;
using game.common.ui.events;
using MsgPb;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;

using game.common.ui;
using jalvonia.game.common.ui.tabButton;

namespace game.modules.guild.guildInfo
{
    public class GuildRecruitLimitView : ViewBase
    {
        [UIChild("input_level")]
        private UnityEngine.UI.InputField m_inputLevel;
        [UIChild("tab_controller")]
        private TabController m_tabController;
        [UIChild("btn_close")]
        private GameObject m_btnClose;
        [UIChild("btn_confirm")]
        private GameObject m_btnConfirm;
        /// <summary>
        /// True while the open applications tab is selected; it is set by Open and by each tab
        /// click.
        /// </summary>
        private bool m_bIsOpenApply;
        private int m_currentLevel = 1;
        /// <summary>
        /// Upper bound for the level field, read in Awake from CommonObj row 1; it stays 0 until
        /// then.
        /// </summary>
        int MaxPlayerLevel = 0;

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_bIsOpenApply = GuildManager.Instance.NeedReview;
            m_tabController.DefaultIndex = this.m_bIsOpenApply ? (int)EGuildRecruitType.OpenApply : (int)EGuildRecruitType.CloseApply;
            // Reset is needed because the panel is reused, so the tab from an earlier opening
            // would otherwise stay selected.
            m_tabController.Reset();
            this.m_currentLevel = GuildManager.Instance.ApplyLevel;
            this.m_inputLevel.text = m_currentLevel.ToString();
        }

        void Awake()
        {
            this.InitAllChildren();
            m_tabController.OnButtonClicked += OnTabButtonClickedCallback;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnConfirm).onClick = OnBtnConfirmClicked;
            this.m_inputLevel.gameObject.AddComponent<game.modules.share.PointerClickComponent>().OnClick = obj =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            };
            this.m_inputLevel.onEndEdit.AddListener(this.OnEndEditCallback);
            this.m_inputLevel.onValueChanged.AddListener(OnInputValueChange);
            MaxPlayerLevel = StaticData.GetData<CommonObj>(1).max_player_level;
        }

        private void OnTabButtonClickedCallback(int index)
        {
            this.m_bIsOpenApply = (index == (int)EGuildRecruitType.OpenApply) ? true : false;
        }

        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        private void OnBtnConfirmClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // A request is sent only when the review flag or the level differs from the current
            // guild settings.
            if (m_bIsOpenApply == GuildManager.Instance.NeedReview && m_currentLevel == GuildManager.Instance.ApplyLevel)
            {
                this.Back();
                return;
            }
            ReqConsortiaApplyLevel req = new ReqConsortiaApplyLevel();

            req.need_review = m_bIsOpenApply;
            req.apply_level = m_currentLevel;
            GuildManager.Instance.ReqGuildApplyLevel(req,
                callback =>
                {
                    // On a nonzero retcode the panel stays open with the edited values.
                    if (callback.retcode != 0)
                    {
                        SuperDebug.LogError("内部错误retcode != 0");
                        return;
                    }
                    this.Back();
                    AlertPup.Instance().Alert(GuildTextConst.GuildRecruitLimitText1);
                });
        }

        private void OnEndEditCallback(string inputContent)
        {
            // An emptied field falls back to level 1, which is written back into the field.
            if (string.IsNullOrEmpty(inputContent))
            {
                this.m_currentLevel = 1;
            }
            else
            {
                this.m_currentLevel = int.Parse(inputContent);
            }
            this.m_inputLevel.text = this.m_currentLevel.ToString();
        }

        private void OnInputValueChange(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            int iLimit = 1;
            iLimit = int.Parse(content);
            // Clamps each change as it is typed. For example, with a maximum of 80, typing 95
            // becomes 80 and typing 0 becomes 1.
            iLimit = Mathf.Clamp(iLimit, 1, MaxPlayerLevel);
            this.m_inputLevel.text = iLimit.ToString();
        }
    }
}
