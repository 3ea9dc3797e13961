/*
 * Shows one guild boss level in a super list as locked, in progress or passed, and lets the player
 * open its ranking or try to enter it. SetData binds a GuildBossLevelData and hooks the data's
 * RefreshUI callback back to this cell, so whoever updates the data can redraw the cell in place.
 * A click must pass the lock, open and challenge-count checks before GUILD_BOSS_MAIN_ITEM_CLICKED
 * is dispatched with the data; the rank button opens the cleared-ranking panel for the level.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.modules.share;
using Assets.Scripts.utils;
using game.common.timer;
using game.common.ui.events;
using game.data;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.guild.guildbosslevel
{
    public class SingleLevelItem : SuperListCell
    {
        #region UI components
        [UIChild("Panel_content")] private Transform m_transPanel;
        [UIChild("Boss_name")] private Text m_textLevelName;
        [UIChild("Image_guaqia_num")] private GameObject m_objLevelNum;
        [UIChild("Text_guanqia_num")] private Text m_textLevelNum;
        [UIChild("Image_boss")] private Image m_imgBoss;
        [UIChild("Button_ph")] private GameObject m_btnRank;
        [UIChild("Text_question")] private GameObject m_objQuastionMark;
        [UIChild("Slider1")] private Slider m_sliderProgress;
        [UIChild("Text_pragress1")] private Text m_textProgress;
        [UIChild("Panel_buff")] private GameObject m_objBuff;
        [UIChild("Text_buff")] private Text m_textBuff;
        [UIChild("Panel_pass")] private GameObject m_objPass;
        [UIChild("Image_boss_bg")] private GameObject m_imgBg;
        [UIChild("Panel_single_model")] private Animator m_animator;
        [UIChild("comp_item")] private Transform m_transItem;

        #endregion

        private GuildBossLevelData m_data;

        public override bool SetData(object _data)
        {
            // Cells are reused, so the previous data's RefreshUI is detached first; otherwise
            // updating that old data would still redraw this cell.
            if (m_data != null)
                m_data.RefreshUI = null;
            m_data = _data as GuildBossLevelData;
            if (m_data == null)
            {
                // Null data is drawn as a locked cell with its animation stopped.
                m_animator.enabled = false;
                SetItemLock();
                return base.SetData(_data);
            }
            // Only a level in progress animates; locked and finished levels keep the animator off.
            m_animator.enabled = m_data.LevelStatus == EGuildBossLevelStatus.IsWorking;
            switch (m_data.LevelStatus)
            {
                case EGuildBossLevelStatus.Lock:
                    {
                        SetItemLock();
                        break;
                    }
                case EGuildBossLevelStatus.IsWorking:
                case EGuildBossLevelStatus.Finish:
                    {
                        SetData();
                        break;
                    }
            }
            // The callback is hooked even for locked levels, so a later status change on this data
            // redraws the cell; the panel is then placed at y -210 for odd level IDs and -270 for
            // even ones, so level 3 sits higher than level 4.
            m_data.RefreshUI = OnDataNeedRefresh;

            //调整背景框偏移
            if (m_data.LevelID % 2 > 0)
                m_transPanel.transform.localPosition = new Vector3(m_transPanel.transform.localPosition.x, -210);
            else
                m_transPanel.transform.localPosition = new Vector3(m_transPanel.transform.localPosition.x, -270);

            return base.SetData(_data);
        }

        /// <summary>
        /// data有更新后的刷新ui
        /// </summary>
        private void OnDataNeedRefresh()
        {
            // Redraws from the stored data through SetData, which detaches the callback and
            // attaches it again to the same object.
            SetData(m_data);
        }

        /// <summary>
        /// 设置锁定状态的item
        /// </summary>
        private void SetItemLock()
        {
            m_textLevelName.text = GuildTextConst.GuildBossText1;
            m_btnRank.SetActive(false);
            m_objLevelNum.SetActive(false);
            m_objBuff.SetActive(false);
            m_objPass.SetActive(false);
            RedDotCreater.Instance.SetRedDotState(false, m_imgBg, RedPosition.Top_Right, RedDotType.NormalRed);
            m_sliderProgress.gameObject.SetActive(false);
            m_objQuastionMark.SetActive(true);
            TextureUtil.SetImageWithPng(m_imgBoss.gameObject, "hero_head_1000000", GameUIPath.GoodsIcon, () =>
            {
                m_imgBoss.SetNativeSize();
            });
            // The grey mask at 1 marks the cell as locked; the unlocked path sets it to 0, which
            // is needed because cells are reused.
            UiUtils.SetGaryMask(gameObject, 1);
        }

        /// <summary>
        /// 设置具体数据
        /// </summary>
        private void SetData()
        {
            SocietyBossLevelObj socitybossLevelData = StaticData.GetData<SocietyBossLevelObj>(m_data.LevelID);
            // The red dot sits at this fixed offset on the background, unlike the top-right
            // placement used when it is cleared in the locked state.
            Vector2 vecMapBtn = new Vector2(-95f, 69f);
            RedDotCreater.Instance.SetRedDotState(CheckRedDot, m_imgBg, vecMapBtn, RedDotType.NormalRed);
            m_textLevelName.text = TextCsv.Load(socitybossLevelData.society_boss_name);
            m_btnRank.SetActive(true);
            m_objQuastionMark.SetActive(false);
            m_objLevelNum.SetActive(true);
            // The progress slider shows only while the level is in progress, though its value and
            // text are still set for finished levels.
            m_sliderProgress.gameObject.SetActive(m_data.LevelStatus == EGuildBossLevelStatus.IsWorking);
            m_textLevelNum.text = m_data.LevelID.ToString();
            m_objBuff.SetActive(m_data.ResetTimes > 0);
            if (m_data.ResetTimes > 0)
            {
                SocietyBossCommonObj globalObj = StaticData.GetData<SocietyBossCommonObj>(1);
                int buffId;
                // Reset counts map to society_revert_buff by index ResetTimes-1, clamped to the
                // last entry: with three entries, ResetTimes 2 picks index 1 and ResetTimes 5
                // picks index 2.
                if (m_data.ResetTimes - 1 >= globalObj.society_revert_buff.Length)
                {
                    buffId = globalObj.society_revert_buff[globalObj.society_revert_buff.Length - 1];
                }
                else
                    buffId = globalObj.society_revert_buff[m_data.ResetTimes - 1];
                var buffObj = StaticData.GetData<BuffObj>(buffId);
                // The chosen buff's param[1] is the ID of a second buff, and that buff's param[1]
                // is the value shown in the buff text.
                var buffDetail = StaticData.GetData<BuffObj>(int.Parse(buffObj.param[1]));
                m_textBuff.text = string.Format(GuildTextConst.GuildBossText9, buffDetail.param[1]);
            }
            m_objPass.SetActive(m_data.LevelStatus == EGuildBossLevelStatus.Finish);
            MonsterObj monsterData = StaticData.GetData<MonsterObj>(socitybossLevelData.society_boss_id);
            double percent = GuildCommonUse.GetHpPersent(m_data.LeftHP, monsterData.hp);
            // GetHpPersent yields a percentage, scaled by 1/100 for the slider and shown unscaled
            // in the text: 45 gives slider value 0.45 and the text "45%".
            m_sliderProgress.value = (float)percent / 100f;
            m_textProgress.text = percent + "%";
            TextureUtil.SetImageWithPng(m_imgBoss.gameObject, socitybossLevelData.society_boss_image, GameUIPath.GoodsIcon, () =>
            {
                m_imgBoss.SetNativeSize();
            });
            UiUtils.SetGaryMask(gameObject, 0);
        }

        /// <summary>
        /// The red dot needs all three conditions: boss entry time open, challenges left, and this
        /// level listed in the manager's BossLevelAward collection.
        /// </summary>
        private bool CheckRedDot
        {
            get
            {
                //公会boss进入时间是否满足 否 直接return false
                if (!GuildRedDot.CheckBossLevelIsOpen)
                    return false;
                //该关卡能否开启(如果不能，那么就是CD时间等未满足条件) 否 直接return false
                if (!GuildRedDot.CheckGuildBossLevelTimes)
                    return false;
                if (!GuildManager.Instance.BossLevelAward.Contains(m_data.LevelID))
                    return false;
                return true;
            }
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnRank).onClick = OnBtnRankClicked;
            // Press and release shrink the inner item to 95% and restore it as tap feedback; the
            // click itself runs the entry checks.
            PointerClickComponent.Get(gameObject).OnClick = OnBtnSelfClicked;
            PointerClickComponent.Get(gameObject).OnPress = OnBtnSelfPress;
            PointerClickComponent.Get(gameObject).OnUp = OnBtnSelfUp;
            UiUtils.SetGaryMaskMaterial(gameObject);
        }

        private void OnBtnSelfPress(GameObject obj)
        {
            m_transItem.localScale = Vector3.one * 0.95f;
        }

        private void OnBtnSelfUp(GameObject obj)
        {
            m_transItem.localScale = Vector3.one;
        }

        private void OnBtnRankClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildBossBeClearRankModel model = new GuildBossBeClearRankModel();
            // Opens the ranking panel for this level's ID; locked cells hide the rank button, so
            // m_data is set whenever it can be clicked.
            model.GuildBossLevelID = m_data.LevelID;
            jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.guildBossBeClearRankView, model);
        }

        private void OnBtnSelfClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            //没有解锁
            if (m_data == null || m_data.LevelStatus == EGuildBossLevelStatus.Lock)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildBossText10);
                return;
            }
            //关卡未开启
            if (!m_data.IsOpen)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildBossText14);
                return;
            }

            //挑战次数不足
            if (!GuildRedDot.CheckGuildBossLevelTimes)
            {
                // When no challenges are left, the alert quotes the first two society_open_time
                // strings from common config entry 1.
                SocietyBossCommonObj globalObj = StaticData.GetData<SocietyBossCommonObj>(1);
                string[] bossBeginTime = globalObj.society_open_time;
                string message = string.Format(GuildTextConst.GuildBossText15, bossBeginTime[0], bossBeginTime[1]);
                GuildDebug.LogWarning(TimeUtils.GetTimeWithCommonUse_1(ServerTime.Instance.GetTime()));
                AlertPup.Instance().Alert(message);
                return;
            }
            // Reaching here means the level is unlocked, open and has challenges left; listeners
            // receive the level data as data[0].
            var evt = new SimpleEvent(GuildTypeConst.GUILD_BOSS_MAIN_ITEM_CLICKED);
            evt.data = new object[]
            {
                m_data
            };
            EventBus.Instance.Dispatch(evt);
        }
    }

    /// <summary>
    /// 公会boss关卡数据
    /// </summary>
    public class GuildBossLevelData
    {
        /// <summary>
        /// Also sets the cell's vertical offset by its parity and is the key for the
        /// SocietyBossLevelObj static data.
        /// </summary>
        public int LevelID { get; set; }
        public EGuildBossLevelStatus LevelStatus { get; set; }
        public int LeftHP { get; set; }
        /// <summary>
        /// A ResetTimes above zero shows the buff panel, and its value picks the revert buff.
        /// </summary>
        public int ResetTimes { get; set; }
        /// <summary>
        /// Set by the SingleLevelItem currently showing this data and cleared when that cell
        /// rebinds to other data; invoking it redraws the cell.
        /// </summary>
        public System.Action RefreshUI;
        private bool m_isOpen;
        public bool IsOpen { get { return m_isOpen; } set { m_isOpen = value; } }
    }

}
